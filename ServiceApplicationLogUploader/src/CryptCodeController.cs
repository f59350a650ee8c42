/*
 * Maps each three UTF-8 bytes of the input to four characters of the chosen row, as Base64 does,
 * and returns the row index as decimal text so a decoder can pick the same row. Empty input yields
 * an empty string.
 */
using System;
using System.Text;
using ServiceApp.Common.Controller;

namespace ServiceApplication.LogUploader
{
    /// <summary>
    /// ログヘッダの符号化: Base64 with a randomly chosen row of EncryptionTable as its alphabet
    /// </summary>
    public class CryptCodeController
    {
        /// <summary>符号化する</summary>
        /// <param name="plainText">元の文字列</param>
        /// <param name="encrypted">符号化した文字列</param>
        /// <param name="tableNo">使ったテーブルの番号</param>
        public void Base64Encrypt(string plainText, out string encrypted, out string tableNo)
        {
            string[] tables = new EncryptionTable().TABLE;
            // Next(0, n) returns 0 to n-1, so the table list must not be empty.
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
                // Example: bytes 0x4D 0x61 0x6E give indices 19, 22, 5 and 46; every row needs at
                // least 64 characters.
                result.Append(table[b1 >> 2]).Append(table[((b1 & 3) << 4) | (b2 >> 4)]);
                // One leftover byte ends in '==', two end in '='; padding is never taken from the
                // row.
                result.Append(rest > 1 ? table[((b2 & 0xf) << 2) | (b3 >> 6)] : '=');
                result.Append(rest > 2 ? table[b3 & 0x3f] : '=');
            }
            encrypted = result.ToString();
            tableNo = pos.ToString();
        }
    }
}
