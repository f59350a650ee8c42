/*
 * Loads a licensee file of one or two UTF-8 lines. The first line must be at least 32 characters
 * and pass Util.TryHexToByte to become EncryptedLicenseeID; the optional second line becomes
 * PrefixText. Read checks the path, reads and counts the lines, then hands the first line to
 * VerifyEncryptedLicenseeID, which fills the byte array through its ref parameter. Failures are
 * logged as errors and returned as false, though read exceptions other than IOException and
 * UnauthorizedAccessException propagate to the caller.
 */
using System;
using System.IO;
using System.Text;
using NorsaVex.Log;


namespace RenderServer.BookController
{
    /// <summary>
    /// プロダクトライセンサーファイルクラス
    /// </summary>
    internal sealed class LicenseeFile
    {
        // 暗号化されたライセンシーIDの最低長
        private const int EncryptedLicenseeIDLowLimitLength = 32;

        /// <summary>
        /// 暗号化されたライセンシーIDバイト配列
        /// </summary>
        internal byte[] EncryptedLicenseeID { get; private set; }

        /// <summary>
        /// プレフィックステキスト
        /// </summary>
        internal string PrefixText { get; private set; }
        
        /// <summary>
        /// ファイルの読み込み
        /// </summary>
        /// <param name="licenseeFilePath">プロダクトライセンサーファイルのパス</param>
        /// <returns>読み込みが成功した場合はtrue、失敗した場合はfalse</returns>
        internal bool Read(string licenseeFilePath)
        {
            // The matching Stop entry is in the finally block, so it is written on every exit,
            // including early false returns and propagating exceptions.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                // ファイルが存在しなければエラーログを出力し、falseを返す
                if (!File.Exists(licenseeFilePath))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("LicenseeFile({0}) is not found.", licenseeFilePath));
                    return false;
                }

                // ライセンシーファイルを１行ずつ読み込む
                string[] lines = null;
                try
                {
                    // ReadAllLines adds no empty entry for a final line break, so an ID line plus
                    // a prefix line ending in a newline still counts as two lines; one extra blank
                    // line makes three.
                    lines = File.ReadAllLines(licenseeFilePath, Encoding.UTF8);
                }
                catch (IOException ex)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("LicenseeFile({0}) failed read, because IOException({1}) throwed", licenseeFilePath, ex.ToString()));
                    return false;
                }
                catch (UnauthorizedAccessException ex)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("LicenseeFile({0}) failed read, because UnauthorizedAccessException({1}) throwed", licenseeFilePath, ex.ToString()));
                    return false;
                }

                // ファイルが１または２行でなければエラーログを出力し、falseを返す
                if(1 != lines.Length && 2 !=lines.Length)
                {
                    // An empty file gives zero lines and is rejected here too.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("LicenseeFile({0}) is invalid format, because line number is ({1})", licenseeFilePath, lines.Length));
                    return false;
                }

                // ファイルの内容を取り出すラムダ式を定義
                Func<int, string> getLines = new Func<int, string>((i) =>
                {
                    // For a one-line file, index 1 is out of range, so PrefixText becomes null,
                    // not empty.
                    if ((i < 0) || (lines.Length <= i))
                    {
                        return null;
                    }
                    return lines[i];
                });

                // 暗号化されたライセンシー文字列を取得する
                string encryptedLicenseeIDStr = getLines(0);

                // プレフィクス文字列を取得する
                this.PrefixText = getLines(1);

                // 暗号化されたライセンシーバイト配列を確認する
                byte[] encryptedLicenseeIDBytes = null;
                // PrefixText is already assigned at this point, so a failed verification still
                // replaces it while EncryptedLicenseeID keeps its earlier value.
                if (false == VerifyEncryptedLicenseeID(encryptedLicenseeIDStr, ref encryptedLicenseeIDBytes))
                {
                    return false;
                }
                this.EncryptedLicenseeID = encryptedLicenseeIDBytes;

                // 正常終了
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Stop);
            }
        }

        /// <summary>
        /// 暗号化されたライセンシーバイト配列のベリファイ。
        /// </summary>
        /// <param name="encryptedLicenseeIDStr">暗号化されたライセンシー文字列</param>
        /// <param name="encryptedLicenseeIDBytes">暗号化されたライセンシーバイト配列</param>
        /// <returns>ベリファイ成功結果</returns>
        private bool VerifyEncryptedLicenseeID(string encryptedLicenseeIDStr, ref byte[] encryptedLicenseeIDBytes)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                // 最低長より短ければエラーログを出力し、falseを返す
                if (encryptedLicenseeIDStr.Length < EncryptedLicenseeIDLowLimitLength)
                {
                    // The first line always exists after Read's line-count check, so the string is
                    // not null here. A 31-character line stops here and a 32-character line passes
                    // on; the rejected text is logged verbatim.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("EncryptedLicenseeID({0}) is too short, Please be more than ({1}) characters.", encryptedLicenseeIDStr, EncryptedLicenseeIDLowLimitLength));
                    return false;
                }

                // 暗号化されたライセンシー文字列を16進数バイト配列に変換を試み、失敗した場合はエラーログを出力し、falseを返す
                if (!Util.TryHexToByte(encryptedLicenseeIDStr, out encryptedLicenseeIDBytes))
                {
                    // TryHexToByte writes into the caller's ref variable through its out argument;
                    // on failure Read returns false without storing that array.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("EncryptedLicenseeID({0}) verify failed ,because EncryptedLicenseeID is invalid hex format.", encryptedLicenseeIDStr));
                    return false;
                }

                // 正常終了
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Stop);
            }
        }
    }
}
