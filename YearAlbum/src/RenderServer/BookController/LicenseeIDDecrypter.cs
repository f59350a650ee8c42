/*
 * Recovers a licensee ID in three steps: it reads a hex key from the application settings, reads a
 * licensee file under the install path, and decrypts the file's encrypted ID with that key. It
 * then strips the file's prefix text from the result. When the key check, the file read or the
 * prefix check fails, Decrypt returns the default ID instead of throwing. The prefix helper
 * rewrites the decrypted text in place through its ref parameter.
 */
using System;
using System.IO;

namespace RenderServer.BookController
{
    internal class LicenseeIDDecrypter
    {
        #region private (field)
        private const string DefaultLicenseeID = "0000";
        /// <summary>
        /// The key string needs at least this many characters, and a longer string is cut to
        /// exactly this length before hex conversion.
        /// </summary>
        private const int LicnseeIDKeyLength = 12;
        private const string LisenceeFilePath = @"P1a24arQ\S54Vgh2";

        #endregion private (field)

        #region internal (method)

        internal static string Decrypt()
        {
            Singlton.Log.LogMethodStart();
            try
            {
                // This fallback is what every early return below hands back; exceptions are not
                // caught here, and the finally block only logs.
                var licenseeID = DefaultLicenseeID;

                //暗号化に利用した鍵を取得 (Year.albumの個別設定を利用する)
                var licnseeIDKeyStr = YearAlbum.Settings.Default.Ge93aC7j;
                byte[] licnseeIDKeyBytes;
                // A false result means no usable key bytes, so decryption is skipped entirely.
                if (!VerifyLicnseeIDKey(licnseeIDKeyStr, out licnseeIDKeyBytes))
                {
                    return licenseeID;
                }

                var licenseeFile = new LicenseeFile();
                // The file path is relative and is resolved against the configured install path.
                var filePath = Path.Combine(YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.InstallPath, LisenceeFilePath);
                if (!licenseeFile.Read(filePath))
                {
                    //ファイルがおかしければ、本メソッドを終了する。
                    return licenseeID;
                }

                // (暗号化されたLicenseeID) + (暗号化に利用した鍵) を利用して、LicenseeIDを復号化する。
                var bf = new RenderServer.Utility.BlowFish(licnseeIDKeyBytes);
                var plainText = bf.Decrypt_CBC_Byte(licenseeFile.EncryptedLicenseeID);

                //ライセンスファイルに保持されている文字列(Prefix)を除去する。
                if (!VerifyDecrytptLicnseeID(ref plainText, licenseeFile.PrefixText))
                {
                    //Prefixが復号化した文字列に含まれていない場合、本メソッドを終了する。
                    return licenseeID;
                }

                //復号化したLicenseeIDを返却する。
                return plainText;
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }

        /// <summary>
        /// Returns true without touching plainText when the prefix is null or empty. When plainText
        /// starts with the prefix, it returns true and replaces plainText with the rest; for
        /// example, prefix "AB" turns "AB1234" into "1234". Otherwise it returns false.
        /// </summary>
        private static bool VerifyDecrytptLicnseeID(ref string plainText, string prefixText)
        {
            Singlton.Log.LogMethodStart();
            try
            {
                if (String.IsNullOrEmpty(prefixText))
                {
                    //除去する文字がない場合は通過する
                    return true;
                }

                //Prefixが復号化した文字列に含まれているかを確認する。
                if (plainText.IndexOf(prefixText) != 0)
                {
                    Singlton.Log.LogWarn(String.Format("Prefix({0}) not found in Plaintext.", prefixText));

                    //含まれていない場合は、本メソッドを終了する。
                    return false;
                }

                //Prefix＋LicenseeIDの文字列に対し、parfix分をカットする
                plainText = plainText.Substring(prefixText.Length, plainText.Length - prefixText.Length);

                return true;
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }

        /// <summary>
        /// Truncates an over-long key string to the required length and converts it from hex,
        /// returning false with a warning when the string is empty, too short, or not valid hex.
        /// </summary>
        private static bool VerifyLicnseeIDKey(string licnseeIDKeyStr, out byte[] licnseeIDKeyBytes)
        {
            Singlton.Log.LogMethodStart();

            // The out parameter is assigned first, so it is definitely set on the early false
            // returns.
            licnseeIDKeyBytes = null;

            try
            {
                if (String.IsNullOrEmpty(licnseeIDKeyStr))
                {
                    Singlton.Log.LogWarn("LicnseeIDKey verify failed ,because LicnseeIDKey is empty.");
                    return false;
                }
                if (licnseeIDKeyStr.Length < LicnseeIDKeyLength)
                {
                    Singlton.Log.LogWarn(String.Format("LicnseeIDKey verify failed ,because LicnseeIDKey length({0}) is too short.", licnseeIDKeyStr.Length));
                    return false;
                }
                if (licnseeIDKeyStr.Length > LicnseeIDKeyLength)
                {
                    //不必要に長い場合は切る。
                    licnseeIDKeyStr = licnseeIDKeyStr.Substring(0, LicnseeIDKeyLength);
                }
                // Converts the possibly truncated string, and only a successful conversion makes
                // the method return true.
                if (!Util.TryHexToByte(licnseeIDKeyStr, out licnseeIDKeyBytes))
                {
                    Singlton.Log.LogWarn(String.Format("LicnseeIDKey verify failed ,because LicnseeIDKey({0}) is invalid hex format.", licnseeIDKeyStr));
                    return false;
                }
                return true;
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }
        #endregion internal (method)
    }
}
