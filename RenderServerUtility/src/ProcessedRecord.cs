using System;

namespace RenderServer.Utility
{
    /// <summary>
    /// CSV出力レイアウトを定義するクラス
    /// </summary>
    public class ProcessedRecord
    {
        /// <summary>
        /// BookId
        /// </summary>
        public string BookId { set; get; }

        /// <summary>
        /// 処理終了日時
        /// </summary>
        public DateTime FinishedTime { set; get; }

        /// <summary>
        /// 処理終了ステータス
        /// </summary>
        public FinishedStatusEnum FinishedStatus { set; get; }

        /// <summary>
        /// エラーコード
        /// </summary>
        public int? ErrorNum { set; get; }

        /// <summary>
        /// エラー内容
        /// </summary>
        public string ErrorMessage { set; get; }
    }
}
