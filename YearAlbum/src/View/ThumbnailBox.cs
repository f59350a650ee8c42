using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AlroBex.Utility;

using NorsaVex.Log;

using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

namespace YearAlbum.View
{
    /// <summary>
    /// ThumbnailBoxクラス
    /// </summary>
    public class ThumbnailBox : ServiceApp.Common.CustomUserControl.ServiceCommonControlBase
    {
        #region 定数宣言

        /// <summary>
        /// ゼロ
        /// </summary>
        private const Int32 NUM_ZERO = 0;

        #region 描画矩形初期領域

        /// <summary>
        /// 使用イメージ破損アイコン
        /// </summary>
        public static String UNABLE_IMAGE_S = ThumbnailBoxSetting.Default.bg_thumbUnableS_ImagePath;
        public static String UNABLE_IMAGE_L = ThumbnailBoxSetting.Default.bg_thumbUnableL_ImagePath;

        #endregion

        #region タイトル

        #region タイトル_小

        /// <summary>
        /// タイトル描画矩形
        /// </summary>
        private static Rectangle DES_RS_TN = new Rectangle(ThumbnailBoxSetting.Default.bg_SmallTitleName_Location, ThumbnailBoxSetting.Default.bg_SmallTitleName_Size);

        #endregion

        #region タイトル_大

        /// <summary>
        /// タイトル描画矩形
        /// </summary>
        private static Rectangle DES_RL_TN = new Rectangle(ThumbnailBoxSetting.Default.bg_LargeTitleName_Location, ThumbnailBoxSetting.Default.bg_LargeTitleName_Size);

        #endregion

        #endregion

        #region ファイル名

        #region ファイル名_小

        /// <summary>
        /// ファイル名描画矩形
        /// </summary>
        private static Rectangle DES_RS_FN = new Rectangle(ThumbnailBoxSetting.Default.bg_SmallFileName_Location, ThumbnailBoxSetting.Default.bg_SmallFileName_Size);

        #endregion

        #region ファイル名_大

        /// <summary>
        /// ファイル名描画矩形
        /// </summary>
        private static Rectangle DES_RL_FN = new Rectangle(ThumbnailBoxSetting.Default.bg_LargeFileName_Location, ThumbnailBoxSetting.Default.bg_LargeFileName_Size);

        #endregion

        #endregion

        #region 選択マーク

        #region 選択マーク_小

        /// <summary>
        /// 選択マーク描画矩形
        /// </summary>
        private static Rectangle DES_RS_CH = new Rectangle(ThumbnailBoxSetting.Default.bg_SmallImgCheck_Location, ThumbnailBoxSetting.Default.bg_SmallImgCheck_Size);

        /// <summary>
        /// 選択マーク切替画像矩形
        /// </summary>
        private static Rectangle SRC_RS_CH = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_SmallImgCheck_Size);

        #endregion

        #region 選択マーク_大

        /// <summary>
        /// 選択マーク描画矩形
        /// </summary>
        public static Rectangle DES_RL_CH = new Rectangle(ThumbnailBoxSetting.Default.bg_LargeImgCheck_Location, ThumbnailBoxSetting.Default.bg_LargeImgCheck_Size);

        /// <summary>
        /// 選択マーク元画像矩形
        /// </summary>
        public static Rectangle SRC_RL_CH = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeImgCheck_Size);

        #endregion

        #endregion

        #region おすすめマーク

        #region おすすめマーク_小

        /// <summary>
        /// おすすめマーク描画矩形
        /// </summary>
        private static Rectangle DES_RS_RE = new Rectangle(ThumbnailBoxSetting.Default.bg_SmallRecomm_Location, ThumbnailBoxSetting.Default.bg_SmallRecomm_Size);

        /// <summary>
        /// おすすめマーク元画像矩形
        /// </summary>
        private static Rectangle SRC_RS_RE = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeHv_Size);

        #endregion

        #region おすすめマーク_大

        /// <summary>
        /// おすすめマーク描画矩形
        /// </summary>
        public static Rectangle DES_RL_RE = new Rectangle(ThumbnailBoxSetting.Default.bg_LargeRecomm_Location, ThumbnailBoxSetting.Default.bg_LargeRecomm_Size);

        /// <summary>
        /// おすすめマーク元画像矩形
        /// </summary>
        public static Rectangle SRC_RL_RE = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeRecomm_Size);

        #endregion

        #endregion

        #region 低画素マーク

        #region 低画素マーク_小

        /// <summary>
        /// 低画素マーク描画矩形
        /// </summary>
        private static Rectangle DES_RS_LR = new Rectangle(ThumbnailBoxSetting.Default.bg_SmallLowRes_Location, ThumbnailBoxSetting.Default.bg_SmallLowRes_Size);
        /// <summary>
        /// 低画素マーク元画像矩形
        /// </summary>
        private static Rectangle SRC_RS_LR = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeHv_Size);

        #endregion

        #region 低画素マーク_大

        /// <summary>
        /// 低画素マーク描画矩形
        /// </summary>
        public static Rectangle DES_RL_LR = new Rectangle(ThumbnailBoxSetting.Default.bg_LargeLowRes_Location, ThumbnailBoxSetting.Default.bg_LargeLowRes_Size);

        /// <summary>
        /// 低画素マーク元画像矩形
        /// </summary>
        public static Rectangle SRC_RL_LR = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeLowRes_Size);

        #endregion

        #endregion

        #region 縦横サイズ比アウトマーク

        #region 縦横サイズ比アウトマーク_小

        /// <summary>
        /// 縦横サイズ比アウトマーク描画矩形
        /// </summary>
        private static Rectangle DES_RS_HV = new Rectangle(ThumbnailBoxSetting.Default.bg_SmallHv_Location, ThumbnailBoxSetting.Default.bg_SmallHv_Size);

        /// <summary>
        /// 縦横サイズ比アウトマーク元画像矩形
        /// </summary>
        private static Rectangle SRC_RS_HV = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeHv_Size);

        #endregion

        #region 縦横サイズ比アウトマーク_大

        /// <summary>
        /// 縦横サイズ比アウトマーク描画矩形
        /// </summary>
        public static Rectangle DES_RL_HV = new Rectangle(ThumbnailBoxSetting.Default.bg_LargeHv_Location, ThumbnailBoxSetting.Default.bg_LargeHv_Size);

        /// <summary>
        /// 縦横サイズ比アウトマーク元画像矩形
        /// </summary>
        public static Rectangle SRC_RL_HV = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeHv_Size);
        
        #endregion

        #endregion

        #region 類似左

        /// <summary>
        /// 類似左マーク描画矩形_小
        /// </summary>
        public static Rectangle DES_LEFT_SIMILAR_SMALL = new Rectangle(ThumbnailBoxSetting.Default.ico_simL_Location, ThumbnailBoxSetting.Default.ico_simL_Size);
        /// <summary>
        /// 類似右マーク描画矩形_小
        /// </summary>
        public static Rectangle DES_RIGHT_SIMILAR_SMALL = new Rectangle(ThumbnailBoxSetting.Default.ico_simR_Location, ThumbnailBoxSetting.Default.ico_simR_Size);

        /// <summary>
        /// 類似左マーク描画矩形_大
        /// </summary>
        public static Rectangle DES_LEFT_SIMILAR_LARGE = new Rectangle(ThumbnailBoxSetting.Default.ico_simL_Location_Large, ThumbnailBoxSetting.Default.ico_simL_L_Size);
        /// <summary>
        /// 類似右マーク描画矩形_大
        /// </summary>
        public static Rectangle DES_RIGHT_SIMILAR_LARGE = new Rectangle(ThumbnailBoxSetting.Default.ico_simR_Location_Large, ThumbnailBoxSetting.Default.ico_simR_L_Size);

        /// <summary>
        /// 類似左マーク描画矩形_小
        /// </summary>
        public static Rectangle SEC_LEFT_SIMILAR_SMALL = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.ico_simL_Size);
        /// <summary>
        /// 類似右マーク描画矩形_小
        /// </summary>
        public static Rectangle SEC_RIGHT_SIMILAR_SMALL = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.ico_simR_Size);

        /// <summary>
        /// 類似左マーク描画矩形_大
        /// </summary>
        public static Rectangle SEC_LEFT_SIMILAR_LARGE = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.ico_simL_L_Size);
        /// <summary>
        /// 類似右マーク描画矩形_大
        /// </summary>
        public static Rectangle SEC_RIGHT_SIMILAR_LARGE = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.ico_simR_L_Size);

        #endregion

        #endregion

        #region 変数宣言

        #region グローバル変数

        #region Thumbnail画像初期描画領域

        /// <summary>
        /// Thumbnail画像初期描画領域(小アイコン)
        /// </summary>
        protected static Size _sizeThumbSmall = new Size(120, 120);

        /// <summary>
        /// Thumbnail画像初期描画領域(大アイコン)
        /// </summary>
        public static Size _sizeThumbLarge = new Size(210, 210);

        /// <summary>
        /// Thumbnail画像初期描画矩形(小アイコン)
        /// </summary>
        private static Rectangle _rectThumbSmall = new Rectangle(12, 50, _sizeThumbSmall.Width, _sizeThumbSmall.Height);

        /// <summary>
        /// Thumbnail画像初期描画矩形(大アイコン)
        /// </summary>
        protected static Rectangle _rectThumbLarge = new Rectangle(52, 50, _sizeThumbLarge.Width, _sizeThumbLarge.Height);

        #endregion

        #region ファイル表示/非表示

        public static bool _isShowFileName = false;

        #endregion

        #region おすすめマーク表示/非表示

        /// <summary>
        /// おすすめマーク表示/非表示
        /// </summary>
        public static bool _isShowRecommendIcon = true;

        #endregion

        #region ThumbnailBox画像リスト

        /// <summary>
        /// ThumbnailBox画像リスト
        /// </summary>
        private static List<Bitmap> _thumbnailBoxParts = new List<Bitmap>();

        #endregion

        #region 選択マーク

        /// <summary>
        /// 選択マーク
        /// </summary>
        public int MARK_SELECT_INDEX = 12;

        /// <summary>
        /// おすすめマーク
        /// </summary>
        public int MARK_RECOMMENDED_INDEX = 13;

        /// <summary>
        /// 低画素マーク
        /// </summary>
        public int MARK_SMALL_INDEX = 14;

        /// <summary>
        /// 縦横サイズ比アウトマーク
        /// </summary>
        public int MARK_HV_INDEX = 15;

        #region 類似左右マークグローバル変数

        public int MARK_SIMILAR_LEFT = 28;
        public int MARK_SIMILAR_RIGHT = 29;
        public int MARK_SIMILAR_LEFT_LARGE = 30;
        public int MARK_SIMILAR_RIGHT_LARGE = 31;
        #endregion


        #endregion

        #endregion

        #region public変数

        /// <summary>
        /// 画像操作可能フラグ
        /// </summary>
        private bool _canOperation = true;
        public AutoResetEvent ThumbnailDisposeAutoReset = new AutoResetEvent(true);

        #endregion

        #region プロパティ

        /// <summary>
        /// ローテーションボタン表示可能フラグ
        /// </summary>
        private bool _canShowRotateBtn = true;

        /// <summary>
        /// タイトル
        /// </summary>
        private string _title = string.Empty;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string _fileName = string.Empty;


        protected ThumbailBaseType _thumbBaseType = ThumbailBaseType.Middle;
        /// <summary>
        /// bmpイメージ再描画用
        /// </summary>
        private bool _stopPaintSimilarDecisionResult = true;

        private System.Drawing.Image _similarBackgroundImage;

        /// <summary>
        /// 類似判定要否フラグ
        /// </summary>
        private bool _needAnalyzeSimilar;

        /// <summary>
        /// サムネイルサイズ区分
        /// </summary>
        public static ThumbnailSizeEnum _thumbnailSize;

        /// <summary>
        /// 類似判定によるサムネイル下地画像区分
        /// </summary>
        private ThumbailBaseTypeBySimilarDecision _thumbailBaseTypeBySimilarDecision;

        /// <summary>
        /// 表示対象の画像データ
        /// </summary>
        protected ImageData _imageSource;

        #endregion

        #region コンポーネント

        /// <summary>
        /// 背景ピクチャー
        /// </summary>
        protected System.Windows.Forms.PictureBox picBoxBackGround;

        /// <summary>
        /// 拡大ボタン
        /// </summary>
        protected ServiceApp.Common.CustomUserControl.SoundButton btnEnlarge;

        /// <summary>
        /// ローテーションボタン
        /// </summary>
        protected ServiceApp.Common.CustomUserControl.SoundButton btnRotate;

        #endregion

        #endregion

        #region メソッド

        /// <summary>
        /// 画像操作可能プロパティ
        /// </summary>
        public bool CanOperation
        {
            get { return _canOperation; }
            set { _canOperation = value; }
        }

        /// <summary>
        /// 単一選択モードフラグ
        /// </summary>
        private bool _isSingleSelectMode = false;

        /// <summary>
        /// 一時回転モードフラグ
        /// </summary>
        private bool _isTempRotate = false;

        /// <summary>
        /// 単一選択モードプロパティ
        /// </summary>
        public bool IsSingleSelectMode
        {
            get { return _isSingleSelectMode; }
            set { _isSingleSelectMode = value; }
        }

        /// <summary>
        /// 一時回転モードプロパティ
        /// </summary>
        public bool IsTempRotate
        {
            get { return _isTempRotate; }
            set { _isTempRotate = value; }
        }

        /// <summary>
        /// 類似判定要否プロパティ
        /// </summary>
        public bool NeedAnalyzeSimilar
        {
            get { return _needAnalyzeSimilar; }
            set { _needAnalyzeSimilar = value; }
        }

        /// <summary>
        /// イメージファイル破損時処理
        /// </summary>
        /// <param name="image">対象画像</param>
        public void SetBrokenImageIcon(ImageData image)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                              NorsaVex.Interfaces.LogMessage.StartMethod);

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info,
                                              String.Format("file:{0}", image.OriginalFilePath));

                // イメージ破損フラグON
                if (!image.BrokenImage)
                {
                    image.BrokenImage = true;
                }

                try
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                           "SetBrokenImageIcon ThumbnailSmallImageAutoReset WaitOne S");
                    image.ThumbnailSmallImageAutoReset.WaitOne();

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                         "SetBrokenImageIcon ThumbnailLargeImageAutoReset WaitOne S");
                    image.ThumbnailLargeImageAutoReset.WaitOne();

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                         "SetBrokenImageIcon WaitOne E");

                    image.ThumbnailSmall = new Bitmap(UNABLE_IMAGE_S);
                    image.ThumbnailLarge = new Bitmap(UNABLE_IMAGE_L);
                }
                finally
                {

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                     "SetBrokenImageIcon ThumbnailSmallImageAutoReset Set S");
                    image.ThumbnailSmallImageAutoReset.Set();

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                     "SetBrokenImageIcon ThumbnailLargeImageAutoReset Set S");
                    image.ThumbnailLargeImageAutoReset.Set();

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                     "SetBrokenImageIcon Set E");
                }

                //  破損画像にローテーションボタンを出さない
                btnEnlarge.Visible = false;
                btnRotate.Visible = false;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                      NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 描画矩形(選択マーク)プロパティ
        /// </summary>
        protected virtual Rectangle RectDstSelectMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_RL_CH;
                }
                else
                {
                    return DES_RS_CH;
                }
            }
        }

        /// <summary>
        /// 元矩形(選択マーク)プロパティ
        /// </summary>
        protected Rectangle RectSrcSelectMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return SRC_RL_CH;
                }
                else
                {
                    return SRC_RS_CH;
                }
            }
        }

        /// <summary>
        /// 描画矩形(おすすめマーク)プロパティ
        /// </summary>
        protected virtual Rectangle RectDstRecmmendedMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_RL_RE;
                }
                else
                {
                    return DES_RS_RE;
                }
            }
        }

        /// <summary>
        /// 元矩形(おすすめマーク)プロパティ
        /// </summary>
        protected Rectangle RectSrcRecmmendedMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return SRC_RL_RE;
                }
                else
                {
                    return SRC_RS_RE;
                }
            }
        }

        /// <summary>
        /// 描画矩形(低画素マーク)プロパティ
        /// </summary>
        protected virtual Rectangle RectDstSmallWarnMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_RL_LR;
                }
                else
                {
                    return DES_RS_LR;
                }
            }
        }

        /// <summary>
        /// 元矩形(低画素マーク)プロパティ
        /// </summary>
        protected Rectangle RectSrcSmallWarnMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return SRC_RL_LR;
                }
                else
                {
                    return SRC_RS_LR;
                }
            }
        }

        /// <summary>
        /// 描画矩形(縦横サイズ比アウトマーク)プロパティ
        /// </summary>
        protected virtual Rectangle RectDstHVWarnMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_RL_HV;
                }
                else
                {
                    return DES_RS_HV;
                }
            }
        }

        /// <summary>
        /// 元矩形(縦横サイズ比アウトマーク)プロパティ
        /// </summary>
        protected Rectangle RectSrcHVWarnMark
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return SRC_RL_HV;
                }
                else
                {
                    return SRC_RS_HV;
                }
            }
        }

        /// <summary>
        /// 描画領域矩形プロパティ
        /// </summary>
        protected virtual Rectangle RectDrawThumbnal
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return RectThumbLarge;
                }
                else
                {
                    return _rectThumbSmall;
                }
            }
        }

        /// <summary>
        /// タイトル矩形プロパティ
        /// </summary>
        private Rectangle RectDrawTitile
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_RL_TN;
                }
                else
                {
                    return DES_RS_TN;
                }
            }
        }

        /// <summary>
        /// ファイル名描画矩形プロパティ
        /// </summary>
        protected virtual Rectangle RectDrawFileName
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return YearAlbum.Model.ServiceData.GetInstance().Config.RectLargeFileName;
                }
                else
                {
                    return YearAlbum.Model.ServiceData.GetInstance().Config.RectSmallFileName;
                }
            }
        }

        /// <summary>
        /// 類似左マーク座標プロパティ
        /// </summary>
        private Rectangle RectDstSimilarLeft
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_LEFT_SIMILAR_LARGE;
                }
                else
                {
                    return DES_LEFT_SIMILAR_SMALL;
                }
            }
        }

        /// <summary>
        ///     類似右マーク座標プロパティ
        /// </summary>
        private Rectangle RectDstSimilarRight
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return DES_RIGHT_SIMILAR_LARGE;
                }
                else
                {
                    return DES_RIGHT_SIMILAR_SMALL;
                }
            }
        }

        /// <summary>
        ///     類似左マーク矩形プロパティ
        /// </summary>
        private Rectangle RectSrcSimilarLeft
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return SEC_LEFT_SIMILAR_LARGE;
                }
                else
                {
                    return SEC_LEFT_SIMILAR_SMALL;
                }
            }
        }

        /// <summary>
        ///     類似右マーク矩形プロパティ
        /// </summary>
        private Rectangle RectSrcSimilarRight
        {
            get
            {
                if (_thumbnailSize == ThumbnailSizeEnum.Large)
                {
                    return SEC_RIGHT_SIMILAR_LARGE;
                }
                else
                {
                    return SEC_RIGHT_SIMILAR_SMALL;
                }
            }
        }

        /// <summary>
        /// ファイル名文字色プロパティ
        /// </summary>
        private static Color ColorFileNameString
        {
            get
            {
                return YearAlbum.Model.ServiceData.GetInstance().Config.BgColorFileName;
            }
        }

        /// <summary>
        /// ファイル名フォントサイズプロパティ
        /// </summary>
        private static uint FileNameFontSize
        {
            get
            {
                return YearAlbum.Model.ServiceData.GetInstance().Config.FontSizeFileName;
            }
        }

        /// <summary>
        /// ファイル名フォント名プロパティ
        /// </summary>
        private static string FontNameFileName
        {
            get
            {
                return YearAlbum.Model.ServiceData.GetInstance().Config.FontNameFileName;
            }
        }

        /// <summary>
        /// 拡大前イベント
        /// </summary>
        public event EventHandler BeforeEnlarge;

        /// <summary>
        /// 拡大後イベント
        /// </summary>
        public event EventHandler AfterEnlarge;

        /// <summary>
        /// ローテーションボタン押下イベント
        /// </summary>
        public event EventHandler RotateButtonClicked;

        #region thumbnail選択切替 限定イベント
        /// <summary>
        /// thumbnail選択切替前イベント
        /// </summary>
        public event BeforeThumbnailSelectedChangedEventHandler BeforeThumbnailSelectedChanged;
        /// <summary>
        /// thumbnail選択切替前イベント用引数
        /// </summary>
        public class BeforeThumbnailSelectedChangedEventArgs : System.ComponentModel.CancelEventArgs
        {
            public bool CurrentValue { get; private set; }
            public bool NewValue { get; private set; }

            public BeforeThumbnailSelectedChangedEventArgs(bool currentValue)
            {
                CurrentValue = currentValue;
                NewValue = !currentValue;
                Cancel = false;
            }
        }
        /// <summary>
        /// thumbnail選択切替前イベントデリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void BeforeThumbnailSelectedChangedEventHandler(object sender, BeforeThumbnailSelectedChangedEventArgs e);
        #endregion
        #endregion


        #region 外部から参照されるプロパティ
        /// <summary>
        /// ImageDataリストプロパティ
        /// </summary>
        public List<ImageData> ImageDataList { get; set; }

        // サムネイルサイズ（大）
        protected virtual Size SizeThumbLarge
        {
            get
            {
                return _sizeThumbLarge;
            }
        }

        // サムネイル描画矩形（大）
        protected virtual Rectangle RectThumbLarge
        {
            get
            {
                return _rectThumbLarge;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailBox()
        {
            InitializeComponent();

            //  拡大ボタン初期化
            btnEnlarge.WaitBitmapFilePath = ThumbnailBoxSetting.Default.btn_Enlarge_UImagePath;
            btnEnlarge.PushedBitmapFilePath = ThumbnailBoxSetting.Default.btn_Enlarge_DImagePath;
            btnEnlarge.DisableBitmapFilePath = ThumbnailBoxSetting.Default.btn_Enlarge_GImagePath;
            ViewController.InitializeSoundButton(btnEnlarge);

            //  拡大ボタン非表示処理
            btnEnlarge.Visible = !IsHideEnlargeBtn;

            //  ローテーションボタン初期化
            btnRotate.WaitBitmapFilePath = ThumbnailBoxSetting.Default.btn_Rotate_UImagePath;
            btnRotate.PushedBitmapFilePath = ThumbnailBoxSetting.Default.btn_Rotate_DImagePath;
            btnRotate.DisableBitmapFilePath = ThumbnailBoxSetting.Default.btn_Rotate_GImagePath;
            ViewController.InitializeSoundButton(btnRotate);

            //  ローテーションボタン非表示処理
            btnRotate.Visible = !IsHideRotateBtn && CanShowRotateBtn;
        }

        /// <summary>
        /// 拡大ボタン非表示プロパティ
        /// </summary>
        public virtual bool IsHideEnlargeBtn
        {
            get
            {
                return _isHideEnlargeBtn;
            }
        }


        /// <summary>
        /// ローテーションボタン非表示プロパティ
        /// </summary>
        public virtual bool IsHideRotateBtn
        {
            get
            {
                return _isHideRotateBtn;
            }
        }

        /// <summary>
        /// 拡大ボタン非表示フラグ
        /// </summary>
        private bool _isHideEnlargeBtn = false;

        /// <summary>
        /// ローテーションボタン非表示フラグ
        /// </summary>
        private bool _isHideRotateBtn = false;

        /// <summary>
        /// ローテーションボタン表示可能プロパティ
        /// </summary>
        public bool CanShowRotateBtn
        {
            get { return _canShowRotateBtn; }
            set { _canShowRotateBtn = value; }
        }

        /// <summary>
        /// 選択不可フラグ
        /// </summary>
        private bool _isDisableSelect = false;

        /// <summary>
        /// 選択不可Getter/Setter
        /// </summary>
        public bool IsDisableSelect
        {
            get { return _isDisableSelect; }
            set { _isDisableSelect = value; }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// 検索ファイル表示プロパティ
        /// </summary>
        public static bool IsShowFileName
        {
            set
            {
                if (_isShowFileName != value)
                {
                    _isShowFileName = value;
                }
            }
        }

        /// <summary>
        /// おすすめ画像マーク表示プロパティ
        /// </summary>
        public static bool IsShowRecommendIcon
        {
            set
            {
                if (_isShowRecommendIcon != value)
                {
                    _isShowRecommendIcon = value;
                }
            }
        }

        /// <summary>
        /// ThumbnailBox部品リストプロパティ
        /// </summary>
        public static List<Bitmap> ThumbnailBoxParts
        {
            get
            {
                return _thumbnailBoxParts;
            }
            set
            {
                _thumbnailBoxParts = value;
            }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// サムネイルサイズ区分変数(静的変数)
        /// </summary>
        public static ServiceApp.Common.Data.ThumbnailSizeEnum ThumbnailSize
        {
            get { return _thumbnailSize; }
            set { _thumbnailSize = value; }
        }

        /// <summary>
        /// サムネイル下地画像区分プロパティ
        /// </summary>
        public ThumbailBaseType ThumbBaseType
        {
            get { return _thumbBaseType; }
            set
            {
                _thumbBaseType = value;
                SetThumbnailBackGroupImageByThumbnailType();
            }
        }

        public ThumbailBaseTypeBySimilarDecision ThumbailBaseTypeBySimilarDecision
        {
            get { return _thumbailBaseTypeBySimilarDecision; }
            set
            {
                _thumbailBaseTypeBySimilarDecision = value;
                SetThumbnailBackGroupImageByThumbnailType();
            }
        }

        /// <summary>
        /// bmpイメージ再描画
        /// </summary>
        public bool StopPaintSimilarDecisionResult
        {
            get { return _stopPaintSimilarDecisionResult; }
            set { _stopPaintSimilarDecisionResult = value; }
        }

        /// <summary>
        /// ImageSource
        /// </summary>
        public ImageData ImageSource
        {
            get
            {
                return _imageSource;
            }
            set
            {
                _imageSource = value;

                //  本プロパティが、使用場所に配置されたときに tbx にImageDataが登録され、サムネイルイメージが生成される
                //  この際にchacheが見つからない場合は、tbxの描画が行われていないため、描画をリフレッシュする
                picBoxBackGround.Invalidate();

                // サムネイルのイベントの設定
                _imageSource.ThumbnailLoadedHandler -= new EventHandler(_imageSource_ThumbnailLoadedHandler);
                _imageSource.ThumbnailLoadedHandler += new EventHandler(_imageSource_ThumbnailLoadedHandler);
                _imageSource.SelectChangedHandler -= new EventHandler(_imageSource_SelectChangedHandler);
                _imageSource.SelectChangedHandler += new EventHandler(_imageSource_SelectChangedHandler);
                _imageSource.RecommendedHandler -= new EventHandler(_imageSource_RecommendedHandler);
                _imageSource.RecommendedHandler += new EventHandler(_imageSource_RecommendedHandler);

                if (_imageSource.BrokenImage)
                {
                    //  破損画像にローテーションボタンを出さない
                    if (btnEnlarge.Visible)
                    {
                        btnEnlarge.Visible = false;
                    }

                    if (btnRotate.Visible)
                    {
                        btnRotate.Visible = false;
                    }
                }
                else
                {
                    //  拡大ボタン表示処理
                    if (!IsHideEnlargeBtn)
                    {
                        btnEnlarge.Visible = true;
                    }
                    else
                    {
                        btnEnlarge.Visible = false;
                    }

                    //  ローテーションボタン表示処理
                    if (!IsHideRotateBtn && CanShowRotateBtn)
                    {
                        btnRotate.Visible = true;
                    }
                    else
                    {
                        btnRotate.Visible = false;
                    }
                }
            }
        }

        #region protected

        /// <summary>
        /// サムネイルのおすすめ判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _imageSource_RecommendedHandler(object sender, EventArgs e)
        {
            // スレッドからの呼び出しかどうかチェック
            if (InvokeRequired)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                      "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.WaitOne S");
                this.ThumbnailDisposeAutoReset.WaitOne();

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                      "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.WaitOne E");

                try
                {
                    //  disposeされていたら、処理を抜ける。
                    if (IsDisposed)
                    {
                        if (_imageSource != null)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("_imageSource_RecommendedHandler IsDisposed. file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }

                        return;
                    }

                    BeginInvoke(new EventHandler(_imageSource_RecommendedHandler_UI), new object[] { sender, e });
                }
                finally
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                          "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.Set S");
                    this.ThumbnailDisposeAutoReset.Set();

                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                          "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.Set E");
                }

                return;
            }

            if (Thread.CurrentThread.IsBackground)
            {
                while (!IsHandleCreated)
                {
                    if (IsDisposed)
                    {
                        if (_imageSource != null)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("_imageSource_RecommendedHandler IsDisposed. file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }

                        return;
                    }

                    Thread.Sleep(50);

                    if (_imageSource != null)
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                              String.Format("_imageSource_RecommendedHandler wait for HandleCreated. file:{0}"
                                                                            , _imageSource.OriginalFilePath));
                    }
                }

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                      "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.WaitOne S-1");
                this.ThumbnailDisposeAutoReset.WaitOne();

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                      "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.WaitOne E");

                try
                {
                    //  disposeされていたら、処理を抜ける。
                    if (IsDisposed)
                    {
                        if (_imageSource != null)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("_imageSource_RecommendedHandler IsDisposed. file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }

                        return;
                    }

                    BeginInvoke(new EventHandler(_imageSource_RecommendedHandler_UI), new object[] { sender, e });
                }
                finally
                {

                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                          "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.Set S");
                    this.ThumbnailDisposeAutoReset.Set();

                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                          "_imageSource_RecommendedHandler ThumbnailDisposeAutoReset.Set E");
                }

                return;
            }

            _imageSource_RecommendedHandler_UI(sender, e);
        }

        /// <summary>
        /// おすすめ判定した際、ユーザーインターフェース変更スレッド
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void _imageSource_RecommendedHandler_UI(object sender, EventArgs e)
        {
            //  破損ファイルの場合は、標準画像を配置し、画面を再表示する
            if (ImageSource.BrokenImage)
            {
                this.SetBrokenImageIcon(ImageSource);
            }

            //  おすすめ表示を更新するため再描画
            this.picBoxBackGround.Refresh();
        }

        /// <summary>
        /// サムネイルの読み込みイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void _imageSource_ThumbnailLoadedHandler(object sender, EventArgs e)
        {
            if (Thread.CurrentThread.IsBackground)
            {
                while (!IsHandleCreated)
                {
                    if (IsDisposed)
                    {
                        if (_imageSource != null)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("_imageSource_ThumbnailLoadedHandler IsDisposed. file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }

                        return;
                    }

                    Thread.Sleep(50);

                    if (_imageSource != null)
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                              String.Format("_imageSource_ThumbnailLoadedHandler wait for HandleCreated. file:{0}"
                                                                            , _imageSource.OriginalFilePath));
                    }
                }

                this.ThumbnailDisposeAutoReset.WaitOne();

                try
                {
                    //  disposeされていたら、処理を抜ける。
                    if (IsDisposed)
                    {
                        if (_imageSource != null)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("_imageSource_ThumbnailLoadedHandler IsDisposed. file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }

                        return;
                    }

                    BeginInvoke(new EventHandler(_imageSource_ThumbnailLoadedHandler), new object[] { sender, e });
                }
                finally
                {
                    this.ThumbnailDisposeAutoReset.Set();
                }

                return;
            }

            if (_imageSource.BrokenImage)
            {
                //  破損画像にローテーションボタンを出さない
                if (btnEnlarge.Visible)
                {
                    btnEnlarge.Visible = false;
                }

                if (btnRotate.Visible)
                {
                    btnRotate.Visible = false;
                }
            }
            else
            {
                //  拡大ボタン表示処理
                if (!IsHideEnlargeBtn)
                {
                    btnEnlarge.Visible = true;
                }
                else
                {
                    btnEnlarge.Visible = false;
                }

                //  ローテーションボタン表示処理
                if (!IsHideRotateBtn && CanShowRotateBtn)
                {
                    btnRotate.Visible = true;
                }
                else
                {
                    btnRotate.Visible = false;
                }
            }

            picBoxBackGround.Invalidate();
        }



        /// <summary>
        /// サムネイルの選択切替イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void _imageSource_SelectChangedHandler(object sender, EventArgs e)
        {
            // スレッドからの呼び出しかどうかチェック
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(_imageSource_SelectChangedHandler), new object[] { sender, e });
                return;
            }

            picBoxBackGround.Invalidate(RectDstSelectMark);
            picBoxBackGround.Update();
        }

        /// <summary>
        /// 拡大ボタン押下時イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnEnlarge_Click(object sender, EventArgs e)
        {
            Bitmap checkBmp = null;
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                              NorsaVex.Interfaces.LogMessage.StartMethod);

                if (!_canOperation)
                {
                    return;
                }

                if (this.BeforeEnlarge != null)
                {
                    BeforeEnlarge(this, null);
                }

                ImageData imageSource = null;

                if (this.AfterEnlarge != null)
                {
                    AfterEnlarge(imageSource, null);
                }
            }
            catch (ServiceAppException ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
            }
            finally
            {
                if (checkBmp != null)
                {
                    checkBmp.Dispose();
                    checkBmp = null;
                }

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                              NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// ローテーションボタン押下時イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected virtual void btnRotate_Click(Object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                              NorsaVex.Interfaces.LogMessage.StartMethod);

                if (!_canOperation)
                {
                    return;
                }

                //  破損画像の場合は、ローテする対象外とする
                if (ImageSource.BrokenImage)
                {
                    return;
                }

                if (ImageSource.EditData == null)
                {
                    return;
                }

                if (GetThumbnail() != null)
                {
                    if (IsTempRotate)
                    {
                        int tmpRotate = (int)(ImageSource.EditData.TempRotate + 90) % 360;
                        ImageSource.EditData.TempRotate = tmpRotate;
                    }
                    else
                    {
                        int tmpRotate = (int)(ImageSource.EditData.Rotate + 90) % 360;
                        ImageSource.EditData.Rotate = tmpRotate;
                    }

                    picBoxBackGround.Refresh();
                }

                if (this.RotateButtonClicked != null)
                {
                    RotateButtonClicked(sender, e);
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                              NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 背景ピクチャー描画
        /// </summary>
        public virtual void picBoxBackGround_Paint(object sender, PaintEventArgs e)
        {
#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                  NorsaVex.Interfaces.LogMessage.StartMethod);
#endif
            Bitmap thumbnail = null;
            try
            {
                // ImageSourceが無い場合は、処理終了
                if (_imageSource == null)
                {
                    return;
                }

                // 図形オブジェクトを取得
                Graphics graphics = e.Graphics;

                if (NeedAnalyzeSimilar)
                {
                    // 下地の描画
                    if (ThumbailBaseTypeBySimilarDecision != ThumbailBaseTypeBySimilarDecision.None)
                    {
                        if (!StopPaintSimilarDecisionResult)
                        {
                            graphics.DrawImage(_similarBackgroundImage,
                                               new Rectangle(0, 0, Width, Height),
                                               new Rectangle(0, 0, _similarBackgroundImage.Width, _similarBackgroundImage.Height),
                                               GraphicsUnit.Pixel);
                        }
                    }
                }

                // サムネイルが読み込まれているか、読込み中に破損していた場合
                if (GetThumbnail() != null || _imageSource.BrokenImage)
                {
                    try
                    {
                        // 画像の処理が終わるまで待つ
                        if (_thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset WaitOne S file:{0}"
                                                                                , _imageSource.OriginalFilePath));

                            _imageSource.ThumbnailSmallImageAutoReset.WaitOne();

                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset WaitOne E file:{0}"
                                                                                , _imageSource.OriginalFilePath));

                            // イメージ破損の場合の対応
                            if (_imageSource.BrokenImage)
                            {
                                thumbnail = new Bitmap(UNABLE_IMAGE_S);
                            }
                        }
                        else
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset WaitOne S file:{0}"
                                                                                , _imageSource.OriginalFilePath));

                            _imageSource.ThumbnailLargeImageAutoReset.WaitOne();

                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset WaitOne E file:{0}"
                                                                                , _imageSource.OriginalFilePath));

                            // イメージ破損の場合の対応
                            if (_imageSource.BrokenImage)
                            {
                                thumbnail = new Bitmap(UNABLE_IMAGE_L);
                            }
                        }

                        // イメージ破損の場合は実施しない
                        if (!_imageSource.BrokenImage)
                        {
                            thumbnail = new Bitmap(GetThumbnail());
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (_thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset Set S file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                            _imageSource.ThumbnailSmallImageAutoReset.Set();

                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset Set E file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }
                        else
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset Set S file:{0}"
                                                                                , _imageSource.OriginalFilePath));

                            _imageSource.ThumbnailLargeImageAutoReset.Set();

                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                                  String.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset Set E file:{0}"
                                                                                , _imageSource.OriginalFilePath));
                        }
                    }

                    // 回転指定がある場合、回転させる
                    if (!ImageSource.BrokenImage)
                    {
                        if (_imageSource.AllRotationPlusTempRotate != 0)
                        {
                            Bitmap tmp = new Bitmap(thumbnail);
                            ControllerContainer.Instance().ImageController.Rotate(tmp, _imageSource.AllRotationPlusTempRotate);

                            using (Bitmap restoreImage = thumbnail)
                            {
                            }
                            thumbnail = tmp;
                            tmp = null;
                        }

                    }
                    Rectangle rectDraw = Rectangle.FromLTRB(0, 0, 0, 0);

                    // サムネイルの切出し(地図・風景の場合はピクチャーボックスの大きさに合わせる)
                    if (_thumbnailSize == ThumbnailSizeEnum.Small)
                    {
                        double magnitude = 0;
                        Size thumbSize = ImageUtility.CalcFitSize(_sizeThumbSmall, thumbnail.Size, true, ref magnitude);

                        rectDraw = new Rectangle(_rectThumbSmall.X + (_rectThumbSmall.Width - thumbSize.Width) / 2,
                                                 _rectThumbSmall.Y + (_rectThumbSmall.Height - thumbSize.Height) / 2,
                                                 thumbSize.Width,
                                                 thumbSize.Height);
                    }
                    else
                    {
                        double magnitude = 0;
                        Size thumbSize = ImageUtility.CalcFitSize(SizeThumbLarge, thumbnail.Size, true, ref magnitude);
                        Rectangle tmpRect = RectThumbLarge;
                        rectDraw = new Rectangle(tmpRect.X + (RectThumbLarge.Width - thumbSize.Width) / 2,
                                                 RectThumbLarge.Y + (RectThumbLarge.Height - thumbSize.Height) / 2,
                                                 thumbSize.Width,
                                                 thumbSize.Height);
                    }

                    graphics.DrawImage(thumbnail,
                                       rectDraw,
                                       0,
                                       0,
                                       thumbnail.Width,
                                       thumbnail.Height,
                                       GraphicsUnit.Pixel);

                    // 選択アイコンが選択されている場合は選択アイコンの描画
                    DrawSelectIcon(graphics);

                    // おすすめアイコンの描画
                    DrawRecommendIcon(graphics);

                    //  類似アイコンの描画
                    if (NeedAnalyzeSimilar && !StopPaintSimilarDecisionResult)
                    {
                        DrawSimilarIcon(graphics);
                    }

                    // 低画素アイコンの描画
                    DrawLowResIcon(graphics);

                    // 縦横サイズ比アウトアイコンの描画
                    DrawHVIcon(graphics);

                    // ファイル名の描画
                    DrawFileName(graphics);
                }

                // タブを書く
                DrawTab(graphics);
            }
            finally
            {
                if (thumbnail != null)
                {
                    thumbnail.Dispose();
                    thumbnail = null;
                }
            }

#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                  NorsaVex.Interfaces.LogMessage.EndMethod);
#endif
        }

        protected void DrawFileName(Graphics g)
        {
#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                  NorsaVex.Interfaces.LogMessage.StartMethod);
#endif

            // ファイル名表示チェックボックスがオンの場合ファイル名表示
            if (_isShowFileName)
            {
                using (SolidBrush brush = new SolidBrush(ColorFileNameString))
                using (Font drawFont = TextController.ConvertDispFontSizePoint2Pixel(new Font(FontNameFileName, FileNameFontSize)))
                using (StringFormat drawStringFormat = new StringFormat())
                {
                    drawStringFormat.Trimming = StringTrimming.EllipsisPath;
                    drawStringFormat.Alignment = StringAlignment.Center;

                    // 文字列の描画
                    g.FillRectangle(brush, this.RectDrawFileName); // 背景
                    g.DrawString(this.FileName,           // 表示する文字列
                                 drawFont,                // フォントの指定
                                 Brushes.Black,           // ブラシの指定
                                 this.RectDrawFileName,   // 表示する矩形
                                 drawStringFormat);       // 文字列の書式
                }

#if DEBUG
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                      NorsaVex.Interfaces.LogMessage.EndMethod);
#endif
            }
        }

        protected void DrawTab(Graphics g)
        {
#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                  NorsaVex.Interfaces.LogMessage.StartMethod);
#endif

            bool isMyThumbialBoxBelongsTab = ThumbBaseType == ThumbailBaseType.LeftWithTab
                                             || ThumbBaseType == ThumbailBaseType.MiddleWithTab
                                             || ThumbBaseType == ThumbailBaseType.RightWithTab
                                             || ThumbBaseType == ThumbailBaseType.SingleWithTab;


            if (isMyThumbialBoxBelongsTab)
            {
                using (var drawStringFormat = new StringFormat())
                {
                    drawStringFormat.Trimming = StringTrimming.EllipsisPath;
                    drawStringFormat.Alignment = StringAlignment.Center;

                    g.DrawString(
                       this.Title,
                       ThumbnailBoxSetting.Default.txt_TitleName_font,
                       Brushes.White,
                       RectDrawTitile,
                       drawStringFormat);
                }
            }
#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                  NorsaVex.Interfaces.LogMessage.EndMethod);
#endif
        }

        protected void DrawRecommendScore(Graphics graphics)
        {
            SolidBrush brush = null;
            Font drawFont = null;
            StringFormat drawStringFormat = null;
            try
            {
                drawStringFormat = new StringFormat();
                drawStringFormat.Alignment = StringAlignment.Near;

                brush = new SolidBrush(Color.White);
                drawFont = TextController.ConvertDispFontSizePoint2Pixel(new Font("Tahoma", 9));
                Rectangle rect = new Rectangle(this.RectDstRecmmendedMark.X
                    ,this.RectDstRecmmendedMark.Y
                    ,this.RectDstRecmmendedMark.Width
                    , this.RectDstRecmmendedMark.Height / 2
                    );
                graphics.FillRectangle(brush, rect);
                graphics.DrawString(ImageSource.Score.ToString(),           // 表示する文字列
                             drawFont,                // フォントの指定
                             Brushes.Black,           // ブラシの指定
                             rect,   // 表示する矩形
                             drawStringFormat);       // 文字列の書式
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }

                if (drawFont != null)
                {
                    drawFont.Dispose();
                    drawFont = null;
                }

                if (drawStringFormat != null)
                {
                    drawStringFormat.Dispose();
                    drawStringFormat = null;
                }
            }
        }
        /// <summary>
        /// 選択アイコンの描画
        /// </summary>
        /// <param name="graphics"></param>
        protected void DrawSelectIcon(Graphics graphics)
        {
            if (this.ImageSource.IsSelected)
            {
                graphics.DrawImage(
                    ThumbnailBoxParts[MARK_SELECT_INDEX],
                    RectDstSelectMark,
                    RectSrcSelectMark,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// おすすめアイコンの描画
        /// </summary>
        /// <param name="graphics"></param>
        protected void DrawRecommendIcon(Graphics graphics)
        {

            // おすすめスコアの表示
            if (YearAlbum.Model.ServiceData.GetInstance().Config.IsShowRecommendScore)
            {
                DrawRecommendScore(graphics);
                return;
            }



            if (this.NeedAnalyzeSimilar)
            {

                if (_isShowRecommendIcon && this.ImageSource.RecommendedImageInGroup)
                {
                    graphics.DrawImage(ThumbnailBoxParts[MARK_RECOMMENDED_INDEX],
                    RectDstRecmmendedMark,
                    RectSrcRecmmendedMark,
                    GraphicsUnit.Pixel);
                }
            }
            else if (_isShowRecommendIcon && this.ImageSource.RecommendedImage)
            {
                graphics.DrawImage(ThumbnailBoxParts[MARK_RECOMMENDED_INDEX],
                    RectDstRecmmendedMark,
                    RectSrcRecmmendedMark,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// 類似アイコンの描画
        /// </summary>
        /// <param name="graphics"></param>
        protected void DrawSimilarIcon(Graphics graphics)
        {
            int currentIndex = 0;

            for (int i = 0; i <= ImageDataList.Count - 1; i++)
            {
                if (ImageDataList[i].ImageID() == ImageSource.ImageID())
                {
                    currentIndex = i;
                    break;
                }
            }

            bool leftMarkVisible = false;
            bool rightMarkVisible = false;

            leftMarkVisible = CheckSimilar(currentIndex, currentIndex - 1);
            rightMarkVisible = CheckSimilar(currentIndex, currentIndex + 1);

            if (leftMarkVisible)
            {
                if (ThumbnailSize == ThumbnailSizeEnum.Large)
                {
                    graphics.DrawImage(ThumbnailBoxParts[MARK_SIMILAR_RIGHT_LARGE],
                    RectDstSimilarRight,
                    RectSrcSimilarRight,
                    GraphicsUnit.Pixel);
                }
                else
                {
                    graphics.DrawImage(ThumbnailBoxParts[MARK_SIMILAR_RIGHT],
                    RectDstSimilarRight,
                    RectSrcSimilarRight,
                    GraphicsUnit.Pixel);
                }
            }

            if (rightMarkVisible)
            {
                if (ThumbnailSize == ThumbnailSizeEnum.Large)
                {
                    graphics.DrawImage(ThumbnailBoxParts[MARK_SIMILAR_LEFT_LARGE],
                    RectDstSimilarLeft,
                    RectSrcSimilarLeft,
                    GraphicsUnit.Pixel);
                }
                else
                {
                    graphics.DrawImage(ThumbnailBoxParts[MARK_SIMILAR_LEFT],
                    RectDstSimilarLeft,
                    RectSrcSimilarLeft,
                    GraphicsUnit.Pixel);
                }
            }
        }

        private bool CheckSimilar(int currentIndex, int targetIndex)
        {
            if (currentIndex < 0 || currentIndex > ImageDataList.Count - 1)
            {
                return false;
            }

            if (targetIndex < 0 || targetIndex > ImageDataList.Count - 1)
            {
                return false;
            }



            if (ImageDataList[currentIndex].SimilarResult.ContainsKey(
            ImageDataList[targetIndex].ImageID())
            && ImageDataList[currentIndex].SimilarResult[ImageDataList[targetIndex].ImageID()])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 低画素アイコンの描画
        /// </summary>
        /// <param name="graphics"></param>
        protected void DrawLowResIcon(Graphics graphics)
        {
            if (this.ImageSource.LowResolWarning)
            {
                graphics.DrawImage(ThumbnailBoxParts[MARK_SMALL_INDEX],
                    RectDstSmallWarnMark,
                    RectSrcSmallWarnMark,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// 縦横サイズ比アウトアイコンの描画
        /// </summary>
        /// <param name="graphics"></param>
        protected void DrawHVIcon(Graphics graphics)
        {
            //現時点では縦横サイズ比アウトアイコンは描画しない
        }

        /// <summary>
        /// サムネイル取得
        /// </summary>
        /// <returns>サムネイル</returns>
        protected Bitmap GetThumbnail()
        {
            if (_thumbnailSize == ThumbnailSizeEnum.Large)
            {
                return this.ImageSource.ThumbnailLarge;
            }
            else
            {
                return this.ImageSource.ThumbnailSmall;
            }
        }

        /// <summary>
        /// 背景ピクチャークリック時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void picBoxBackGround_MouseClick(object sender, MouseEventArgs e)
        {

#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                          NorsaVex.Interfaces.LogMessage.StartMethod);
#endif
            // 選択不可フラグがオンの場合は終了
            if (IsDisableSelect)
            {
                return;
            }

            if (!_canOperation)
            {
                return;
            }

            //クリックされた位置を取得
            Point p = e.Location;

            //マウスが矩形内にあるか調べる
            if (RectDrawThumbnal.Contains(p))
            {

                if (GetThumbnail() != null && !ImageSource.BrokenImage)
                {
                    if (IsSingleSelectMode && ImageSource.IsSelected)
                    {
                        return;
                    }
                    if (BeforeThumbnailSelectedChanged != null)
                    {
                        var tbsArgs = new BeforeThumbnailSelectedChangedEventArgs(ImageSource.IsSelected);
                        BeforeThumbnailSelectedChanged(sender, tbsArgs);
                        if (tbsArgs.Cancel) { return; } //キャンセル
                    }
                    ImageSource.IsSelected = !ImageSource.IsSelected;
                }
            }


#if DEBUG
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                                          NorsaVex.Interfaces.LogMessage.EndMethod);
#endif
        }

        private void picBoxBackGround_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_canOperation)
            {
                return;
            }


            picBoxBackGround_MouseClick(sender, e);
        }
        #endregion

        /// <summary>
        /// イベントハンドラ解除
        /// </summary>
        public void ClearHandler()
        {
            if (this._imageSource != null)
            {
                this._imageSource.ThumbnailLoadedHandler -= new EventHandler(_imageSource_ThumbnailLoadedHandler);
                this._imageSource.SelectChangedHandler -= new EventHandler(_imageSource_SelectChangedHandler);
                this._imageSource.RecommendedHandler -= new EventHandler(_imageSource_RecommendedHandler);
            }
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearHandler();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region MouseMove/Down/Up

        /// <summary>
        /// ThumbnailBoxマウスムーブイベント
        /// </summary>
        public event MouseEventHandler ThumbnailBoxMouseMove;
        /// <summary>
        /// ThumbnailBoxマウスダウンイベント
        /// </summary>
        public event MouseEventHandler ThumbnailBoxMouseDown;
        /// <summary>
        /// ThumbnailBoxマウスアップイベント
        /// </summary>
        public event MouseEventHandler ThumbnailBoxMouseUp;

        protected void CallThumbnailBoxMouseMove(object sender, MouseEventArgs e)
        {
            if (ThumbnailBoxMouseMove != null)
            {
                ThumbnailBoxMouseMove(sender, e);
            }
        }

        protected void CallThumbnailBoxMouseDown(object sender, MouseEventArgs e)
        {
            if (ThumbnailBoxMouseDown != null)
            {
                ThumbnailBoxMouseDown(sender, e);
            }
        }

        protected void CallThumbnailBoxMouseUp(object sender, MouseEventArgs e)
        {
            if (ThumbnailBoxMouseUp != null)
            {
                ThumbnailBoxMouseUp(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// サムネイルタイプにより背景画像を設定
        /// </summary>
        protected virtual void SetThumbnailBackGroupImageByThumbnailType()
        {
            int backGroundImageIndex = 0;
            int logicalBackGroundImageCount = 6;
            int realBackGroundImageCount = 6;
            int minusForSimilarWithTabThumbBackgroundImageIndex = 4;

            switch (_thumbBaseType)
            {
                case ThumbailBaseType.LeftWithTab:
                    backGroundImageIndex = 0;
                    break;
                case ThumbailBaseType.Middle:
                    backGroundImageIndex = 1;
                    break;
                case ThumbailBaseType.MiddleWithTab:
                    backGroundImageIndex = 2;
                    break;
                case ThumbailBaseType.Right:
                    backGroundImageIndex = 3;
                    break;
                case ThumbailBaseType.RightWithTab:
                    backGroundImageIndex = 4;
                    break;
                case ThumbailBaseType.SingleWithTab:
                    backGroundImageIndex = 5;
                    break;
            }

            if (_thumbnailSize != ThumbnailSizeEnum.Small)
            {
                backGroundImageIndex += logicalBackGroundImageCount;
            }

            picBoxBackGround.BackgroundImage = ThumbnailBoxParts[backGroundImageIndex];
            if (NeedAnalyzeSimilar)
            {
                _similarBackgroundImage = ThumbnailBoxParts[backGroundImageIndex + minusForSimilarWithTabThumbBackgroundImageIndex + realBackGroundImageCount * 2];
            }
        }

#region コンポーネントデザイナで生成されたコード

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.picBoxBackGround = new System.Windows.Forms.PictureBox();
            this.btnRotate = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnEnlarge = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).BeginInit();
            this.picBoxBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxBackGround
            // 
            this.picBoxBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)) ;
            this.picBoxBackGround.Controls.Add(this.btnRotate);
            this.picBoxBackGround.Controls.Add(this.btnEnlarge);
            this.picBoxBackGround.Location = new System.Drawing.Point(0, 0);
            this.picBoxBackGround.Name = "picBoxBackGround";
            this.picBoxBackGround.Size = new System.Drawing.Size(143, 197);
            this.picBoxBackGround.TabIndex = 0;
            this.picBoxBackGround.TabStop = false;
            this.picBoxBackGround.WaitOnLoad = true;
            this.picBoxBackGround.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBoxBackGround_MouseClick);
            this.picBoxBackGround.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picBoxBackGround_MouseDoubleClick);
            this.picBoxBackGround.Paint += new System.Windows.Forms.PaintEventHandler(this.picBoxBackGround_Paint);
            
            // 
            // btnRotate
            // 
            this.btnRotate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ))) ;
            this.btnRotate.BackColor = System.Drawing.Color.Transparent;
            this.btnRotate.DisableBitmapFilePath = null;
            this.btnRotate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRotate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRotate.IsRepeat = false;
            this.btnRotate.Location = new System.Drawing.Point(5, 139);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.PushedBitmapFilePath = null;
            this.btnRotate.RepeatEventHandler = null;
            this.btnRotate.RepeatInterval = 0;
            this.btnRotate.Size = new System.Drawing.Size(44, 44);
            this.btnRotate.TabIndex = 3;
            this.btnRotate.UseVisualStyleBackColor = false;
            this.btnRotate.WaitBitmapFilePath = null;
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // btnEnlarge
            // 
            this.btnEnlarge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right )));
            this.btnEnlarge.DisableBitmapFilePath = null;
            this.btnEnlarge.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnlarge.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnlarge.IsRepeat = false;
            this.btnEnlarge.Location = new System.Drawing.Point(95, 139);
            this.btnEnlarge.Name = "btnEnlarge";
            this.btnEnlarge.PushedBitmapFilePath = null;
            this.btnEnlarge.RepeatEventHandler = null;
            this.btnEnlarge.RepeatInterval = 0;
            this.btnEnlarge.Size = new System.Drawing.Size(44, 44);
            this.btnEnlarge.TabIndex = 2;
            this.btnEnlarge.UseVisualStyleBackColor = false;
            this.btnEnlarge.WaitBitmapFilePath = null;
            this.btnEnlarge.Click += new System.EventHandler(this.btnEnlarge_Click);
            // 
            // ThumbnailBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picBoxBackGround);
            this.Name = "ThumbnailBox";
            this.Size = new System.Drawing.Size(143, 197);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).EndInit();
            this.picBoxBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
