/*
 * Holds three independent settings for one size entry: a name, a preview image scale factor and an
 * FCS card name. Each property reads and writes its own backing field with no checks, so null
 * names and zero or negative scales are stored as given.
 */
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// サイズ情報
    /// </summary>
    public class SizeInfo
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name;

        /// <summary>
        /// プレビュー画像の倍率
        /// </summary>
        public double PreviewImageScale
        {
            get { return _previewImageScale; }
            set { _previewImageScale = value; }
        }
        private double _previewImageScale;

        /// <summary>
        /// FCSカードの名前
        /// </summary>
        public string FcsName
        {
            get { return _fcsName; }
            set { _fcsName = value; }
        }
        private string _fcsName;
    }
}
