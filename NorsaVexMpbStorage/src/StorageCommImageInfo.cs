using System.Collections.Generic;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// ストレージ通信イメージインフォ
    /// </summary>
    public class StorageCommImageInfo : ImageInfo
    {
        /// <summary>
        /// サムネイル一覧 (小、中、大の順)
        /// </summary>
        public List<StorageCommImageInfo> ThumbnailList { get; set; }
    }
}
