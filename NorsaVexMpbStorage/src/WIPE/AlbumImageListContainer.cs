/*
 * Holds the id, name, sort position and three thumbnail sizes (each with a URL, width and height)
 * of one album image, as plain settable properties with no validation.
 */
using System;

namespace NorsaVex.MpbStorage.WIPE
{
    public class AlbumImageListContainer
    {
        public AlbumImageListContainer()
        {
            // ImageSortIndex starts at -1 rather than 0, and keeps -1 until a caller assigns it.
            this.ImageSortIndex = -1;
        }

        public string ImageId
        {
            get;
            set;
        }

        public Int32 ImageSortIndex
        {
            get;
            set;
        }

        public String SmallThumbnailUrl
        {
            get;
            set;
        }

        public String MiddleThumbnailUrl
        {
            get;
            set;
        }

        public String LargeThumbnailUrl
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// Width and height stay 0 until set, and nothing ties them to the matching URL.
        /// </summary>
        public Int32 LargeWidth
        {
            get;
            set;
        }

        public Int32 LargeHeight
        {
            get;
            set;
        }
        
        public Int32 MiddleWidth
        {
            get;
            set;
        }

        public Int32 MiddleHeight
        {
            get;
            set;
        }

        public Int32 SmallWidth
        {
            get;
            set;
        }

        public Int32 SmallHeight
        {
            get;
            set;
        }
    }
}
