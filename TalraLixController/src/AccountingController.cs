/*
 * Wraps the native IAccounting.dll licensing and accounting checks in logged managed methods that
 * return the library's numeric status codes, read against the 800-series constants below. Callers
 * assign Logger first, because every public method writes START and END entries through it.
 * CheckServiceStarting and CheckOrderStarting chain USB key, PNS file, shop info, PNS license,
 * install license and server-connection checks, stopping at the first decisive result. Along the
 * way they fill the caller's LimitTimeInfo through ref. The interop structs at the end lay out the
 * buffers that these native calls read and write.
 */
using System;
using NorsaVex.Interfaces;
using System.Runtime.InteropServices;
using System.IO;

namespace TalraLix.Controller
{
    public class AccountingController
    {
        /// <summary>
        /// Status codes compared against the uint results of the native calls. In the starting
        /// checks, a zero from CheckUSBKey ends with success, while a nonzero one falls through to
        /// the file and license checks.
        /// </summary>
        public const int ACCOUNTING_ERR_SUCCESS = 0;
        public const int ACCOUNTING_ERR_UNKNOWN = 800;
        public const int ACCOUNTING_ERR_INPUT_PARAMETER     = 801;		// 파라미터 오류
        public const int ACCOUNTING_ERR_FILE_NOTFOUND       = 802;
        public const int ACCOUNTING_ERR_SHOPFILE_NOTFOUND   = 803;		// 매장 정보 파일 없음
        public const int ACCOUNTING_ERR_CONNECT_SERVER      = 804;		// 서버 연결 실패
        public const int ACCOUNTING_ERR_INSTALL_EXPIRE      = 805;		// 인스톨 LICENSE 만료
        public const int ACCOUNTING_ERR_STARTING            = 806;		// accounting을 시작할 수 없음
        public const int ACCOUNTING_ERR_FTP_UP              = 807;		// 로그 파일 업로드 실패
        public const int ACCOUNTING_ERR_OUTPUT_FILE         = 808;		// 결과 파일 쓰기 실패
        public const int ACCOUNTING_ERR_OPEN_FILE           = 809;		// 입력 파일 읽기 실패
        public const int ACCOUNTING_ERR_GENERAL             = 810;		// 일반 오류
        public const int ACCOUNTING_ERR_TIME_OVER           = 811;		// 허용 시간 초과
        public const int ACCOUNTING_ERR_READ_DLL            = 812;
        public const int ACCOUNTING_ERR_ENCRYPTION          = 813;		// 인코딩 에러
        public const int ACCOUNTING_ERR_DECRYPTION          = 814;		// 디코딩 에러
        public const int ACCOUNTING_ERR_CHANGE_TIME         = 815;		// 시간 변경중
        public const int ACCOUNTING_ERR_CREATE_DIRECTRY     = 816;		// 디렉토리 생성 실패
        public const int ACCOUNTING_ERR_USB_CONNECTION      = 817;		// USB 연결 실패
        public const int ACCOUNTING_ERR_FTP_DOWN            = 818;
        public const int ACCOUNTING_ERR_DATA_CONVERT        = 820;

        /// <summary>
        /// Stays null until Logger is set, and every public method dereferences it, so any call
        /// made before that assignment throws NullReferenceException.
        /// </summary>
        private ILogWriterCS _logger;

        #region Server import function
        /// <summary>
        /// Each import returns a native status code that the wrappers compare with the
        /// ACCOUNTING_ERR constants; CharSet.Unicode makes string arguments pass as UTF-16.
        /// </summary>
        [DllImport("IAccounting.dll", EntryPoint = "CheckUSBKey", CharSet = CharSet.Unicode)]
        private static extern uint CheckUSBKey(string venderid);

        [DllImport("IAccounting.dll", EntryPoint = "CheckPNSFile", CharSet = CharSet.Unicode)]
        private static extern uint CheckPNSFile();

        [DllImport("IAccounting.dll", EntryPoint = "CheckShopInfoFile", CharSet = CharSet.Unicode)]
        private static extern uint CheckShopInfoFile(ref ShopInfo pShopInfo);

        [DllImport("IAccounting.dll", EntryPoint = "CheckPNSLicense", CharSet = CharSet.Unicode)]
        private static extern uint CheckPNSLicense(int nHelperID, ref LimitTimeInfo pLimitTimeInfo);

        [DllImport("IAccounting.dll", EntryPoint = "CheckInstallLicense", CharSet = CharSet.Unicode)]
        private static extern uint CheckInstallLicense(int nHelperID, ref LimitTimeInfo pLimitTimeInfo);

        /// <summary>
        /// The path array and its element count are passed separately, so count has to match the
        /// array length.
        /// </summary>
        [DllImport("IAccounting.dll", EntryPoint = "SendLogFile", CharSet = CharSet.Unicode)]
        private static extern uint SendLogFile(string venderid, int nHelperID, string[] pszFilePathName, uint count,ref LimitTimeInfo pLimitTimeInfo);

        [DllImport("IAccounting.dll", EntryPoint = "CheckServerConnect", CharSet = CharSet.Unicode)]
        private static extern uint CheckServerConnect(int nHelperID);
        /// <summary>
        /// Second overload bound to the same native entry point, taking a server type as well;
        /// ServerType values are cast to int for it.
        /// </summary>
        [DllImport("IAccounting.dll", EntryPoint = "CheckServerConnect", CharSet = CharSet.Unicode)]
        private static extern uint CheckServerConnect(int nHelperID, int nServerType);

        /// <summary>
        /// Public, so callers can reach it directly, without the START/END logging the wrapper
        /// methods add.
        /// </summary>
        [DllImport("IAccounting.dll", EntryPoint = "GetKeyFile", CharSet = CharSet.Unicode)]
        public static extern uint GetKeyFile(int helperId, string downloadFileName, string newFilePath);
        #endregion

        #region Public
        /// <summary>
        /// Write-only; it must be assigned before any other public member is called.
        /// </summary>
        public ILogWriterCS Logger
        {
            set
            {
                _logger = value;
            }
        }

        /// <summary>
        /// Returns 0 when the service may start, otherwise the first decisive status code; timeInfo
        /// is filled by the license calls it reaches.
        /// </summary>
        public uint CheckServiceStarting(int helpID, string venderCode, ref LimitTimeInfo timeInfo)
        {
            uint nRet;
            try
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.START);

                // CheckUSBKey is always called with null here, whatever vendor code the caller
                // passes.
                venderCode = null;

                nRet = CheckUSBKey(venderCode);
                _logger.WriteLog(LogLevel.INFO, string.Format("CheckUSBKey:{0}", nRet));
                // A zero USB-key result returns 0 straight away, with no file or license checks;
                // only a nonzero result goes on.
                if (nRet != 0)
                {
                    nRet = CheckPNSFile();
                    _logger.WriteLog(LogLevel.INFO, string.Format("CheckPNSFile:{0}", nRet));
                    if (nRet == 0)
                    {
                        ShopInfo shopInfo = new ShopInfo();
                        nRet = CheckShopInfoFile(ref shopInfo);
                        _logger.WriteLog(LogLevel.INFO, string.Format("CheckShopInfoFile:{0}", nRet));
                        // A missing shop file is reported as 803 rather than the generic 802, so
                        // callers can tell it apart from other missing files.
                        if (nRet == ACCOUNTING_ERR_FILE_NOTFOUND)
                        {
                            _logger.WriteLog(LogLevel.INFO, "Convert error code (ACCOUNTING_ERR_FILE_NOTFOUND -> ACCOUNTING_ERR_FILE_NOTFOUND");
                            nRet = ACCOUNTING_ERR_SHOPFILE_NOTFOUND;
                        }
                        if (nRet == 0)
                        {
                            nRet = CheckPNSLicense(helpID, ref timeInfo);
                            _logger.WriteLog(LogLevel.INFO, string.Format("CheckPNSLicense:{0},timeInfo:{1}", nRet, 
                                "nAccType:" + timeInfo.nAccType.ToString() + ",nType:" + timeInfo.nType.ToString() + ",psLimitTime:" + timeInfo.psLimitTime));
                            // When the PNS license fails, the install license decides the result.
                            // If it reports 802, the PNS code is returned; any other nonzero code
                            // is returned as is; and its success yields 805.
                            if (nRet != 0)
                            {
                                uint tempRet = CheckInstallLicense(helpID, ref timeInfo);
                                _logger.WriteLog(LogLevel.INFO, string.Format("CheckInstallLicense:{0},timeInfo:{1}", nRet, 
                                    "nAccType:" + timeInfo.nAccType.ToString() + ",nType:" + timeInfo.nType.ToString() + ",psLimitTime:" + timeInfo.psLimitTime));
                                if (tempRet == ACCOUNTING_ERR_FILE_NOTFOUND)
                                {
                                    _logger.WriteLog(LogLevel.INFO, string.Format("License file is not found."));
                                    return nRet;
                                }
                                else if (tempRet != 0)
                                {
                                    return tempRet;
                                }
                                else
                                {
                                    return ACCOUNTING_ERR_INSTALL_EXPIRE;
                                }
                            }
                            else
                            {
                                // The PNS server is contacted only when the native license data
                                // sets bStartupServerCheck to 1. If that connection fails, an
                                // install-license success returns 805; otherwise the install
                                // check's own code reaches the final return.
                                if (timeInfo.bStartupServerCheck == 1)
                                {
                                    nRet = CheckServerConnect(helpID, (int)ServerType.PNS);
                                    _logger.WriteLog(LogLevel.INFO, string.Format("CheckServerConnect:{0}", nRet));

                                    if (nRet != 0)
                                    {
                                        nRet = CheckInstallLicense(helpID, ref timeInfo);
                                        _logger.WriteLog(LogLevel.INFO, string.Format("CheckInstallLicense:{0},timeInfo:{1}", nRet, 
                                            "nAccType:" + timeInfo.nAccType.ToString() + ",nType:" + timeInfo.nType.ToString() + ",psLimitTime:" + timeInfo.psLimitTime));
                                        if (nRet == 0)
                                        {
                                            return ACCOUNTING_ERR_INSTALL_EXPIRE;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                // Example: USB 5, PNS file 0, shop info 0, PNS license 0 and bStartupServerCheck 0
                // give a result of 0. With USB 5, PNS file 0 and shop info 802, the result is 803.
                return nRet;
            }
            catch (Exception ex)
            {
                _logger.WriteLog(LogLevel.ERROR, ex.ToString());
                // Exceptions are logged in full and rethrown, and finally still writes the END
                // entry.
                throw;
            }
            finally
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.END);
            }
        }

        /// <summary>
        /// Shorter chain for starting an order, with no PNS file, shop info or server check, and
        /// the caller's vendor code is passed through unchanged. USB zero returns 0, and so does a
        /// PNS license result of 0. Otherwise the install license's nonzero code is returned, or
        /// 805 when that check succeeds.
        /// </summary>
        public uint CheckOrderStarting(int launcherHelpID, string venderCode, ref LimitTimeInfo timeInfo)
        {
            uint nRet;
            try
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.START);
                nRet = CheckUSBKey(venderCode);
                _logger.WriteLog(LogLevel.INFO, string.Format("CheckUSBKey:{0}", nRet));
                if (nRet != 0)
                {
                    nRet = CheckPNSLicense(launcherHelpID, ref timeInfo);
                    _logger.WriteLog(LogLevel.INFO, string.Format("CheckPNSLicense:{0},timeInfo:{1}", nRet,
                            "nAccType:" + timeInfo.nAccType.ToString() + ",nType:" + timeInfo.nType.ToString() + ",psLimitTime:" + timeInfo.psLimitTime));
                    if (nRet != 0)
                    {
                        nRet = CheckInstallLicense(launcherHelpID, ref timeInfo);
                        _logger.WriteLog(LogLevel.INFO, string.Format("CheckInstallLicense:{0},timeInfo:{1}", nRet,
                                "nAccType:" + timeInfo.nAccType.ToString() + ",nType:" + timeInfo.nType.ToString() + ",psLimitTime:" + timeInfo.psLimitTime));
                        if (nRet != 0)
                        {
                            return nRet;
                        }
                        else
                        {
                            return ACCOUNTING_ERR_INSTALL_EXPIRE;
                        }
                    }
                }
                return nRet;
            }
            catch (Exception ex)
            {
                _logger.WriteLog(LogLevel.ERROR, ex.ToString());
                throw;
            }
            finally
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.END);
            }
        }

        /// <summary>
        /// The status from CheckShopInfoFile is not examined, so a caller cannot tell a failed read
        /// from a successful one. It only gets whatever fields the native call left in the struct.
        /// </summary>
        public ShopInfo GetShopInfo()
        {
            try
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.START);

                ShopInfo shopInfo = new ShopInfo();
                CheckShopInfoFile(ref shopInfo);
                return shopInfo;

            }
            catch (Exception ex)
            {
                _logger.WriteLog(LogLevel.ERROR, ex.ToString());
                throw;
            }
            finally
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.END);
            }
        }

        /// <summary>
        /// Uploads the given log files and deletes them locally only when SendLogFile returns 0; on
        /// a nonzero code the files stay and the code is logged and returned. A null array throws
        /// at Length before the native call. A File.Delete failure after a successful upload
        /// throws, leaving later files in place. The catch logs only the exception message.
        /// </summary>
        public uint CheckOrderStartingAndSendMarketingLogFile(string venderCode, int nHelperID, string[] tempMarketingLogPath, ref LimitTimeInfo timeInfo)
        { 
            try
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.START);

                uint nRet = SendLogFile(venderCode,
                                        nHelperID,
                                        tempMarketingLogPath,
                                        (uint)tempMarketingLogPath.Length,
                                        ref timeInfo);

                if (nRet != 0)
                {
                    _logger.WriteLog(LogLevel.ERROR, string.Format("CheckOrderStartingAndSendMarketingLogFile ERROR. Code:{0}", nRet));
                }
                else 
                {
                    foreach (string path in tempMarketingLogPath)
                    {
                        File.Delete(path);
                    }
                }
                return nRet;
            }
            catch (Exception ex)
            {
                _logger.WriteLog(LogLevel.ERROR, ex.Message);
                throw;
            }
            finally
            {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.END);
            }

        }
        /// <summary>
        /// Tests the connection to the license server, ServerType.Licence, value 1, and returns the
        /// native status. START is logged before the try, and there is no catch, so exceptions
        /// propagate without an ERROR entry while END is still logged.
        /// </summary>
        public uint CheckServerConnect4Licence(int helperID)
        {
            _logger.WriteLog(LogLevel.METHOD, LogMessage.START);
            try
            {
                return CheckServerConnect(helperID, (int)ServerType.Licence);
            }
            finally {
                _logger.WriteLog(LogLevel.METHOD, LogMessage.END);
            }
        }
        #endregion

        #region related to Accounting
        /// <summary>
        /// Sequential UTF-16 layout whose fields are inline fixed buffers of 16, 16, 128 and 128
        /// characters. SizeConst includes the terminator, so each field holds one character fewer
        /// than its size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShopInfo
        {
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string tsCode;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string nShopCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512 / 4)]
            public string nShopName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512 / 4)]
            public string nHostID;
        };

        /// <summary>
        /// Passed by ref so the native license calls can fill it. psLimitTime holds at most 8
        /// characters, and CheckServiceStarting tests bStartupServerCheck for 1 to decide whether
        /// to contact the PNS server.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LimitTimeInfo
        {
            public int nType;
            public int nAccType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string psLimitTime;
            public short bStartupServerCheck;
        };

        /// <summary>
        /// Private; values are cast to int as the server-type argument of CheckServerConnect, PNS 0
        /// and Licence 1.
        /// </summary>
        enum ServerType
        { 
            PNS = 0,
            Licence =1
        };

        /// <summary>
        /// NONE and Usb are aliases sharing the values 4 and 0, so ToString on those values may
        /// return either name.
        /// </summary>
        public enum LimitType
        {
            USB = 0,            // USB 체크
            PNS = 1,            // PNS 계정 체크
            Install = 2,        // 인스톨 계정 체크
            Licence = 3,
            None = 4,
            NONE = None,
            Usb = USB,
            Price = 5,
            Time = 6,
        };

        /// <summary>
        /// NoAccount aliases NONE, value 0, which is also what an unset AccountType field holds.
        /// </summary>
        public enum AccountType
        {
            PNS_LIMIT = 1,
            Marketing = 2,
            TYPE3 = 3,
            Usb = 4,
            NONE = 0,
            NoAccount = NONE,
        };

        /// <summary>
        /// Its only member mirrors ACCOUNTING_ERR_SUCCESS, value 0.
        /// </summary>
        public enum AccErrorCode
        {
            ERROR_SUCCESS = ACCOUNTING_ERR_SUCCESS,
        };
        #endregion
    }
}
