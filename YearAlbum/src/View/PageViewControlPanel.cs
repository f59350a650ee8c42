/*
 * Implements a small panel with two bitmap radio buttons for choosing between overview and edit
 * page views, plus a zoom button. Each radio button's Tag holds its PageViewItem. When a button
 * becomes checked, that value is copied into selectedItem and OnPageViewChanged is raised. Zoom
 * clicks and overview clicks are forwarded through their own events. SelectPageView checks a
 * button, so it goes through the same CheckedChanged path. The panel's width follows the zoom
 * button's visibility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ServiceApp.Common;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    /// <summary>
    /// コントロールパネル
    /// </summary>
    public class PageViewControlPanel : ServiceCommonControlBase
    {
        /// <summary>
        /// Owns the two radio buttons, which receive it in their constructors, and is disposed
        /// together with them in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SoundRadioButton overView_sRadioBtn;
        private SoundRadioButton edit_sRadioBtn;
        private SoundButton zoom_sBtn;

        // 選択している項目
        private PageViewItem selectedItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the buttons side by side: overview at x=0, edit at x=55 and zoom at x=110.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			this.zoom_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
			this.edit_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
			this.overView_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
			this.SuspendLayout();
			// 
			// zoom_sBtn
			// 
			this.zoom_sBtn.DisableBitmap = null;
			this.zoom_sBtn.DisableBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.zoom_ImagePath_d;
			this.zoom_sBtn.IsRepeat = false;
			this.zoom_sBtn.Location = new System.Drawing.Point(110, 0);
			this.zoom_sBtn.Name = "zoom_sBtn";
			this.zoom_sBtn.PushedBitmap = null;
			this.zoom_sBtn.PushedBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.zoom_ImagePath_c;
			this.zoom_sBtn.RepeatEventHandler = null;
			this.zoom_sBtn.RepeatInterval = 0;
			this.zoom_sBtn.Size = new System.Drawing.Size(62, 79);
			this.zoom_sBtn.TabIndex = 2;
			this.zoom_sBtn.UseVisualStyleBackColor = true;
			this.zoom_sBtn.WaitBitmap = null;
			this.zoom_sBtn.WaitBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.zoom_ImagePath_n;
			this.zoom_sBtn.VisibleChanged += new System.EventHandler(this.zoom_sBtn_VisibleChanged);
			this.zoom_sBtn.Click += new System.EventHandler(this.zoom_sBtn_Click);
			// 
			// edit_sRadioBtn
			// 
			this.edit_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NON_SELECTIVE;
			this.edit_sRadioBtn.Location = new System.Drawing.Point(55, 0);
			this.edit_sRadioBtn.Name = "edit_sRadioBtn";
			this.edit_sRadioBtn.NonSelectiveBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allviewEdit_ImagePath_n;
			this.edit_sRadioBtn.NonSelectiveDisableBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allviewEdit_ImagePath_n;
			this.edit_sRadioBtn.NonSelectivePushBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allviewEdit_ImagePath_c;
			this.edit_sRadioBtn.SelectedBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allviewEdit_ImagePath_a;
			this.edit_sRadioBtn.SelectedDisableBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allviewEdit_ImagePath_c;
			this.edit_sRadioBtn.SelectedPushBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allviewEdit_ImagePath_a;
			this.edit_sRadioBtn.Size = new System.Drawing.Size(55, 79);
			this.edit_sRadioBtn.TabIndex = 1;
			this.edit_sRadioBtn.TabStop = true;
			this.edit_sRadioBtn.Tag = YearAlbum.View.PageViewItem.Edit;
			this.edit_sRadioBtn.UseVisualStyleBackColor = true;
			this.edit_sRadioBtn.CheckedChanged += new System.EventHandler(this.btn_CheckedChanged);
			// 
			// overView_sRadioBtn
			// 
			this.overView_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NON_SELECTIVE;
			this.overView_sRadioBtn.Location = new System.Drawing.Point(0, 0);
			this.overView_sRadioBtn.Name = "overView_sRadioBtn";
			this.overView_sRadioBtn.NonSelectiveBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allview_ImagePath_n;
			this.overView_sRadioBtn.NonSelectiveDisableBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allview_ImagePath_n;
			this.overView_sRadioBtn.NonSelectivePushBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allview_ImagePath_c;
			this.overView_sRadioBtn.SelectedBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allview_ImagePath_a;
			this.overView_sRadioBtn.SelectedDisableBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allview_ImagePath_c;
			this.overView_sRadioBtn.SelectedPushBitmapFilePath = global::YearAlbum.View.PageViewControlPanelSetting.Default.allview_ImagePath_a;
			this.overView_sRadioBtn.Size = new System.Drawing.Size(55, 79);
			this.overView_sRadioBtn.TabIndex = 0;
			this.overView_sRadioBtn.TabStop = true;
			this.overView_sRadioBtn.Tag = YearAlbum.View.PageViewItem.Overview;
			this.overView_sRadioBtn.UseVisualStyleBackColor = true;
			this.overView_sRadioBtn.CheckedChanged += new System.EventHandler(this.btn_CheckedChanged);
			this.overView_sRadioBtn.Click += new System.EventHandler(this.overView_sRadioBtn_Click);
			// 
			// PageViewControlPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.zoom_sBtn);
			this.Controls.Add(this.edit_sRadioBtn);
			this.Controls.Add(this.overView_sRadioBtn);
			this.Name = "PageViewControlPanel";
			this.Size = new System.Drawing.Size(174, 77);
			this.ResumeLayout(false);

        }

        public PageViewControlPanel()
        {
            // This must run first, because the buttons are null until InitializeComponent creates
            // them.
            InitializeComponent();

            // [button]コントロールの簡易初期化
            ViewController.InitializeSoundButton(this.zoom_sBtn);
            ViewController.InitializeSoundRadioButton(this.edit_sRadioBtn);
            ViewController.InitializeSoundRadioButton(this.overView_sRadioBtn);
        }

        /// <summary>
        /// ズームインボタンの表示フラグの取得および設定
        /// </summary>
        public bool Visible_BtnZoomin
        {
            get
            {
                return zoom_sBtn.Visible;
            }

            set
            {
                zoom_sBtn.Visible = value;
            }
        }

        /// <summary>
        /// Raised with the zoom button as sender whenever it is clicked.
        /// </summary>
        public event EventHandler OnZoominClick;
        private void zoom_sBtn_Click(object sender, EventArgs e)
        {
            // イベント発生用イベントハンドラ
            if (OnZoominClick != null)
            {
                OnZoominClick(sender, e);
            }
        }

        public event EventHandler OnPageViewChanged;
        /// <summary>
        /// Both radio buttons share this handler. The uncheck event of the previous button is
        /// ignored, so one switch raises OnPageViewChanged once. The Tag must hold a PageViewItem
        /// for the cast to succeed.
        /// </summary>
        private void btn_CheckedChanged(object sender, EventArgs e)
        {
            // ラジオボタンが選択された場合
            SoundRadioButton checkedButton = sender as SoundRadioButton;
            if (checkedButton.Checked)
            {
                // 選択項目を保持
                selectedItem = (PageViewItem)checkedButton.Tag;

                // イベント発生用イベントハンドラが設定されている場合
                if (null != OnPageViewChanged)
                {
                    OnPageViewChanged(sender, e);
                }
            }
        }

        public event EventHandler OnOverViewClick;
        private void overView_sRadioBtn_Click(object sender, EventArgs e)
        {
            // イベント発生用イベントハンドラが設定されている場合
            if (null != OnOverViewClick)
            {
                OnOverViewClick(sender, e);
            }
        }

        /// <summary>
        /// PageViewの状態を変更
        /// </summary>
        /// <param name="NewItem">変更する状態</param>
        public void SelectPageView(PageViewItem NewItem)
        {
            // Any value other than Overview selects the edit button. If the state changes,
            // checking the button raises CheckedChanged, which sets the same value again and
            // notifies subscribers.
            selectedItem = NewItem;
            // 表示状態を変更
            if (PageViewItem.Overview == NewItem)
            {
                overView_sRadioBtn.Checked = true;
            }
            else
            {
                edit_sRadioBtn.Checked = true;
            }
        }

        public PageViewItem GetSelectedPageView()
        {
            return selectedItem;
        }

        /// <summary>
        /// 選択状態の自動切り替えの設定
        /// </summary>
        /// <param name="val"></param>
        public void SetViewItemAutoCheck(bool val)
        {
            // With false, clicks stop checking the buttons, so only SelectPageView changes the
            // selection; overview clicks are still forwarded.
            overView_sRadioBtn.AutoCheck = val;
            edit_sRadioBtn.AutoCheck = val;
        }

        private void zoom_sBtn_VisibleChanged(object sender, EventArgs e)
        {
            if (zoom_sBtn.Visible)
            {
                // The height is kept, and the width becomes 55+55+62=172 when the zoom button is
                // shown, or 110 when it is hidden.
                this.Size = new Size(
                    (edit_sRadioBtn.Width + overView_sRadioBtn.Width + zoom_sBtn.Width),
                    this.Height);
            }
            else
            {
                this.Size = new Size(
                    (edit_sRadioBtn.Width + overView_sRadioBtn.Width),
                    this.Height);
            }
        }
    }
}
