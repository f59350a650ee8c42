using ServiceApp.Common.CustomUserControl;
namespace YearAlbum.View
{
  partial class PBAssistBox
  {
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.btnImageView = new ServiceApp.Common.CustomUserControl.SoundButton();
      this.SuspendLayout();
      // 
      // btnImageView
      // 
      this.btnImageView.IsRepeat = false;
      this.btnImageView.Location = PBAssistBoxSetting.Default.btn_confPB_Location;
      this.btnImageView.Name = "btnImageView";
      this.btnImageView.RepeatInterval = 0;
      this.btnImageView.Size = PBAssistBoxSetting.Default.btn_confPB_Size;
      this.btnImageView.TabIndex = 1;
      this.btnImageView.UseVisualStyleBackColor = true;
      this.btnImageView.WaitBitmapFilePath = null;
      // 
      // PBAssistBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.picBoxBackGround.Controls.Add(this.btnImageView);
      this.picBoxBackGround.Size = PBAssistBoxSetting.Default.pbassistBox_Size; 
      this.Name = "PBAssistBox";
      this.Size = PBAssistBoxSetting.Default.pbassistBox_Size;
      this.ResumeLayout(false);

    }

    #endregion

    private SoundButton btnImageView;
  }
}
