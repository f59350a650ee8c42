/*
 * Wraps a List<ImageData> with a disposed flag. Most members call CheckDisposeAndThrowException
 * first and throw ObjectDisposedException once Dispose has run. Dispose disposes every contained
 * ImageData and drops the list. ClearEditIoData rebuilds each non-null entry as a fresh ImageData
 * that keeps only file, drive, media, metadata, warning and analysis fields. It then disposes the
 * old entries through Dispose(true), swaps in the new list and clears the disposed flag, so the
 * object stays usable.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ImageDataを格納するためのリスト
    /// </summary>
    public class ImageDataList : DisposableBase
    {
        
        #region メンバ変数(プロパティ)
        
        /// <summary>
        /// 破棄有無の確認を行うメンバ変数
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// ImageData型を使用したList
        /// </summary>
        private List<ImageData> _imageDataList;

        /// <summary>画像リストを保持する</summary>
        public List<ImageData> List
        {
            // Returns the inner list itself with no disposed check; after Dispose it returns null.
            get
            {
                return _imageDataList;
            }
            set
            {
                _imageDataList = value;
            }
        }

        #endregion

        #region 関数
        
        /// <summary>コンストラクタ</summary>
        public ImageDataList()
        {
            _isDisposed = false;
            _imageDataList = new List<ImageData>();
        }

        /// <summary>
        /// Listに追加する
        /// </summary>
        /// <param name="image">画像のImageData型</param>
        public void Add(ImageData image)
        {
            CheckDisposeAndThrowException();
            _imageDataList.Add(image);
        }

        /// <summary>リストのサイズ</summary>
        public int Size()
        {
            CheckDisposeAndThrowException();

            return _imageDataList.Count;
        }

        /// <summary>
        /// リストから取り出す
        /// </summary>
        /// <param name="n">取りだす位置</param>
        /// <returns>取り出した結果</returns>
        public ImageData Get(int n)
        {
            CheckDisposeAndThrowException();

            // The index must be within 0..Count-1; List<T> throws ArgumentOutOfRangeException
            // otherwise.
            return _imageDataList[n];
        }

        /// <summary>
        /// 加工情報をクリア（グループIndexは復活させる）
        /// </summary>
        public void ClearEditIoData()
        {
            // Copies into a new list first, because the Dispose(true) call below disposes every
            // old ImageData and nulls _imageDataList.
            List<ImageData> tempList = new List<ImageData>();
            foreach (ImageData i in _imageDataList)
            {
                if (i != null)
                {
                    ImageData imageData = new ImageData();
                    imageData.MediaData = new MediaData();
                    imageData.OriginalFilePath = i.OriginalFilePath;
                    imageData.DriveIndex = i.DriveIndex;
                    imageData.FileDiskSize = i.FileDiskSize;
                    imageData.IsCurrentMedia = i.IsCurrentMedia;
                    // FilePath is carried over only when the image was copied; otherwise it keeps
                    // the new instance's default.
                    if (i.IsCopied)
                    {
                        imageData.FilePath = i.FilePath;
                    }
                    // When the source has no MediaData, the fresh empty one made above is kept, so
                    // the new entry never has null MediaData.
                    if (i.MediaData != null)
                    {
                        imageData.MediaData = i.MediaData;
                    }
                    if (i.MetaData != null)
                    {
                        imageData.MetaData = i.MetaData;
                    }
                    imageData.LowResolWarning = i.LowResolWarning;
                    imageData.AspectWarning = i.AspectWarning;
                    imageData.AnalysisId = i.AnalysisId;
                    //拡張画像は壊さない
                    if (i.GroupIndex == 999u)
                    {
                        // Only 999 is copied; any other GroupIndex stays at the new ImageData's
                        // default.
                        imageData.GroupIndex = 999u;
                    }
                    tempList.Add(imageData);
                }
            }
            // Disposes the old entries and sets _isDisposed to true; the next two lines undo that
            // by installing the new list and clearing the flag, so this order matters.
            this.Dispose(true);
            _imageDataList = tempList;
            _isDisposed = false;
        }

        /// <summary>
        /// 既存のイメージデータからイメージIDが同じ物を検索する
        /// </summary>
        /// <param name="imageID">イメージID</param>
        /// <returns>イメージデータ</returns>
        public ImageData FindFromImageID(UInt64 imageID)
        {
            CheckDisposeAndThrowException();

            // Returns the first match in list order, or null when no ImageID matches.
            return _imageDataList.Find(i => i.ImageID() == imageID);
        }

        /// <summary>
        /// 既存のイメージデータからメディアIDが同じ物を検索する
        /// </summary>
        /// <param name="mediaID">メディアID</param>
        /// <returns>イメージデータ</returns>
        public ImageData FindFromMediaID(UInt64 mediaID)
        {
            CheckDisposeAndThrowException();

            return _imageDataList.Find(i => i.MediaID == mediaID);
        }

        /// <summary>イメージデータリストを新規で追加する</summary>
        /// <param name="imageDataList">追加するイメージデータ</param>
        public void AddRange(List<ImageData> imageDataList)
        {
            CheckDisposeAndThrowException();

            _imageDataList.AddRange(imageDataList);
        }

        /// <summary>予約状態をクリアする</summary>
        public void ClearReserveState()
        {
            CheckDisposeAndThrowException();

            List.ForEach(i =>
            {
                i.ReserveType = ImageEditReserveType.None;
            });
        }

        /// <summary>壊れてない画像のみ取得する</summary>
        public List<ImageData> GetAvailableImages()
        {
            CheckDisposeAndThrowException();

            return List.FindAll(
               i =>
               {
                   // Keeps only images that are neither broken nor missing; the result is a new
                   // list, but the entries in it are shared with this one.
                   return !i.BrokenImage && !i.NoImage;
               }
            );
        }

        #endregion

        #region IDisposable実装

        /// <summary>実際の破棄処理</summary>
        protected override void Dispose(bool disposing)
        {
            // Does nothing when _imageDataList is already null, so a second Dispose call has no
            // effect.
            if (disposing)
            {
                if (_imageDataList != null)
                {
                    for (int i = 0; i <= _imageDataList.Count - 1; i++)
                    {
                        // Get checks _isDisposed, which is still false here because it is only set
                        // after the loop.
                        ImageData imgData = this.Get(i);
                        imgData.Dispose();
                        imgData = null;
                    }

                    // リストをクリアしておく
                    _imageDataList.Clear();
                    _imageDataList = null;
                    _isDisposed = true;
                }
            }
        }

        /// <summary>破棄されていた場合は例外を発生させる。</summary>
        private void CheckDisposeAndThrowException()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("ImageDataList");
            }
        }

        #endregion
    }
}
