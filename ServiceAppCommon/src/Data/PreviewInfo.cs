/*
 * Holds the output region, file name and pixel size of one preview image. Clone builds a new
 * PreviewInfo with the same four property values, so later reassigning a property on the copy
 * leaves the original unchanged.
 */
namespace ServiceApp.Common.Data
{
    using System;

    /// <summary>
    /// プレビュー用のデータを扱うクラス
    /// </summary>
    public class PreviewInfo : ICloneable
    {
        /// <summary>
        /// 出力範囲
        /// </summary>
        public OutputRegion OutputRegion
        {
            get;
            set;
        }

        /// <summary>
        /// プレビュー用ファイル名
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// プレビュー用ファイル横幅
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// プレビュー用ファイル高さ
        /// </summary>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// クローン作成を行う
        /// </summary>
        /// <returns>プレビュー用データ</returns>
        public object Clone()
        {
            // Returns object as ICloneable requires; callers cast the result back to PreviewInfo.
            return new PreviewInfo
            {
                OutputRegion = this.OutputRegion,
                FileName = this.FileName,
                Width = this.Width,
                Height = this.Height
            };
        }
    }
}
