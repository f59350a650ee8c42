/*
 * Holds the summary of one album as plain read/write properties: names and IDs as strings,
 * nullable create and edit times, a large thumbnail bitmap, save paths and URLs, and a completion
 * flag. No property checks or changes its value. Each getter returns what was last set, and unset
 * members stay null, false or without a value.
 */
using System;
using System.Drawing;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// Every property other than ImageURL and ImageFilePath uses a private backing field. Those two
    /// are auto-properties and behave the same way to callers.
    /// </summary>
    public class AlbumSummary
    {
        private string _albumName;
        /// <summary>
        /// Nullable, so an album with no edit time can be told apart from one with a real
        /// timestamp. HasValue stays false until a time is assigned.
        /// </summary>
        private DateTime? _editDateTime;
        /// <summary>
        /// Held by reference only. Nothing in this class disposes the bitmap, so whoever assigns or
        /// replaces it keeps ownership and must release it.
        /// </summary>
        private Bitmap _thumbnailLarge;
        private string _bookID;
        private string _productID;
        private string _productName;
        private string _intermediateSavePath;
        private DateTime? _createDateTime;
        private string _intermediateURL;
        /// <summary>
        /// Starts as false. No code in this class sets it from the other members.
        /// </summary>
        private bool _isCompleteEdit;
        public string AlbumName
        {
            get
            {
                return _albumName;
            }

            set
            {
                _albumName = value;
            }
        }

        public DateTime? EditDateTime
        {
            get
            {
                return _editDateTime;
            }

            set
            {
                _editDateTime = value;
            }
        }

        public Bitmap ThumbnailLarge
        {
            get
            {
                return _thumbnailLarge;
            }

            set
            {
                _thumbnailLarge = value;
            }
        }

        public string BookID
        {
            get
            {
                return _bookID;
            }

            set
            {
                _bookID = value;
            }
        }

        public string ImageURL { get; set; }

        public string ImageFilePath { get; set; }

        public string ProductID
        {
            get
            {
                return _productID;
            }

            set
            {
                _productID = value;
            }
        }

        public string ProductName
        {
            get
            {
                return _productName;
            }

            set
            {
                _productName = value;
            }
        }

        public string IntermediateSavePath
        {
            get
            {
                return _intermediateSavePath;
            }

            set
            {
                _intermediateSavePath = value;
            }
        }

        public DateTime? CreateDateTime
        {
            get
            {
                return _createDateTime;
            }

            set
            {
                _createDateTime = value;
            }
        }

        public string IntermediateURL
        {
            get
            {
                return _intermediateURL;
            }

            set
            {
                _intermediateURL = value;
            }
        }

        public bool IsCompleteEdit
        {
            get
            {
                return _isCompleteEdit;
            }

            set
            {
                _isCompleteEdit = value;
            }
        }
    }
}
