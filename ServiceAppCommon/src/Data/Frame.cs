/*
 * A data object for one collage part. It holds the part's type, rectangle, order, margins and
 * rotation, its attached image, text, stamp, calendar and parts data, and two bitmaps. Most
 * properties are plain pass-throughs. The bitmaps and Color are marked XmlIgnore, and the color is
 * serialized as HTML text through BgColorText. Setting MaskImage or CompImage disposes the bitmap
 * held before, so each Frame owns its bitmaps. Clone copies scalars and paths but leaves bitmaps
 * and attached data objects null. Dispose releases the bitmaps plus the stamp, calendar and parts
 * data. A static counter hands out instance IDs through NextInstanceID.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Controller;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// コラージュ部品クラス
    /// </summary>
    public class Frame : ICloneable
    {
        #region Fields

        /// <summary>
        /// コラージュフレームのインスタンス番号
        /// </summary>
        private static ulong _refCount = 0;

        // 種別
        private FrameType _type;
        // コラージュフレームの矩形
        private Rectangle _frameRect;
        // 画像データ(原稿情報)
        private ImageData _imageData;
        // テキストデータ(原稿情報)
        private TextData _textData;
        // マスク画像ファイルパス
        private string _maskFilePath;
        // マスク画像
        private Bitmap _maskImage;
        // コンポジット画像
        private Bitmap _compImage;
        // BGカラー
        private Color _bgColor;
        // 元になった部品のIndex
        private int _layerIndex;
        // 親ID
        private int _parent;
        // スペース幅
        private double _spaceWidth = 0.0;
        // スペース高さ
        private double _spaceHeight = 0.0;
        // 偶数ページ左余白
        private double _evenLeftMargin = 0.0;
        // 奇数ページ左余白
        private double _oddLeftMargin = 0.0;
        // 上余白
        private double _topMargin = 0.0;
        // 下余白
        private double _bottomMargin = 0.0;
        // 回転
        private int _rotateangle = 0;
        // スタンプフレーム配置時に温度指定などをした後に表示しておく画像の配置位置用
        private bool _isDefaultStampFrame = false;
        // スタンプ配置行数
        private int _tileRow = 0;
        // OnePointフレームかフラグ
        private bool _isOnePointDesignFrame = false;
        //階層
        private int _level = 0;

        // BMP初期アングル
        private ulong _frameInstanceID;

        // BMP繧回転角度
        private double _imageRotation = 0;

        // トリミングプレビュー処理に必要
        private Size _imageSize = Size.Empty;

        private bool _isSquareFrame;
        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Frame()
        {
            // A new frame starts with Order -1 and Modifiable true; all other value fields keep
            // their zero defaults and reference fields stay null.
            this.Order = -1;
            this.Modifiable = true;
        }

        #endregion

        #region Properties (Static)

        /// <summary>
        /// 次のフレームインスタンスIDの取得
        /// </summary>
        public static ulong NextInstanceID
        {
            get
            {
                // Pre-increment means the first read returns 1, never 0. Every read advances the
                // shared counter, so reading the property twice uses up two IDs. This class never
                // stores the value itself; callers put it in FrameInstanceId.
                return ++_refCount;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// フレームタイプの取得/設定
        /// </summary>
        public FrameType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// 矩形の取得/設定
        /// </summary>
        public Rectangle FrameRect
        {
            get
            {
                return _frameRect;
            }

            set
            {
                // Rectangle is a struct, so the value is copied in; RectType is derived from it on
                // every read.
                _frameRect = value;
            }
        }

        /// <summary>
        /// 表示順の取得/設定
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// フレーム修正可否を取得/設定
        /// </summary>
        public bool Modifiable { get; set; }

        /// <summary>
        /// 非修正可能オブジェクトの画像ファイル名
        /// </summary>
        public string UnmodifiableImageFileName { get; set; }

        /// <summary>
        /// 非修正可能オブジェクトの画像ファイルパス
        /// </summary>
        [AlroBex.Utility.Tag("FilePath")]
        public string UnmodifiableImageFilePath { get; set; }

        /// <summary>
        /// 非修正可能オブジェクトのプレビュー画像ファイル名
        /// </summary>
        public string UnmodifiablePreviewImageFileName { get; set; }

        /// <summary>
        /// 非修正可能オブジェクトのプレビュー画像ファイルパス
        /// </summary>
        [AlroBex.Utility.Tag("FilePath")]
        public string UnmodifiablePreviewImageFilePath { get; set; }

        /// <summary>
        /// 画像情報の取得/設定
        /// </summary>
        public ImageData ImageData
        {
            get
            {
                return _imageData;
            }

            set
            {
                // Only the reference is stored; Clone does not carry it over and Dispose does not
                // release it.
                _imageData = value;
            }
        }

        /// <summary>
        /// フレームオブジェクトのIDを取得/設定
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 画像データのレイアウトを取得/設定
        /// </summary>
        public ImageLayoutMode ImageLayout { get; set; }

        /// <summary>
        /// テキストデータの取得
        /// </summary>
        public TextData TextData
        {
            get
            {
                return _textData;
            }
            set
            {
                // Stored by reference like ImageData; it is neither cloned nor released by
                // Dispose.
                _textData = value;
            }
        }

        /// <summary>
        /// スタンプ情報
        /// </summary>
        public StampData StampData { get; set; }

        /// <summary>
        /// カレンダー情報
        /// </summary>
        public CalendarData CalendarData { get; set; }

        /// <summary>
        /// オブジェクト情報
        /// </summary>
        public DesignPartsData DesignPartsData { get; set; }

        /// <summary>
        /// マスク画像ファイルパス
        /// </summary>
        [AlroBex.Utility.Tag("FilePath")]
        public string MaskFilePath
        {
            get
            {
                return _maskFilePath;
            }

            set
            {
                // Only the path is kept; nothing in this class loads MaskImage from it.
                _maskFilePath = value;
            }
        }

        /// <summary>
        /// マスク画像プレビューファイルパス
        /// </summary>
        [AlroBex.Utility.Tag("FilePath")]
        public string MaskPreviewFilePath { get; set; }

        /// <summary>
        /// マスク画像
        /// </summary>
        [XmlIgnore]
        public Bitmap MaskImage
        {
            get
            {
                return _maskImage;
            }

            set
            {
                // The frame owns the mask bitmap, so the old one is disposed before being
                // replaced. Callers must not assign the bitmap already held, because it would be
                // disposed and then stored.
                if (null != _maskImage)
                {
                    _maskImage.Dispose();
                    _maskImage = null;
                }

                // Assigning null frees the old bitmap and clears the field; Clone relies on this.
                _maskImage = value;
            }
        }

        /// <summary>
        /// コンポジット画像
        /// </summary>
        [XmlIgnore]
        public Bitmap CompImage
        {
            get
            {
                return _compImage;
            }

            set
            {
                // The same ownership rule as MaskImage: the previous composite bitmap is disposed
                // before the new one is stored.
                if (null != _compImage)
                {
                    _compImage.Dispose();
                    _compImage = null;
                }

                _compImage = value;
            }
        }

        /// <summary>
        /// BGカラー
        /// </summary>
        [XmlIgnore]
        public Color BgColor
        {
            get
            {
                return _bgColor;
            }
            set
            {
                _bgColor = value;
            }
        }

        /// <summary>
        /// BGカラー(XMLシリアライズ用)
        /// </summary>
        [XmlElement("BgColor")]
        public string BgColorText
        {
            get
            {
                // ToHtml writes a name for known colors and #RRGGBB for others, and drops alpha.
                // For example, FromArgb(128, 255, 0, 0) is saved as #FF0000 and reads back as
                // opaque red.
                return ColorTranslator.ToHtml(this.BgColor);
            }
            set
            {
                // Runs during XML deserialization; text that FromHtml cannot parse makes it throw
                // there.
                this.BgColor = ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// Frame矩形種別
        /// </summary>
        public RectType RectType
        {
            get
            {
                // The test uses >=, so a square counts as Horizon. For example, 200x100 and
                // 150x150 give Horizon, while 100x200 gives Vertical. Being get-only, it is not
                // written by XmlSerializer.
                if (FrameRect.Width >= FrameRect.Height)
                {
                    return RectType.Horizon;
                }
                else
                {
                    return RectType.Vertical;
                }
            }
        }

        /// <summary>
        /// BMPのinstanceIDを保持
        /// 初期の角度を得るため
        /// </summary>
        public ulong FrameInstanceId
        {
            get
            {
                return _frameInstanceID;
            }
            set
            {
                // Clone copies this value, so a clone keeps the original's instance ID rather than
                // taking a new one.
                _frameInstanceID = value;
            }
        }

        /// <summary>
        /// BMP用　配置指定のあるBMPを指で回転する際に使用
        /// </summary>
        public double ImageRotation
        {
            get
            {
                return _imageRotation;
            }
            set
            {
                // Clone does not copy this value, so a clone starts at 0.
                _imageRotation = value;
            }
        }

        /// <summary>
        /// 元になったパーツのIndex
        /// </summary>
        public int LayerIndex
        {
            get { return _layerIndex; }
            // Clone does not copy the layer index, so a clone starts at 0.
            set { _layerIndex = value; }
        }


        /// <summary>
        /// 親
        /// </summary>
        public int Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// 横スペース
        /// </summary>
        public double SpaceWidth
        {
            get { return _spaceWidth; }
            set { _spaceWidth = value; }
        }

        /// <summary>
        /// 縦スペース
        /// </summary>
        public double SpaceHeight
        {
            get { return _spaceHeight; }
            set { _spaceHeight = value; }
        }

        /// <summary>
        /// 偶数ページ左余白
        /// </summary>
        public double EvenLeftMargin
        {
            get { return _evenLeftMargin; }
            set { _evenLeftMargin = value; }
        }

        /// <summary>
        /// 奇数ページ左余白
        /// </summary>
        public double OddLeftMargin
        {
            get { return _oddLeftMargin; }
            set { _oddLeftMargin = value; }
        }


        /// <summary>
        /// 上余白
        /// </summary>
        public double TopMargin
        {
            get { return _topMargin; }
            set { _topMargin = value; }
        }

        /// <summary>
        /// 下余白
        /// </summary>
        public double BottomMargin
        {
            get { return _bottomMargin; }
            set { _bottomMargin = value; }
        }

        /// <summary>
        /// 回転
        /// </summary>
        public int Rotateangle
        {
            get { return _rotateangle; }
            set { _rotateangle = value; }
        }

        /// <summary>
        /// スタンプフレーム配置時に温度指定などをした後に表示しておく画像の配置位置用
        /// </summary>
        public bool IsDefaultStampFrame
        {
            get { return _isDefaultStampFrame; }
            set { _isDefaultStampFrame = value; }
        }

        /// <summary>
        /// スタンプ配置行数
        /// </summary>
        public int TileRow
        {
            get { return _tileRow; }
            set { _tileRow = value; }
        }

        /// <summary>
        /// OnePoint作成されたフレームか
        /// </summary>
        public bool IsOnePointDesignFrame
        {
            get { return _isOnePointDesignFrame; }
            set { _isOnePointDesignFrame = value; }
        }

        /// <summary>
        /// frameの深さ
        /// 手前：1始まり
        /// </summary>
        public int Level
        {
            // Nothing here enforces the 1-based rule in the summary; a new frame starts at 0.
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// 画像サイズ
        /// </summary>
        /// <remarks>トリミングプレビュー処理に必要</remarks>
        public Size ImageSize
        {
            get { return _imageSize; }
            // Starts as Size.Empty, and Clone does not copy it.
            set { _imageSize = value; }
        }

        public bool Encryption { get; set; }

        /// <summary>
        /// Frameコントロールが正方形かどうかを取得/設定
        /// </summary>
        public bool IsSquareFrame
        {
            get { return _isSquareFrame; }
            set { _isSquareFrame = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// コピーオブジェクトの取得
        /// </summary>
        /// <returns>コピーオブジェクト</returns>
        public object Clone()
        {
            // The constructor sets Order -1 and Modifiable true, and both are overwritten below.
            Frame clone = new Frame();
            clone.BgColor = this.BgColor;
            // Bitmaps are never shared: each Frame disposes its own, so a shared bitmap freed by
            // one frame would break the other.
            clone.CompImage = null;
            clone.FrameRect = this.FrameRect;
            clone.Id = this.Id;
            // Attached data objects are left null as well, so callers must attach their own
            // copies. Strings are immutable and Rectangle and Color are structs, so the copied
            // values stay independent.
            clone.ImageData = null;
            clone.ImageLayout = this.ImageLayout;
            clone.Order = this.Order;
            clone.Modifiable = this.Modifiable;
            clone.UnmodifiableImageFileName = this.UnmodifiableImageFileName;
            clone.UnmodifiableImageFilePath = this.UnmodifiableImageFilePath;
            clone.UnmodifiablePreviewImageFileName = this.UnmodifiablePreviewImageFileName;
            clone.UnmodifiablePreviewImageFilePath = this.UnmodifiablePreviewImageFilePath;
            clone.MaskFilePath = this.MaskFilePath;
            clone.MaskImage = null;
            clone.MaskPreviewFilePath = this.MaskPreviewFilePath;
            clone.TextData = null;
            clone.StampData = null;
            clone.Type = this.Type;
            clone.FrameInstanceId = this.FrameInstanceId;
            clone.DesignPartsData = null;
            clone.CalendarData = null;
            clone.Parent = this.Parent;
            clone.TileRow = this.TileRow;
            clone.Rotateangle = this.Rotateangle;
            clone.IsDefaultStampFrame = this.IsDefaultStampFrame;
            clone.TopMargin = this.TopMargin;
            clone.BottomMargin = this.BottomMargin;
            clone.SpaceWidth = this.SpaceWidth;
            clone.SpaceHeight = this.SpaceHeight;
            clone.OddLeftMargin = this.OddLeftMargin;
            clone.EvenLeftMargin = this.EvenLeftMargin;
            clone.IsOnePointDesignFrame = this.IsOnePointDesignFrame;
            clone.Level = this.Level;
            clone.Encryption = this.Encryption;
            clone.IsSquareFrame = this.IsSquareFrame;

            // Returned as object to satisfy ICloneable, so callers cast back to Frame.
            return clone;
        }

        /// <summary>
        /// このクラスで確保したリソースを解放
        /// </summary>
        public void Dispose()
        {
            // Frame does not implement IDisposable, so a using block cannot call this and callers
            // must call it themselves. Fields are nulled so a later setter will not dispose the
            // same bitmap again.
            if (null != _compImage)
            {
                _compImage.Dispose();
                _compImage = null;
            }

            if (null != _maskImage)
            {
                _maskImage.Dispose();
                _maskImage = null;
            }

            // These three are disposed but the properties still point to them afterwards;
            // ImageData and TextData are not released here.
            if (this.StampData != null) this.StampData.Dispose();
            if (this.CalendarData != null) this.CalendarData.Dispose();

            if (this.DesignPartsData != null) this.DesignPartsData.Dispose();
        }

        #endregion Methods
    }
}
