using System;
using System.Runtime.InteropServices;

namespace ServiceApp.Common.Wrapper
{
    /// <summary>
    /// Thin managed entry point to the native lab output utility. Callers get the raw status word
    /// back, not an exception.
    /// </summary>
    public class LabOutputUtilityWrapper
    {
        /// <summary>
        /// LOU_Check の戻り値
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// Success
            /// </summary>
            LOU_SUCCESS = 0x00000000,
            /// <summary>
            /// ShopInfo does NOT exit
            /// </summary>
            LOU_SHOPINFO_EXIST = 0x00000001,
            /// <summary>
            /// Validation error in ShopInfo
            /// </summary>
            LOU_SHOPINFO_VALID = 0x00000002,
            /// <summary>
            /// LabInfo does NOT exit
            /// </summary>
            LOU_LABINFO_EXIST = 0x00000004,
            /// <summary>
            /// Validation error in LabInfo
            /// </summary>
            LOU_LABINFO_VALID = 0x00000008,
            /// <summary>
            /// DestInfo does NOT exit
            /// </summary>
            LOU_DESTINFO_EXIST = 0x00000010,
            /// <summary>
            /// Invalid value of MaxOrderNumber
            /// </summary>
            LOU_ORDERNUMBER_RANGE = 0x00000020,
            /// <summary>
            /// Version information in the register cannot be acquired by SI_C
            /// </summary>
            LOU_LABOUTPUTAPP_MISSING = 0x00000040,
            /// <summary>
            /// There is suspended order & Service is NOT Service order
            /// </summary>
            LOU_SUSPENDORDER_EXIST = 0x00000080,
            /// <summary>
            /// There is an order that is not completed
            /// </summary>
            LOU_UNCOMPLETEORDER_EXIST = 0x00000100
        }

        /// <summary>
        /// 受付の疎通確認
        /// </summary>
        /// <returns>
        /// エラーコード
        /// </returns>
        [DllImport("LabOutputUtility.dll", CharSet = CharSet.Unicode)]
        private static extern uint LOU_Check(byte serviceId);
        /// <summary>
        /// serviceID is parsed as hexadecimal and must fit in one byte. For example, "1F" becomes
        /// 31. A non-hex string throws FormatException and anything above FF throws
        /// OverflowException, both before the native call runs. The native result is returned
        /// unchanged; each ErrorCode member is a single bit, so several can be set at once and
        /// should be tested with a mask.
        /// </summary>
        public static uint LaboSystemInstallCheck(string serviceID)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00011_Process_Start);

                byte sid = Convert.ToByte(serviceID, 16);
                return LOU_Check(sid);
            }
            finally
            {
                // Written in finally so the end log appears even when parsing or the native call
                // throws.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00012_Process_End);
            }
        }
    }
}
