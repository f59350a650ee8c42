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
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), null, DataProtectionScope.CurrentUser);
            encrypted = Convert.ToBase64String(data);
        }

        /// <summary>
        /// Encrypt で暗号化した文字列を復号する
        /// </summary>
        public void Decrypt(string encrypted, out string plainText)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), null, DataProtectionScope.CurrentUser);
            plainText = Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// 注文連携用に符号化する（無作為に選んだテーブル行を英字表とする Base64）
        /// </summary>
        /// <param name="plainText">元の文字列</param>
        /// <param name="encrypted">符号化した文字列</param>
        /// <param name="tableNo">使ったテーブルの番号</param>
        public void Encrypt4Order(string plainText, out string encrypted, out string tableNo)
        {
            string[] tables = new EncryptionTable().TABLE;
            int pos = new Random().Next(0, tables.Length);
            string table = tables[pos];
            byte[] bytes = Encoding.UTF8.GetBytes(plainText);
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i += 3)
            {
                int rest = bytes.Length - i;
                int b1 = bytes[i];
                int b2 = rest > 1 ? bytes[i + 1] : 0;
                int b3 = rest > 2 ? bytes[i + 2] : 0;
                result.Append(table[b1 >> 2]).Append(table[((b1 & 3) << 4) | (b2 >> 4)]);
                result.Append(rest > 1 ? table[((b2 & 0xf) << 2) | (b3 >> 6)] : '=');
                result.Append(rest > 2 ? table[b3 & 0x3f] : '=');
            }
            encrypted = result.ToString();
            tableNo = pos.ToString();
        }
    }
}
