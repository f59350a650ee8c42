/*
 * Either constructor accepts any key, null included, because neither one reads its argument.
 * Callers see a failure only later, when Decrypt_CBC_Byte or Encrypt_CBC throws
 * NotSupportedException.
 */
using System;

namespace RenderServer.Utility
{
    /// <summary>
    /// Blowfish (CBC) の入口だけを持つクラス。暗号処理は持たず、呼ばれると NotSupportedException を投げる。
    /// </summary>
    public class BlowFish
    {
        public BlowFish(byte[] key)
        {
        }

        public BlowFish(string key)
        {
        }

        public string Decrypt_CBC_Byte(byte[] cipherText)
        {
            throw new NotSupportedException("BlowFish has no cipher.");
        }

        public string Encrypt_CBC(string plainText)
        {
            throw new NotSupportedException("BlowFish has no cipher.");
        }
    }
}
