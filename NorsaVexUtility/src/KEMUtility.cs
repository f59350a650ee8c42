/*
 * Builds a salt from a new GUID and a SHA-256 digest as uppercase hex; each method returns success
 * as a bool and the result through an out parameter, and they share no state.
 */
using System;
using System.Text;

using System.Security.Cryptography;

namespace NorsaVex.Utility
{
    /// <summary>
    /// KEMライブラリ用ユーティリティ
    /// </summary>
    public class KEMUtility
    {
        /// <summary>
        /// パスワードハッシュ化用ソルト取得
        /// </summary>
        public bool GetSalt(out byte[] salt)
        {
            salt = null;

            try
            {
                Guid guid = Guid.NewGuid();
                // The GUID's default string is 36 ASCII characters, so the salt is 36 bytes.
                salt = Encoding.UTF8.GetBytes(guid.ToString());
            }
            catch (Exception)
            {
                // On failure the caller gets false with salt left null.
                return false;
            }
            finally
            {
            }

            return true;
        }

        /// <summary>
        /// SHA256ハッシュ取得
        /// </summary>
        public bool GetSha256(string src, out string dst)
        {
            StringBuilder sb = new StringBuilder();

            byte[] srcBytes = null;
            // Stays empty unless hashing completes; a null src throws in GetBytes and yields
            // false.
            dst = "";

            try
            {
                srcBytes = Encoding.UTF8.GetBytes(src);

                SHA256 sha256 = new SHA256Managed();
                byte[] bytesSha256 = null;

                bytesSha256 = sha256.ComputeHash(srcBytes);

                for (int i = 0; i < bytesSha256.Length; i++)
                {
                    // X2 gives two uppercase digits per byte, so 0x0A becomes "0A" and 32 digest
                    // bytes make 64 characters.
                    sb.AppendFormat("{0:X2}", bytesSha256[i]);
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (srcBytes != null)
                {
                    srcBytes = null;
                }
            }

            dst = sb.ToString();
            return true;
        }
    }
}
