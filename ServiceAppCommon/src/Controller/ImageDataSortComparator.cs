/*
 * Orders ImageData items for sorting under one of three sort types fixed at construction. The two
 * date sorts compare the date taken, then the file path, then the drive index; the name sort
 * compares the drive index, then the file path. File paths are compared first by their parent
 * folder name, the second-to-last backslash segment, and only then by the whole path, using an
 * invariant-culture string sort. An unknown sort type, or any failure while comparing, surfaces as
 * a fatal ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Controller
{


    // ふたつの ImageData の撮影日時 && フルパス を比較して、ソート順を決定するためのクラスです。
    public class ImageDataSortComparator : IComparer<ImageData>
    {
        /// <summary>
        /// Checked on every Compare call; any value other than the three handled sort types makes
        /// Compare throw.
        /// </summary>
        private SortType _type;             // ソートタイプ
        /// <summary>
        /// Invariant culture, so path order does not change with the machine's culture settings.
        /// </summary>
        private CompareInfo _cmpInfo;       // 比較オブジェクト
        /// <summary>
        /// StringSort treats hyphens and apostrophes as ordinary symbols instead of giving them the
        /// reduced weight of a word sort.
        /// </summary>
        private CompareOptions _cmpOption;  // 比較オプション

        //*** PUBLIC METHODS *************************************

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">ソートタイプ</param>
        public ImageDataSortComparator(SortType type)
        {
            _cmpInfo = CultureInfo.InvariantCulture.CompareInfo;
            _cmpOption = CompareOptions.StringSort;
            _type = type;
        }

        /// <summary>
        /// ふたつの ImageData を比較する
        /// </summary>
        /// <param name="a">ImageData A</param>
        /// <param name="b">ImageData B</param>
        /// <returns>比較結果</returns>
        public int Compare(ImageData a, ImageData b)
        {
            // Stays 0 only when every key used by the chosen sort type ties.
            int ret = 0;

            try
            {
                // 昇順
                if (_type == SortType.Sort_DateTime_Asc)
                {
                    // 撮影日時(DateTimeOriginal)で比較する。比較結果が同じならフルパスで比較
                    // フルパスも同じ場合はドライブ毎の情報で比較する

                    // 撮影日時の比較
                    ret = a.MetaData.DateTimeOriginal.Value.CompareTo(b.MetaData.DateTimeOriginal.Value);

                    // フルパス名の比較
                    if (ret == 0)
                    {
                        // Reached only when both dates are equal; the path comparison decides
                        // next.
                        ret = CompareFileName(a.CurFilePath, b.CurFilePath);
                    }

                    // ドライブ毎の情報を比較する
                    if (ret == 0)
                    {
                        // Last tie breaker, and only the sign matters: drive 0 against drive 2
                        // gives -2, so drive 0 sorts first.
                        ret = a.DriveIndex - b.DriveIndex;
                    }
                }
                // 降順
                else if (_type == SortType.Sort_DateTime_Desc)
                {
                    // 撮影日時の比較
                    ret = a.MetaData.DateTimeOriginal.Value.CompareTo(b.MetaData.DateTimeOriginal) * -1;

                    // フルパス名の比較
                    if (ret == 0)
                    {
                        // Each descending key is negated separately, so every tie break also runs
                        // in reverse order.
                        ret = CompareFileName(a.CurFilePath, b.CurFilePath) * -1;
                    }

                    // ドライブ毎の情報を比較する
                    if (ret == 0)
                    {
                        // Example: drives 1 and 3 give (1 - 3) * -1 = 2, so the item on drive 3
                        // comes first.
                        ret = (a.DriveIndex - b.DriveIndex) * -1;
                    }
                }
                else if (_type == SortType.Sort_FileName_Asc)
                {
                    // ドライブ毎の情報を比較する
                    ret = a.DriveIndex - b.DriveIndex;

                    // Name sort uses no date: items group by drive first, then by path within a
                    // drive.
                    if (ret == 0)
                    {
                        ret = CompareFileName(a.CurFilePath, b.CurFilePath);
                    }
                }
                else
                {
                    // An unknown sort type writes the end log itself, because Compare has no
                    // finally block to do it.
                    LogWriterCS.Instance.WriteLog(LogLevel.FATAL, string.Format("Invalid sort type [{0}]", _type));
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, string.Format("Invalid sort type [{0}]", _type));
                }
            }
            catch (ServiceAppException)
            {
                // Lets the already-built ServiceAppException through unchanged, so it is not
                // wrapped again as a System error.
                throw;
            }
            catch (System.Exception ex)
            {
                // Any other failure becomes a fatal System error with the original as inner
                // exception, for example a null MetaData or a missing date, where .Value throws.
                string message = "Sorting error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, message);
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }

            return ret;
        }

        //*** PRIVATE METHODS ************************************

        /// <summary>
        /// ２つのフルファイル名の比較を行う
        /// </summary>
        /// <param name="str1">比較文字列1</param>
        /// <param name="str2">比較文字列2</param>
        /// <returns>比較結果</returns>
        private int CompareFileName(string str1, string str2)
        {
            // Empty entries are dropped, so a leading or doubled backslash does not produce blank
            // segments.
            string[] buf1 = str1.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string[] buf2 = str2.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            int ret = 0;

            // Second-to-last segment is the parent folder: "C:\\Trip\\a.jpg" splits to
            // ["C:","Trip","a.jpg"], and index 1 gives "Trip".
            int index1 = buf1.Length - 2;
            int index2 = buf2.Length - 2;

            // A path with a single segment gives -1, clamped to 0 so that segment itself is
            // compared. An empty path leaves an empty array, and indexing it throws inside
            // Compare's catch.
            if (index1 < 0)
            {
                index1 = 0;
            }
            if (index2 < 0)
            {
                index2 = 0;
            }

            // Folder names are compared first, so images from folders with the same name group
            // together regardless of the rest of the path.
            ret = _cmpInfo.Compare(buf1[index1], buf2[index2], _cmpOption);

            if (ret == 0)
            {
                // When the folder names match, the full path decides, including the drive and file
                // name.
                ret = _cmpInfo.Compare(str1, str2, _cmpOption);
            }

            return ret;
        }
    }
}
