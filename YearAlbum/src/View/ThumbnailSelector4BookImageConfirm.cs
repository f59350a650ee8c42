/*
 * Shows images for book image confirmation as thumbnails. Each image gets a non-selectable
 * ThumbnailBoxBookImgConfirm box, the Middle base type, and an empty title and file name. On load,
 * the layout is calculated from the image count and panel1 is raised before the base load runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
  /// <summary>
  /// ブックライブラリ対応
  /// 
  /// ※フォーカス枠表示を変更
  /// </summary>
  public class ThumbnailSelector4BookImageConfirm : ThumbnailSelector
  {
    private System.ComponentModel.IContainer components;

    /// <summary>Clean up any resources being used.</summary>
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
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion

    #region 外部参照メソッド

    public ThumbnailSelector4BookImageConfirm()
    {
      //
      // InitializeComponent は Windows.Forms フォーム デザイナで必要とされます。
      //
      InitializeComponent();
    }
    #endregion

    #region プロテクテッド

    /// <summary>
    /// 1ページに詰める横幅限界値
    /// </summary>
    protected override int ImgHorizontallyBlank { get { return 9; } }
    /// <summary>
    /// 1ページに詰める縦幅限界値
    /// </summary>
    protected override int ImgVerticallyBlank { get { return 30; } }

    /// <summary>
    /// The index is ignored, so every thumbnail gets the same box type.
    /// </summary>
    protected override ThumbnailBox CreateThumbnailBoxInstanceSmall(int index)
    {
      ThumbnailBox tb = new ThumbnailBoxBookImgConfirm();
      // Selection is disabled on every box this selector creates.
      tb.IsDisableSelect = true;

      return tb;
    }

    protected override ThumbailBaseType GetCurrentImageType(ImageData currentImageData,
                                                            bool isFirstItemInPage,
                                                            int currentImageIndex)
    {
      // All arguments are ignored, so even the first item on a page gets Middle.
      return ThumbailBaseType.Middle;
    }
    protected override string GetCurrentImageTitle(ImageData currentImageData,
                                                   bool isFirstItemInPage)
    {
      // An empty title means no image shows a heading.
      return string.Empty;
    }
    protected override string GetCurrentFileName(int index)
    {
      return string.Empty;
    }

    protected override void InitialThumbnailSelectorOnLoad()
    {
      // The layout is calculated from the full image count before the base load logic runs.
      this.CalculateThumbnailLayout(this._imageList.Count);
      
      this.panel1.BringToFront();

      base.InitialThumbnailSelectorOnLoad();
    }
    protected override void SetFixBlank()
    {
      // The base method is not called, so the left fixed blank is always zero.
      this._panelLeftFixBlank = 0;
      return;
    }

    #endregion
  }
}
