/*
 * Holds one image's identity, location, size, sort order and metadata; disposable so derived types
 * can add cleanup.
 */
using System;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// イメージインフォ
    /// </summary>
    public class ImageInfo : IDisposable
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string URL { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int SortIndex { get; set; }

        /// <summary>
        /// Starts as a new instance, so MetaData is non-null unless a caller assigns null.
        /// </summary>
        public MetaDataInfo MetaData { get; set; } = new MetaDataInfo();

        public virtual void Dispose()
        {
            // 処理なし.
        }
    }
}
