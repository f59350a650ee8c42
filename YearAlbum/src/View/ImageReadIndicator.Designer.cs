namespace YearAlbum.View
{
  partial class ImageReadIndicator
  {
    private System.ComponentModel.IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageReadIndicator));
      this.bg_picBox = new System.Windows.Forms.PictureBox();
      this.num_pictureBox = new System.Windows.Forms.PictureBox();
      this.size_pictureBox = new System.Windows.Forms.PictureBox();
      this.addMedia_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
      this.mediaNum_label = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();
      this.totalSize_label = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();
      ((System.ComponentModel.ISupportInitialize)(this.bg_picBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.num_pictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.size_pictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // bg_picBox
      // 
      this.bg_picBox.BackgroundImage = System.Drawing.Image.FromFile(ImageReadIndicatorSetting.Default.bg_ImagePath);
      this.bg_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.bg_picBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bg_picBox.Location = new System.Drawing.Point(0, 0);
      this.bg_picBox.Name = "bg_picBox";
      this.bg_picBox.Size = new System.Drawing.Size(772, 208);
      this.bg_picBox.TabIndex = 0;
      this.bg_picBox.TabStop = false;
      // 
      // num_pictureBox
      // 
      this.num_pictureBox.BackgroundImage = System.Drawing.Image.FromFile(ImageReadIndicatorSetting.Default.infoBox_ImagePath);
      this.num_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.num_pictureBox.Location = new System.Drawing.Point(328, 28);
      this.num_pictureBox.Name = "num_pictureBox";
      this.num_pictureBox.Size = new System.Drawing.Size(148, 50);
      this.num_pictureBox.TabIndex = 1;
      this.num_pictureBox.TabStop = false;
      // 
      // size_pictureBox
      // 
      this.size_pictureBox.BackgroundImage = System.Drawing.Image.FromFile(ImageReadIndicatorSetting.Default.infoBox_ImagePath);
      this.size_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.size_pictureBox.Location = new System.Drawing.Point(536, 28);
      this.size_pictureBox.Name = "size_pictureBox";
      this.size_pictureBox.Size = new System.Drawing.Size(148, 50);
      this.size_pictureBox.TabIndex = 2;
      this.size_pictureBox.TabStop = false;
      // 
      // addMedia_sBtn
      // 
      this.addMedia_sBtn.DisableBitmap = null;
      this.addMedia_sBtn.DisableBitmapFilePath = ImageReadIndicatorSetting.Default.addMeida_ImagePath_d;
      this.addMedia_sBtn.IsRepeat = false;
      this.addMedia_sBtn.Location = new System.Drawing.Point(472, 127);
      this.addMedia_sBtn.Name = "addMedia_sBtn";
      this.addMedia_sBtn.PushedBitmap = null;
      this.addMedia_sBtn.PushedBitmapFilePath = ImageReadIndicatorSetting.Default.addMeida_ImagePath_s;
      this.addMedia_sBtn.RepeatEventHandler = null;
      this.addMedia_sBtn.RepeatInterval = 0;
      this.addMedia_sBtn.Size = new System.Drawing.Size(165, 44);
      this.addMedia_sBtn.TabIndex = 3;
      this.addMedia_sBtn.UseVisualStyleBackColor = true;
      this.addMedia_sBtn.WaitBitmap = null;
      this.addMedia_sBtn.WaitBitmapFilePath = ImageReadIndicatorSetting.Default.addMeida_ImagePath_e;
      this.addMedia_sBtn.Click += new System.EventHandler(this.addMedia_sBtn_Click);
      // 
      // mediaNum_label
      // 
      this.mediaNum_label.Font = new System.Drawing.Font("ＭＳ ゴシック", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.mediaNum_label.Location = new System.Drawing.Point(343, 41);
      this.mediaNum_label.Name = "mediaNum_label";
      this.mediaNum_label.Size = new System.Drawing.Size(128, 30);
      this.mediaNum_label.TabIndex = 6;
      this.mediaNum_label.Text = "0";
      this.mediaNum_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // totalSize_label
      // 
      this.totalSize_label.Font = new System.Drawing.Font("ＭＳ ゴシック", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.totalSize_label.Location = new System.Drawing.Point(555, 41);
      this.totalSize_label.Name = "totalSize_label";
      this.totalSize_label.Size = new System.Drawing.Size(123, 30);
      this.totalSize_label.TabIndex = 7;
      this.totalSize_label.Text = "0";
      this.totalSize_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // ImageReadIndicator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.totalSize_label);
      this.Controls.Add(this.mediaNum_label);
      this.Controls.Add(this.addMedia_sBtn);
      this.Controls.Add(this.size_pictureBox);
      this.Controls.Add(this.num_pictureBox);
      this.Controls.Add(this.bg_picBox);
      this.Name = "ImageReadIndicator";
      this.Size = new System.Drawing.Size(772, 208);
      ((System.ComponentModel.ISupportInitialize)(this.bg_picBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.num_pictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.size_pictureBox)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.PictureBox bg_picBox;
    private System.Windows.Forms.PictureBox num_pictureBox;
    private System.Windows.Forms.PictureBox size_pictureBox;
    private ServiceApp.Common.CustomUserControl.SoundButton addMedia_sBtn;
    private ServiceApp.Common.CustomUserControl.AntiAliasLabel mediaNum_label;
    private ServiceApp.Common.CustomUserControl.AntiAliasLabel totalSize_label;
  }
}
