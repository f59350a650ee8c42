/*
 * Reads the storage-related file paths of one product from a fixed section of an INI file into a
 * new StorageInfo. Read first validates the path and checks that the file exists. It then binds a
 * helper to the file and section and reads six keys in turn. The helper passes each lookup to
 * IniFileController.ReadPrivateProfileString and maps a zero return to null, so absent values
 * surface as null properties and never as exceptions.
 */
namespace RenderServer.Utility
{
    using System;
    using System.IO;
    using AlroBex.Core;

    /// <summary>
    /// StorageInfo.iniのINIファイルのReaderクラスです。
    /// </summary>
    public sealed class StorageInfoIniFileReader
    {
        /// <summary>
        /// Section and key names must match the INI file text exactly; all six keys are read from
        /// this single section.
        /// </summary>
        private const string SECTION_PRODUCTINFO = "PRODUCT_INFO";
        private const string KEY_REQUESTINFO = "REQUEST_INFO";
        private const string KEY_BOOKINFO = "BOOK_INFO";
        private const string KEY_THUMBNAIL = "THUMBNAIL";
        private const string KEY_ORIGINAL = "ORIGINAL";
        private const string KEY_PREVIEWIMAGE = "PREVIEW_IMAGE";
        private const string KEY_PRINTIMAGE = "PRINT_IMAGE";

        /// <summary>
        /// 指定されたパスから、配置情報、作成情報を読み込み、それらのパスを格納したオブジェクトを返します。
        /// </summary>
        /// <param name="storageInfoFilePath">iniファイルのフルパス</param>
        /// <returns>取得結果のstorageInfo.</returns>
        public static StorageInfo Read(string storageInfoFilePath)
        {
            // An empty path is rejected with ArgumentNullException as well, not ArgumentException.
            if (string.IsNullOrEmpty(storageInfoFilePath))
            {
                throw new ArgumentNullException("storageInfoFilePath");
            }

            if (!File.Exists(storageInfoFilePath))
            {
                // The exception carries the path both in its message and in its FileName property.
                throw new FileNotFoundException(string.Format("storageInfoFilePath({0}) is not found.", storageInfoFilePath), storageInfoFilePath);
            }

            StorageInfo storageInfo = new StorageInfo();

            // One helper serves all reads, so every key below comes from the same file and
            // section.
            IniFileReadHelper reader = new IniFileReadHelper(storageInfoFilePath, StorageInfoIniFileReader.SECTION_PRODUCTINFO);

            // Keys are read independently, so a missing key only leaves its own property null
            // while the others are still filled.
            storageInfo.RequestInfoPath = reader.ReadString(StorageInfoIniFileReader.KEY_REQUESTINFO);
            storageInfo.BookInfoPath = reader.ReadString(StorageInfoIniFileReader.KEY_BOOKINFO);
            storageInfo.ThumbnailPath = reader.ReadString(StorageInfoIniFileReader.KEY_THUMBNAIL);
            storageInfo.OriginalPath = reader.ReadString(StorageInfoIniFileReader.KEY_ORIGINAL);
            storageInfo.PreviewImagePath = reader.ReadString(StorageInfoIniFileReader.KEY_PREVIEWIMAGE);
            storageInfo.PrintImagePath = reader.ReadString(StorageInfoIniFileReader.KEY_PRINTIMAGE);

            return storageInfo;
        }

        #region 専用のIniReader
        /// <summary>
        /// IniFileの読み込みクラス
        /// </summary>
        private sealed class IniFileReadHelper
        {
            /// <summary>設定ファイルのパスを取得・設定</summary>
            private string DefaultFilePath { get; set; }
            /// <summary>セクションを取得・設定</summary>
            private string DefaultSection { get; set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="filePath">iniファイルのパス</param>
            /// <param name="section">セクション</param>
            internal IniFileReadHelper(string filePath, string section)
            {
                // File and section are fixed at construction and are not changed afterwards.
                this.DefaultFilePath = filePath;
                this.DefaultSection = section;
            }

            /// <summary>
            /// iniファイルを読み込む。
            /// </summary>
            /// <param name="key">プロパティ名</param>
            /// <returns>プロパティ値</returns>
            internal string ReadString(string key)
            {
                // Starts as null and is passed by reference so that the controller can fill it.
                string value = null;

                // An empty string is passed as the default value for the lookup.
                uint rtn = IniFileController.ReadPrivateProfileString(
                                this.DefaultSection,
                                key,
                                string.Empty,
                                ref value,
                                this.DefaultFilePath);

                // A zero return yields null whatever its cause, so the caller cannot tell an
                // absent key from any other zero-length result.
                if (rtn == 0)
                {
                    return null;
                }

                return value;
            }
        }
        #endregion 専用のIniReader
    }
}
