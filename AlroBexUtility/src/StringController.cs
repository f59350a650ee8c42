/*
 * Small string checks for paths, byte length in the default encoding and half-width text.
 */
using System.Text;

namespace AlroBex.Utility
{
    /// <summary>
    /// 文字列の判定・加工
    /// </summary>
    public static class StringController
    {
        /// <summary>
        /// 末尾に \ (円記号) が無ければ付けたパスを返す。null・空文字はそのまま。
        /// </summary>
        public static string AddYenSign(string path)
        {
            // Only a trailing backslash counts; a path ending in / still gets one appended.
            if (string.IsNullOrEmpty(path) || path.EndsWith("\\"))
            {
                return path;
            }
            return path + "\\";
        }

        /// <summary>
        /// システム既定のエンコーディングでのバイト数
        /// </summary>
        public static int GetSystemDefaultEncodingByteSize(string str)
        {
            // The result depends on Encoding.Default of the running platform, and a null string
            // throws.
            return Encoding.Default.GetByteCount(str);
        }

        /// <summary>
        /// すべて半角文字(ASCII・半角カナ)なら true
        /// </summary>
        public static bool IsHankaku(string str)
        {
            foreach (char c in str)
            {
                // Passes U+0000–U+007F and the half-width katakana block U+FF61–U+FF9F. "ｱ1" is
                // true and "あ" is false; an empty string is true and null throws.
                if (c > '\u007F' && (c < '\uFF61' || c > '\uFF9F'))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
