/*
 * Truncates text to a Shift_JIS byte budget with a trailing ellipsis, and checks e-mail addresses
 * against a regular expression.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace YearAlbum.Utility
{
    class TextUtility
    {
        private const string HORIZONTAL_ELLIPSIS = "...";

        public static string Left(string str, int maxLength)
        {
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Budget is in bytes, two per maxLength unit; maxLength 5 allows 10 bytes.
            int len = maxLength * 2;
            byte[] arr = enc.GetBytes(str);

            if (arr.Length <= len)
            {
                // nothing to do
                return str;
            }

            // Decoding len bytes may split a character, so the loop drops trailing characters
            // until the bytes fit.
            string newStr = str.Substring(0, enc.GetString(arr, 0, len).Length);
            while (enc.GetByteCount(newStr) > len)
            {
                newStr = newStr.Substring(0, newStr.Length - 1);
            }
            // Appended after trimming, so the result may exceed len by three bytes.
            newStr += HORIZONTAL_ELLIPSIS;

            return newStr;
        }

        public static bool IsValidEmail(string mailAddress)
        {
            return Regex.IsMatch(mailAddress, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }
    }
}
