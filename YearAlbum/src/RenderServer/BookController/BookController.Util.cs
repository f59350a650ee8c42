/*
 * Parses a hex string into bytes, two characters per byte, and reports a bad pair by returning
 * false instead of throwing.
 */
using System;
using System.Globalization;
using NorsaVex.Interfaces;
using NorsaVex.Log;

namespace RenderServer.BookController
{
	internal static class Util
	{
#region 16進数の文字列をbyte配列に変換する

		/// <summary>
		/// 16進数の文字列をbyte配列に変換する.
		/// </summary>
		/// <param name="hexStr">16進数の文字列</param>
		/// <param name="hexBytes">hexStrをbyteで表現した配列</param>
		/// <returns>bool</returns>
		internal static Boolean TryHexToByte( String hexStr, out Byte[] hexBytes )
		{
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );

			try
			{
				const int Radix = 2;
				hexBytes = new Byte[hexStr.Length / Radix];

				// Stopping before Length - 1 drops a trailing odd character: "0aF" yields the
				// single byte 0x0A and true, and an empty string yields an empty array and true.
				for ( int index = 0; index < hexStr.Length - 1; index += Radix )
				{
					String byteString = hexStr.Substring( index, Radix );

					if ( false == Byte.TryParse( byteString, NumberStyles.HexNumber, null, out hexBytes[index / Radix] ) )
					{
						return false;
					}
				}

				return true;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.END );
			}
		}

#endregion
	}
}
