/*
 * Reads the six lab-information values from the LABO_INFO section of an ini file into a LABOInfo
 * struct and returns it. Read first checks that the file exists. It then fetches each key in turn
 * through IniFileController, writing each value straight into the matching struct field by
 * reference. The start and end of the call are logged, and the end entry comes from a finally
 * block, so it is written even when the file is missing.
 */
using System.IO;

using AlroBex.Core;

using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    class LaboInfoController
    {
        #region パブリック定数
        /// <summary>
        /// Section and key names are public so other code can address the same ini entries;
        /// renaming one changes which ini entry Read looks up.
        /// </summary>
        public const string Section_LABOInfo = "LABO_INFO";
        public const string Key_LabCode = "LabCode";
        public const string Key_DeliveryCode = "DeliveryCode";
        public const string Key_ShopCode = "ShopCode";
        public const string Key_ChainCode = "ChainCode";
        public const string Key_DeliveryCourse = "DeliveryCourse";
        public const string Key_PointName = "PointName";
        #endregion

        /// <summary>
        /// ラボ情報データ
        /// </summary>
        public struct LABOInfo
        {
            public string LabCode;
            public string DeliveryCode;
            public string ShopCode;
            public string ChainCode;
            public string DeliveryCourse;
            public string PointName;
        }

        public LaboInfoController()
        {
            
        }
        /// <summary>
        /// 採寸ラボ情報のiniファイル読み込み
        /// </summary>
        /// <param name="filepath">ini格納パス</param>
        /// <returns>ラボ情報</returns>
        public LABOInfo Read(string filepath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);
            
            // Fields of a fresh struct start as null; each read below assigns its own field by
            // ref, with string.Empty passed as the default.
            LABOInfo resultInfo = new LABOInfo();
            try
            {
                if (File.Exists(filepath) == false)
                {
                    // Thrown before any read, so a caller never gets a partly filled result; it
                    // propagates out of Read after the finally has logged RunEnd.
                    throw new FileNotFoundException("Laboinfo file not found.", filepath);
                }

                // ラボ情報
                IniFileController.ReadPrivateProfileString(Section_LABOInfo, Key_LabCode, string.Empty, ref resultInfo.LabCode, filepath);
                IniFileController.ReadPrivateProfileString(Section_LABOInfo, Key_DeliveryCode, string.Empty, ref resultInfo.DeliveryCode, filepath);
                IniFileController.ReadPrivateProfileString(Section_LABOInfo, Key_ShopCode, string.Empty, ref resultInfo.ShopCode, filepath);
                IniFileController.ReadPrivateProfileString(Section_LABOInfo, Key_ChainCode, string.Empty, ref resultInfo.ChainCode, filepath);
                IniFileController.ReadPrivateProfileString(Section_LABOInfo, Key_DeliveryCourse, string.Empty, ref resultInfo.DeliveryCourse, filepath);
                IniFileController.ReadPrivateProfileString(Section_LABOInfo, Key_PointName, string.Empty, ref resultInfo.PointName, filepath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
            // LABOInfo is a struct, so the caller receives a copy of the filled values.
            return resultInfo;
        }
    }
}
