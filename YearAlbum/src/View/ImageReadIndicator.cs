/*
 * Shows an import status panel: callers pass the image count and total data size as ready-made
 * strings, which go straight into two labels, and a click on the add-media button is re-raised to
 * the parent through AddMediaClick.
 */
using System;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
  /// <summary>
  /// 取込状況表示画面
  /// </summary>
  public partial class ImageReadIndicator : ServiceCommonControlBase
  {
    public event EventHandler AddMediaClick;

    public ImageReadIndicator()
    {
      // This must run first, because it creates addMedia_sBtn, which the next line sets up.
      InitializeComponent();
      // 必ここでクリック音を指定しておく
      ViewController.InitializeSoundButton(this.addMedia_sBtn);
    }

    /// <summary>
    /// 取込状況（枚数・データ容量）欄を更新する
    /// </summary>
    ///<param name="imageNum">取込枚数</param>
    ///<param name="totalImageSize">取込データ容量</param>
    public void ShowImageInfo(string imageNum, string totalImageSize)
    {
      mediaNum_label.Text = imageNum;
      totalSize_label.Text = totalImageSize;
    }

    /// <summary>
    /// 画像続き込みボタンが押下された時の処理
    /// </summary>
    ///<param name="sender">イベント発生元</param>
    ///<param name="e">イベント</param>
    private void addMedia_sBtn_Click(object sender, EventArgs e)
    {
      // イベントを親に送出する
      if (AddMediaClick != null)
      {
        // The sender passed on is the button, not this control.
        AddMediaClick(sender, e);
      }
    }
  }
}
