/*
 * Hosts a MatrixView next to a custom scroll bar and keeps the two in step. The view is handed in
 * through the constructor, but it is only added to the panel's controls and hooked up when the
 * panel loads. From then on its check and click notifications are re-raised through the panel's
 * own events. Adding or removing items, and every resize, recomputes the scroll range from the
 * view's row count and grid height and returns both bar and view to the top. Scrolling moves the
 * view a whole row at a time, snapping its scroll position to a row boundary.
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
  public class MatrixViewPanel : ServiceApp.Common.CustomUserControl.ServiceCommonControlBase
  {
    private System.ComponentModel.IContainer components = null;

    /// <summary>スクロールバーです。
    /// </summary>
    protected ServiceApp.Common.CustomUserControl.CustomScrollbar scrollBar;

    /// <summary>各アイテムの描画を行うMatrixViewです。
    /// </summary>
    protected MatrixView matrixView;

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
            this.scrollBar = new ServiceApp.Common.CustomUserControl.CustomScrollbar();
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollBar.IsSimpleMode = false;
            this.scrollBar.LargeChange = 10;
            this.scrollBar.Location = new System.Drawing.Point(908, 0);
            this.scrollBar.Maximum = 100;
            this.scrollBar.Minimum = 0;
            this.scrollBar.MinimumSize = new System.Drawing.Size(44, 286);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(60, 547);
            this.scrollBar.SmallChange = 1;
            this.scrollBar.Scroll = new ServiceApp.Common.CustomUserControl.CustomScrollbar.ScrollDelegate(this.scorllBar_Scroll);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Value = 0;
            // 
            // MatrixView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(248)))), ((int)(((byte)(236)))));
            this.Controls.Add(this.scrollBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MatrixView";
            this.Size = new System.Drawing.Size(900, 551);
            this.Load += new System.EventHandler(this.MatrixView_Load);
            this.ResumeLayout(false);

    }

    // [Declaring Events Using Delegates](http://msdn.microsoft.com/en-us/library/9aackb32.aspx)
    public delegate void CheckedChangeEventHandler(int index);
    /// <summary>
    /// Raised with the item index reported by the view, but only after the panel has loaded and
    /// subscribed to the view's own event.
    /// </summary>
    public event CheckedChangeEventHandler CheckedChanged;
    
    public delegate void ClickItemEventHandler(int index);
    public event ClickItemEventHandler ItemClick;
    
    /// <summary>MatrixViewPanelクラスのインスタンスを初期化します。
    /// </summary>
    /// <param name="matrix">review photo listの各アイテムの描画を行うMatrixView</param>
    public MatrixViewPanel(MatrixView matrix)
    {
        InitializeComponent();
        // Assigned after InitializeComponent, so the resize raised while the designer code sets
        // the panel size sees a null view; the resize and scroll-range paths check for null for
        // that reason.
        matrixView = matrix;
    }
    
    /// <summary>アイテムを追加するメソッドです。
    /// </summary>
    /// <param name="item">追加するアイテム</param>
    public void AddItem(MatrixItem item)
    {
        if (matrixView != null)
        {
            matrixView.AddItem(item);
        }
        updateScrollBar();
    }

    /// <summary>追加されたサムネイルをすべて削除するメソッドです。
    /// </summary>
    public virtual void RemoveAllItems()
    {
        if (matrixView != null)
        {
            matrixView.RemoveAllItems();
        }
        updateScrollBar();
    }

    /// <summary>指定されたサムネイルを選択状態としてCheckMarkを付加するメソッドです。
    /// </summary>
    /// <param name="index">追加されているサムネイルのindex</param>
    public void SetCheckedItemIndex(int index)
    {
        if (matrixView != null)
        {
            matrixView.SetCheckedItemIndex(index);
        }
        Invalidate();
    }

    /// <summary>選択状態としてCheckMarkが付加されている位置(Index)を取得するメソッドです。
    /// </summary>
    /// <returns></returns>
    public int GetCheckedItemIndex()
    {
        if (matrixView != null)
        {
            return matrixView.GetCheckedItemIndex();
        }
        // With no view the panel reports -1 here (nothing checked), just as GetItemCount reports 0
        // items.
        return -1;
    }

    /// <summary>現在保持しているサムネイル数を返すメソッドです。
    /// </summary>
    public int GetItemCount()
    {
        if (matrixView != null)
        {
            return matrixView.GetItemCount();
        }
        return 0;
    }

    /// <summary>一番上のサムネイルをリセットする。 
    /// </summary>
    public void ResetTopRow() 
    {
      matrixView.TopRow = 0;
    }

    protected virtual void updateScrollBar()
    {
      if (matrixView == null)
      {
        return;
      }
        // Every recount returns the view to its origin, so adding or removing an item brings the
        // user back to the first row.
        matrixView.ScrollPosition = new Point(0, 0);
        scrollBar.Minimum = 0;
        // Maximum is the total content height in pixels; for example 5 rows of 120 px give 600.
        scrollBar.Maximum = matrixView.Rows * matrixView.GridSize.Height;
        // Scrolling is enabled only when the content is taller than the view. A 500 px view with
        // the 600 px example is enabled, with SmallChange of one row (120) and LargeChange of
        // ViewRows rows.
        if (scrollBar.Maximum > matrixView.Height)
        {
        scrollBar.Enabled = true;
        scrollBar.SmallChange = matrixView.GridSize.Height;
        scrollBar.LargeChange = matrixView.GridSize.Height * matrixView.ViewRows;
        scrollBar.Value = 0;
        }
        else
        {
        // The content fits, so the bar is disabled and both step sizes are zeroed.
        scrollBar.Enabled = false;
        scrollBar.SmallChange = 0;
        scrollBar.LargeChange = 0;
        scrollBar.Value = 0;
        }
    }

    protected void MatrixView_Load(object sender, System.EventArgs e)
    {
      if (matrixView != null)
      {
        // The view is added here rather than in the constructor, and its events are subscribed
        // only now, so notifications raised before load do not reach the panel's subscribers.
        this.Controls.Add(matrixView);
        matrixView.CheckedChanged += new MatrixViewPanel.CheckedChangeEventHandler(matrixView_CheckedChanged);
        matrixView.ItemClick += new MatrixViewPanel.ClickItemEventHandler(matrixView_ItemClick);
      }
    }

    private void matrixView_CheckedChanged(int index)
    {
      if (CheckedChanged != null)
      {
        CheckedChanged(index);
      }
    }
    private void matrixView_ItemClick(int index)
    {
      if (ItemClick != null)
      {
        ItemClick(index);
      }
    }

    /// <summary>
    ///  スクロールバーのイベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void scorllBar_Scroll(object sender, ScrollEventArgs e)
    {
      // Only a real change in value shifts the view; the closing EndScroll notification and
      // zero-length moves are ignored.
      if (e.Type == ScrollEventType.EndScroll)
      {
        return;
      }

      int moveval = e.NewValue - e.OldValue;
      if (moveval == 0)
      {
        return;
      }

      if (matrixView == null)
      {
        return;
      }

      // Integer division maps the pixel value to a row, offset by the view's vertical margin.
      // Value 230, margin 10 and row height 120 give 240 / 120 = row 2. The view is redrawn only
      // when this differs from the current top row.
      if ((e.NewValue + matrixView.VerticalItemMargin) / matrixView.GridSize.Height != matrixView.TopRow)
      {
        matrixView.TopRow = (e.NewValue + matrixView.VerticalItemMargin) / matrixView.GridSize.Height;
        // Snaps the scroll position to the row boundary (row 2 gives 240) instead of using the raw
        // bar value.
        matrixView.ScrollPosition = new Point(0, matrixView.TopRow * matrixView.GridSize.Height);
        matrixView.Invalidate();
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      // The value reset and thumb adjustment below run even when there is no view, so the thumb
      // returns to the top on every resize.
      updateScrollBar();

      scrollBar.Value = 0;
      scrollBar.AdjustThumbTop();

      if (matrixView != null)
      {
        matrixView.ScrollPosition = new Point(0, 0);
      }

      Invalidate();
    }
  }
}
