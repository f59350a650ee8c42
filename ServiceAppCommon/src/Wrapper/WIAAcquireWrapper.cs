/*
 * Exposes the native WIAAcquire.dll entry points through static methods that log entry and exit,
 * call a private P/Invoke declaration and turn any managed exception from it into a logged failure
 * rather than letting it propagate. Integer results are the native codes passed through, as listed
 * in WIAErrorCode, and WIA_ACQUIRE_LIBRARY_ERROR is also what the wrapper returns itself when a
 * call throws. A handle from WIAAcquire_GetWIADevice feeds the device-level calls, an item handle
 * filled by WIAAcquire_EnumWIADeviceItem feeds the item-level calls, and each handle kind has its
 * own release method.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NorsaVex.Log;

namespace ServiceApp.Common.Wrapper
{
    /// <summary>
    /// Has no fields and only static methods, so nothing is kept on the managed side between calls,
    /// and the caller must hold on to each handle it gets and pass it back.
    /// </summary>
    public class WIAAcquireWrapper
    {
        /// <summary>
        /// SYSTEMTIME Structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            /// <summary>
            /// Eight 16-bit fields in this order make a 16-byte block matching the Win32 SYSTEMTIME
            /// layout, which lets it sit inside WIAItemInfo without conversion, so the field order
            /// must not change.
            /// </summary>
            public UInt16 wYear;
            public UInt16 wMonth;
            public UInt16 wDayOfWeek;
            public UInt16 wDay;
            public UInt16 wHour;
            public UInt16 wMinute;
            public UInt16 wSecond;
            public UInt16 wMilliseconds;
        };

        /// <summary>
        /// Zero means success and the failures form the contiguous negative range -1000 through
        /// -1015; the wrappers return plain int, so callers cast these values to compare.
        /// </summary>
        public enum WIAErrorCode : int
        {
            WIA_ACQUIRE_SUCCESS = 0,
            WIA_ACQUIRE_INSALIZE = -1000,
            WIA_ACQUIRE_INVALID_PARAM = -1001,
            WIA_ACQUIRE_BAD_HANDLE = -1002,
            WIA_ACQUIRE_STRAGE_SHORT = -1003,
            WIA_ACQUIRE_OUT_OF_MEMORY = -1004,
            WIA_ACQUIRE_FILE_ERROR = -1005,
            WIA_ACQUIRE_TRANS_DATA = -1006,
            WIA_ACQUIRE_FILE_NOT_FOUND = -1007,
            WIA_ACQUIRE_SERVICE_STOP = -1008,
            /// <summary>
            /// Returned by every int-returning wrapper here when its native call throws, for
            /// example when the DLL or one of its entry points cannot be loaded.
            /// </summary>
            WIA_ACQUIRE_LIBRARY_ERROR = -1009,
            WIA_ACQUIRE_INVALID_DEVICE = -1010,
            WIA_ACQUIRE_INVALID_ITEM = -1011,
            WIA_ACQUIRE_ITEM_EMPTY = -1012,
            WIA_ACQUIRE_FATAL = -1013,
            WIA_ACQUIRE_DEVICE_OFFLINE = -1014,
            WIA_ACQUIRE_NO_PROPERTY = -1015,
        }

        /// <summary>
        /// Ansi marshaling with ByValTStr makes each string an inline buffer of 256 single-byte
        /// chars, so the native struct is 3 × 256 + 4 = 772 bytes and each text holds at most 255
        /// characters plus the terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct WIADeviceInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string deviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string deviceDescription;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string firmwareVersion;
            public int picturesTaken;

        }

        /// <summary>
        /// Field sizes add up to 4 + 256 + 256 + 4 + 4 + 4 + 16 = 544 bytes including the embedded
        /// SYSTEMTIME, and the native struct must match this layout exactly or later fields such as
        /// itemShootDate are read from the wrong offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct WIAItemInfo
        {
            public int itemType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string itemFullName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string itemName;
            public int itemHeight;
            public int itemWidth;
            public UInt32 itemSize;
            public SYSTEMTIME itemShootDate;

        }


        /// <summary>
        /// Each import is private and bound by EntryPoint to the exported name, which leaves the
        /// plain names free for the public wrappers; SetLastError makes the runtime capture the
        /// native last-error value after each call.
        /// </summary>
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_Initialize", SetLastError = true)]
        private static extern int _WIAAcquire_Initialize(); 
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_Finalize", SetLastError = true)]
        private static extern void _WIAAcquire_Finalize();
        /// <summary>
        /// count is passed by reference so the native side can write the device count straight into
        /// the caller's variable.
        /// </summary>
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_IsWIADeviceConnect", SetLastError = true)]
        private static extern int _WIAAcquire_IsWIADeviceConnect(ref int count);
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_GetWIADevice", SetLastError = true)]
        private static extern IntPtr _WIAAcquire_GetWIADevice(int deviceID);
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_ReleaseWIADevice", SetLastError = true)]
        private static extern int _WIAAcquire_ReleaseWIADevice(IntPtr deviceHandle);
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_GetWIADeviceProperty", SetLastError = true)]
        private static extern int _WIAAcquire_GetWIADeviceProperty(IntPtr deviceHandle, ref WIADeviceInfo deviceInfo);
        /// <summary>
        /// itemHandle is in-out: its current value goes to the native call and whatever the native
        /// side writes there comes back to the caller.
        /// </summary>
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_EnumWIADeviceItem", SetLastError = true)]
        private static extern int _WIAAcquire_EnumWIADeviceItem(IntPtr deviceHandle, ref IntPtr itemHandle);
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_ReleaseWIADeviceItem", SetLastError = true)]
        private static extern int _WIAAcquire_ReleaseWIADeviceItem(IntPtr itemHandle);
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_GetWIADeviceItemProperty", SetLastError = true)]
        private static extern int _WIAAcquire_GetWIADeviceItemProperty(IntPtr itemHandle, ref WIAItemInfo itemInfo); 
        /// <summary>
        /// Both strings are marshaled as ANSI char pointers under the default DllImport character
        /// set.
        /// </summary>
        [DllImport("WIAAcquire.dll", EntryPoint = "WIAAcquire_TransferWIADeviceItem", SetLastError = true)]
        private static extern int _WIAAcquire_TransferWIADeviceItem(IntPtr itemHandle, string folderPath, string saveName);
    
        /// <summary>
        /// å–¢Ì΃y¿¸J
        /// </summary>
        public static int WIAAcquire_Initialize()
        {
            // Entry and exit markers are logged at Debug level, and the exit marker is written on
            // both the normal and the exception path because the catch does not rethrow.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            // This starting value is replaced on both paths, so the result is either the native
            // return code or WIA_ACQUIRE_LIBRARY_ERROR.
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {   
                retCode = _WIAAcquire_Initialize();
            }
            catch(System.Exception ex)
            {
                // Any managed exception, including a missing DLL or entry point, is logged at
                // Emergency level with its full text and reported through the return code instead
                // of being thrown.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }

        /// <summary>
        /// ÚGÞ°Ñ°‹ÁØ²ÏÁÊÞ²Ñ
        /// </summary>
        public static int WIAAcquire_IsWIADeviceConnect(ref int count)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // If the call throws, count keeps whatever value it held before, so check the
                // return code before trusting it.
                retCode = _WIAAcquire_IsWIADeviceConnect(ref count);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }

        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÈ²Ù“n“x
        /// </summary>
        public static IntPtr WIAAcquire_GetWIADevice(int deviceID)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            IntPtr deviceHandle = IntPtr.Zero;

            try
            {
                // This wrapper returns a handle instead of a code, so a thrown exception reaches
                // the caller only as IntPtr.Zero; check for it before passing the handle to the
                // device-level calls.
                deviceHandle = _WIAAcquire_GetWIADevice(deviceID);
            }
            catch(System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                deviceHandle = IntPtr.Zero;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return deviceHandle;
        }

        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÌ§²Ý½‰ð
        /// </summary>
        public static int WIAAcquire_ReleaseWIADevice(IntPtr deviceHandle)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // The handle goes to the native call without any managed check, and the native
                // result is passed back as is.
                retCode = _WIAAcquire_ReleaseWIADevice(deviceHandle);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }

        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÌ§²ÝÃ°ÀÝ°À“n“x
        /// </summary>
        public static int WIAAcquire_GetWIADeviceProperty(IntPtr deviceHandle, ref WIADeviceInfo deviceInfo)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // Resetting the struct first means fields the native call leaves unwritten come
                // back as defaults (null strings, zeros) rather than the caller's old values, and
                // because the ref assignment has already happened, the caller also gets this empty
                // struct if the call throws.
                deviceInfo = new WIADeviceInfo();
                retCode = _WIAAcquire_GetWIADeviceProperty(deviceHandle, ref deviceInfo);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }
    
        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÌ§²ÝÊÞÊ²Î°Ø“n“x
        /// </summary>
        public static int WIAAcquire_EnumWIADeviceItem(IntPtr deviceHandle, ref IntPtr itemHandle)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // If the call throws, itemHandle keeps its incoming value, so test the return code
                // rather than the handle.
                retCode = _WIAAcquire_EnumWIADeviceItem(deviceHandle, ref itemHandle);
            }
            catch(System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }

        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÌ§²ÝÊÞÊ²Î°ØÌ§²Ý½‰ð
        /// </summary>
        public static int WIAAcquire_ReleaseWIADeviceItem(IntPtr itemHandle)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // Releases only the item handle; the device handle is released separately through
                // WIAAcquire_ReleaseWIADevice.
                retCode = _WIAAcquire_ReleaseWIADeviceItem(itemHandle);
            }
            catch(System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }
        
        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÌ§²ÝÊÞÊ²Î°ØÌ§²ÝÃ°ÀÝ°À“n“x
        /// </summary>
        public static int WIAAcquire_GetWIADeviceItemProperty(IntPtr itemHandle, ref WIAItemInfo itemInfo)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // The same reset as in the device property call: unwritten fields, itemShootDate
                // included, come back zeroed, and an exception leaves the caller with this empty
                // struct.
                itemInfo = new WIAItemInfo();
                retCode = _WIAAcquire_GetWIADeviceItemProperty(itemHandle, ref itemInfo);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }

        /// <summary>
        /// WIAÄ×²Ý½‚ùÄÞ°ÙÌ§²ÝÊÞÊ²Î°ØÌ³ÀÞ°Ä×²
        /// </summary>
        public static int WIAAcquire_TransferWIADeviceItem(IntPtr itemHandle, string folderPath, string savePath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);
            int retCode = (int)WIAErrorCode.WIA_ACQUIRE_SUCCESS;

            try
            {
                // savePath is passed as the native saveName argument, and the outcome of the
                // transfer reaches the caller only through the return code.
                retCode = _WIAAcquire_TransferWIADeviceItem(itemHandle, folderPath, savePath);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
                retCode = (int)WIAErrorCode.WIA_ACQUIRE_LIBRARY_ERROR;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
            return retCode;
        }

        /// <summary>
        /// âŢ¾ÝÊÞ°
        /// </summary>
        public static void WIAAcquire_Finalize()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_In);

            try
            {
                // With no return value, an exception here is only logged and the caller has no way
                // to detect the failure.
                _WIAAcquire_Finalize(); 
            }
            catch(System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Emergency, ex.ToString());
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Method_Out);
        }

    }
}
