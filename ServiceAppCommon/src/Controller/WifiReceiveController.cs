/*
 * Launches an external viewer program and hands it its settings through an ini file.
 * StartReadWifiImage checks the install path, the program's path under the "SIViewer" folder and
 * the 12-element argument array, then has CreateWifiReceiveScreen write every value to the
 * "Setting" section of the ini file. It then starts the program with that ini path, blocks until
 * it exits and returns its exit code. The one started process is kept in a field so that the next
 * call or Dispose can release it.
 */
using System;

using System.Diagnostics;
using System.IO;

using ServiceApp.Common.Template;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// Wifi受入画面を生成し、表示を制御するクラス
    /// </summary>
    class WifiReceiveController : DisposableBase
    {
        #region【定数】
        /// <summary>
        /// 提供サービス名
        /// </summary>
        private const string ServiceApplicationName = "イヤーアルバム";
        #endregion

        #region 【メンバ変数】
        /// <summary>
        /// Wifi受入画面表示プロセス
        /// </summary>
        private Process _wifiReceiveProcess;
        #endregion

        #region 【メンバ変数アクセスメソッド】
        /// <summary>
        /// インストールパス設定
        /// </summary>
        public string InstallPath { get; set; }
        #endregion

        #region 【コンストラクタ】
        /// <summary>
        /// WifiReceiveControlerのインスタンスを生成します
        /// </summary>
        public WifiReceiveController() : base() {  }
        #endregion

        #region 【内部参照メソッド】

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the handle held in the field is released here. The viewer is always waited on
            // before StartReadWifiImage returns, so the process has exited by the time this runs.
            if (disposing)
            {
                if (this._wifiReceiveProcess != null)
                {
                    this._wifiReceiveProcess.Dispose();
                    this._wifiReceiveProcess = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 【操作関数】

        #region「StartReadWifiImage」
        /// <summary>
        /// Wifi受入画面からの画像読み込み呼び出し
        /// </summary>
        /// <param name="filePath">受入画面実行ファイルパス</param>
        /// <param name="argument">パラメータが格納されている配列</param>
        ///     0: 表示可能最少画像サイズ
        ///     1: 表示可能最大画像サイズ
        ///     2: 表示画像アスペクト比
        ///     3: 表示可能拡張子("."が必要)(複数指定可)
        ///     4: 表示言語
        ///     5: トレーを入れてくださいのダイアログ表示タイムアウト時間（ミリ秒
        ///     6: メディア番号
        ///     7: 更新プログラムから更新されたプログラムファイルPATH
        ///     8: 開始日時
        ///     9: 受付No
        ///     10:専用端末ID    
        ///     11:媒体種別
        /// </param>
        /// <param name="iniFilePath">ini形式のパラメータを格納して受入画面に渡す為	のファイルのパス</param>
        /// <returns>終了コード<br/></returns>
        public int StartReadWifiImage(string filePath, string[] argument, string iniFilePath)
        {
            try
            {
                // The end message is logged in the finally block, so each start message is paired
                // with an end message even when a check below throws.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M5501);

                #region 引数判定
                if (string.IsNullOrEmpty(this.InstallPath))
                {
                    throw new ArgumentException("InstallPath is null or empty.");
                }

                // The program path is always resolved under InstallPath\SIViewer. For example,
                // InstallPath "C:\App" and filePath "view.exe" give "C:\App\SIViewer\view.exe".
                string exefullpath = System.IO.Path.Combine(System.IO.Path.Combine(this.InstallPath, "SIViewer"), filePath);
                if (File.Exists(exefullpath) == false)
                {
                    throw new ArgumentException(exefullpath + " file is not exist.");
                }
                // CreateWifiReceiveScreen reads indexes 0 to 11 without its own checks, so exactly
                // 12 elements are required here.
                if (argument == null || (argument.Length != 12))
                {
                    throw new ArgumentException("Arguments have error for creat WifiReceiveScreen.ini");
                }
                #endregion

                // WifiReceiveScreen.iniを作成
                this.CreateWifiReceiveScreen(argument, iniFilePath);


                // The ini path is wrapped in quotes so that a path containing spaces reaches the
                // viewer as a single argument.
                string arguments = string.Format("\"{0}\"", iniFilePath);

                // 受入画面の起動
                if (this._wifiReceiveProcess != null)
                {
                    // A Process left over from an earlier call is released before a new one
                    // replaces it, so only one handle is held at a time.
                    this._wifiReceiveProcess.Dispose();
                    this._wifiReceiveProcess = null;
                }
                this._wifiReceiveProcess = new Process();
                this._wifiReceiveProcess.StartInfo.FileName = exefullpath;
                this._wifiReceiveProcess.StartInfo.Arguments = arguments;
                this._wifiReceiveProcess.Start();
                // This blocks the calling thread until the viewer closes. ExitCode can only be
                // read after the process has exited.
                this._wifiReceiveProcess.WaitForExit();

                return this._wifiReceiveProcess.ExitCode;
            }
            finally
            {
                 NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M5506);
            }
        }
        #endregion

        #region「CreateWifiReceiveScreen」
        /// <summary>
        /// Wifi受入画面生成
        /// </summary>
        /// <param name="argument">パラメータが格納されている配列</param>
        ///     0: 表示可能最少画像サイズ
        ///     1: 表示可能最大画像サイズ
        ///     2: 表示画像アスペクト比
        ///     3: 表示可能拡張子("."が必要)(複数指定可)
        ///     4: 表示言語
        ///     5: トレーを入れてくださいのダイアログ表示タイムアウト時間（ミリ秒
        ///     6: メディア番号
        ///     7: 更新プログラムから更新されたプログラムファイルPATH
        ///     8: 開始日時
        ///     9: 受付No
        ///     10:専用端末ID
        ///     11:媒体種別
        /// <param name="iniFilePath">ini形式のパラメータを格納して受入画面に渡す為の	ファイルパス</param>
        private void CreateWifiReceiveScreen(string[] argument, string iniFilePath)
        {
            // Every key is written to this one section. MovieExtension and SoundExtension are
            // always written empty, and ServiceApplicationName always comes from the constant, not
            // from the array.
            string section = "Setting";
            // 表示可能最少画像サイズ
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "ImageSizeMin", argument[0], iniFilePath);

            // 表示可能最大画像サイズ
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "ImageSizeMax", argument[1], iniFilePath);

            // 表示画像アスペクト比
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "AspectRation", argument[2], iniFilePath);

            // 表示可能拡張子
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "ImageExtension", argument[3], iniFilePath);

            // 表示可能動画拡張子
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "MovieExtension", String.Empty, iniFilePath);

            // 表示可能音楽拡張子
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "SoundExtension", String.Empty, iniFilePath);

            // 表示言語
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "Language", argument[4], iniFilePath);
            
            // メディアを入れてくださいのダイアログ表示タイムアウト時間（ミリ秒）
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "Timeout", argument[5], iniFilePath);

            // メディア番号
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "MediaNo", argument[6], iniFilePath);

            // 更新プログラムから更新されたプログラムファイルPATH
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "ImageCheck", argument[7], iniFilePath);

            // 開始日時
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "StartDateTime", argument[8], iniFilePath);

            // 受付No
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "ReceptionNo", argument[9], iniFilePath);

            // 提供サービス名
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "ServiceApplicationName", ServiceApplicationName, iniFilePath);

            // 専用端末ID
            string mechineID = this.GetMachineId(argument[10]);
            // MachineID is written in its converted numeric form, and the Channel written next is
            // derived from that converted value rather than from argument[10].
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "MachineID", mechineID, iniFilePath);

            // チャンネル
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "Channel", this.GetChannelByMachineId(mechineID), iniFilePath);

            // 媒体種別
            AlroBex.Core.IniFileController.WritePrivateProfileString(section, "MediaKind", argument[11], iniFilePath);

        }
        #endregion

        /// <summary>
        /// Strips "SI_", upper-cases the rest and turns it into a decimal string. A digit such as
        /// "7" is kept unchanged, and a letter maps to its position plus 10, so "SI_A" gives "10"
        /// and "Z" gives "35". Anything that fails both tests returns an empty string, and a null
        /// argument throws on Replace.
        /// </summary>
        private String GetMachineId(string machineId)
        {
            string id_string = String.Empty;

            machineId = machineId.Replace("SI_", String.Empty);
            machineId = machineId.ToUpper();
            // These range tests use string ordering, not numeric or single-character comparison,
            // so the shape of the string decides which branch it enters.
            if ("0".CompareTo(machineId) <= 0 && "9".CompareTo(machineId) >= 0)
            {
                id_string = machineId;
            }
            else if ("A".CompareTo(machineId) <= 0 && "Z".CompareTo(machineId) >= 0)
            {
                char[] carray = machineId.ToCharArray();
                // Only the first character is converted. The char subtraction gives its offset
                // from 'A', for example 'C' - 'A' + 10 = 12.
                id_string = (carray[0] - 'A' + 10).ToString();
            }
            return id_string;
        }

        /// <summary>
        /// 専用端末IDからチャンネルを取得
        /// </summary>
        /// <param name="machineId">専用端末ID</param>
        private String GetChannelByMachineId(string machineId)
        {
            // An empty id comes from GetMachineId when the input matched neither range, and it
            // produces an empty Channel instead of a parse.
            if (String.Empty.Equals(machineId))
            {
                return String.Empty;
            }
            string channel;
            // The id is shifted by one and then taken modulo 3, so consecutive ids cycle through
            // "6", "12", "1". For example, id 0 gives 1 ("6"), id 1 gives 2 ("12"), id 2 gives 0
            // ("1") and id 10 gives 11 % 3 = 2 ("12"). int.Parse expects the decimal string that
            // GetMachineId produces.
            int i = (int.Parse(machineId) + 1) % 3;
            if (i == 0)
            {
                channel = "1";
            }
            else if (i == 1)
            {
                channel = "6";
            }
            else
            {
                channel = "12";
            }

            return channel;
        }

        #endregion
    }
}
