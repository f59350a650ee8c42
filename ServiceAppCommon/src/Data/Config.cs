/*
 * Holds the application's configuration as a flat set of properties. Each property is backed by a
 * private field that carries its default, for example 1000 for MaxScaleValue and 200 for
 * ReceiptCheckCount. No setter checks its value: callers fill the object and other code reads it
 * later. The only derived state is the order spool. Setting OrderSpoolPath also computes
 * OrderSpoolParentPath, and StorageSpoolPath is rebuilt from that parent on every read.
 * OrderSpoolPath must therefore be set before either of the other two is read, or they reflect no
 * spool path.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.IO;
using System.Drawing;
using ServiceApp.Common.Data;
using ServiceApp.Common;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// コンフィグ設定情報クラス
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 独自の端末IDを返す
        /// </summary>
        public string TerminalID
        {
            // Starts as string.Empty rather than null.
            get { return _terminalID; }
            set { _terminalID = value; }
        }

        /// <summary>
        /// レシートタイプを返す
        /// </summary>
        public string[] ReceiptType
        {
            // Null until assigned; no default array is created.
            get { return _receiptType; }
            set { _receiptType = value; }
        }
        /// <summary>
        /// アプリケーションのインストールパスを取得と設定
        /// </summary>
        public string InstallPath
        {
            get { return _installPath; }
            set { _installPath = value; }
        }

        //規約バージョンを取得と保存する設定を作成
        /// <summary>
        /// 規約バージョン
        /// </summary>
        public string IBaseVersion { get; set; }

        /// <summary>
        /// メディアにセットされている写真のパスを取得と設定
        /// </summary>
        public string OrderSpoolPath
        {
            get { return _orderSpoolPath; }
            set
            {
                // The value must not be null: the Trim below would throw, and by then the field
                // has already been overwritten.
                _orderSpoolPath = value;

                // Backslashes are trimmed from both ends so that a trailing separator does not
                // make GetParent return the folder itself. Example: C:\Spool\Order\ trims to
                // C:\Spool\Order, whose parent is C:\Spool.
                DirectoryInfo tmpDirectoryInfo = Directory.GetParent(_orderSpoolPath.Trim(new char[] { '\\' }));

                // Appends a separator so the stored parent always ends in a backslash, giving
                // C:\Spool\ in the example above.
                _orderSpoolParentPath = tmpDirectoryInfo.FullName + "\\";

            }
        }
        /// <summary>
        /// オリジナルデータフォルダの親階層を返す
        /// ※プロセス起動中の変更は不可
        /// </summary>
        public string OrderSpoolParentPath
        {
            // Get-only; it changes only as a side effect of setting OrderSpoolPath.
            get { return _orderSpoolParentPath; }
        }

        /// <summary>
        /// 最小画像サイズを表す
        /// </summary>
        public Size MinImageSize
        {
            // MinImageSize and MaxImageSize are both 0 by 0 until assigned.
            get { return _minImageSize; }
            set { _minImageSize = value; }
        }

        /// <summary>
        /// 最大画像サイズを表す
        /// </summary>
        public Size MaxImageSize
        {
            get { return _maxImageSize; }
            set { _maxImageSize = value; }
        }

        /// <summary>
        /// アスペクトを取得と設定
        /// </summary>
        public double AspectImage
        {
            get { return _aspectImage; }
            set { _aspectImage = value; }
        }

        /// <summary>
        /// 対応拡張子を取得と設定
        /// </summary>
        public string[] ExtensionsImage
        {
            get { return _extensionsImage; }
            set { _extensionsImage = value; }
        }

        /// <summary>
        /// ファイルパスのバイト数を取得と設定
        /// </summary>
        public int FilePathByteCount
        {
            get { return _filePathByteCount; }
            set { _filePathByteCount = value; }
        }

        /// <summary>
        /// バージョンを取得と設定
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// プレビュー表示モードを取得と設定
        /// </summary>
        public PreviewMode PreviewMode
        {
            get { return _previewMode; }
            set { _previewMode = value; }
        }

        /// <summary>
        /// 補間方法を取得と設定
        /// </summary>
        public InterpolationMode InterpolationMode
        {
            get { return _interpolationMode; }
            set { _interpolationMode = value; }
        }

        /// <summary>
        /// 譲渡フォルダ判定条件を取得と設定
        /// </summary>
        public List<KeyValuePair<string, string[]>> SkipReadFolderCondition
        {
            // This list, SkipReadFileCondition and RenameExtension all stay null until assigned,
            // so readers must handle null.
            get { return _skipReadFolderCondition; }
            set { _skipReadFolderCondition = value; }
        }

        /// <summary>
        /// 譲渡ファイル判定条件を取得と設定
        /// </summary>
        public List<KeyValuePair<string, string[]>> SkipReadFileCondition
        {
            get { return _skipReadFileCondition; }
            set { _skipReadFileCondition = value; }
        }

        /// <summary>
        /// 拡張子リネーム設定を取得と設定
        /// </summary>
        public List<string[]> RenameExtension
        {
            get { return _renameExtension; }
            set { _renameExtension = value; }
        }

        /// <summary>
        /// 最大スケール数値
        /// </summary>
        /// <remarks>
        /// 従来のゲージなどは100となる！
        /// </remarks>
        public int MaxScaleValue
        {
            // Returns the field initialised to 1000 below unless configuration overrides it.
            get { return _maxScaleValue; }
            set { _maxScaleValue = value; }
        }
        private int _maxScaleValue = 1000;

        /// <summary>
        /// This flag and the iPhone Wi-Fi and Android button flags all default to false.
        /// </summary>
        public bool IsShowiPhoneCableButton
        {
            get { return _isShowiPhoneCableButton; }
            set { _isShowiPhoneCableButton = value; }
        }

        public bool IsShowiPhoneWifiButton
        {
            get { return _isShowiPhoneWifiButton; }
            set { _isShowiPhoneWifiButton = value; }
        }

        public bool IsShowAndroidButton
        {
            get { return _isShowAndroidButton; }
            set { _isShowAndroidButton = value; }
        }

        /// <summary>
        /// 引き取りスクリーンを表示するかを取得と設定
        /// </summary>
        public bool VisiblePicupConfirmScreen
        {
            // Defaults to true, so the screen shows unless it is turned off.
            get { return _visiblePicupConfirmScreen; }
            set { _visiblePicupConfirmScreen = value; }
        }

        /// <summary>
        /// アニメーション設定情報を返す
        /// </summary>
        public AnimationData AnimationData
        {
            // Null until assigned; no AnimationData instance is created here.
            get { return _animationData; }
            set { _animationData = value; }
        }

        /// <summary>
        /// プレビュー用スプールパスを返す
        /// </summary>
        public string PreviewSpoolPath { get; set; }

        /// <summary>
        /// オリジナルデータフォルダパスを返す（設定ファイルから読み込むことはなく、オリジナルデータパスから算出)
        /// </summary>
        /// <returns>オリジナルデータフォルダパス</returns>
        public string StorageSpoolPath
        {
            // Computed on every read from the parent of OrderSpoolPath: with parent C:\Spool\ it
            // returns C:\Spool\StorageSpool. It is never stored, so it follows any later change to
            // OrderSpoolPath.
            get { return Path.Combine(_orderSpoolParentPath, "StorageSpool"); }
        }

        /// <summary>
        /// レシート印刷結果確認回数を返す
        /// ※CheckCount・・・プリント状況を返すコマンドを送信する回数。
        /// </summary>
        public int ReceiptCheckCount
        {
            // Defaults to 200.
            get { return _receiptCheckCount; }
            set { _receiptCheckCount = value; }
        }

        /// <summary>
        /// PopUp画面のフェード速度を取得と設定
        /// </summary>
        public uint PopupFadeSpeed
        {
            // Unsigned; defaults to 100.
            get { return _popupFadeSpeed; }
            set { _popupFadeSpeed = value; }
        }

        /// <summary>
        /// 再生リモコンボタンのインターバルを取得と設定
        /// </summary>
        public int RepeatButtonInterval
        {
            // Defaults to 500.
            get { return _repeatButtonInterval; }
            set { _repeatButtonInterval = value; }
        }

        /// <summary>
        /// 入力メディアのリストを取得と設定
        /// </summary>
        public Dictionary<int, string> InputMedia
        {
            // Null until assigned.
            get { return _inputMedia; }
            set { _inputMedia = value; }
        }

        /// <summary>
        /// 画像の読み込み最大数
        /// </summary>
        public int MaxReadImageNum
        {
            // Defaults to 10000.
            get { return _maxReadImageNum; }
            set { _maxReadImageNum = value; }
        }

        /// <summary>
        /// １ファイル当たりの概算サイズ
        /// </summary>
        public long RoughImageFileSizePerFile { get; set; }

        /// <summary>
        /// テンポラリフォルダ用ファイルサイズ
        /// </summary>
        public long TemporaryFileSize { get; set; }

        /// <summary>
        /// 候補サムネイルの保持数
        /// </summary>
        public int CandidateThumnailCacheNum { get; set; }

        /// <summary>
        /// メディアリストを取得と設定
        /// </summary>
        public List<MediaSettingData> MediaList
        {
            // Null until assigned.
            get { return _mediaList; }
            set { _mediaList = value; }
        }

        public string KeyFilePath
        {
            // Fixed relative path with no setter, so no configuration value can change it.
            get { return "PhotoBookLayout\\92F64229"; }
        }

        public bool MarketlogValid
        {
            // Defaults to false.
            get { return _marketlogValid; }
            set { _marketlogValid = value; }
        }

        #region アプリケーション設定
        // 独自の端末ID
        private string _terminalID = string.Empty;

        // レシート印刷フラグ
        private bool _isReceiptPrint = true;

        // アプリケーションのインストールパス
        private string _installPath = string.Empty;

        // プレビュー表示モード
        private PreviewMode _previewMode;

        // オリジナルデータフォルダパス
        private string _orderSpoolPath = string.Empty;

        // オリジナルデータフォルダの親階層
        private string _orderSpoolParentPath = string.Empty;

        // インターポレーションモード
        private InterpolationMode _interpolationMode;

        // 特殊ファイルの判定条件
        // 書式：判定する文字列, (フォルダが一致,ファイルが一致)
        private List<KeyValuePair<string, string[]>> _skipReadFolderCondition;

        // 特殊ファイルの判定条件
        // 書式：判定する文字列, (フォルダが一致,ファイルが一致)
        private List<KeyValuePair<string, string[]>> _skipReadFileCondition;

        // 拡張子リネーム 対象リスト
        // 書式：リネーム前,リネーム後,リネーム区切り文字列
        private List<string[]> _renameExtension;

        // MarketLog有効フラグ
        private bool _marketlogValid;

        // iPhoneケーブルボタン表示フラグ
        private bool _isShowiPhoneCableButton;

        // iPhone無線ボタン表示フラグ
        private bool _isShowiPhoneWifiButton;

        // Androidボタン表示フラグ
        private bool _isShowAndroidButton;

        #endregion

        #region コンフィグ情報
        // 画像最小サイズ
        private Size _minImageSize;

        // 画像最大サイズ
        private Size _maxImageSize;

        // 画像サイズ比
        private double _aspectImage;

        // 画像対応拡張子
        private string[] _extensionsImage;

        // ファイルパスのバイト数
        private int _filePathByteCount;

        // 印刷指令番号格納
        private string[] _receiptType;

        // バージョン
        private string _version;
        #endregion

        // 引き取りスクリーン表示フラグ
        private bool _visiblePicupConfirmScreen = true;

        // アニメーション設定情報
        private AnimationData _animationData;

        // レシート印刷結果確認回数
        // ※CheckCount・・・プリント状況を返すコマンドを送信する回数。
        private int _receiptCheckCount = 200;

        // ポップアップフェードスピード変数
        private uint _popupFadeSpeed = 100;

        // ボタンのインターバル
        private int _repeatButtonInterval = 500;

        // 入力メディアのリスト
        private Dictionary<int, string> _inputMedia;
        
        // 画像の読み込み最大数
        private int _maxReadImageNum = 10000;

        private List<MediaSettingData> _mediaList;
    }
}
