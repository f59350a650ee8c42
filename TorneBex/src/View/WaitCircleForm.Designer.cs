namespace TorneBex.View
{
    partial class WaitCircleForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitCircleForm));
            this.WaitCircleImage = new ServiceApp.Common.CustomUserControl.AnimationPictureBox();
            this.SuspendLayout();
            // 
            // WaitCircleImage
            // 
            this.WaitCircleImage.Anchor = WaitCircleFormSetting.Default.waitCircle_Anchor;
            this.WaitCircleImage.Size = WaitCircleFormSetting.Default.waitCircle_Size;
            this.WaitCircleImage.BackColor = System.Drawing.Color.Transparent;
            this.WaitCircleImage.Name = "WaitCircleImage";
            this.WaitCircleImage.TabIndex = 0;
            this.WaitCircleImage.TabStop = false;
            // 
            // WaitCircleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(192, 192);
            this.ControlBox = false;
            this.Controls.Add(this.WaitCircleImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitCircleForm";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WaitCircleForm";
            this.TransparencyKey = System.Drawing.Color.White;
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.WaitCircleForm_Load);
            this.ResumeLayout(false);
        }
    }
}
