/*
 * A borderless modal popup with a Close button and an Update button, returning DialogResult.No or
 * DialogResult.OK to whoever shows it. The constructor loads the panel, title and message images
 * and the icon from settings paths, and sets up both buttons. On Load the form centers itself,
 * captures the screen area it is about to cover, and uses that capture, with a black layer blended
 * in at AlphaValue opacity, as its own background. Each activation puts it back on top, and
 * disposal releases the icon it created.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{

    public class Popup0001 : FixedAutoScaleForm
    {
        /// <summary>
        /// The icon file is read at this pixel size.
        /// </summary>
        private static readonly Size iconSize = new Size(16, 16);

        private System.ComponentModel.IContainer components = null;
        private SoundButton btn_Close;
        private SoundButton btn_Update;
        private CustomPictureBox pic_msg;
        private CustomPictureBox pic_title;
        private Panel panel;

        /// <summary>
        /// α値
        /// </summary>
        protected float AlphaValue { get; set; }

        /// <summary>
        /// Image.FromFile throws if a settings path does not point to a readable image, so a
        /// missing asset stops construction.
        /// </summary>
        public Popup0001()
        {
            InitializeComponent();

            //背景設定
            panel.BackgroundImage = Image.FromFile(Popup0001Setting.Default.pic_BG_ImagePath);
            pic_msg.BackgroundImage = Image.FromFile(Popup0001Setting.Default.pic_Message_ImagePath);
            pic_title.BackgroundImage = Image.FromFile(Popup0001Setting.Default.pic_Title_ImagePath);

            //ボタンの設定初期化 ==========================================
            //閉じるボタン
            ViewController.InitializeSoundButton(btn_Close);

            //更新ボタン
            ViewController.InitializeSoundButton(btn_Update);
            //===============================================================

            //アイコンの設定
            this.Icon = new Icon(CommonSetting.Default.icon_ya_path, Popup0001.iconSize.Width, Popup0001.iconSize.Height);

            //HalfTrans=========
            AlphaValue = 0.0f;
            // The Icon is created here rather than by the designer, so the Disposed handler below
            // releases it.
            this.Disposed += new EventHandler(Popup0001_Disposed);
        }

        /// <summary>
        /// Disposes the Icon made in the constructor and clears the property so it is not disposed
        /// twice.
        /// </summary>
        private void Popup0001_Disposed(object sender, EventArgs e)
        {
            if(this.Icon != null) {
                this.Icon.Dispose();
                this.Icon = null;
            }

        }
        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Popup0001_Load(object sender, EventArgs e)
        {
           // The screen number is logged as a fixed string.
           LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("***Operation*** [ScreenLoad]{0}", "0001"));
            //画面を中央にセットする
            this.CenterToScreen();

            //HalfTrans=================
            Rectangle rec = new Rectangle(base.Location.X, base.Location.Y, base.Size.Width, base.Size.Height);
            // The rectangle is taken after CenterToScreen, so it matches where the form will
            // appear. Load runs before the form is first shown, so the capture holds what lies
            // beneath it.
            this.BackgroundImage = this.GetHalfTransImage(rec);
            base.Activate();
        }
        /// <summary>
        /// 閉じるボタンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            //リターン値をダイアログに設定
            this.DialogResult = DialogResult.No;
            // When shown with ShowDialog, the caller receives No.
            this.Close();
        }

        private void btn_Update_Click_1(object sender, EventArgs e)
        {
            //更新
            this.DialogResult = DialogResult.OK;
            // When shown with ShowDialog, the caller receives OK, meaning the user chose to
            // update.
            this.Close();
        }

        /// <summary>
        /// 半透明の背景画像を取得する
        /// </summary>
        /// <param name="rec"></param>
        /// <returns></returns>
        private Bitmap GetHalfTransImage(Rectangle rec)
        {
            // Returns a new bitmap that the caller owns; on any failure it logs and throws
            // ServiceAppException instead of returning null.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_START);
            Bitmap cropScreenShot = null;
            Graphics large = null;
            Graphics small = null;
            SolidBrush black = null;
            Bitmap filter = null;
            Graphics bkg = null;
            Image img = null;
            Bitmap tmpBmp = null;
            try
            {
                // Captures the screen pixels under rec; the size must be positive or the Bitmap
                // constructor throws.
                cropScreenShot = new Bitmap(rec.Width, rec.Height);
                large = Graphics.FromImage(cropScreenShot);
                large.CopyFromScreen(rec.Location, new Point(0, 0), rec.Size);

                // tmpBmp is the only bitmap that outlives this method, so the capture is copied
                // into it and then drawn on.
                tmpBmp = new Bitmap(cropScreenShot);
                tmpBmp.SetResolution(cropScreenShot.HorizontalResolution, cropScreenShot.VerticalResolution);

                small = Graphics.FromImage(tmpBmp);

                black = new SolidBrush(Color.Black);
                // The filter is a bitmap of the same size filled solid black, used as the
                // darkening layer.
                filter = new Bitmap(rec.Width, rec.Height);

                bkg = Graphics.FromImage(filter);

                bkg.FillRectangle(black, 0, 0, filter.Width, filter.Height);

                img = new Bitmap(filter);

                ImageAttributes imageAttributes = new ImageAttributes();
                ColorMap colorMap = new ColorMap();
                ColorMap[] remapTable = { colorMap };
                imageAttributes.SetRemapTable(remapTable, ColorAdjustType.Bitmap);
                // Identity matrix except that alpha is scaled by AlphaValue. For example, 0.5
                // draws the black at half opacity and darkens the capture by half. With the
                // constructor's 0.0, the black is fully transparent and the result equals the
                // capture.
                float[][] colorAdjustMatrix = { new float[] {1,  0,  0,  0, 0}, 
                                                new float[] { 0,  1,  0,  0, 0}, 
                                                new float[] { 0,  0,  1,  0, 0}, 
                                                new float[] { 0,  0,  0,  AlphaValue, 0}, 
                                                new float[] { 0,  0,  0,  0, 1} 
                };

                ColorMatrix colorMatrix = new ColorMatrix(colorAdjustMatrix);
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // Blends the black layer over the whole copied capture, pixel for pixel.
                small.DrawImage(img, new Rectangle(0, 0, rec.Width, rec.Height), 0, 0, rec.Width, rec.Height,
                    GraphicsUnit.Pixel, imageAttributes);

            }
            catch (System.Exception ex)
            {
                // Frees the partly built result before rethrowing, so a failed call leaks no
                // bitmap.
                if (tmpBmp != null)
                {
                    //半透明失敗したら、nullを返す
                    tmpBmp.Dispose();
                    tmpBmp = null;
                }
                string message = "GetHalfTransImage error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FAILED, message, ex);
            }
            finally
            {

                // Disposes every intermediate bitmap, Graphics object and brush in both success
                // and failure, but never tmpBmp, which is returned.
                if (cropScreenShot != null)
                {
                    cropScreenShot.Dispose();
                    cropScreenShot = null;
                }
                if (filter != null)
                {
                    filter.Dispose();
                    filter = null;
                }
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
                if (large != null)
                {
                    large.Dispose();
                    large = null;
                }
                if (small != null)
                {
                    small.Dispose();
                    small = null;
                }
                if (bkg != null)
                {
                    bkg.Dispose();
                    bkg = null;
                }
                if (black != null)
                {
                    black.Dispose();
                    black = null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_END);
            }
            return tmpBmp;
        }

        /// <summary>
        /// ロード後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Popup0001_Activated(object sender, EventArgs e)
        {
            // Set on each activation, so the popup stays above other top-most windows after focus
            // returns.
            TopMost = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is added to Controls last, so it sits behind the other controls. At 496x408 it
        /// is slightly larger than the 490x402 client area. Each button takes its normal, pushed
        /// and disabled images from settings paths.
        /// </summary>
        private void InitializeComponent()
        {
            this.pic_title = new CustomPictureBox();
            this.pic_msg = new CustomPictureBox();
            this.btn_Update = new SoundButton();
            this.btn_Close = new SoundButton();
            this.panel = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_msg)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_title
            // 
            this.pic_title.Location = new Point(84, 23);
            this.pic_title.Name = "pic_title";
            this.pic_title.Size = new Size(392, 56);
            this.pic_title.TabIndex = 5;
            this.pic_title.TabStop = false;
            this.pic_title.WaitOnLoad = true;
            // 
            // pic_msg
            // 
            this.pic_msg.Location = new Point(29, 92);
            this.pic_msg.Name = "pic_msg";
            this.pic_msg.Size = new Size(436, 225);
            this.pic_msg.TabIndex = 4;
            this.pic_msg.TabStop = false;
            this.pic_msg.WaitOnLoad = true;
            // 
            // btn_Update
            // 
            this.btn_Update.DisableBitmap = null;
            this.btn_Update.DisableBitmapFilePath = Popup0001Setting.Default.btn_Update_DImagePath;
            this.btn_Update.IsRepeat = false;
            this.btn_Update.Location = new Point(253, 257);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.PushedBitmap = null;
            this.btn_Update.PushedBitmapFilePath = Popup0001Setting.Default.btn_Update_CImagePath;
            this.btn_Update.RepeatEventHandler = null;
            this.btn_Update.RepeatInterval = 0;
            this.btn_Update.Size = new Size(152, 48);
            this.btn_Update.TabIndex = 3;
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.WaitBitmap = null;
            this.btn_Update.WaitBitmapFilePath = Popup0001Setting.Default.btn_Update_NImagePath;
            this.btn_Update.Click += new EventHandler(this.btn_Update_Click_1);
            // 
            // btn_Close
            // 
            this.btn_Close.DisableBitmap = null;
            this.btn_Close.DisableBitmapFilePath = Popup0001Setting.Default.btn_Close_DImagePath;
            this.btn_Close.IsRepeat = false;
            this.btn_Close.Location = new Point(91, 257);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.PushedBitmap = null;
            this.btn_Close.PushedBitmapFilePath = Popup0001Setting.Default.btn_Close_CImagePath;
            this.btn_Close.RepeatEventHandler = null;
            this.btn_Close.RepeatInterval = 0;
            this.btn_Close.Size = new Size(152, 48);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.WaitBitmap = null;
            this.btn_Close.WaitBitmapFilePath = Popup0001Setting.Default.btn_Close_NImagePath;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // panel
            // 
            this.panel.BackColor = Color.Transparent;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new Size(496, 408);
            this.panel.TabIndex = 6;
            // 
            // Popup0001
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(490, 402);
            this.ControlBox = false;
            this.Controls.Add(this.pic_title);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.pic_msg);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Popup0001";
            this.Load += new EventHandler(this.Popup0001_Load);
            this.Activated += new EventHandler(this.Popup0001_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.pic_title)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_msg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
