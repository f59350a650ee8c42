/*
 * Extends AlbumInfo with the album's image list and a creation date held as a string; ImageList
 * stays null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// ストレージ通信アルバムインフォ
    /// </summary>
    public class StorageCommAlbumInfo : AlbumInfo
    {
        /// <summary>    
        /// 大量フォトデータ一覧   
        /// </summary>    
        public List<StorageCommImageInfo> ImageList { get; set; }

        /// <summary>   
        /// アルバム作成日時  
        /// </summary>   
        public string CreationDate { get; set; }

        /// <summary>
        /// Does nothing, like the base Dispose; images in ImageList are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            // 処理なし.
        }
    }
}
