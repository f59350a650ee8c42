/*
 * Reads and writes a customer's name and telephone number as the Name and Tel keys of the
 * CustomerInformation section of an INI file, using IniFileController's profile-string calls. Read
 * gives back a CustomerInfo value, and Write takes one. Both methods log entry and return at DEBUG
 * level in finally blocks, so the return line is logged even when a call throws.
 */
using System.IO;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;

namespace ServiceApp.Common.Controller
{
    class CustomerInformationController
    {
        /// <summary>
        /// SDKのSelfReceptionServiceフォルダパス。
        /// 顧客情報の受渡を行う。
        /// </summary>
        private const string E15_FOLDER_NAME = "SelfReceptionService";

        /// <summary>
        /// ファイル名。
        /// </summary>
        private const string CUSTOMER_INFO_FILE_NAME = "CustomerInformation.ini";

        /// <summary>
        /// Read and Write both use these section and key names, so a file written by Write reads
        /// back through Read without any mapping.
        /// </summary>
        private const string SECTION_CUSTOMER = "CustomerInformation";
        private const string KEY_CUSTOMER_NAME = "Name";
        private const string KEY_CUSTOMER_TEL = "Tel";

        /// <summary>
        /// SDKより払い出される顧客情報をストックするデータ構造。
        /// </summary>
        public struct CustomerInfo
        {
            /// <summary>
            /// 氏名
            /// </summary>
            public string name;
            /// <summary>
            /// 電話番号
            /// </summary>
            public string tel;
        }

        public CustomerInformationController()
        {
        }

        public CustomerInfo Read(string filepath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Both fields start as empty strings, so a missing file returns an empty name and
                // tel instead of null; each read call is also given an empty default.
                CustomerInfo info;
                info.name = string.Empty;
                info.tel = string.Empty;

                // Only the existence of the file is checked here; the file's contents are left to
                // IniFileController.
                if (File.Exists(filepath))
                {
                    IniFileController.ReadPrivateProfileString(SECTION_CUSTOMER, KEY_CUSTOMER_NAME, string.Empty, ref info.name, filepath);
                    IniFileController.ReadPrivateProfileString(SECTION_CUSTOMER, KEY_CUSTOMER_TEL, string.Empty, ref info.tel, filepath);
                }
                // CustomerInfo is a struct, so the caller receives its own copy of the two
                // strings.
                return info;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        public void Write(string filepath, CustomerInfo info)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Unlike Read, no existence check is made; Name is written and then Tel, each to
                // the same path.
                IniFileController.WritePrivateProfileString(SECTION_CUSTOMER, KEY_CUSTOMER_NAME, info.name, filepath);
                IniFileController.WritePrivateProfileString(SECTION_CUSTOMER, KEY_CUSTOMER_TEL, info.tel, filepath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }
    }
}
