/*
 * Offers two separate encodings. Encrypt and Decrypt protect a string with Windows DPAPI for the
 * current user and carry the result as Base64 text. Encrypt4Order instead hands the value to the
 * CryptCodeController in the log uploader namespace, whose Base64Encrypt returns both the encoded
 * text and the table number it used.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 暗号化コントローラ
    /// 保存する認証情報はログオンユーザーのデータ保護（DPAPI）で暗号化し、注文連携の値は
    /// EncryptionTable の行を英字表とする Base64 で符号化する。
    /// </summary>
    public class CryptCodeController
    {
        /// <summary>
        /// 文字列を暗号化する（ログオンユーザーだけが復号できる）
        /// </summary>
        public void Encrypt(string plainText, out string encrypted)
        {
            // A null plainText makes GetBytes throw ArgumentNullException before anything is
            // protected.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), null, DataProtectionScope.CurrentUser);
            encrypted = Convert.ToBase64String(data);
        }

        /// <summary>
        /// Encrypt で暗号化した文字列を復号する
        /// </summary>
        public void Decrypt(string encrypted, out string plainText)
        {
            // Text protected by another Windows user fails here with CryptographicException. Text
            // that is not valid Base64 fails earlier with FormatException.
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), null, DataProtectionScope.CurrentUser);
            plainText = Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// 注文連携用に符号化する（ログ送信と同じ、無作為に選んだテーブル行を英字表とする Base64）
        /// </summary>
        /// <param name="plainText">元の文字列</param>
        /// <param name="encrypted">符号化した文字列</param>
        /// <param name="tableNo">使ったテーブルの番号</param>
        public void Encrypt4Order(string plainText, out string encrypted, out string tableNo)
        {
            new ServiceApplication.LogUploader.CryptCodeController().Base64Encrypt(plainText, out encrypted, out tableNo);
        }
    }
}
