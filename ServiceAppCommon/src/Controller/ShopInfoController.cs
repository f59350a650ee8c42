/*
 * Reads shop and machine settings from an INI-style file and returns them as a ShopInfo struct.
 * The section and key names are public constants on the class. Read first checks that the file
 * exists, then reads seven keys from SHOP_INFO and seven from MACHINE_INFO, each into its matching
 * struct field by ref, and returns the filled struct. The controller keeps no state between calls,
 * so one instance can be reused or a new one made for each read. Every value is kept as a string
 * exactly as the reader hands it back.
 */
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 店舗情報制御クラス
    /// </summary>
    internal class ShopInfoController
    {
        /// <summary>店舗情報のセクション</summary>
        public const string Section_ShopInfo = "SHOP_INFO";
        /// <summary>店舗名のキー</summary>
        public const string Key_ShopName = "ShopName";
        /// <summary>郵便番号のキー</summary>
        public const string Key_ShopPostalCode = "ShopPostalCode";
        /// <summary>店舗住所のキー</summary>
        public const string Key_ShopAd = "ShopAd";
        /// <summary>店舗住所2のキー</summary>
        public const string Key_ShopAd2 = "ShopAd2";
        /// <summary>FAX番号のキー</summary>
        public const string Key_ShopFax = "ShopFax";
        /// <summary>TEL番号のキー</summary>
        public const string Key_ShopTel = "ShopTel";
        /// <summary>E-mailアドレスのキー</summary>
        public const string Key_ShopEMail = "ShopEMail";
        /// <summary>機器情報のセクション</summary>
        public const string Section_MachineInfo = "MACHINE_INFO";
        /// <summary>機器番号のキー</summary>
        public const string Key_Serial = "Serial";
        /// <summary>現在番号のキー</summary>
        public const string Key_CurrentNo = "CurrentNo";
        /// <summary>開始番号のキー</summary>
        public const string Key_StartNo = "StartNo";
        /// <summary>終了番号のキー</summary>
        public const string Key_EndNo = "EndNo";
        /// <summary>View単位削除のキー</summary>
        public const string Key_Del = "Del";
        /// <summary>アカウンティングシステムへ送信する先頭番号のキー</summary>
        public const string Key_SystemStartNo = "SystemStartNo";
        /// <summary>アカウンティングシステムへ送信する終了番号のキー</summary>
        public const string Key_SystemEndNo = "SystemEndNo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShopInfoController()
        {
        }

        /// <summary>
        /// 店舗情報を読み込む
        /// </summary>
        /// <param name="filepath">店舗情報ファイルパス</param>
        public ShopInfo Read(string filepath)
        {
            // The End marker is written in the finally block, so it is logged even when the file
            // is missing.
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            // ShopInfo is a struct, and its fields are passed by ref so the INI reader can fill
            // them in place.
            ShopInfo shopInfo = new ShopInfo();

            // There is no catch block, so any exception from the existence check or from the INI
            // reads reaches the caller unchanged, not wrapped in a ServiceAppException; only the
            // logging in the finally block runs on the way out.
            try
            {
                // 店舗情報ファイル存在チェック
                if (!File.Exists(filepath))
                {
                    // This is thrown before any key is read, so a missing file never yields a
                    // half-filled struct. A null or empty path also lands here, because
                    // File.Exists returns false for those rather than throwing.
                    throw new FileNotFoundException("Shopinfo file not found.", filepath);
                }

                // 店舗情報取得
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopName, string.Empty, ref shopInfo.ShopName, filepath);
                // Every read passes string.Empty as the default for its key, and each call writes
                // only its own field, so the order of these reads does not change the result.
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopPostalCode, string.Empty, ref shopInfo.ShopPostalCode, filepath);
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopAd, string.Empty, ref shopInfo.ShopAd, filepath);
                // ShopAd2 is a separate key and field; it is not joined to ShopAd here, so any
                // combining of the two address lines is left to the caller.
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopAd2, string.Empty, ref shopInfo.ShopAd2, filepath);
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopTel, string.Empty, ref shopInfo.ShopTel, filepath);
                // Fax is read after Tel, the reverse of the order of the key constants, which is
                // harmless since each read targets a distinct field.
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopFax, string.Empty, ref shopInfo.ShopFax, filepath);
                IniFileController.ReadPrivateProfileString(Section_ShopInfo, Key_ShopEMail, string.Empty, ref shopInfo.ShopEMail, filepath);

                // 機器情報取得
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_Serial, string.Empty, ref shopInfo.Serial, filepath);
                // The numbering values are read as plain strings; no parsing or range check is
                // done here.
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_CurrentNo, string.Empty, ref shopInfo.CurrentNo, filepath);
                // StartNo and EndNo are read as two independent keys, so nothing here checks that
                // one is lower than the other or that CurrentNo lies between them.
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_StartNo, string.Empty, ref shopInfo.StartNo, filepath);
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_EndNo, string.Empty, ref shopInfo.EndNo, filepath);
                // Del is read from MACHINE_INFO alongside the numbering keys and stored as the raw
                // string found in the file.
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_Del, string.Empty, ref shopInfo.Del, filepath);
                // SystemStartNo and SystemEndNo are separate keys from StartNo and EndNo, so the
                // two ranges are read independently and nothing ties one range to the other here.
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_SystemStartNo, string.Empty, ref shopInfo.SystemStartNo, filepath);
                IniFileController.ReadPrivateProfileString(Section_MachineInfo, Key_SystemEndNo, string.Empty, ref shopInfo.SystemEndNo, filepath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }

            // The struct is returned by value, so the caller receives a copy.
            return shopInfo;
        }

        /// <summary>
        /// 店舗情報
        /// </summary>
        public struct ShopInfo
        {
            /// <summary>店舗名</summary>
            public string ShopName;
            /// <summary>郵便番号</summary>
            public string ShopPostalCode;
            /// <summary>店舗住所</summary>
            public string ShopAd;
            /// <summary>店舗住所2</summary>
            public string ShopAd2;
            /// <summary>店舗電話番号</summary>
            public string ShopTel;
            /// <summary>店舗FAX番号</summary>
            public string ShopFax;
            /// <summary>E-mailアドレス</summary>
            public string ShopEMail;

            /// <summary>機器番号</summary>
            public string Serial;
            /// <summary>現在番号</summary>
            public string CurrentNo;
            /// <summary>開始番号</summary>
            public string StartNo;
            /// <summary>終了番号</summary>
            public string EndNo;
            /// <summary>View単位削除</summary>
            public string Del;
            /// <summary>アカウンティングシステムへ送信する先頭番号</summary>
            public string SystemStartNo;
            /// <summary>アカウンティングシステムへ送信する終了番号</summary>
            public string SystemEndNo;
        }
    }
}
