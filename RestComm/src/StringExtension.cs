/*
 * Extension wrapper over HttpUtility.UrlEncode. A null input returns null, and spaces become plus
 * signs.
 */
using System.Web;

namespace RestComm
{
    /// <summary>
    /// URI部分パラメータ用の文字列拡張
    /// </summary>
    public static class StringExtension
    {
        public static string UrlEncode(this string value)
        {
            return HttpUtility.UrlEncode(value);
        }
    }
}
