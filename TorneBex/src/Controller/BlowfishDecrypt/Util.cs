/*
 * Converts a string of two-character hex pairs into a byte array, logging start and end at debug
 * level around the conversion.
 */
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace TorneBex.Controller.BlowfishDecrypt
{
    internal static class Util
    {
        /// <summary>
        /// 16進文字列を16進の値(数値)のbyte配列に変換
        /// </summary>
        /// <param name="hexStr">対象とする16進文字列</param>
        /// <param name="hexBytes">16進の値(数値)のbyte配列</param>
        /// <returns>true:成功、false:失敗</returns>
        internal static bool TryHexToByte(string hexStr, out byte[] hexBytes)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                const int CHAR_LENGTH = 2;// 文字長
                // The length is halved with truncation, and the loop stops before a lone last
                // character. For example, "0f0e1" gives a 2-byte array, the loop runs for i=0 and
                // i=2, and the trailing "1" is ignored.
                hexBytes = new byte[hexStr.Length / CHAR_LENGTH];

                for (int i = 0; i < hexStr.Length - 1; i += CHAR_LENGTH)
                {
                    // 0f 0e -> "0f"と"0e"を切り出し
                    string tmp = hexStr.Substring(i, CHAR_LENGTH);
                    byte result;
                    // On the first pair that does not parse, the method returns false and leaves
                    // earlier bytes filled in. The finally block still logs the end.
                    if (byte.TryParse(tmp, System.Globalization.NumberStyles.HexNumber, null, out result) == false)
                    {
                        return false;
                    }
                    hexBytes[i / CHAR_LENGTH] = result;
                }
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
    }
}
