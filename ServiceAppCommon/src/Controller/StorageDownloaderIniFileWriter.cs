/*
 * Overwrites the Setting section of a StorageDownloader ini file with values from the
 * configuration, the order and the call arguments. Write asks CreateStorageDownloaderIniDictionaly
 * for a key-to-string map and hands it to WriteIniSectionFile. WriteIniSectionFile writes each
 * pair through WritePrivateProfileString and stops at the first failure. Small helpers turn sizes
 * and the aspect ratio into comma-separated strings, and dates use fixed formats. Every public and
 * writing method logs its start and, from a finally block, its end.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    public class StorageDownloaderIniFileWriter
    {
        #region private const

        /// <summary>
        /// Used for StartDateTime; DATE_FORMAT, without the time part, is used for AlbumBeginDate
        /// and AlbumEndDate. The '/' and ':' in both follow the current culture's separators.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        private const string DATE_FORMAT = "yyyy/MM/dd";

        #endregion

        #region public static


        /// <summary>
        /// StorageDownloader.ini ファイルに指定パラメーターで上書きする。
        /// </summary>
        public static bool Write(string iniFilePath, string serviceName, string languageID, uint timeout, int retailerCode, Common.Data.Config config, Common.Data.OrderInfo orderInfo, string marketlogDirPath, System.DateTime albumBeginDate, System.DateTime albumEndDate , string roughImageFileSizePerFile)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);
            try
            {
                // The whole dictionary is built before any key is written, so an exception while
                // building it leaves the ini file untouched.
                var dicIni = CreateStorageDownloaderIniDictionaly(serviceName, languageID, timeout, retailerCode, config, orderInfo, marketlogDirPath, albumBeginDate, albumEndDate, roughImageFileSizePerFile);

                // Every pair goes into the single section named Setting; the result is false as
                // soon as any one write fails.
                return WriteIniSectionFile(iniFilePath, "Setting", dicIni);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
        }

        /// <summary>
        /// StorageDownloader.ini ファイルの各セクションに記載するKey、ValueのDictionaryを作成する。
        /// </summary>
        public static Dictionary<String, String> CreateStorageDownloaderIniDictionaly(string serviceName,
                                                                                        string languageID,
                                                                                        uint timeout,
                                                                                        int retailerCode,
                                                                                        Common.Data.Config config,
                                                                                        Common.Data.OrderInfo orderInfo,
                                                                                        string marketlogDirPath,
                                                                                        System.DateTime albumBeginDate,
                                                                                        System.DateTime albumEndDate,
                                                                                        string roughImageFileSizePerFile)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);
            try
            {
                // Key names are written verbatim as ini keys, so whatever reads the file must use
                // exactly these names. MovieExtension and SoundExtension are always written as
                // empty values. Adding a key that already appears in this initializer throws
                // ArgumentException when the dictionary is built.
                Dictionary<String, String> dicIni = new Dictionary<String, String>
                {
                    //マーケティングログ：最小画像サイズ
                    { "ImageSizeMin", SizeToString(config.MinImageSize) },
                    //マーケティングログ：最大画像サイズ
                    { "ImageSizeMax", SizeToString(config.MaxImageSize) },//縦横比：1:1
                    { "AspectRation", GetAspectRation(config.AspectImage) },
                    //マーケティングログに取り込む画像拡張子
                    { "ImageExtension", String.Join(",", config.ExtensionsImage) },
                    //マーケティングログに取り込む動画拡張子
                    { "MovieExtension", "" },
                    //マーケティングログに取り込む音声拡張子
                    { "SoundExtension", "" },
                    { "Language", languageID },
                    { "Timeout", timeout.ToString() },
                    //メディア数ログチェック無効
                    { "MediaNo", "1" },
                    //サイズチェックを無効
                    { "ImageCheck", "1" },
                    { "StartDateTime", orderInfo.AcceptanceStart.ToString(DATE_TIME_FORMAT) },
                    //マーケティングログ:保存先フォルダパス
                    { "MarketingTmpFolder", marketlogDirPath },
                    { "ReceptionNo", orderInfo.ReceptionNo },
                    { "RetailorCode", retailerCode.ToString() },
                    { "ServiceApplicationName", serviceName },

                    // アルバム情報。ここから
                    { "AlbumBeginDate", albumBeginDate.ToString(DATE_FORMAT) },
                    { "AlbumEndDate", albumEndDate.ToString(DATE_FORMAT) },
                    { "RoughImageFileSizePerFile", roughImageFileSizePerFile },
                };
                return dicIni;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
        }

        #endregion

        #region private static

        private static string SizeToString(System.Drawing.Size size)
        {
            // Example: Width 640 and Height 480 give "640,480".
            return string.Join(",", new[] { size.Width.ToString(), size.Height.ToString() });
        }

        private static string GetAspectRation(double data)
        {
            // Example: data 1.5 gives "1,1.5", a ratio of 1 to data.
            return string.Join(",", new[] { "1", data.ToString() });
        }


        /// <summary>
        /// Returns true only when every pair was written; an empty dictionary returns true without
        /// writing anything.
        /// </summary>
        private static bool WriteIniSectionFile(string filePath, string secName, Dictionary<string, string> dicIni)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);

            try
            {
                foreach (var pair in dicIni)
                {
                    uint retval = 0;
                    retval = AlroBex.Core.IniFileController.WritePrivateProfileString(secName, pair.Key, pair.Value, filePath);
                    // A return of 0 is treated as failure. The warning records the file, section,
                    // key and value, and the method returns at once, leaving earlier keys written
                    // and later ones unwritten.
                    if (retval == 0)
                    {
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, string.Format("Failed WriteIniSectionFile. file: {0} /  Sec:{1} / key:{2} / Value:{3}", filePath, secName, pair.Key, pair.Value));
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
        }

        #endregion
    }
}
