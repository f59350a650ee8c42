/*
 * Holds an album's name, ID, sort position and top image URL as settable properties. Name and Id
 * start as empty strings rather than null, while AlbumTopImageUrl starts null and SortIndex starts
 * at zero.
 */
using System;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// アルバムインフォ
    /// </summary>
    public class AlbumInfo : IDisposable
    {
        string _name = string.Empty;
        string _id = string.Empty;

        /// <summary>
        /// アルバム名
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// アルバムID
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>    
        /// アルバム並び順   
        /// </summary>    
        public int SortIndex { get; set; }

        /// <summary>   
        /// アルバムトップ画像URL  
        /// </summary>   
        public string AlbumTopImageUrl { get; set; }

        /// <summary>
        /// Releases nothing; being virtual, it is overridden by StorageCommAlbumInfo, which also
        /// does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            // 処理なし.
        }
    }
}
