using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using YearAlbum.Model;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using System.Linq;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;

namespace YearAlbum.View
{
    /// <summary>
    /// コース選択画面
    /// </summary>
    public partial class PageScreen0303 : PageScreenBase
    {
        /// <summary>フォント（メイリオ）</summary>
        private string MEIRIO_FONT = "メイリオ";
        /// <summary>ページ数文字のサイズ</summary>
        private int pageNumSize = 23;
        /// <summary>一般語尾、価格のサイズ</summary>
        private int fontSize = 12;
        /// <summary>ページ数のカラー</summary>
        private Color PAGE_NUM_COLOR = Color.FromArgb(21, 76, 255);
        /// <summary>文字のカラー</summary>
        private Color STR_COLOR = Color.FromArgb(51, 51, 51);
        /// <summary>コース情報</summary>
        private ConfigCategory configCategory = ServiceData.GetInstance().CommonData.SelectedConfigCategory;
        /// <summary>金額値</summary>
        private string PRICE_FORMAT = StringTable.GetInstance().GetString(601);
        /// <summary>取得金額ない場合の文字列</summary>
        private string NOT_GET_PRICE_VALUE = "----";

        private string A5 = StringTable.GetInstance().GetString(8);
        private string A4 = StringTable.GetInstance().GetString(6);
        #region パブリックメソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageScreen0303()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                InitializeComponent();
                SuspendLayout();
                this.BackgroundImage = Image.FromFile(PageScreenBaseSetting.Default.bg_ScreenCreamImagePath);

                ServiceData data = ServiceData.GetInstance();

                ConfigCategory configCategoryA4 = null;
                for (int i = 0; i < data.CommonData.ConfigCategoryList.Count; i++)
                {
                    if (data.CommonData.ConfigCategoryList[i].CategoryName.Contains(A5))
                    {
                        var configCategoryA5 = data.CommonData.ConfigCategoryList[i];
                    }
                    else if (data.CommonData.ConfigCategoryList[i].CategoryName.Contains(A4))
                    {
                        configCategoryA4 = data.CommonData.ConfigCategoryList[i];
                    }
                }

                //A5のボタン初期化
                ViewController.InitializeSoundButton(btnCourse1A5);
                ViewController.InitializeSoundButton(btnCourse2A5);
                ViewController.InitializeSoundButton(btnCourse3A5);
                ViewController.InitializeSoundButton(btnCourse4A5);
                ViewController.InitializeSoundButton(btnCourse5A5);

                if (configCategoryA4 != null && configCategoryA4.Visible)
                {
                    //A4のボタン初期化
                    ViewController.InitializeSoundButton(btnCourse1A4);
                    ViewController.InitializeSoundButton(btnCourse2A4);
                    ViewController.InitializeSoundButton(btnCourse3A4);
                    ViewController.InitializeSoundButton(btnCourse4A4);
                    ViewController.InitializeSoundButton(btnCourse5A4);
                }

                ResumeLayout();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion // パブリックメソッド

        #region プライベートメソッド
        /// <summary>
        /// コンテナのラベル初期化
        /// </summary>
        /// <param name="label">対象のラベル</param>
        /// <param name="text">文字列</param>
        /// <param name="font">フォント</param>
        /// <param name="foreColor">色</param>
        /// <param name="parent">親コントロール</param>
        private void SetLabel(AntiAliasLabel label, string text, Font font, Color foreColor, Control parent, int offset)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                label.Text = text;
                label.Font = font;
                label.ForeColor = foreColor;
                label.Parent = parent;
                label.Location = new Point(label.Left - parent.Left + offset, label.Top - parent.Top);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// ラベル初期化
        /// </summary>
        private void InitializeLabel()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                try
                {
                    btnCourse1A5.Visible = false;
                    btnCourse2A5.Visible = false;
                    btnCourse3A5.Visible = false;
                    btnCourse4A5.Visible = false;
                    btnCourse5A5.Visible = false;
                    priceCourse1A5.Visible = false;
                    lblPriceCourse1A5.Visible = false;
                    priceCourse2A5.Visible = false;
                    lblPriceCourse2A5.Visible = false;
                    priceCourse3A5.Visible = false;
                    lblPriceCourse3A5.Visible = false;
                    priceCourse4A5.Visible = false;
                    lblPriceCourse4A5.Visible = false;
                    priceCourse5A5.Visible = false;
                    lblPriceCourse5A5.Visible = false;

                    btnCourse1A4.Visible = false;
                    btnCourse2A4.Visible = false;
                    btnCourse3A4.Visible = false;
                    btnCourse4A4.Visible = false;
                    btnCourse5A4.Visible = false;
                    priceCourse1A4.Visible = false;
                    lblPriceCourse1A4.Visible = false;
                    priceCourse2A4.Visible = false;
                    lblPriceCourse2A4.Visible = false;
                    priceCourse3A4.Visible = false;
                    lblPriceCourse3A4.Visible = false;
                    priceCourse4A4.Visible = false;
                    lblPriceCourse4A4.Visible = false;
                    priceCourse5A4.Visible = false;
                    lblPriceCourse5A4.Visible = false;

                    Font pageNum = new Font(MEIRIO_FONT, pageNumSize, FontStyle.Bold);
                    Font restString = new Font(MEIRIO_FONT, fontSize, FontStyle.Regular);

                    // 全体情報は必ず作られる
                    // 一応存在チェックしておくが、エラーの場合は事前にInitializeErrorが呼ばれる
                    if (CommonData.GetInstance().OrderConditionInfo.General == null)
                    {
                        lblShowTaxText.Text = "";
                    }
                    else
                    {
                        lblShowTaxText.Text = CommonData.GetInstance().OrderConditionInfo.General.ShowTaxText;
                    }
                    lblShowTaxText.AutoSize = false;
                    lblShowTaxText.ForeColor = STR_COLOR;
                    lblShowTaxText.Visible = true;

                    lblShowInputImageNumber.Text = ServiceData.GetInstance().CommonData.ImageDataList.List.Count.ToString();
                    lblShowInputImageNumber.AutoSize = false;
                    lblShowInputImageNumber.ForeColor = STR_COLOR;
                    lblShowInputImageNumber.Visible = true;
                    lblShowInputImageNumber.BringToFront();

                    //ページ数
                    SetLabel(lblPageCourse1, configCategory.PageNumCourse1.ToString(), pageNum, PAGE_NUM_COLOR, bookCourse1, 0);
                    SetLabel(lblPageCourse2, configCategory.PageNumCourse2.ToString(), pageNum, PAGE_NUM_COLOR, bookCourse2, 0);
                    SetLabel(lblPageCourse3, configCategory.PageNumCourse3.ToString(), pageNum, PAGE_NUM_COLOR, bookCourse3, 0);
                    SetLabel(lblPageCourse4, configCategory.PageNumCourse4.ToString(), pageNum, PAGE_NUM_COLOR, bookCourse4, 0);
                    SetLabel(lblPageCourse5, configCategory.PageNumCourse5.ToString(), pageNum, PAGE_NUM_COLOR, bookCourse5, 0);

                    ServiceData data = ServiceData.GetInstance();

                    ConfigCategory configCategoryA5 = null;
                    ConfigCategory configCategoryA4 = null;
                    for (int i = 0; i < data.CommonData.ConfigCategoryList.Count; i++)
                    {
                        if (data.CommonData.ConfigCategoryList[i].CategoryName.Contains(A5))
                        {
                            configCategoryA5 = data.CommonData.ConfigCategoryList[i];
                        }
                        else if (data.CommonData.ConfigCategoryList[i].CategoryName.Contains(A4))
                        {
                            configCategoryA4 = data.CommonData.ConfigCategoryList[i];
                        }
                    }

                    if (configCategoryA5 != null && configCategoryA5.Visible)
                    {
                        btnCourse1A5.Visible = true;
                        btnCourse2A5.Visible = true;
                        btnCourse3A5.Visible = true;
                        btnCourse4A5.Visible = true;
                        btnCourse5A5.Visible = true;
                        //価格
                        if (configCategoryA5.PriceShowValue == (int)ConfigCategory.PriceShowEnum.ShowPrice)
                        {
                            priceCourse1A5.Visible = true;
                            lblPriceCourse1A5.Visible = true;
                            priceCourse2A5.Visible = true;
                            lblPriceCourse2A5.Visible = true;
                            priceCourse3A5.Visible = true;
                            lblPriceCourse3A5.Visible = true;
                            priceCourse4A5.Visible = true;
                            lblPriceCourse4A5.Visible = true;
                            priceCourse5A5.Visible = true;
                            lblPriceCourse5A5.Visible = true;

                            SetPriceLabel(configCategoryA5.PriceCourse1, lblPriceCourse1A5, priceCourse1A5, restString);
                            SetPriceLabel(configCategoryA5.PriceCourse2, lblPriceCourse2A5, priceCourse2A5, restString);
                            SetPriceLabel(configCategoryA5.PriceCourse3, lblPriceCourse3A5, priceCourse3A5, restString);
                            SetPriceLabel(configCategoryA5.PriceCourse4, lblPriceCourse4A5, priceCourse4A5, restString);
                            SetPriceLabel(configCategoryA5.PriceCourse5, lblPriceCourse5A5, priceCourse5A5, restString);
                        }
                    }

                    if (configCategoryA4 != null && configCategoryA4.Visible)
                    {
                        btnCourse1A4.Visible = true;
                        btnCourse2A4.Visible = true;
                        btnCourse3A4.Visible = true;
                        btnCourse4A4.Visible = true;
                        btnCourse5A4.Visible = true;
                        //価格
                        if (configCategoryA4.PriceShowValue == (int)ConfigCategory.PriceShowEnum.ShowPrice)
                        {
                            priceCourse1A4.Visible = true;
                            lblPriceCourse1A4.Visible = true;
                            priceCourse2A4.Visible = true;
                            lblPriceCourse2A4.Visible = true;
                            priceCourse3A4.Visible = true;
                            lblPriceCourse3A4.Visible = true;
                            priceCourse4A4.Visible = true;
                            lblPriceCourse4A4.Visible = true;
                            priceCourse5A4.Visible = true;
                            lblPriceCourse5A4.Visible = true;

                            SetPriceLabel(configCategoryA4.PriceCourse1, lblPriceCourse1A4, priceCourse1A4, restString);
                            SetPriceLabel(configCategoryA4.PriceCourse2, lblPriceCourse2A4, priceCourse2A4, restString);
                            SetPriceLabel(configCategoryA4.PriceCourse3, lblPriceCourse3A4, priceCourse3A4, restString);
                            SetPriceLabel(configCategoryA4.PriceCourse4, lblPriceCourse4A4, priceCourse4A4, restString);
                            SetPriceLabel(configCategoryA4.PriceCourse5, lblPriceCourse5A4, priceCourse5A4, restString);
                        }
                    }

                    //写真枚数
                    //自動レイアウト
                    int offset = PageScreen0303Setting.Default.autoLayoutImageCount_Offset;
                    SetLabel(lblSecondCourse1, CalcImagePageNum(configCategory.PageNumCourse1, configCategory.MaxAutoLayoutImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse1, offset);
                    SetLabel(lblSecondCourse2, CalcImagePageNum(configCategory.PageNumCourse2, configCategory.MaxAutoLayoutImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse2, offset);
                    SetLabel(lblSecondCourse3, CalcImagePageNum(configCategory.PageNumCourse3, configCategory.MaxAutoLayoutImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse3, offset);
                    SetLabel(lblSecondCourse4, CalcImagePageNum(configCategory.PageNumCourse4, configCategory.MaxAutoLayoutImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse4, offset);
                    SetLabel(lblSecondCourse5, CalcImagePageNum(configCategory.PageNumCourse5, configCategory.MaxAutoLayoutImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse5, offset);
                    //最大
                    offset = PageScreen0303Setting.Default.maxImageCount_Offset;
                    SetLabel(lblMaxSecondCourse1, CalcImagePageNum(configCategory.PageNumCourse1, configCategory.MaxImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse1, offset);
                    SetLabel(lblMaxSecondCourse2, CalcImagePageNum(configCategory.PageNumCourse2, configCategory.MaxImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse2, offset);
                    SetLabel(lblMaxSecondCourse3, CalcImagePageNum(configCategory.PageNumCourse3, configCategory.MaxImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse3, offset);
                    SetLabel(lblMaxSecondCourse4, CalcImagePageNum(configCategory.PageNumCourse4, configCategory.MaxImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse4, offset);
                    SetLabel(lblMaxSecondCourse5, CalcImagePageNum(configCategory.PageNumCourse5, configCategory.MaxImageCountPerPage).ToString(), restString, STR_COLOR, picnumCourse5, offset);

                    UpdateInvisibleAllProducts(configCategoryA5, configCategoryA4);
                }
                catch (ArgumentException)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Label initialize error");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 画像ページ数計算
        /// </summary>
        /// <param name="pageNum">総ページ数</param>
        /// <param name="imagePageNumBase">最大画像数</param>
        /// <returns>画像ページ数</returns>
        private int CalcImagePageNum(int pageNum, int imagePageNumBase)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                return ((pageNum - 2) / 2) * imagePageNumBase;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion //プライベートメソッド

        #region プロパティ
        /// <summary>
        /// 画面IDの取得
        /// </summary>
        public override string ScreenID
        {
            get
            {
                return "0303";
            }
        }
        #endregion//プロパティ

        #region イベントハンドラ
        /// <summary>
        /// コース(1) クリック(A5)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse1_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A5, 1);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コース(2) クリック(A5)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse2_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A5, 2);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コース(3) クリック(A5)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse3_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A5, 3);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コース(4) クリック(A5)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse4_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A5, 4);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コース(5) クリック(A5)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse5_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A5, 5);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コース選択画面表示時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageScreen0303_Load(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
#if !DEBUG
                //debugでは無効にしておく
                StopAutoSaveTimer();
#endif
                InitializeLabel();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コース(1) クリック(A4)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse1A4_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A4, 1);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// コース(2) クリック(A4)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse2A4_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A4, 2);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// コース(3) クリック(A4)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse3A4_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A4, 3);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// コース(4) クリック(A4)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse4A4_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A4, 4);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// コース(5) クリック(A4)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCourse5A4_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 選択したコースの情報を、ServiceDataに設定する
                SetServiceData(A4, 5);
                // 初回挿入だけやりたいことでPageScreenBaseに統合しなかった
                GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion //イベントハンドラ

        #region メソッド
        /// <summary>
        /// 選択したコースの情報を、ServiceDataに設定する
        /// </summary>
        private void SetServiceData(string SizeName, int courseNo)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                ServiceData data = ServiceData.GetInstance();
                if (SizeName.Contains(A4))
                {
                    data.ProductID = StringTable.GetInstance().GetString(10);
                    data.CommonData.SelectedConfigCategory = data.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(A4));
                    data.CommonData.TemplateList = data.CommonData.TemplateListList.Single(x => x.ProductData.Id.Contains(A4));

                }
                else if (SizeName.Contains(A5))
                {
                    data.ProductID = StringTable.GetInstance().GetString(11);
                    data.CommonData.SelectedConfigCategory = data.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(A5));
                    data.CommonData.TemplateList = data.CommonData.TemplateListList.Single(x => x.ProductData.Id.Contains(A5));

                }
                ControllerContainer.Instance().UpdateController(data.CommonData);
                ConfigCategory cc = data.CommonData.SelectedConfigCategory;
                configCategory = cc;
                switch (courseNo)
                {
                    case 1:
                        data.CommonData.OrderInfo.StartedPageNumber = cc.PageNumCourse1;
                        data.CommonData.OrderInfo.PageNumber = cc.PageNumCourse1;
                        if (SizeName.Contains(A4))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource1A4ProductID;
                        }
                        else if (SizeName.Contains(A5))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource1ProductID;
                        }
                        break;
                    case 2:
                        data.CommonData.OrderInfo.StartedPageNumber = cc.PageNumCourse2;
                        data.CommonData.OrderInfo.PageNumber = cc.PageNumCourse2;
                        if (SizeName.Contains(A4))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource2A4ProductID;
                        }
                        else if (SizeName.Contains(A5))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource2ProductID;
                        }
                        break;
                    case 3:
                        data.CommonData.OrderInfo.StartedPageNumber = cc.PageNumCourse3;
                        data.CommonData.OrderInfo.PageNumber = cc.PageNumCourse3;
                        if (SizeName.Contains(A4))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource3A4ProductID;
                        }
                        else if (SizeName.Contains(A5))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource3ProductID;
                        }
                        break;
                    case 4:
                        data.CommonData.OrderInfo.StartedPageNumber = cc.PageNumCourse4;
                        data.CommonData.OrderInfo.PageNumber = cc.PageNumCourse4;
                        if (SizeName.Contains(A4))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource4A4ProductID;
                        }
                        else if (SizeName.Contains(A5))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource4ProductID;
                        }
                        break;
                    case 5:
                        data.CommonData.OrderInfo.StartedPageNumber = cc.PageNumCourse5;
                        data.CommonData.OrderInfo.PageNumber = cc.PageNumCourse5;
                        if (SizeName.Contains(A4))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource5A4ProductID;
                        }
                        else if (SizeName.Contains(A5))
                        {
                            data.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = configCategory.Cource5ProductID;
                        }
                        break;
                }
                ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageType.OneSide);
                ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageType.DoubleSide);
                data.CommonData.PhotoBook.SizeInfo = data.CommonData.TemplateList.ProductData.SizeInfo;
                data.CommonData.PhotoBook.Resume = "0.0";
                var log = ServiceData.GetInstance().CommonData.MarketLog as MarketLogExtension;
                if (log.Service.Product.PageNum == null)
                {
                    log.Service.Product.PageNum = new ServiceApplication.SchemaClasses.Log.PageNum();
                }
                log.Service.Product.PageNum.firstTime = (uint)data.CommonData.OrderInfo.StartedPageNumber;

                //アルバムリスタート解除
                ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum = false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 購入不可能な製品は表示不可にする
        /// </summary>
        /// <param name="cfgCategoryA5"></param>
        /// <param name="cfgCategoryA4"></param>
        private void UpdateInvisibleAllProducts(ConfigCategory cfgCategoryA5, ConfigCategory cfgCategoryA4)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                if (cfgCategoryA5 != null && cfgCategoryA5.Visible)
                {
                    UpdateInvisibleProduct(cfgCategoryA5.Cource1ProductID, priceCourse1A5, btnCourse1A5, lblPriceCourse1A5);
                    UpdateInvisibleProduct(cfgCategoryA5.Cource2ProductID, priceCourse2A5, btnCourse2A5, lblPriceCourse2A5);
                    UpdateInvisibleProduct(cfgCategoryA5.Cource3ProductID, priceCourse3A5, btnCourse3A5, lblPriceCourse3A5);
                    UpdateInvisibleProduct(cfgCategoryA5.Cource4ProductID, priceCourse4A5, btnCourse4A5, lblPriceCourse4A5);
                    UpdateInvisibleProduct(cfgCategoryA5.Cource5ProductID, priceCourse5A5, btnCourse5A5, lblPriceCourse5A5);
                }

                if (cfgCategoryA4 != null && cfgCategoryA4.Visible)
                {
                    UpdateInvisibleProduct(cfgCategoryA4.Cource1A4ProductID, priceCourse1A4, btnCourse1A4, lblPriceCourse1A4);
                    UpdateInvisibleProduct(cfgCategoryA4.Cource2A4ProductID, priceCourse2A4, btnCourse2A4, lblPriceCourse2A4);
                    UpdateInvisibleProduct(cfgCategoryA4.Cource3A4ProductID, priceCourse3A4, btnCourse3A4, lblPriceCourse3A4);
                    UpdateInvisibleProduct(cfgCategoryA4.Cource4A4ProductID, priceCourse4A4, btnCourse4A4, lblPriceCourse4A4);
                    UpdateInvisibleProduct(cfgCategoryA4.Cource5A4ProductID, priceCourse5A4, btnCourse5A4, lblPriceCourse5A4);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }

        }

        /// <summary>
        /// 購入不可能な製品は表示不可にする
        /// </summary>
        /// <param name="productID">製品ID</param>
        /// <param name="priceCourse">価格画像</param>
        /// <param name="btnCourse">ボタン</param>
        /// <param name="lblPriceCourse">価格ラベル</param>
        private void UpdateInvisibleProduct(string productID, CustomPictureBox priceCourse, SoundButton btnCourse, AntiAliasLabel lblPriceCourse)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                OrderConditionInfo orderConditionInfo = CommonData.GetInstance().OrderConditionInfo;
                PriceInfo priceInfo = orderConditionInfo.PriceInfoList.SingleOrDefault(p => p.ProductID == productID);
                if (priceInfo == null)
                {
                    priceCourse.Visible = false;
                    btnCourse.Visible = false;
                    lblPriceCourse.Visible = false;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 金額設定
        /// </summary>
        /// <param name="lblPriceCourse">金額ラベル</param>
        /// <param name="priceCourse">金額画像</param>
        private void SetPriceLabel(decimal price, AntiAliasLabel lblPriceCourse, CustomPictureBox priceCourse, Font font)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                if (price > 0)
                {
                    SetLabel(lblPriceCourse, price.ToString(PRICE_FORMAT), font, STR_COLOR, priceCourse, 0);
                }
                else
                {
                    SetLabel(lblPriceCourse, NOT_GET_PRICE_VALUE, font, STR_COLOR, priceCourse, 0);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }

        }
        #endregion//メソッド
    }
}
