/*
 * Keeps a text file of self-reception image records, one comma-separated line of seven fields per
 * record, matching the SelfReceptionImageInfo struct. Add appends one record and Write replaces
 * the whole file, and both format each line through WriteSelfReceptionImageInfo; Read parses the
 * same layout back into a list. Commas inside the two path fields become '|' on output and turn
 * back into ',' on input, so they cannot split a line. Sizes are written as kilobytes with two
 * decimals and a KB suffix, and are multiplied by 1024 again when read. Each public method logs
 * its entry and exit around its work.
 */
using System;
using System.IO;
using System.Collections.Generic;
using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// セルフ受付画像情報ファイルコントローラクラスです。
    /// </summary>
    internal class SelfReceptionImageInformationController
    {
        #region ユーザ定義構造体
        /// <summary>
        /// セルフ受付画像情報の構造体です。
        /// </summary>
        public struct SelfReceptionImageInfo
        {
            // コピー後ファイル名
            public string copiedFileName;

            // コピー元ファイルフルパス
            public string originalFilePath;

            // メディアID
            public int mediaID;

            // メディア容量(KB)
            public ulong mediaCapacity;

            // コピー後ファイルサイズ(KB)
            public ulong fileDiskSize;

            // 受付日時
            public DateTime acceptanceStart;

            // メディア種別
            public int mediaType;
        }
        #endregion

        #region 定数定義
        // 項目区切り文字
        private const string _itemSeparator = ",";

        // 項目内の","を置き換える文字
        private const string _separetorReplaceChar = "|";

        // 注文出力ファイルサイズ表記単位文字列
        private const string _orderOutputFileSizeUnit = "KB";

        // 注文出力日時出力フォーマット
        private const string _orderOutputDateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        // 1行の項目数
        private const int _itemCount = 7;
        #endregion

        #region コンストラクタ
        public SelfReceptionImageInformationController()
        {
        }
        #endregion

        #region パブリック メソッド

        /// <summary>
        /// セルフ受付画像情報ファイルにセルフ受付画像情報を追加します。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="info">セルフ受付画像情報</param>
        public void Add(string filePath, SelfReceptionImageInfo info)
        {
            // Entry is logged before the try and exit in finally, so the exit line appears even
            // when opening or writing the file throws; the exception itself still reaches the
            // caller.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
            try
            {
                // Append mode adds the new line after any existing records and creates the file
                // when it does not exist; the encoding is the same one Read and Write use, so all
                // three methods share one file format.
                using (StreamWriter sw = new StreamWriter(filePath, true, System.Text.Encoding.Default))
                {
                    WriteSelfReceptionImageInfo(sw, info);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
        }

        /// <summary>
        /// セルフ受付画像情報ファイルの内容を取得します。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>セルフ受付画像情報一覧</returns>
        public List<SelfReceptionImageInfo> Read(string filePath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
            List<SelfReceptionImageInfo> infos = new List<SelfReceptionImageInfo>();
            try
            {
                using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.Default))
                {
                    // Every line is read in turn; an exception from parsing any field stops the
                    // loop, and it passes to the caller after the exit log without a list being
                    // returned.
                    while (!sr.EndOfStream)
                    {
                        // A line with fewer than seven fields is skipped, and fields beyond the
                        // seventh are ignored; an empty field leaves the struct default, such as a
                        // null string, zero or DateTime.MinValue.
                        SelfReceptionImageInfo info = new SelfReceptionImageInfo();
                        string oneLine = sr.ReadLine();

                        // デリミタで分割
                        string[] array = oneLine.Split(new char[] { _itemSeparator[0] });

                        // 分割数が仕様どおりの数でない場合はその行はスキップ
                        if (array.Length >= _itemCount)
                        {
                            // string copiedFileName;
                            if (!String.IsNullOrEmpty(array[0]))
                            {
                                // Each '|' becomes ',' again, which undoes the substitution made
                                // when the line was written.
                                info.copiedFileName = array[0].Replace(_separetorReplaceChar, _itemSeparator);
                            }

                            // string originalFilePath
                            if (!String.IsNullOrEmpty(array[1]))
                            {
                                info.originalFilePath = array[1].Replace(_separetorReplaceChar, _itemSeparator);
                            }

                            // int mediaID
                            if (!String.IsNullOrEmpty(array[2]))
                            {
                                info.mediaID = Int32.Parse(array[2]);
                            }

                            // ulong mediaCapacity
                            if (!String.IsNullOrEmpty(array[3]) && array[3].Contains(_orderOutputFileSizeUnit))
                            {
                                // サイズの単位表記を省略する
                                double mediaCapacity = Double.Parse(array[3].Replace(_orderOutputFileSizeUnit, ""));
                                // The KB text is removed and the number is multiplied by 1024, so
                                // "1.50KB" becomes 1.5 × 1024 = 1536; the cast drops any fraction.
                                info.mediaCapacity = (ulong)(mediaCapacity * 1024);
                            }
                            else if (!String.IsNullOrEmpty(array[3]))
                            {
                                double mediaCapacity = Double.Parse(array[3]);
                                // A value without the unit is still read as kilobytes, so "2"
                                // gives 2048.
                                info.mediaCapacity = (ulong)(mediaCapacity * 1024);
                            }

                            // ulong fileDiskSize;
                            if (!String.IsNullOrEmpty(array[4]) && array[4].Contains(_orderOutputFileSizeUnit))
                            {
                                // サイズの単位表記を省略する
                                double fileDiskSize = Double.Parse(array[4].Replace(_orderOutputFileSizeUnit, ""));
                                // This uses the same scaling as the capacity, so "0.98KB" gives
                                // 0.98 × 1024 = 1003.52, which is stored as 1003.
                                info.fileDiskSize = (ulong)(fileDiskSize * 1024);
                            }

                            // DateTime acceptanceStart;
                            if (!String.IsNullOrEmpty(array[5]))
                            {
                                // The text parsed here is the one the writer produces with the
                                // yyyy/MM/dd HH:mm:ss format.
                                info.acceptanceStart = DateTime.Parse(array[5]);
                            }

                            // int mediaType;
                            if (!String.IsNullOrEmpty(array[6]))
                            {
                                info.mediaType = Int32.Parse(array[6]);
                            }

                            // Only lines that pass the field-count check reach the list, and they
                            // keep their file order.
                            infos.Add(info);
                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
            return infos;
        }

        /// <summary>
        /// セルフ受付画像情報ファイルにセルフ受付画像情報を書き出します。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="infos">セルフ受付画像情報一覧</param>
        public void Write(string filePath, List<SelfReceptionImageInfo> infos)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
            try
            {
                // With append set to false, an existing file is truncated, so the given list
                // becomes the file's entire content; an empty list leaves an empty file.
                using (StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Default))
                {
                    foreach (SelfReceptionImageInfo info in infos)
                    {
                        WriteSelfReceptionImageInfo(sw, info);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// セルフ受付画像情報ファイルにセルフ受付画像情報を書き出します。
        /// </summary>
        /// <param name="writer">Writer</param>
        /// <param name="info">セルフ受付画像情報</param>
        private void WriteSelfReceptionImageInfo(StreamWriter writer, SelfReceptionImageInfo info)
        {
            // コピー後ファイル名（※ファイル名に「,」が含まれていない前提。防御のため、置き換えて出力）
            if (!String.IsNullOrEmpty(info.copiedFileName))
            {
                // A null or empty name writes nothing, which leaves an empty first field that Read
                // keeps as null.
                writer.Write(info.copiedFileName.Replace(_itemSeparator, _separetorReplaceChar));
            }
            // Separators are written even for empty fields, so every line keeps the seven
            // positions Read expects: name, path, media ID, capacity, file size, date and type.
            writer.Write(_itemSeparator);

            // コピー元ファイルフルパス（※ファイルパスに「,」が含まれていない前提。防御のため、置き換えて出力）
            if (!String.IsNullOrEmpty(info.originalFilePath))
            {
                writer.Write(info.originalFilePath.Replace(_itemSeparator, _separetorReplaceChar));
            }
            writer.Write(_itemSeparator);

            // メディアID
            writer.Write(info.mediaID);

            // メディア容量(KB)
            double desireValue = Math.Round(info.mediaCapacity / 1024.0, 2, MidpointRounding.AwayFromZero);
            // The capacity is divided by 1024 and rounded to two places away from zero, so 1536
            // prints as 1.50KB and 1000 prints as 0.98KB, which Read turns back into 1003 and not
            // 1000.
            writer.Write(_itemSeparator);
            writer.Write(desireValue.ToString("0.00"));

            // サイズ単位
            writer.Write(_orderOutputFileSizeUnit);

            // コピー後ファイルサイズ(KB)
            desireValue = Math.Round(info.fileDiskSize / 1024.0, 2, MidpointRounding.AwayFromZero);
            writer.Write(_itemSeparator);
            writer.Write(desireValue.ToString("0.00"));

            // サイズ単位
            writer.Write(_orderOutputFileSizeUnit);

            // 受付日時
            string datetimeString = info.acceptanceStart.ToString(_orderOutputDateTimeFormat);
            writer.Write(_itemSeparator);
            // The format keeps the seconds, so they come back when Read parses the date.
            writer.Write(datetimeString);

            // メディア種別
            writer.Write(_itemSeparator);
            writer.Write(info.mediaType);

            // This ends the record, so each call produces exactly one line.
            writer.WriteLine();
        }
        #endregion
    }
}
