/*
 * Pairs an ImageDataList with a selection flag and owns the list: Dispose(true) disposes it and
 * clears the reference.
 */
using System;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Data
{
    [Serializable]
    /// <summary>
    /// ペッパーくん、助手クラス。
    /// </summary>
    public class PBAssist : DisposableBase
    {
        private ImageDataList _imageList;
        private bool _isSelected;

        public PBAssist(ImageDataList imageList, bool isSelected)
        {
            // Stores the caller's list itself, not a copy, so this object's Dispose also disposes
            // the list the caller passed.
            _imageList = imageList;
            _isSelected = isSelected;
        }

        #region Property

        /// <summary>
        /// 画像リスト。
        /// </summary>
        public ImageDataList ImageList
        {
            get { return _imageList; }
            // Assigning a new list does not dispose the previous one; only the list held at
            // Dispose time is released.
            set { _imageList = value; }
        }
        /// <summary>
        /// 選択されているか？
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        #endregion

        #region DisposableBase members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_imageList != null)
                {
                    _imageList.Dispose();
                    // Cleared so a repeated Dispose does not dispose the list again.
                    _imageList = null;
                }
            }
        }

        #endregion
    }
}
