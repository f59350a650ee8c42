/*
 * Base screen for the footer strip with six buttons: stop order, back, suspend, add media, next
 * and temp save. The constructor shows or hides each button from the flags returned by the virtual
 * ButtonVisibleSetting, and each button click is passed on through a matching public event with
 * the button as sender. On load, outside the designer, the buttons get sound settings and then IDs
 * 1 to 6 plus the screen ID of the parent MainFormBase's current footer screen. The temp-save
 * tooltip is shown for 30 seconds, with a timer that both hides it and marks it as showing.
 * Background and recommend images are loaded from files and released when the control is disposed.
 */
namespace ServiceApp.Common.Screen
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    using AlroBex.Core;

    using ServiceApp.Common.Controller;
    using ServiceApp.Common.CustomUserControl;

    /// <summary>
    /// フッター部共通画面ベースクラス
    /// </summary>
    public partial class FooterScreenBase : ServiceScreenBase
    {
        /// <summary>
        /// 表示設定ボタンフラグ
        /// </summary>
        [FlagsAttribute]
        public enum BtnVisibleEnum
        {
            /// <summary>
            /// 全ボタン非表示
            /// </summary>
            BtnAllUnvisible = 0,
            /// <summary>
            /// 「次へ」ボタン表示
            /// </summary>
            BtnNextVisible = 0x1,
            /// <summary>
            /// 「戻る」ボタン表示
            /// </summary>
            BtnBackVisible = 0x2,
            /// <summary>
            /// 「注文中止」ボタン表示
            /// </summary>
            BtnStopOrderVisible = 0x4,
            /// <summary>
            /// 「一時保存」ボタン表示
            /// </summary>
            BtnSuspendVisible = 0x8,
            /// <summary>
            /// 「メディア追加」ボタン表示
            /// </summary>
            BtnAddMediaVisible = 0x10,
            /// <summary>
            /// 「上書き保存」ボタン表示
            /// </summary>
            BtnTempSaveVisible = 0x20,

            /// <summary>
            /// These aliases reuse the same bits as the named button flags, so Back tests exactly
            /// like BtnBackVisible and Back2Top exactly like BtnStopOrderVisible.
            /// </summary>
            None = BtnAllUnvisible, Back = BtnBackVisible,
            /// <summary>
            /// Save is the temp-save bit (0x20), so it shows btnTempSave.
            /// </summary>
            Back2Top = BtnStopOrderVisible, Save = BtnTempSaveVisible,
            // 以下は派生画面が自前で持つボタン（基底の6ボタンには影響しない）
            ORDER = 0x40, Preview = 0x80, Next2 = 0x100, BackInfo = 0x200, Info = 0x400, Help = 0x800,
            PageGuide = 0x1000, NextPreviousPage = 0x2000, FavoritePrint = 0x4000, AnytimeOrder = 0x8000,
            /// <summary>
            /// This is bit 0x10000, not BtnNextVisible (0x1), so setting it alone leaves btnNext
            /// hidden.
            /// </summary>
            nextvisible = 0x10000
        }

        /// <summary>
        /// ボタンID
        /// </summary>
        public enum FooterScreenBaseButtonID
        {
            /// <summary>
            /// 次へボタン
            /// </summary>
            BtnNext = 1,
            /// <summary>
            /// 戻るボタン
            /// </summary>
            BtnBack = 2,
            /// <summary>
            /// 注文中止ボタン
            /// </summary>
            BtnStopOrder = 3,
            /// <summary> 
            /// 一時保存ボタン
            /// </summary>
            BtnSuspend = 4,
            /// <summary> 
            /// メディア追加ボタン
            /// </summary>
            BtnAddMedia = 5,
            /// <summary> 
            /// 上書き保存ボタン
            /// </summary>
            BtnTempSave = 6,
        }

        /// <summary>
        /// 「次へ」ボタンクリック時イベント
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "フレームワークのコードのため")]
        public event EventHandler BtnNextClick;
        /// <summary>
        /// 「戻る」ボタンクリック時イベント
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "フレームワークのコードのため")]
        public event EventHandler BtnBackClick;
        /// <summary>
        /// 「注文中止」ボタンクリック時イベント
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "フレームワークのコードのため")]
        public event EventHandler BtnStopOrderClick;
        /// <summary>
        /// 「一時保存」ボタンクリック時イベント
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "フレームワークのコードのため")]
        public event EventHandler BtnSuspendClick;
        /// <summary>
        /// 「メディア追加」ボタンクリック時イベント
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "フレームワークのコードのため")]
        public event EventHandler BtnAddMediaClick;
        /// <summary>
        /// 「上書き保存」ボタンクリック時イベント
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "フレームワークのコードのため")]
        public event EventHandler BtnTempSaveClick;

        /// <summary>
        /// コントローラを初期化したクラスを生成する
        /// </summary>
        /// <remarks>
        /// 派生先でもDoubleBufferedプロパティをtrueに設定すること。
        /// </remarks>
        public FooterScreenBase()
        {
            this.DoubleBuffered = true;

            // デザイナ生成コードを初期化前に呼び出す
            this.InitializeComponent();

            // フッターコントロール設定
            this.btnStopOrder.Visible = (this.ButtonVisibleSetting & BtnVisibleEnum.BtnStopOrderVisible) == BtnVisibleEnum.BtnStopOrderVisible;
            // Each button is visible only when its own bit is set: the default 0x3F shows all six,
            // while an override returning BtnNextVisible | BtnBackVisible (0x3) shows only Next
            // and Back. ButtonVisibleSetting is virtual and read inside this constructor, so an
            // override runs before the derived constructor body and must not depend on fields that
            // body sets.
            this.btnBack.Visible = (this.ButtonVisibleSetting & BtnVisibleEnum.BtnBackVisible) == BtnVisibleEnum.BtnBackVisible;
            this.btnSuspend.Visible = (this.ButtonVisibleSetting & BtnVisibleEnum.BtnSuspendVisible) == BtnVisibleEnum.BtnSuspendVisible;
            this.btnAddMedia.Visible = (this.ButtonVisibleSetting & BtnVisibleEnum.BtnAddMediaVisible) == BtnVisibleEnum.BtnAddMediaVisible;
            this.btnNext.Visible = (this.ButtonVisibleSetting & BtnVisibleEnum.BtnNextVisible) == BtnVisibleEnum.BtnNextVisible;
            this.btnTempSave.Visible = (this.ButtonVisibleSetting & BtnVisibleEnum.BtnTempSaveVisible) == BtnVisibleEnum.BtnTempSaveVisible;

            // A Windows Forms timer, so Tick runs on the UI thread; its Interval is set in
            // ShowAutoSaveToolTip, and its Enabled state is how HideAutoSaveToolTip knows a
            // tooltip is up.
            this.toolTipTimer = new Timer();
            this.toolTipTimer.Tick += this.OnToolTipTimer;
        }

        /// <summary>
        /// フッターボタン表示状態
        /// </summary>
        protected virtual BtnVisibleEnum ButtonVisibleSetting
        {
            get
            {
                // All six base flags combined, 0x3F; derived screens override this to hide
                // buttons.
                return
                    BtnVisibleEnum.BtnNextVisible |
                    BtnVisibleEnum.BtnBackVisible |
                    BtnVisibleEnum.BtnStopOrderVisible |
                    BtnVisibleEnum.BtnSuspendVisible |
                    BtnVisibleEnum.BtnAddMediaVisible |
                    BtnVisibleEnum.BtnTempSaveVisible;
            }
        }

        /// <summary>
        /// おすすめ表示制御
        /// </summary>
        protected bool VisibleRecommendText
        {
            // Write-only: there is no getter, so callers cannot read the current state through
            // this property.
            set { this.pic_Recommend.Visible = value; }
        }

        /// <summary>
        /// 有料ラベル表示制御
        /// </summary>
        protected bool VisibleSelectionText
        {
            // Write-only, like VisibleRecommendText.
            set { this.pic_Selection.Visible = value; }
        }

        #region "Click"
        /// <summary>
        /// 「次へ」ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // With no subscriber, a click here does nothing further. The clicked button is passed
            // as sender, not this footer.
            if (null != this.BtnNextClick)
            {
                this.BtnNextClick(sender, e);
            }
        }

        /// <summary>
        /// 「戻る」ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (null != this.BtnBackClick)
            {
                this.BtnBackClick(sender, e);
            }
        }

        /// <summary>
        /// 「注文中止」ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void btnStopOrder_Click(object sender, EventArgs e)
        {
            if (null != this.BtnStopOrderClick)
            {
                this.BtnStopOrderClick(sender, e);
            }
        }

        /// <summary>
        /// 「一時保存」ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void btnSuspend_Click(object sender, EventArgs e)
        {
            if (null != this.BtnSuspendClick)
            {
                this.BtnSuspendClick(sender, e);
            }
        }

        /// <summary>
        /// 「メディア追加」ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void btnAddMedia_Click(object sender, EventArgs e)
        {
            if (null != this.BtnAddMediaClick)
            {
                this.BtnAddMediaClick(sender, e);
            }
        }

        /// <summary>
        /// 「上書き保存」ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void btnTempSave_Click(object sender, EventArgs e)
        {
            // Tooltipを消す
            this.HideAutoSaveToolTip();

            // The tooltip is already hidden by this point, before any subscriber runs.
            if (null != this.BtnTempSaveClick)
            {
                this.BtnTempSaveClick(sender, e);
            }
        }
        #endregion

        #region Activate
        /// <summary>
        /// アクティブになります。
        /// </summary>
        public override void Activate()
        {
            // フォームアクティブ
            base.Activate();
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // デザイナーモードが有効であるかどうかを示す値を取得します。
            if (this.DesignMode)
            {
                // In the designer, the steps below are skipped; they need a runtime parent form.
                return;
            }

            // ボタンサウンド設定
            ViewController.InitializeSoundButton(this.btnStopOrder);
            ViewController.InitializeSoundButton(this.btnBack);
            ViewController.InitializeSoundButton(this.btnSuspend);
            ViewController.InitializeSoundButton(this.btnAddMedia);
            ViewController.InitializeSoundButton(this.btnNext);
            ViewController.InitializeSoundButton(this.btnTempSave);

            // Runs after sound setup; its exceptions are not caught here, so a wrong parent form
            // makes loading fail.
            this.SetButtonID();
        }

        /// <summary>
        /// 各ボタンにIDをセットします
        /// </summary>
        private void SetButtonID()
        {
            // The designer check is repeated so this method also returns early in the designer
            // when called on its own.
            if (this.DesignMode)
            {
                return;
            }

            var mainForm = this.ParentForm as MainFormBase;
            if (null == mainForm)
            {
                // The footer must be hosted directly in a MainFormBase; any other parent form
                // throws here.
                throw new ArgumentException("ParentForm is not MainFormBase");
            }

            if (null == mainForm.CurFooterScreen)
            {
                // The main form must already have its current footer screen set before this footer
                // loads.
                throw new NullReferenceException("MainFormBase.CurFooterScreen is null");
            }

            // The screen ID comes from the main form's current footer screen, not from this
            // instance, and is shared by all six buttons.
            var screenID = mainForm.CurFooterScreen.ScreenID;
            // Button IDs follow FooterScreenBaseButtonID: Next 1, Back 2, StopOrder 3, Suspend 4,
            // AddMedia 5, TempSave 6.
            this.btnNext.SetButtonIDAndScreenID((int)FooterScreenBaseButtonID.BtnNext, screenID);
            this.btnBack.SetButtonIDAndScreenID((int)FooterScreenBaseButtonID.BtnBack, screenID);
            this.btnStopOrder.SetButtonIDAndScreenID((int)FooterScreenBaseButtonID.BtnStopOrder, screenID);
            this.btnSuspend.SetButtonIDAndScreenID((int)FooterScreenBaseButtonID.BtnSuspend, screenID);
            this.btnAddMedia.SetButtonIDAndScreenID((int)FooterScreenBaseButtonID.BtnAddMedia, screenID);
            this.btnTempSave.SetButtonIDAndScreenID((int)FooterScreenBaseButtonID.BtnTempSave, screenID);
        }

        /// <summary>
        /// おすすめ用画像を設定する
        /// </summary>
        /// <param name="filePath">画像パス</param>
        protected void SetRecommendImage(string filePath)
        {
            // Image.FromFile keeps the file locked until the image is disposed, and throws
            // FileNotFoundException for a missing path.
            this.pic_Recommend.BackgroundImage = Image.FromFile(filePath);
        }

        /// <summary>
        /// 有料ラベル用画像を設定する
        /// </summary>
        /// <param name="filePath">画像パス</param>
        protected void SetSelectionImage(string filePath)
        {
            // Same loading rules as SetRecommendImage: the file stays locked while the image is in
            // use.
            this.pic_Selection.BackgroundImage = Image.FromFile(filePath);
        }
        
        /// <summary>
        /// 背景用画像を設定する
        /// </summary>
        /// <param name="filePath">画像パス</param>
        protected void SetBackgroundImage(string filePath)
        {
            // This is the image that FooterScreenBase_Disposed disposes and clears.
            BackgroundImage = Image.FromFile(filePath);
        }
        #endregion

        #region 画像の解放
        /// <summary>
        /// Loadイベントハンドラー
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void FooterScreenBase_Load(object sender, EventArgs e)
        {
            // Disposeイベントハンドラーの登録
            this.Disposed += new EventHandler(this.FooterScreenBase_Disposed);
        }

        /// <summary>
        /// Disposeイベントハンドラー
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void FooterScreenBase_Disposed(object sender, EventArgs e)
        {
            // 背景用の画像の解放
            if (null != BackgroundImage)
            {
                // Setting the property to null after disposing keeps the control from holding a
                // disposed image.
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
            // おすすめ用の画像の解放
            if (null != pic_Recommend.BackgroundImage)
            {
                // The recommend image is released the same way; the handler is registered only in
                // Load, so only a loaded footer runs this.
                pic_Recommend.BackgroundImage.Dispose();
                pic_Recommend.BackgroundImage = null;
            }
        }

        #endregion

        #region Tooltip表示制御

        /// <summary>
        /// 経過時間でのTimeToolのHideEvent
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">EventArgs</param>
        private void OnToolTipTimer(object sender, System.EventArgs e)
        {
            // TooltipHide
            this.HideAutoSaveToolTip();
        }

        /// <summary>
        /// 紫ボタンにマウスオーバー時のTimeTool表示
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "ErrorMessage直書き")]
        public void ShowAutoSaveToolTip()
        {
            // 一度ツールチップ消す
            this.HideAutoSaveToolTip();
            
            // ツールチップ表示用文字列取得
            string tooltipText = StringTable.GetInstance().GetString(748043);
            // 指定時間経過後消去
            int eraseInterval = 30000;

            // ToolTipボタン紐付け
            this.toolTipTempSave.SetToolTip(this.btnTempSave, " ");
            // ToolTip表示
            this.toolTipTempSave.Show(tooltipText, this.btnTempSave, new Point(this.btnTempSave.Width / 2, this.btnTempSave.Height / 2), eraseInterval);
            // タイマーインターバル設定
            this.toolTipTimer.Interval = eraseInterval;
            // The timer interval equals the 30000 ms display time, so after 30 seconds Tick calls
            // HideAutoSaveToolTip, which stops the timer, making each show a single shot.
            this.toolTipTimer.Start();
        }

        /// <summary>
        /// 紫ボタンにマウスオーバー時のTimeTool削除
        /// </summary>
        public void HideAutoSaveToolTip()
        {
            //Timerが動いていたら
            if (this.toolTipTimer.Enabled)
            {
                // Tooltip表示削除
                this.toolTipTempSave.Hide(this.btnTempSave);
                // RemoveAll clears the " " text attached to btnTempSave in ShowAutoSaveToolTip.
                // This block runs only while the timer is enabled, so a hide call when no tooltip
                // was shown does nothing.
                this.toolTipTempSave.RemoveAll();

                //Timer削除
                this.toolTipTimer.Stop();

                // StringTableで文字列切替トリガーが無いので表示切替時に明示的に再描画
                this.btnTempSave.Refresh();
            }
        }
        #endregion
    }
}
