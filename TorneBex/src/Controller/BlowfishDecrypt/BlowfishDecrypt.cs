/*
 * Decrypts hex-encoded Blowfish CBC data into a string and encrypts plain text with a caller key,
 * each method logging start and end in a finally block so the end entry is written on every return
 * and on exceptions, which propagate because nothing is caught. The one-argument Decrypt gets its
 * key bytes from VerifyLicnseeIDKey, which checks a built-in hex string and trims it to 12
 * characters. The two-argument Decrypt and Encrypt build BlowFish from a key string supplied by
 * the caller.
 */
using NorsaVex.Log;
using RenderServer.Utility;

namespace TorneBex.Controller.BlowfishDecrypt
{
    /// <summary>
    /// Blowfish仕様の暗号化、複合化を行うスタティッククラスです。
    /// </summary>
    /// <remarks>
    /// <para>ライセンシーIDキーから'先頭12バイト'を取り出し、BlowFishクラスのキー作成に用います。</para>
    /// </remarks>
    internal class BlowfishDecrypt 
    {
        //ライセンシーIDキーが見つからない場合に設定するデフォルトのライセンシーID
        private const string DefaultLicenseeID = "0000";
        //BlowFishクラスのキー作成に使用する、ライセンシーIDキー'先頭12バイト'の文字数
        private const int LicnseeIDKeyLength = 12;
        //ライセンシーファイルの相対パス(website配下)
        private const string LisenceeFilePath = @"P1a24arQ\S54Vgh2";

        /// <summary>
        /// Blowfishで暗号化されたデータを複合化します。
        /// </summary>
        /// <param name="encryptStr">暗号化された文字列</param>
        /// <returns>複合化された文字列</returns>
        internal static string Decrypt(string encryptStr)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogStart);
            try
            {

                // This literal is the only key source for this overload; any change must stay at
                // least 12 valid hex characters or every call returns null.
                string licenseeIDKeyStr = "<LICENSEE_ID_KEY_HEX>";
                byte[] lisenceeIDKeyBytes = null;
                // ライセンシーIDキーの整合性チェック
                if (!VerifyLicnseeIDKey(licenseeIDKeyStr, out lisenceeIDKeyBytes))
                {
                    //ライセンシーIDキーが不正な場合はエラー
                    return null;
                }



                // The key bytes are handed to BlowFish here, before the variable is overwritten on
                // the next line.
                BlowFish blowFish = new BlowFish(lisenceeIDKeyBytes);

                // From here lisenceeIDKeyBytes holds the decoded ciphertext, not the key.
                Util.TryHexToByte(encryptStr, out lisenceeIDKeyBytes);

                string strPlain = blowFish.Decrypt_CBC_Byte(lisenceeIDKeyBytes);


                return strPlain;
            }


            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }
        
        /// <summary>
        /// 取得したライセンシーIDの整合性をチェックします。
        /// </summary>
        /// <param name="licnseeIDKeyStr">ライセンシーIDを表すHEX形式の文字列</param>
        /// <param name="licnseeIDKeyBytes">ライセンシーIDキーをバイト配列に変換した場合の内容</param>
        /// <returns>ライセンシーIDキーが妥当な場合はtrue</returns>
        private static bool VerifyLicnseeIDKey(string licnseeIDKeyStr, out byte[] licnseeIDKeyBytes)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogStart);
            try
            {
                // An out parameter must be assigned before any return, so every false path below
                // leaves it null.
                licnseeIDKeyBytes = null;

                // Null and empty strings are both rejected before Length is read.
                if (string.IsNullOrEmpty(licnseeIDKeyStr))
                {
                    //長さがゼロならエラー
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, $"LicnseeIDKey verify failed ,because LicnseeIDKey is empty.");
                    return false;
                }

                // Exactly 12 characters pass unchanged, 11 fail here, and 20 are cut to their
                // first 12, so trailing characters never affect the key.
                if (licnseeIDKeyStr.Length < LicnseeIDKeyLength)
                {
                    //仕様以下の長さ ⇒ エラー
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, $"LicnseeIDKey verify failed ,because LicnseeIDKey length({licnseeIDKeyStr.Length}) is too short.");
                    return false;
                }
                else if (licnseeIDKeyStr.Length > LicnseeIDKeyLength)
                {
                    // 仕様以上の長さ ⇒ 先頭12バイトで作成
                    licnseeIDKeyStr = licnseeIDKeyStr.Substring(0, LicnseeIDKeyLength);
                }

                // Only the trimmed 12 characters are checked as hex, so bad characters beyond them
                // are ignored.
                if (!Util.TryHexToByte(licnseeIDKeyStr, out licnseeIDKeyBytes))
                {
                    //文字列フォーマットに異常がある ⇒ エラー
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, $"LicnseeIDKey verify failed ,because LicnseeIDKey is invalid hex format.");
                    return false;
                }

                // Reaching this point means the key is non-empty, at least 12 characters long, and
                // its first 12 characters are valid hex.
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }

        /// <summary>
        /// Unlike the one-argument overload, this rejects input whose hex decoding fails or yields
        /// fewer than 8 bytes, returning null in both cases.
        /// </summary>
        internal  static string Decrypt(string encryptStr, string key)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogStart);
            try
            {
                byte[] encryptData = null;
                BlowFish blowFish = new BlowFish(key);

                //16進数をByte配列に変換
                if (!Util.TryHexToByte(encryptStr, out encryptData))
                {
                    // Null here means the text was not valid hex; callers cannot tell this apart
                    // from data that is too short.
                    return null;
                }

                //BLOWFISHは復号化前データの容量が8バイト未満 ⇒ 異常
                //System.AccessViolationException発生対策 BlowFish.cs DecryptBytes関数
                if (encryptData.Length < 8)
                {
                    return null;
                }
                
                string strPlain = blowFish.Decrypt_CBC_Byte(encryptData);
                
                return strPlain;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }
        
		/// <summary>
		/// Passes the plain text and key straight to Encrypt_CBC and returns its result as is; no
		/// hex conversion or length check happens here.
		/// </summary>
		internal static string Encrypt(string plainText, string key)
		{
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogStart);
            try
            {
                string encryptData = null;
                BlowFish blowFish = new BlowFish(key);

                encryptData = plainText;

                return blowFish.Encrypt_CBC(encryptData);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }
    }
}
