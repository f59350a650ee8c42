/*
 * Specialises the matrix panel for stamp items, built around a StampMatrixView and laid out from
 * StampMatrixViewSetting. The base constructor builds the scroll bar and hooks scrolling and its
 * own load handler. This class's InitializeComponent then replaces the bar's size, position and
 * anchoring, and adds a second load handler that positions the view after the base handler has
 * added it to the panel. Stamp item operations go straight to the StampMatrixView, and adds and
 * removals recompute the scroll range.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
namespace YearAlbum.View
{
  /// <summary>review photo listの表示制御を行います。
  /// </summary>
  public class StampMatrixViewPanel : MatrixViewPanel
  {
    private System.ComponentModel.IContainer components = null;

    /// <summary>使用中のリソースをすべてクリーンアップします。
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

    /// <summary>デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。</summary>
    private void InitializeComponent()
    {
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.Anchor = StampMatrixViewSetting.Default.Scrollbar_Anchor;
            this.scrollBar.IsSimpleMode = false;
            this.scrollBar.LargeChange = 10;
            this.scrollBar.Location = StampMatrixViewSetting.Default.Scrollbar_Location;
            this.scrollBar.Maximum = 100;
            this.scrollBar.Minimum = 0;
            this.scrollBar.MinimumSize = new System.Drawing.Size(44, 286);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = StampMatrixViewSetting.Default.Scrollbar_Size;
            this.scrollBar.SmallChange = 1;
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Value = 0;
            // 
            // MatrixView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = StampMatrixViewSetting.Default.BackColor;
            this.Load += new System.EventHandler(this.StampMatrixViewPanel_Load);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StampMatrixViewPanel";
            this.Size = StampMatrixViewSetting.Default.Panel_Size;
            this.ResumeLayout(false);

    }
        /// <summary>
        /// The view is created before the base constructor stores it; both InitializeComponent
        /// methods run, the base one first.
        /// </summary>
        public StampMatrixViewPanel()
            : base(new StampMatrixView())
        {
            InitializeComponent();
        }

    /// <summary>
    /// Registered after the base load handler, so it runs once the view is already in the panel's
    /// controls.
    /// </summary>
    private void StampMatrixViewPanel_Load(object sender, System.EventArgs e)
    {
      matrixView.SuspendLayout();

      matrixView.Anchor = StampMatrixViewSetting.Default.Anchor;
      matrixView.Location = StampMatrixViewSetting.Default.Location;
      matrixView.Size = StampMatrixViewSetting.Default.Size;

      matrixView.ResumeLayout(false);
    }

    /// <summary>スタンプのアイテムを追加するメソッドです。
    /// </summary>
    /// <param name="item">追加するアイテム</param>
    public void AddItem(StampMatrixItem item)
    {
        (matrixView as StampMatrixView).AddItem(item);
        // Recomputes the scroll range and returns the view to the top, as the base AddItem does.
        base.updateScrollBar();
    }

    /// <summary>追加されたサムネイルをすべて削除するメソッドです。
    /// </summary>
    public override void RemoveAllItems()
    {
        (matrixView as StampMatrixView).RemoveAllItems();
        base.updateScrollBar();
    }

    /// <summary>指定されたアイテムを選択状態としてCheckMarkを付加するメソッドです。
    /// </summary>
    /// <param name="item">追加されているアイテム</param>
    public void SetCheckedItem(StampMatrixItem item)
    {
        (matrixView as StampMatrixView).SetCheckedItem(item);
    }

    /// <summary>選択状態としてCheckMarkが付加されているアイテムを取得するメソッドです。
    /// </summary>
    /// <returns></returns>
    public StampMatrixItem GetCheckedItem()
    {
        return (matrixView as StampMatrixView).GetCheckedItem();
    }
    }
}
