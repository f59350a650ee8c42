/*
 * Draws a three-part horizontal background: a left bitmap at the origin, a middle bitmap tiled
 * across the span after it, and a right bitmap placed after that span. The constructor loads the
 * three bitmaps from setting paths and OnPaint draws them. The Disposed handler wired in
 * InitializeComponent releases them, because the designer container does not hold them.
 */
using System;
using System.Drawing;

using ServiceApp.Common.CustomUserControl;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace YearAlbum.View
{
    public class BaseEditControlPanel : ServiceCommonControlBase
    {
        public BaseEditControlPanel()
        {
            InitializeComponent();

                //ダブルバッファリングとコントロール全体のドローイング
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.UserMouse, true);

                string leftBmpPath = BaseEditControlPanelSetting.Default.bg_LeftImagePath;
                // Each Bitmap is loaded straight from its configured path, so a missing or
                // unreadable file makes the constructor throw.
                leftBmp = new Bitmap(leftBmpPath);

                string midBmpPath = BaseEditControlPanelSetting.Default.bg_middleImagePath;
                middleBmp = new Bitmap(midBmpPath);

                string rightBmpPath = BaseEditControlPanelSetting.Default.bg_RightImagePath;
                rightBmp = new Bitmap(rightBmpPath);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //左端側画像描画	
            e.Graphics.DrawImage(leftBmp, 0, 0, leftBmp.Width, leftBmp.Height);

            // The middle span starts right after the left bitmap and subtracts twice the right
            // bitmap's width from the control width. For example, with Width 1024, left width 20
            // and right width 20, the span is 984 wide from x=20, and the right bitmap is drawn at
            // 984+20=1004, ending at 1024.
            Rectangle rectLatMid = new Rectangle(leftBmp.Width, 0, this.Width - rightBmp.Width * 2, middleBmp.Height);
            
            using (TextureBrush brush = new TextureBrush(middleBmp))
            {
                // Tile repeats the middle bitmap across the whole rectangle instead of stretching
                // one copy, so its width only has to be one repeat unit.
                brush.WrapMode = WrapMode.Tile;
                e.Graphics.FillRectangle(brush, rectLatMid);
            }

            //右端側	
            e.Graphics.DrawImage(rightBmp, rectLatMid.Width + leftBmp.Width, 0, rightBmp.Width, rightBmp.Height);
        }

        //IContainerで渡すリソース以外の分圧
        private void BaseEditControlPanel_Disposed(object sender, EventArgs e)
        {
            // The bitmaps are owned by this control and released here on Disposed, apart from the
            // designer's components container.
            if (leftBmp != null)
            {
                leftBmp.Dispose();
            }
            if (middleBmp != null)
            {
                middleBmp.Dispose();
            }
            if (rightBmp != null)
            {
                rightBmp.Dispose();
            }
        }

        #region Bitmap描画関連

        private Bitmap leftBmp;
        private Bitmap middleBmp;
        private Bitmap rightBmp;

        #endregion

        #region IContainer

        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // BaseEditControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "BaseEditControlPanel";
            this.Disposed += new System.EventHandler(this.BaseEditControlPanel_Disposed);
            this.Size = new System.Drawing.Size(1024, 142);
            this.ResumeLayout(false);
        }

        #endregion
   }
}
