/*
 * Hosts a PageListMatrixView inside the base MatrixViewPanel, placing the view and its scroll bar
 * from PageListMatrixViewSetting defaults. Adding or clearing items goes to the hosted view, then
 * the scroll bar is refreshed.
 */
using System;
using System.Windows.Forms;

namespace YearAlbum.View
{
    public class PageListMatrixViewPanel : MatrixViewPanel
    {
        public PageListMatrixViewPanel()
            : base(new PageListMatrixView())
        {
            InitializeComponent();
        }

        private void PageListMatrixViewPanel_Load(object sender, EventArgs e)
        {
            // Suspending layout applies all three properties in one pass, and ResumeLayout(false)
            // forces no immediate layout.
            matrixView.SuspendLayout();
            matrixView.Anchor = Setting.PageListMatrixViewSetting.Default.Anchor;
            matrixView.Location = Setting.PageListMatrixViewSetting.Default.Location;
            matrixView.Size = Setting.PageListMatrixViewSetting.Default.Size;
            matrixView.ResumeLayout(false);
        }

        public void AddItem(PageListMatrixItem item)
        {
            (matrixView as PageListMatrixView).AddItem(item);
            // The scroll bar is refreshed after each change so it follows the current contents.
            updateScrollBar();
        }


        public override void RemoveAllItems()
        {
            (matrixView as PageListMatrixView).RemoveAllItems();
            updateScrollBar();
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing here assigns components, so the null check prevents a
            // NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
    
        /// <summary>
        /// This wires the Load handler, so the view is placed on Load, after construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.Anchor = YearAlbum.Setting.PageListMatrixViewSetting.Default.Scrollbar_Anchor;
            this.scrollBar.IsSimpleMode = false;
            this.scrollBar.LargeChange = 10;
            this.scrollBar.Location = YearAlbum.Setting.PageListMatrixViewSetting.Default.Scrollbar_Location;
            this.scrollBar.Maximum = 100;
            this.scrollBar.Minimum = 0;
            this.scrollBar.MinimumSize = new System.Drawing.Size(44, 286);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = YearAlbum.Setting.PageListMatrixViewSetting.Default.Scrollbar_Size;
            this.scrollBar.SmallChange = 1;
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Value = 0;
            // 
            // PageListMatrixViewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.PageListMatrixViewPanel_Load);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PageListMatrixViewPanel";
            this.Size = YearAlbum.Setting.PageListMatrixViewSetting.Default.Panel_Size;
            this.ResumeLayout(false);
        }
    }
}
