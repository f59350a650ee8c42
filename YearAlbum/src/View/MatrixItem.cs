/*
 * A user control built on ServiceCommonControlBase whose only state of its own is a checked flag.
 * Setting Checked only stores the value: nothing here repaints the control or raises an event when
 * the flag changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    public class MatrixItem : ServiceCommonControlBase
    {
        protected bool check = false;

        public bool Checked
        {
            get { return check; }
            set { check = value; }
        }
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// クリーンアップのためについて使われているリソースの解決
        /// </summary>
        /// <param name="disposing">マネージされているリソースならtrue、マネージされていないリソースなら false。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The components container is released only on an explicit dispose, and the base
				// class is always disposed after it.
				if(components != null)
				{
					components.Dispose();
				}				
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MatrixItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MatrixItem";
			this.Size = new System.Drawing.Size(89, 85);
			this.ResumeLayout(false);
		}
		#endregion

        public MatrixItem()
        {
        }
    }
}
