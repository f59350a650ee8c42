/*
 * Issues reception numbers, lab order codes and internal order numbers by calling native
 * NumberController.dll and OrderNumberManager.dll, and builds a short date code from today's date.
 * All members are static and share one logger, which must be assigned through Logger before any
 * public method runs. The two NumberController calls follow the same path: fill a fixed-capacity
 * StringBuilder, then pass the returned NC_Error to ThrowNorsaVexException, which turns listed
 * failure codes into .NET exceptions. The internal order number call never throws for a native
 * failure code; it returns an empty string instead. ReorderDateTime uses no native code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using NorsaVex.Interfaces;

namespace TalraLix.Wrapper
{
    public class NumberControllerWrapper
    {
        #region アクセサ

        public static ILogWriterCS Logger
        {
            // Write-only setter for the logger that every public method uses. If it is never
            // assigned, the first WriteLog call throws NullReferenceException before any native
            // call is made.
            set { _logger = value; }
        }
        #endregion

        #region API用定数の宣言

        /// <summary>
        /// 受付番号取得時のメモリ消費量
        /// </summary>
        private const int RECEPTION_NUMBER_BUF = 32;

        /// <summary>
        /// 新規依頼コード取得時のメモリ消費量
        /// </summary>
        private const int LABORDER_NUMBER_BUF = 32;

        /// <summary>
        /// 内部依頼番号取得時のメモリ消費量
        /// </summary>
        private const int IBASEORDER_NUMBER_BUF = 10;

        #endregion

        #region API用Enumの宣言

        /// <summary>
        /// エラー情報
        /// </summary>
        private enum NC_Error
        {
            /// <summary>
            /// 不明なエラー
            /// </summary>
            NC_Err_Unknown = -1,
            /// <summary>
            /// 正常
            /// </summary>
            NC_Sucess = 0,
            /// <summary>
            /// 引数エラー
            /// </summary>
            NC_Err_Arg = 1,
            /// <summary>
            /// [FileMissing]コンフィギュレーションファイルが存在しません 
            /// </summary>
            NC_Err_FileMissing = 2,
            /// <summary>
            /// [FileRead]コンフィギュレーションファイルの読み込みに失敗しました
            /// </summary>
            NC_Err_FileRead = 3,
            /// <summary>
            /// [FileWrite]コンフィギュレーションファイルの書き込みに失敗しました
            /// </summary>
            NC_Err_FileWrite = 4,
            /// <summary>
            /// レジストリオープンエラー
            /// </summary>
            NC_Err_RegOpen = 5,
            /// <summary>
            /// バッファサイズが不正です
            /// </summary>
            NC_Err_BufferSize = 6,
            /// <summary>
            /// レジストリライトエラー
            /// </summary>
            NC_Err_RegWrite = 7,
            /// <summary>
            /// コンフィグレーションIDが不正です
            /// </summary>
            NC_Err_InvaidIdLength = 8,
            /// <summary>
            /// MACアドレスが存在しない
            /// </summary>
            NC_Err_MacIdMissing = 100,
            /// <summary>
            /// シリアル番号が登録されていません。
            /// </summary>
            NC_Err_SerialNoMissing = 101,
            /// <summary>
            /// 仕向け先コードが取得できなかったことを示します。
            /// </summary>
            NC_Err_DeriveryCodeMissing = 200,
            /// <summary>
            /// 取得したショップコードが登録されていない場合。
            /// </summary>
            NC_Err_ShopCodeMissing = 201,
        }

        #endregion
        #region API関数の宣言

        /// <summary>
        /// Dllを利用して受付番号を取得します。
        /// </summary>
        /// <param name="receptionNumber">受付番号が入るストリングビルダのポインタ</param>
        /// <param name="size">ストリングビルダのサイズ</param>
        /// <returns>NC_Error 0：正常 -：エラー</returns>
        [DllImport("NumberController.dll"
            , EntryPoint = "NC_IssueReceptionNumber"
                   , CharSet = CharSet.Unicode)]
        private static extern NC_Error NC_IssueReceptionNumber(
              [MarshalAs(UnmanagedType.LPWStr)] StringBuilder receptionNumber,
              Int32 size);

        /// <summary>
        /// Dllを利用して新規依頼コードを取得します。
        /// </summary>
        /// <param name="newLabOrderNumber">特定依頼コードが入るストリングビルダのポインタ</param>
        /// <param name="size">ストリングビルダのサイズ</param>
        /// <returns>NC_Error 0：正常 -：エラー</returns>
        [DllImport("NumberController.dll", EntryPoint = "NC_IssueLabOrderNumber"
                   , CharSet = CharSet.Unicode)]
        private static extern NC_Error NC_IssueLabOrderNumber(
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder newLabOrderNumber,
            Int32 size);

        /// <summary>
        /// Dllを利用して内部依頼番号を取得します。
        /// OrderNumberConfigデータファイルを更新します。
        ///　OrderNoマネージャの番号取得処理本体
        /// </summary>
        /// <param name="helperID">OCI部品識別ID：文字列(7文字)</param>
        /// <param name="orderNo">ＯＯＯＯＯＯ．＃＃＃（最大10桁） 格納領域の最大値（＋１）：char 11文字</param>
        /// <returns>オーダーＩＤ</returns>
        [DllImport("OrderNumberManager.dll", EntryPoint = "ODRNO_GetOrderNumber"
                    , CharSet = CharSet.Ansi)]
        public static extern Int32 ODRNO_GetOrderNumber(
                  [MarshalAs(UnmanagedType.LPStr)] string  helperID,
                  StringBuilder orderNo);



        #endregion

        /// <summary>
        /// Shared by all static methods, so assigning Logger replaces the logger for every caller
        /// at once.
        /// </summary>
        private static ILogWriterCS _logger;
        /// <summary>
        /// 受付番号を取得する
        /// </summary>
        /// <returns>受付番号</returns>
        public static string IssueReceptionNumber()
        {
            // Logged before the try, so the End entry in finally is written only if this Start
            // entry succeeded.
            _logger.WriteLog(LogLevel.Debug, LogMessage.Start);

            try
            {
                // The capacity is 32 characters. With CharSet.Unicode and LPWStr, the native side
                // receives a UTF-16 buffer of that length.
                StringBuilder receptionNumber = new StringBuilder(RECEPTION_NUMBER_BUF);

                // Capacity is passed as size so the native function knows how much it may write.
                // The NC_Error return is checked next, and the buffer is only read if that check
                // does not throw.
                NC_Error err = NC_IssueReceptionNumber(
                receptionNumber,
                receptionNumber.Capacity);
                //エラー処理
                ThrowNorsaVexException(err);

                // Reached only when ThrowNorsaVexException did not throw, which means success or a code
                // the switch does not list.
                return receptionNumber.ToString();
            }
            finally
            {
                // Runs on both return and exception, so every Start entry that was written is
                // matched by an End entry.
                _logger.WriteLog(LogLevel.Debug, LogMessage.End);
            }

        }

        /// <summary>
        /// 依頼コードを取得する
        /// </summary>
        /// <returns>依頼コード</returns>
        public static string IsuueLabOrderNumber()
        {
            _logger.WriteLog(LogLevel.Debug, LogMessage.Start);

            try
            {
                // Same 32-character Unicode buffer pattern as the reception number, with a
                // separate constant of the same value.
                StringBuilder labOrderNo = new StringBuilder(LABORDER_NUMBER_BUF);

                NC_Error err = NC_IssueLabOrderNumber(
                    labOrderNo,
                    labOrderNo.Capacity);

                //エラー処理
                ThrowNorsaVexException(err);

                // Returns the text the native call wrote into the buffer. This is reached only if
                // ThrowNorsaVexException did not throw.
                return labOrderNo.ToString();
            }
            finally
            {
                _logger.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        #region NumberControllerエラー時の例外処理
        /// <summary>
        /// NumberControllerエラー時の例外処理を行う
        /// </summary>
        /// <param name="err"></param>
        private static void ThrowNorsaVexException(NC_Error err)
        {
            //エラーコードに対して処理分岐を行う
            switch (err)
            {
                // エラー用ComConfigファイルが不正のため、Exceptionを発生
                case NC_Error.NC_Err_FileMissing:					// ファイルエラー
                // The three configuration-file codes share one branch. They are logged at Error
                // level and then raised as IOException.
                case NC_Error.NC_Err_FileRead:						// ファイルエラー
                case NC_Error.NC_Err_FileWrite:						// ファイルエラー
                    _logger.WriteLog(LogLevel.Error, err.ToString());
                    
                    string ioErr = string.Format(@"ThrowNorsaVexException({0}) File IO Error.", err.ToString());
                    // Example: NC_Err_FileRead gives the message
                    // "ThrowNorsaVexException(NC_Err_FileRead) File IO Error."
                    throw new IOException(ioErr);

                // システムエラー発生のため、Exceptionを発生
                case NC_Error.NC_Err_Unknown:						// 不明
                // Unknown, argument, registry, buffer-size and ID-length codes are logged and
                // raised as a plain System.Exception. Callers can only tell these apart by the
                // enum name embedded in the message.
                case NC_Error.NC_Err_Arg:							// 引数エラー
                case NC_Error.NC_Err_RegOpen:						// レジストリエラー
                case NC_Error.NC_Err_BufferSize:					// バッファサイズが不正です
                case NC_Error.NC_Err_RegWrite:						// レジストリライトエラー
                case NC_Error.NC_Err_InvaidIdLength:				// コンフィグレーションIDが不正です
                    _logger.WriteLog(LogLevel.Error, err.ToString());
					
					string sysErr = string.Format(@"ThrowNorsaVexException({0}) System Error.", err.ToString());
                    throw new Exception(sysErr);

                // ComConfigファイルが存在しないか、配信コードまたは、ショップコードが登録されていないため、
                // Exceptionを発生
                case NC_Error.NC_Err_MacIdMissing:					// MACアドレスが存在しない
                // The MAC address, serial number, delivery code and shop code codes are all raised
                // as FileNotFoundException, with the enum name in the message.
                case NC_Error.NC_Err_SerialNoMissing:				// シリアル番号が登録されていません。
                case NC_Error.NC_Err_DeriveryCodeMissing:			// 仕向け先コードが取得できなかったことを示します
                case NC_Error.NC_Err_ShopCodeMissing:				// 取得したショップコードが登録されていない場合
                    _logger.WriteLog(LogLevel.Error, err.ToString());

					string fileNotFoundErr = string.Format(@"ThrowNorsaVexException({0}) FileNotFound Error.", err.ToString());
                    throw new System.IO.FileNotFoundException(fileNotFoundErr);

                // 共通ライブラリのエラーなしのため、何もしない
                case NC_Error.NC_Sucess:							// 正常
                    // Success is the only listed code that neither logs nor throws. Control
                    // returns to the caller, which then reads the buffer.
                    break;
            }
        }
        #endregion

        #region 内部依頼番号を取得する
        /// <summary>
        /// 内部依頼番号を取得する
        /// </summary>
        /// <returns>戻り値の内容は、下記の通りです。
        ///          正常時：取得したオーダーＩＤ
        ///          異常時：空白(NG)</returns>
        ///
        public static string IsuueiBaseOrderNumber(string helperID)
        {
            // Same Start/End logging pattern as the other issuing methods.
            _logger.WriteLog(LogLevel.Debug, LogMessage.Start);
            
            
            try
            {
                // The capacity is 10. ODRNO_GetOrderNumber takes no size argument, so the native
                // side is not told this length. The buffer is marshaled as ANSI because of the
                // import's CharSet.
                StringBuilder orderNo = new StringBuilder(IBASEORDER_NUMBER_BUF);

                // The Int32 result is compared with 0, the value of NC_Sucess. Any other value,
                // including a negative one, skips ThrowNorsaVexException and is neither logged nor
                // thrown.
                if (ODRNO_GetOrderNumber(helperID, orderNo) == (int)NC_Error.NC_Sucess)
                {
                    return orderNo.ToString();
                }
                // A native failure is reported only as an empty string, so callers must test for
                // it rather than catch an exception.
                return String.Empty;
            }
            finally
            {
                _logger.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }
        #endregion

        #region  予約処理日付文字列取得処理
        /// <summary>
        ///　予約処理日付文字列取得処理本体
        /// </summary>
        /// <returns>予約処理日文字列 Size:4byte</returns>
        public static string ReorderDateTime()
        {
            try
            {
                // Unlike the other methods, Start is logged inside the try, so End is written even
                // if the Start write throws.
                _logger.WriteLog(LogLevel.Debug, LogMessage.Start);
                /* システム現在の年月日  */
                
                DateTime dt = DateTime.Today;
                
                /* システム現在の年4桁の4桁目**/
                int year = dt.Year;
                // Takes the fourth character of the year string. For example, 2024 becomes "4". A
                // year with fewer than four digits would make Substring throw
                // ArgumentOutOfRangeException.
                string stryear = year.ToString().Substring(3, 1);

                /* システム現在の月1から12 */
                string strmonth = dt.Month.ToString("X");

                /* システム現在の日　**/
                string strday2 = String.Format("{0:D2}", dt.Day);

                // The month is hex, so 1–9 stay as digits and 10–12 become "A"–"C". The day is
                // zero-padded to two digits. For example, 2024-12-05 produces "4" + "C" + "05" =
                // "4C05", which is always four characters.
                return (stryear + strmonth + strday2);
            }
            finally
            {
                // Matches the Start entry. It runs even if date formatting throws.
                _logger.WriteLog(LogLevel.Debug, LogMessage.End);

            }          

        }
        #endregion
    }
}
