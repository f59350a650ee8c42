namespace YearAlbum.View
{
    partial class ThumbnailBoxFullScreen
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
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).BeginInit();
            this.picBoxBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxBackGround
            // 
            this.picBoxBackGround.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.picBoxBackGround.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBoxBackGround.Size = new System.Drawing.Size(761, 499);
            // 
            // btnEnlarge
            // 
            this.btnEnlarge.FlatAppearance.BorderSize = 0;
            this.btnEnlarge.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnlarge.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnlarge.Location = new System.Drawing.Point(713, 441);
            // 
            // btnRotate
            // 
            this.btnRotate.FlatAppearance.BorderSize = 0;
            this.btnRotate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRotate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRotate.Location = new System.Drawing.Point(5, 441);
            // 
            // ThumbnailBoxFullScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "ThumbnailBoxFullScreen";
            this.Size = new System.Drawing.Size(761, 499);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).EndInit();
            this.picBoxBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
