/*
 * Appends one result line per processed item to a CSV file. WriteOk and WriteNg each build a
 * ProcessedRecord stamped with the local current time and pass it to a new CsvWriter pointed at
 * the given path. A failed append reaches the caller as the InvalidOperationException thrown by
 * CsvWriter.Write.
 */
using System;

namespace RenderServer.Utility
{
    /// <summary>
    /// データXML情報レコードのCSV出力を行う
    /// CsvWriterクラスを使用したデータXML情報レコードのCSV出力ヘルパークラス
    /// </summary>
    public class ProcessedRecordWriter
    {

        /// <summary>
        /// 正常終了のレンダリング結果を出力する
        /// </summary>
        /// <param name="fileName">出力対象のレンダリング結果ファイル（フルパス指定）</param>
        /// <param name="id">ID</param>
        public static void WriteOk(string fileName, string id)
        {
            // A new writer on each call keeps no state between calls and uses the default comma
            // separator.
            CsvWriter<RenderServer.Utility.ProcessedRecord> csv = new CsvWriter<ProcessedRecord>();
            //出力対象のレンダリング結果ファイル（フルパス指定）
            csv.FileName = fileName;
            // ErrorNum and ErrorMessage stay null here, so they are written as empty fields.
            csv.Write(new ProcessedRecord()
            {
                BookId = id,
                FinishedTime = DateTime.Now,
                FinishedStatus = FinishedStatusEnum.OK
            });
        }

        /// <summary>
        /// 異常終了のレンダリング結果を出力する
        /// </summary>
        /// <param name="fileName">出力対象のレンダリング結果ファイル（フルパス指定）</param>
        /// <param name="id">ID</param>
        /// <param name="errorNum">エラー番号</param>
        /// <param name="errorMessage">エラー内容</param>
        public static void WriteNg(string fileName, string id, int errorNum, string errorMessage)
        {
            CsvWriter<RenderServer.Utility.ProcessedRecord> csv = new CsvWriter<ProcessedRecord>();
            //出力対象のレンダリング結果ファイル（フルパス指定）
            csv.FileName = fileName;
            // errorNum is stored in the nullable ErrorNum, so it is written even when it is zero.
            csv.Write(new ProcessedRecord()
            {
                BookId = id,
                FinishedTime = DateTime.Now,
                FinishedStatus = FinishedStatusEnum.NG,
                ErrorNum = errorNum,
                ErrorMessage = errorMessage
            });
        }

    }
}
