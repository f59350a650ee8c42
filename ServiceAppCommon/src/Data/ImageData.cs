/*
 * Holds the state of one photo through loading, selection, analysis and editing: its source and
 * working paths, metadata, edit data, cached bitmaps and scoring flags. Each instance takes a
 * process-wide sequential ID at construction, and Clone copies that ID so a copy stays linked to
 * its source. Setters for selection, recommendation and thumbnails raise events to notify
 * subscribers. Marking an image broken cascades: it clears scores and flags, deselects the image
 * and disposes its bitmaps. The instance owns its bitmaps and its two AutoResetEvents, which are
 * released by the Dispose helpers and by ClearAutoResetEvent; callers invoke these separately.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using System.Drawing;
using AlroBex.Utility;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using ServiceApp.Common.Template;
using ServiceApplication.Wrapper.ImageLib;
using System.Runtime.CompilerServices;

namespace ServiceApp.Common.Data
{
    [Serializable]
    public class ImageData : DisposableBase, ICloneable
    {
        /// <summary>
        /// Fixed group index value; GroupIndex itself defaults to uint.MaxValue, not to this.
        /// </summary>
        public const uint ADDIMAGE_GROUPINDEX = 999;

        /// <summary>
        /// Shared by all instances. Each constructor call takes the current value and increments
        /// it, so IDs start at 0 and rise by one per instance created, clones included.
        /// </summary>
        private static ulong _refCount;
        private ulong _id;
        private string _orginalFilePath;
        private string _filePath;
        private int _driveIndex;
        private ulong _fileDiskSize;
        private string _fileThumbnailUrl = string.Empty;
        private MediaData _mediaData;

        private MetaData _metaData;
        private EditImageData _editData;
        private Bitmap _thumbnailSmall;
        private Bitmap _thumbnailLarge;
        private ImageBmp _editImage;
        /// <summary>
        /// Decides which path CurFilePath returns; it becomes true whenever FilePath is assigned,
        /// even with null.
        /// </summary>
        private bool _isCopied;
        private bool _isSelected;
        private bool _isCurrentMedia;

        private string _I2AnalysisData;

        private bool _aspectWarning;
        private bool _recommendedImage;
        private bool _recommendedImageInGroup;
        private bool _brokenImage;
        private bool _lowResolWarning;
        private bool _isWrittenE15File;
        private bool _isDeleted;
        private YAPCSelectMediaType _yaPcSelectMediaType;
        // メイン人物画像フラグ
        private bool _mainPersonImage;

        private Bitmap _analyzeImage;
        [XmlIgnore]
        public Bitmap AnalyzeImage
        {
            get
            {
                return _analyzeImage;
            }
            set
            {
                _analyzeImage = value;
            }
        }

        #region イベント定義
        /// <summary>
        /// Payload for ThumbnailLoadedHandler: it tells which thumbnail size was set and on which
        /// ImageData.
        /// </summary>
        public class ThumbnailLoadedArgs : EventArgs
        {
            private ThumbnailSizeEnum _thumbnailSize;
            public ThumbnailSizeEnum ThumbnailSize
            {
                get { return _thumbnailSize; }
                set { _thumbnailSize = value; }
            }

            private ImageData _targetImageData;
            public ImageData TargetImageData
            {
                get { return _targetImageData; }
                set { _targetImageData = value; }
            }
        }
        /// <summary>
        /// The field-targeted NonSerialized keeps subscriber delegates out of binary serialization
        /// of this Serializable class.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ThumbnailLoadedHandler;
        [field: NonSerialized]
        public event EventHandler SelectChangedHandler;
        [field: NonSerialized]
        public event EventHandler RecommendedHandler;

        // サムネイル画像生成用のイベント
        [XmlIgnore]
        public AutoResetEvent ThumbnailSmallImageAutoReset = new AutoResetEvent(true);
        /// <summary>
        /// Both events start signalled, so the first WaitOne passes at once and each later wait
        /// needs a Set. ClearAutoResetEvent closes them and leaves the fields null.
        /// </summary>
        [XmlIgnore]
        public AutoResetEvent ThumbnailLargeImageAutoReset = new AutoResetEvent(true);
        #endregion

        public ImageData()
        {
            // Takes the next shared ID, which Clone later overwrites. EditData starts non-null
            // because Clone and the rotation properties dereference it without checking.
            _id = _refCount++;
            _editData = new EditImageData();
        }

        /// <summary>
        /// Each thumbnail size has its own lock, so reading or writing one size does not wait on
        /// the other.
        /// </summary>
        private object _lockObj4ThumbnailSmall = new object();
        private object _lockObj4ThumbnailLarge = new object();

        /// <summary>
        /// 元画像パスを取得と設定
        /// </summary>
        public string OriginalFilePath
        {
            get { return _orginalFilePath; }
            set { _orginalFilePath = value; }
        }

        /// <summary>
        /// 画像パスを取得と設定
        /// </summary>
        [TagAttribute("FilePath", TagAttribute.FilePathType.Single)]
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                // Any assignment switches CurFilePath from OriginalFilePath to this path. IsCopied
                // has no setter, so outside the class this cannot be reversed.
                _isCopied = true;
                _filePath = value;
            }
        }

        public string CurFilePath
        {
            get
            {
                // Example: before FilePath is set this returns OriginalFilePath; after FilePath is
                // set to X it returns X, even if X is empty.
                if (_isCopied)
                {
                    // 編集後の画像を取得
                    return _filePath;
                }
                else
                {
                    // リムーバブルメディアから取得
                    return _orginalFilePath;
                }
            }
        }

        /// <summary>
        /// メタ情報を取得と設定
        /// </summary>
        public MetaData MetaData
        {
            get { return _metaData; }
            set { _metaData = value; }
        }

        /// <summary>
        /// 編集画像を取得と設定
        /// </summary>
        [XmlIgnore]
        public ImageBmp EditImage
        {
            get { return _editImage; }
            set { _editImage = value; }
        }

        /// <summary>
        /// 画像編集データを取得と設定
        /// </summary>
        public EditImageData EditData
        {
            get { return _editData; }
            set { _editData = value; }
        }

        /// <summary>
        /// サムネイル画像（小）を取得と設定
        /// </summary>
        [XmlIgnore]
        public Bitmap ThumbnailSmall
        {
            get
            {
                Bitmap bmp;
                // The lock covers only the reference. The bitmap returned is the shared instance,
                // and the Dispose helpers release it without taking this lock.
                lock (_lockObj4ThumbnailSmall)
                {
                    bmp = _thumbnailSmall;
                }
                return bmp;
            }
            set
            {
                // The previous bitmap is replaced without being disposed, so releasing it is up to
                // the caller.
                lock (_lockObj4ThumbnailSmall)
                {
                    _thumbnailSmall = value;
                }
                if (ThumbnailLoadedHandler != null)
                {
                    ThumbnailLoadedArgs e = new ThumbnailLoadedArgs();
                    e.ThumbnailSize = ThumbnailSizeEnum.Small;
                    e.TargetImageData = this;
                    // The args object is passed as the sender and the EventArgs parameter is null,
                    // so handlers must cast sender to ThumbnailLoadedArgs. The event is raised
                    // outside the lock, on the setter's thread.
                    ThumbnailLoadedHandler(e, null);
                }
            }
        }

        /// <summary>
        /// サムネイル画像（大）を取得と設定
        /// </summary>
        [XmlIgnore]
        public Bitmap ThumbnailLarge
        {
            get
            {
                Bitmap bmp;
                lock (_lockObj4ThumbnailLarge)
                {
                    bmp = _thumbnailLarge;
                }
                return bmp;
            }
            set
            {
                lock (_lockObj4ThumbnailLarge)
                {
                    _thumbnailLarge = value;
                }
                // Same pattern as ThumbnailSmall, but it reports ThumbnailSizeEnum.Large.
                if (ThumbnailLoadedHandler != null)
                {
                    ThumbnailLoadedArgs e = new ThumbnailLoadedArgs();
                    e.ThumbnailSize = ThumbnailSizeEnum.Large;
                    e.TargetImageData = this;
                    ThumbnailLoadedHandler(e, null);
                }
            }
        }

        /// <summary>
        /// ドライブ番号を取得と設定
        /// </summary>
        public int DriveIndex
        {
            get { return _driveIndex; }
            set { _driveIndex = value; }
        }

        /// <summary>
        /// ファイルサイズを取得と設定
        /// </summary>
        public ulong FileDiskSize
        {
            get { return _fileDiskSize; }
            set { _fileDiskSize = value; }
        }

        /// <summary>
        /// メディアデータを取得と設定
        /// </summary>
        public MediaData MediaData
        {
            get { return _mediaData; }
            set { _mediaData = value; }
        }

        /// <summary>
        /// コピー済かを返す
        /// </summary>
        public bool IsCopied
        {
            get { return _isCopied; }
        }

        /// <summary>
        /// 選択状態を取得と設定
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // When the value is unchanged nothing happens, not even the event.
                if (_isSelected != value)
                {
                    //壊れデータ、かつ、trueの場合はセットしない
                    if (((value == true) && (BrokenImage == false)) || (value == false))
                    {
                        _isSelected = value;
                    }

                    // 選択状態変更イベント
                    if (SelectChangedHandler != null)
                    {
                        SelectChangedHandler(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// 現在表示しているメディアかを取得と設定
        /// </summary>
        public bool IsCurrentMedia
        {
            get { return _isCurrentMedia; }
            set { _isCurrentMedia = value; }
        }

        /// <summary>
        /// 壊れデータかを取得と設定
        /// </summary>
        public bool BrokenImage
        {
            get { return _brokenImage; }
            set
            {
                _brokenImage = value;
                // Setting true cascades: score to 0, similar results cleared, warning and
                // recommendation flags off (raising RecommendedHandler twice), deselection
                // (raising SelectChangedHandler if the image was selected) and disposal of all
                // bitmaps. Setting false only clears the flag and restores none of these.
                if (_brokenImage)
                {
                    Score = 0.0;
                    _similarResult.Clear();
                    RecommendedImageInGroup = false;
                    AspectWarning = false;
                    _lowResolWarning = false;
                    RecommendedImage = false;
                    IsSelected = false;
                    DisposeImage();
                }

                if (_brokenImage)
                {
                    // ToString puts the identifying fields into the log entry.
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format(CultureInfo.InvariantCulture, "Set BrokenImage:{0}",this.ToString()));
                }
            }
        }

        /// <summary>
        /// 画像ファイルが無いかを取得
        /// </summary>
        public bool NoImage
        {
            get
            {
                // Checked in order: empty path, broken flag, then the file system, so the first
                // two cases skip disk access. Otherwise every read hits the disk and logs a
                // warning when the file is absent.
                if (string.IsNullOrEmpty(CurFilePath))
                {
                    return true;
                }
                if (_brokenImage)
                {
                    return true;
                }

                bool ret = System.IO.File.Exists(CurFilePath);
                if (!ret)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format(CultureInfo.InvariantCulture, "File Not Found: {0}", CurFilePath));
                }
                return !ret;
            }
        }

        /// <summary>
        /// アスペクト警告フラグを取得と設定
        /// </summary>
        public bool AspectWarning
        {
            get { return _aspectWarning; }
            set { _aspectWarning = value; }
        }

        /// <summary>
        /// メイン人物画像フラグを取得と設定
        /// </summary>
        public bool MainPersonImage
        {
            get { return _mainPersonImage; }
            set { _mainPersonImage = value; }
        }

        /// <summary>
        /// おススメか取得と設定
        /// </summary>
        public bool RecommendedImage
        {
            get { return _recommendedImage; }
            set
            {
                _recommendedImage = value;
                // Raised on every assignment, even when the value does not change.
                if (RecommendedHandler != null)
                {
                    RecommendedHandler(this, null);
                }
            }
        }
        /// <summary>
        /// Also raises RecommendedHandler on every set, so the event alone does not tell
        /// subscribers which of the two flags changed.
        /// </summary>
        [XmlIgnore]
        public bool RecommendedImageInGroup
        {
            get { return _recommendedImageInGroup; }
            set
            {
                _recommendedImageInGroup = value;
                if (RecommendedHandler != null)
                {
                    RecommendedHandler(this, null);
                }
            }
        }

        /// <summary>
        /// 低解像度警告フラグを取得と設定
        /// </summary>
        public bool LowResolWarning
        {
            get { return _lowResolWarning; }
            set { _lowResolWarning = value; }
        }

        /// <summary>
        /// 編集時に使用する解析結果を取得と設定
        /// </summary>
        public string I2AnalysisData
        {
            get { return _I2AnalysisData; }
            set { _I2AnalysisData = value; }
        }

        /// <summary>
        /// 削除フラグを取得と設定
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// ImageDataのIDを返す
        /// </summary>
        /// <returns>ImageDataのID</returns>
        public ulong ImageID()
        {
            // Returns the sequential ID set in the constructor, or the one that Clone copied from
            // a source.
            return _id;
        }

        /// <summary>
        /// E15ファイルに書き込み済みか
        /// </summary>
        public bool IsWrittenE15File
        {
            get { return _isWrittenE15File; }
            set { _isWrittenE15File = value; }
        }

        /// <summary>
        /// 何度も利用するため使いまわす
        /// </summary>
        private Dictionary<ulong, bool> _similarResult = new Dictionary<ulong, bool>();
        /// <summary>
        /// 類似画像判定で利用結果
        /// </summary>
        /// ※画像データ間の内部結合で利用するテーブルです 
        /// メモリー上保存はするがXML化のターゲットとはしない
        [XmlIgnore]
        public Dictionary<ulong, bool> SimilarResult
        {
            // BrokenImage clears this dictionary in place rather than replacing it, so anyone
            // holding the reference sees it emptied.
            get { return _similarResult; }
            set { _similarResult = value; }
        }

        #region ICloneable メンバ
        public object Clone()
        {
            // The constructor uses up a fresh counter value before the ID is overwritten with the
            // source's, so a clone and its source report the same ImageID. MediaID, LayoutFile,
            // MainPersonImage, DetectedFaces, FileThumbnailUrl, YaPcSelectMediaType, AnalyzeImage
            // and SimilarResult are not copied.
            ImageData id = new ImageData();
            id._id = this._id;
            id.I2AnalysisData = this.I2AnalysisData;
            id.AspectWarning = this.AspectWarning;
            // BrokenImage is copied before IsSelected, so a broken source yields an unselected
            // clone; the setter's cascade runs only on the new object.
            id.BrokenImage = this.BrokenImage;
            id.DriveIndex = this.DriveIndex;
            // Set to null here and replaced by a clone further down. EditImage and both thumbnails
            // are not copied, so the clone starts with no bitmaps.
            id.EditData = null;
            id.EditImage = null;
            id.FileDiskSize = this.FileDiskSize;
            id.FilePath = this.FilePath;
            id.IsCurrentMedia = this.IsCurrentMedia;
            id.IsSelected = this.IsSelected;
            id.IsWrittenE15File = this.IsWrittenE15File;
            id.LowResolWarning = this.LowResolWarning;
            id.MediaData = this.MediaData;
            id.MetaData = this.MetaData;
            id.OriginalFilePath = this.OriginalFilePath;
            id.RecommendedImage = this.RecommendedImage;
            id.ThumbnailLarge = null;
            id.ThumbnailSmall = null;
            // Each FilePath assignment sets _isCopied to true, so the next line must follow it to
            // restore the source's real flag. Otherwise the clone's CurFilePath could return the
            // wrong path.
            id.FilePath = this._filePath;
            id._isCopied = this._isCopied;
            id._isDeleted = this._isDeleted;
            id.Score = this.Score;
            id.AnalysisId = this.AnalysisId;
            id.FaceCount = this.FaceCount;
            id.GroupIndex = this.GroupIndex;
            id.IORotation = this.IORotation;
            id.EvaluationOrder = this.EvaluationOrder;
            id.SimilarGroupId = this.SimilarGroupId;
            id.IsTargetImage = this.IsTargetImage;
            // The source's EditData must be non-null, since Clone is called on it.
            id.EditData = (EditImageData)this.EditData.Clone();
            id.UserRating = this.UserRating;
            id.IORotationFromYAD = this.IORotationFromYAD;
            id.ReserveType = this.ReserveType;
            id.LatestFrameSize = this.LatestFrameSize;
            return id;
        }
        #endregion

        #region リソース管理
        protected override void Dispose(bool disposing)
        {
            // Only the managed branch does any work: it detaches handlers and releases bitmaps.
            // The AutoResetEvents are left to ClearAutoResetEvent.
            if (disposing)
            {
                // メンバ削除
                this.ClearHandler();
                this.DisposeImage();
            }
        }

        // 画像のDispose
        internal void DisposeWithoutThumbnailImage()
        {
            // Internal, so only this assembly can use the variant that keeps thumbnails alive.
            this.ClearHandler();
            this.DisposeImageWithoutThumbnailImage();
        }
        private void DisposeImageWithoutThumbnailImage()
        {
            // Thumbnail references are dropped without being disposed, unlike in DisposeImage, so
            // any holder of these bitmaps can keep using them.
            _thumbnailLarge = null;
            _thumbnailSmall = null;
            if (_editImage != null)
            {
                _editImage.Dispose();
                _editImage = null;
            }
            DisposeAnalyzeImage();
        }
        public void DisposeImage()
        {
            // Releases every bitmap the instance owns. Each helper checks for null first, so
            // repeated calls do nothing further.
            DisposeThumbnailLarge();
            DisposeThumbnailSmall();
            if (_editImage != null)
            {
                _editImage.Dispose();
                _editImage = null;
            }
            DisposeAnalyzeImage();
        }
        // 解析用画像
        public void DisposeAnalyzeImage()
        {
            if (_analyzeImage != null)
            {
                // Goes through the property; no lock is taken here or in the thumbnail helpers.
                AnalyzeImage.Dispose();
                AnalyzeImage = null;
            }
        }
        // サムネイル大
        public void DisposeThumbnailLarge()
        {
            if (_thumbnailLarge != null)
            {
                _thumbnailLarge.Dispose();
                _thumbnailLarge = null;
            }
        }
        // サムネイル小
        public void DisposeThumbnailSmall()
        {
            if (_thumbnailSmall != null)
            {
                _thumbnailSmall.Dispose();
                _thumbnailSmall = null;
            }
        }

        // ハンドラ削除
        public void ClearHandler()
        {
            if (null != ThumbnailLoadedHandler)
            {
                // Assigning null from inside the class drops every subscriber at once; the null
                // checks do not change the outcome.
                ThumbnailLoadedHandler = null;
            }
            if (null != SelectChangedHandler)
            {
                SelectChangedHandler = null;
            }
            if (null != RecommendedHandler)
            {
                RecommendedHandler = null;
            }
        }

        /// <summary>
        /// AutoResetEventを明示的にDisposeするメソッド
        /// </summary>
        public void ClearAutoResetEvent()
        {
            if (null != ThumbnailSmallImageAutoReset)
            {
                // Close releases the wait handle, and nulling the field makes a second call skip
                // it. Code that reads the field afterwards sees null.
                ThumbnailSmallImageAutoReset.Close();
                ThumbnailSmallImageAutoReset = null;
            }
            if (null != ThumbnailLargeImageAutoReset)
            {
                ThumbnailLargeImageAutoReset.Close();
                ThumbnailLargeImageAutoReset = null;
            }
        }
        #endregion

        /// <summary>
        /// 一枚のスコア取得
        /// </summary>
        public double Score { get; set; }
        /// <summary>
        /// 顔数をフレームデータから設定する
        /// </summary>
        public uint FaceCount { get; set; }

        ///<summary>
        /// ライブラリ側解析結果ID
        ///</summary>
        public uint AnalysisId { get; set; }

        ///<summary>
        /// MediaID
        ///</summary>
        public uint MediaID { get; set; }

        /// <summary>
        /// グループインデックス番号
        /// 選出一覧画面で利用
        /// </summary>
        public uint GroupIndex
        {
            get
            {
                return _groupIndex;
            }
            set
            {
                _groupIndex = value;
            }
        }
        /// <summary>
        /// Starts at uint.MaxValue until a group is assigned.
        /// </summary>
        private uint _groupIndex = 4294967295;

        ///<summary>
        /// レイアウト登録したレイアウトファイル名(外部正式パス)
        ///</summary>
        public string LayoutFile { get; set; }

        private double _iORotation;
        public double IORotation
        {
            get { 
                return _iORotation; 
            }
            set {
                _iORotation = value;
            }
        }

        private uint _evaluationOrder;
        public uint EvaluationOrder 
        {
            get
            {
                return _evaluationOrder;
            }
            set
            {
                _evaluationOrder = value;
            }
        }

        private int _similarGroupId;
        public int SimilarGroupId
        {
            get
            {
                return _similarGroupId;
            }
            set
            {
                _similarGroupId = value;
            }
        }

        private bool _isTargetImage;
        public bool IsTargetImage
        {
            get
            {
                return _isTargetImage;
            }
            set
            {
                _isTargetImage = value;
            }
        }

        /// <summary>
        /// ExifとIpの回転角度
        /// </summary>
        [Obsolete("YAでは使用しません。代わりにIORotationPlusRotate/IORotationPlusImageRotationを使用してください。")]
        public double AllRotation
        {
            get
            {
                // Same computation as IORotationPlusRotate.
                double dAllRotate = this.EditData.Rotate;
                dAllRotate += _iORotation;
                dAllRotate = (int)dAllRotate % 360;
                return dAllRotate;
            }
        }

        /// <summary>
        /// 全ての回転角度と、一時的な回転角度を足して360で割った剰余を取る
        /// </summary>
        public double AllRotationPlusTempRotate
        {
            get
            {
                // Uses the double remainder without truncating, so fractions survive: 350 plus a
                // TempRotate of 20.5 gives 370.5 % 360 = 10.5.
                return (this.IORotationPlusRotate + this.EditData.TempRotate) % 360;
            }
        }

        /// <summary>
        /// ExifとIpの回転角度に両方トリミング含まない
        /// </summary>
        public double IORotationPlusRotate
        {
            get
            {
                // Truncates to an integer before the remainder, so 90 plus 300.5 gives 390 and
                // then 30. A negative sum stays negative: -90 gives -90.
                double dAllRotate = this.EditData.Rotate;
                dAllRotate += _iORotation;
                dAllRotate = (int)dAllRotate % 360;
                return dAllRotate;
            }
        }
        /// <summary>
        /// ExifとIpの回転角度に両方トリミング（トリミング後の余白含む）
        /// </summary>
        public double IORotationPlusAllImageRotation
        {
            get
            {
                // Truncates and wraps the same way: 45 + 10.7 + 270 sums to 325.7, which becomes
                // 325.
                double dAllRotate = this.EditData.ImageRotation;
                dAllRotate += this.EditData.ImageRotationInTrim;
                dAllRotate += _iORotation;
                dAllRotate = (int)dAllRotate % 360;
                return dAllRotate;
            }
        }

        private uint _userRating;
        public uint UserRating
        {
            get
            {
                return _userRating;
            }
            set
            {
                _userRating = value;
            }
        }
        
        public YAPCSelectMediaType YaPcSelectMediaType
        {
            get { return _yaPcSelectMediaType; }
            set { _yaPcSelectMediaType = value; }
        }

        /// <summary>
        /// ファイルのサムネイルを取得と設定
        /// </summary>
        public string FileThumbnailUrl
        {
            get { return _fileThumbnailUrl; }
            set { _fileThumbnailUrl = value; }
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public AIPIO_FaceDetectionResult[] DetectedFaces
        {
            get { return _detectedFaces; }
            set { _detectedFaces = value; }
        }
        private AIPIO_FaceDetectionResult[] _detectedFaces;

        //YAD解析角度格納、初期値は-1
        private double _iORotationFromYAD = -1;
        public double IORotationFromYAD
        {
            get { return _iORotationFromYAD; }
            set { _iORotationFromYAD = value; }
        }

        /// <summary>
        /// True for any value of zero or more, so an angle of 0 counts as present and only negative
        /// values count as absent.
        /// </summary>
        public bool HasIORotationFromYAD
        {
            //初期値-1のため
            //符号取得にてマイナス値でなければReturnTrue
            get { if (Math.Sign(_iORotationFromYAD) != -1) { return true; } return false; }
        }

        /// <summary>
        /// テンポラリコピー用の予約買い番号
        /// </summary>
        public ImageEditReserveType ReserveType
        {
            get { return _reserveType; }
            set { _reserveType = value; }
        }
        private ImageEditReserveType _reserveType;

        /// <summary>
        /// 最終フレームデータサイズ
        /// </summary>
        public Size LatestFrameSize
        {
            get { return _latestFrameSize; }
            set { _latestFrameSize = value; }
        }
        private Size _latestFrameSize = Size.Empty;

        /// <summary>
        /// editImageに存在するイメージをthumbnailなどに使用する場合に使用。
        /// </summary>
        /// <param name="targetImageData"></param>
        public void SetEditImage(ImageData targetImageData)
        {
            // Creates an ImageBmp on the target when it has none, then sets its Original to this
            // instance's Original. This instance's EditImage must be non-null or the assignment
            // throws.
            if (targetImageData.EditImage == null)
            {
                targetImageData.EditImage = new ImageBmp();
            }
            targetImageData.EditImage.Original = this.EditImage.Original;
        }

        /// <summary>
        /// 全部出力
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            try
            {
                // Initial capacity of 512 characters; the builder grows if the paths are longer.
                StringBuilder stringBuilder = new StringBuilder(512);

                stringBuilder.Append("_id : ");
                stringBuilder.AppendLine(_id.ToString());

                stringBuilder.Append("_orginalFilePath : ");
                stringBuilder.AppendLine(_orginalFilePath);

                stringBuilder.Append("_filePath : ");
                stringBuilder.AppendLine(_filePath);

                stringBuilder.Append("_isSelected : ");
                stringBuilder.AppendLine(_isSelected.ToString());

                stringBuilder.Append("_isCopied : ");
                stringBuilder.AppendLine(_isCopied.ToString());
                stringBuilder.Append("_isDeleted : ");
                stringBuilder.AppendLine(_isDeleted.ToString());

                stringBuilder.Append("_brokenImage : ");
                stringBuilder.AppendLine(_brokenImage.ToString());

                stringBuilder.Append("_isCurrentMedia : ");
                stringBuilder.AppendLine(_isCurrentMedia.ToString());

                stringBuilder.Append("_groupIndex : ");
                stringBuilder.AppendLine(_groupIndex.ToString());

                stringBuilder.Append("_driveIndex : ");
                stringBuilder.AppendLine(_driveIndex.ToString());

                stringBuilder.Append("_fileDiskSize : ");
                stringBuilder.AppendLine(_fileDiskSize.ToString());

                return stringBuilder.ToString();

            }
            catch (ArgumentOutOfRangeException re)
            {
                // Only ArgumentOutOfRangeException becomes a message. Any other exception
                // propagates to the caller, including BrokenImage's logging call.
                return string.Format(CultureInfo.InvariantCulture, "Failed ToString(). error:{0}", re.ToString());
            }

        }
    }
}
