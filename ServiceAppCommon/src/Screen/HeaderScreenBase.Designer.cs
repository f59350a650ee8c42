using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.CustomUserControl;

namespace ServiceApp.Common.Screen
{
    /// <summary>
    /// ヘッダ画面クラス
    /// </summary>
    public class HeaderScreenBase : ServiceScreenBase
    {
        /// <summary>
        /// ヘルプボタンクリックイベント
        /// </summary>
        public event EventHandler BtnHelpClick;

        /// <summary>
        /// ヘルプボタン
        /// </summary>
        protected SoundButton btnHelp;
        private CustomPictureBox picHeaderTitle;
        /// <summary>
        /// ヘッダタイトル画像
        /// </summary>
        protected CustomPictureBox PicHeaderTitle
        {
            get { return picHeaderTitle; }
        }

        private readonly List<Image> _imageList = new List<Image>();
        private Panel pnlStepImage;
        private string _headerTitlePicPath;

        public HeaderScreenBase()
            : base()
        {
            this.DoubleBuffered = true;

            this.SuspendLayout();
            InitializeComponent();
            if (HeaderTitlePicPath != null)
            {
                picHeaderTitle.BackgroundImageLayout = ImageLayout.None;
                picHeaderTitle.BackgroundImage = Image.FromFile(HeaderTitlePicPath);
                picHeaderTitle.Size = picHeaderTitle.BackgroundImage.Size;
                picHeaderTitle.BringToFront();
            }
            pnlStepImage.Visible = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ステップ画像設定
        /// pnlStepImageは依存するため最前面に置いてください。
        /// テレサポ等は作りこみの関係で初期設定したImageと差し替えています。
        /// </summary>
        /// <param name="fileList">ステップ画像リスト</param>
        protected void SetStepImage(IList<string> fileList)
        {
            // ファイルリストが空だったら何もしない
            if (fileList == null || fileList.Count == 0)
            {
                return;
            }

            pnlStepImage.Visible = true;

            foreach (var file in fileList)
            {
                // 存在チェック
                if (!File.Exists(file))
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, string.Format("Step ImageFile not found. [{0}]", file));
                }
                _imageList.Add(Image.FromFile(file));
            }
        }

        #region HeaderScreenBase メソッドスレッド

        #region 【イベント】

        /// <summary>
        /// ヘルプボタンクリック
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (BtnHelpClick != null)
            {
                BtnHelpClick(sender, e);
            }
        }

        #endregion【イベント】

        #endregion HeaderScreenBase メソッドスレッド

        #region 【virtual定義】

        /// <summary>
        /// ヘルプボタンの表示設定
        /// </summary>
        public virtual bool IsHelpBtnVisible
        {
            get { return _isHelpBtnVisible; }
        }

        private bool _isHelpBtnVisible = true;

        /// <summary>
        /// ヘッダータイトルの背景
        /// </summary>
        public virtual string HeaderTitlePicPath
        {
            get { return _headerTitlePicPath; }
        }

        private Size _headerTitlePicSize = new Size(948, 34); // 表示枠

        /// <summary>
        /// ヘッダタイトルの背景画像のサイズ
        /// </summary>
        public virtual Size HeaderTitlePicSize
        {
            get { return _headerTitlePicSize; }
        }

        #endregion 【virtual定義】

        /// <summary>
        /// 背景のファイルを設定する
        /// </summary>
        /// <param name="filePath">背景ファイルパス</param>
        protected void SetBackgroundImageFile(string filePath)
        {
            this.BackgroundImage = Image.FromFile(filePath);
        }

        private void HeaderScreenBase_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                ViewController.InitializeSoundButton(btnHelp);
                btnHelp.Visible = this.IsHelpBtnVisible;
            }

            // Disposeメソッドを登録
            this.Disposed += new EventHandler(HeaderScreenBase_Disposed);
        }

        private void HeaderScreenBase_Disposed(object sender, EventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
            _imageList.ForEach(img => img.Dispose());
            _imageList.Clear();
        }

        private void pnlStepImage_Paint(object sender, PaintEventArgs e)
        {
            var graphics = e.Graphics;
            const int aryMargParPic = 8;//画像間のマージン
            var x1 = aryMargParPic;
            foreach (var img in _imageList)
            {
                graphics.ExcludeClip(picHeaderTitle.Bounds);
                graphics.DrawImage(img, x1, 0, img.Width, img.Height);
                x1 += img.Width;
            }
        }

        #region コンポーネント デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnHelp = new SoundButton();
            this.picHeaderTitle = new CustomPictureBox();
            this.pnlStepImage = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnHelp.BackColor = Color.Transparent;
            this.btnHelp.DisableBitmap = null;
            this.btnHelp.DisableBitmapFilePath = "";
            this.btnHelp.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnHelp.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnHelp.IsRepeat = false;
            this.btnHelp.Location = new Point(953, 1);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.PushedBitmap = null;
            this.btnHelp.PushedBitmapFilePath = "";
            this.btnHelp.RepeatEventHandler = null;
            this.btnHelp.RepeatInterval = 0;
            this.btnHelp.Size = new Size(66, 66);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.WaitBitmap = null;
            this.btnHelp.WaitBitmapFilePath = "";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // picHeaderTitle
            // 
            this.picHeaderTitle.BackColor = Color.Transparent;
            this.picHeaderTitle.Location = new Point(0, 35);
            this.picHeaderTitle.Name = "picHeaderTitle";
            this.picHeaderTitle.Size = new Size(913, 34);
            this.picHeaderTitle.TabIndex = 16;
            this.picHeaderTitle.TabStop = false;
            // 
            // pnlStepImage
            // 
            this.pnlStepImage.BackColor = Color.Transparent;
            this.pnlStepImage.Location = new Point(0, 0);
            this.pnlStepImage.Name = "pnlStepImage";
            this.pnlStepImage.Size = new Size(959, 69);
            this.pnlStepImage.TabIndex = 17;
            this.pnlStepImage.Paint += new PaintEventHandler(this.pnlStepImage_Paint);
            // 
            // HeaderScreenBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.picHeaderTitle);
            this.Controls.Add(this.pnlStepImage);
            this.Controls.Add(this.btnHelp);
            this.Name = "HeaderScreenBase";
            this.Size = new Size(1024, 73);
            this.Load += new EventHandler(this.HeaderScreenBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderTitle)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
