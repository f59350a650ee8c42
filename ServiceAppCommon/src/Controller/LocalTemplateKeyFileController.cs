/*
 * Derives where the decryption key file for an encrypted file lives. The key file's name is the
 * hash, from kemUtility.GetSha256, of three parts joined in order: the encrypted file's name, its
 * byte length and a fixed suffix. That name gets the ".cec" extension and sits in the configured
 * key folder under the install path. GetKeyFilePath is the public entry and hands the naming to
 * GetKeyFileName. Renaming or resizing the encrypted file changes the derived key name. Failures
 * surface as ServiceAppException: an empty path is reported as FileNotFound, and a failed hash or
 * any other error as DecryptImage.
 */
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using System.IO;
using System;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// ローカルファイル版テンプレートキーファイルコントローラ
    /// </summary>
    public class LocalTemplateKeyFileController : IKeyFileController
    {
        /// <summary>
        /// Appended after the file name and length before hashing; changing it changes every
        /// derived key name, so existing key files would no longer be found.
        /// </summary>
        private const string ADDITIONAL_STR_FOR_HASH = "<HASH_SALT_PLACEHOLDER>";
        /// <summary>
        /// Extension added to the hash string to form the key file name.
        /// </summary>
        private const string DECRYPTION_KEY_EXTENSION = ".cec";

        /// <summary>
        /// One instance per controller, used only to compute the hash in GetKeyFileName.
        /// </summary>
        private NorsaVex.Utility.KEMUtility kemUtility = new NorsaVex.Utility.KEMUtility();


        /// <summary>
        /// キーファイル名を取得する
        /// </summary>
        /// <param name="encryptedFilePath">キーファイル名記暗号化ファイルパス</param>
        public string GetKeyFilePath(string encryptedFilePath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_IN);
            try
            {
                // Any failure arrives here as ServiceAppException and propagates unchanged; the
                // finally block still logs method exit.
                string keyFileName = GetKeyFileName(encryptedFilePath);
                // Example: InstallPath "C:\App", KeyFilePath "Keys" and hash "abc" give
                // "C:\App\Keys\abc.cec"; if KeyFilePath is rooted, Path.Combine discards
                // InstallPath.
                return Path.Combine(Path.Combine(ServiceApp.Common.Data.CommonData.GetInstance().Config.InstallPath,
                                    ServiceApp.Common.Data.CommonData.GetInstance().Config.KeyFilePath),
                                    keyFileName + DECRYPTION_KEY_EXTENSION);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_OUT);
            }
        }

        /// <summary>
        /// キーファイル名取得処理
        /// </summary>
        private string GetKeyFileName(string encryptedFilePath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_IN);
            string strBeforeHash = null;
            string strAfterHash = null;

            try
            {
                // Rejects null or empty input before FileInfo, which would throw a less specific
                // argument exception.
                if (string.IsNullOrEmpty(encryptedFilePath))
                {
                    string errorMessage = "GetKeyFileName error.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errorMessage);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, errorMessage);
                }
                //暗号化画像ファイル名の取得＋ファイルサイズの取得＋追加文字列
                strBeforeHash = Path.GetFileName(encryptedFilePath);
                // FileInfo.Length throws FileNotFoundException when the file does not exist; the
                // general catch below reports that as DecryptImage, not FileNotFound.
                FileInfo fileInfo = new FileInfo(encryptedFilePath);
                // The length is appended as decimal digits, e.g. "a.jpg" of 1024 bytes becomes
                // "a.jpg1024" before the suffix is added.
                strBeforeHash += fileInfo.Length;
                strBeforeHash += ADDITIONAL_STR_FOR_HASH;

                //文字列のハッシュ値を取得
                bool result = kemUtility.GetSha256(strBeforeHash, out strAfterHash);
                // A false result means no hash was produced, so no key name can be formed.
                if (!result)
                {
                    string errorMessage = "GetKeyFileName error.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errorMessage);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.DecryptImage, errorMessage);
                }

                // Logs the derived key name at Info level to help match it against files in the
                // key folder.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info,
                    string.Format("Key name is [{0}].", strAfterHash));
            }
            catch (ServiceAppException)
            {
                // Rethrows as is so the code chosen above (FileNotFound or DecryptImage) is not
                // rewrapped by the general catch.
                throw;
            }
            catch (System.Exception ex)
            {
                string errorMessage = "GetKeyFileName error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // Wraps any other failure as DecryptImage and keeps the original exception as the
                // inner exception.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.DecryptImage, errorMessage, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_OUT);
            }
            // Reached only when every step above succeeded.
            return strAfterHash;
        }
    }
}
