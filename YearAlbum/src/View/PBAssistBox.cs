/*
 * Draws one PB-assist page as a thumbnail tile and turns clicks on it into notifications. Painting
 * lays out, in order, a texture background, the page's thumbnail scaled to fit and centred, a
 * title built from the 1-based book number, that book's photo count and a label image. It adds a
 * check icon when the parent selector marks the book as selected. The book number links the tile
 * to shared data, indexing both the common PB-assist data and the selector's list at BookNumber -
 * 1. Clicks on the tile and on the view button each raise their own event only while CanOperation
 * is true, with start and end log entries, and other exceptions are wrapped as
 * ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using AlroBex.Utility;
using YearAlbum.Model;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
  /// <summary>PBアシスト1ページ分のイメージサムネイルを表示するためのサイズやデザインを保持するクラスです。
  /// </summary>
  public partial class PBAssistBox : ThumbnailBox
  {

    /// <summary>PBAssistSelectChanged PBアシストが選択されたときに発生するイベントです。
    /// </summary>
    public event EventHandler PBAssistSelectChanged;

    /// <summary>PBImageViewBtnClicked 写真確認画面を表示するイベントデリゲートです。
    /// </summary>
    public event EventHandler PBImageViewBtnClicked;

    /// <summary>サムネイル小画像の描画領域です。
    /// </summary>
    static private Rectangle _rectThumbSmall = new Rectangle(PBAssistBoxSetting.Default.thumbnail_Location, new Size(ThumbnailBox._sizeThumbSmall.Width, ThumbnailBox._sizeThumbSmall.Height));

    /// <summary>
    /// Area covered by the page texture, which is drawn first so everything else paints on top of
    /// it.
    /// </summary>
    static private Rectangle _rectPBtexture = new Rectangle(PBAssistBoxSetting.Default.bg_PBtexture_Location, PBAssistBoxSetting.Default.bg_PBtexture_Size);

    /// <summary>シェイプの位置
    /// </summary>
    static private Rectangle _rectIconChecked = new Rectangle(PBAssistBoxSetting.Default.ico_check_Location, PBAssistBoxSetting.Default.bg_PBtexture_Size);
    /// <summary>
    /// Area of the PB-assist label image, drawn after the title and count.
    /// </summary>
    static private Rectangle _rectTxtPbasist = new Rectangle(PBAssistBoxSetting.Default.txt_Pbasist_img_Location, PBAssistBoxSetting.Default.txt_Pbasist_img_Size);

    /// <summary>
    /// Parent selector, cast in the constructor; its PbAssistList entry at BookNumber - 1 decides
    /// whether the check icon is drawn.
    /// </summary>
    private ThumbnailSelector4PBAssist _selector;

    /// <summary>
    /// 全ての画像変換処理のAPIをまとめたクラスです。
    /// </summary>
    private ImageController imageController;

    /// <summary>
    /// PBAssistBoxクラスのインスタンスを初期化します。<br/>
    /// 　一式は、以下の通りです。<br/>
    /// 　ベース画像、選択状態を表すアイコン等、<br/> 
    /// </summary>
    /// <param name="selector">親のPBAssistコントロール</param>
    public PBAssistBox(ThumbnailSelector selector, int bookNumber)
    {
      // Must run first, because it creates btnImageView, which the following lines configure.
      InitializeComponent();

      imageController = ControllerContainer.Instance().ImageController;

      btnImageView.WaitBitmapFilePath = PBAssistBoxSetting.Default.btn_confPB_E;
      btnImageView.PushedBitmapFilePath = PBAssistBoxSetting.Default.btn_confPB_S;
      btnImageView.DisableBitmapFilePath = PBAssistBoxSetting.Default.btn_confPB_D;

      ViewController.InitializeSoundButton(btnImageView);
      btnImageView.Click += new EventHandler(btnImageView_Click);
      
      // Explicit cast, so a selector of any other type throws InvalidCastException here rather
      // than later during painting.
      _selector = (ThumbnailSelector4PBAssist)selector;
      // Book numbers are 1-based: book 1 reads entry 0 of the shared lists.
      _bookNumber = bookNumber;
    }

    /// <summary>玄紙印字の写真枚数
    /// </summary>
    public string ImageCountString
    {
      get
      {
        // The book is found by BookNumber, and the text is that book's image list length; 12
        // photos give "12".
        ImageDataList currentBook = GetCurrentBookByImageData(ImageSource);
        if (currentBook != null)
        {
          return currentBook.List.Count.ToString();
        }
        else
        {
          // With no list the text is empty, so no count appears on the tile.
          return string.Empty;
        }
      }
    }

    /// <summary>何ページ目かの数字
    /// </summary>
    public int BookNumber
    {
      get
      {
        return this._bookNumber;
      }
      set
      {
        this._bookNumber = value;
      }
    }
    
    private int _bookNumber;

    /// <summary>何ページ目かの数字
    /// </summary>
    public string BookTilte
    {
      get
      {
        // The book number is substituted into the format template taken from settings.
        return string.Format(PBAssistBoxSetting.Default.txt_bookTitle, BookNumber);
      }
    }

    /// <summary>拡大する
    /// </summary>
    public override bool IsHideEnlargeBtn
    {
      get
      {
        // Unconditionally true, so this tile always reports its enlarge button as hidden.
        return true;
      }
    }

    /// <summary>回転
    /// </summary>
    public override bool IsHideRotateBtn
    {
      get
      {
        // Likewise unconditionally true for the rotate button.
        return true;
      }
    }


    /// <summary>サムネイルボックスの背景画像を無しで設定します。
    /// </summary>
    protected override void SetThumbnailBackGroupImageByThumbnailType()
    {
      // Index 0 of the shared parts is the plain background; in painting, index 1 is the check
      // icon, 2 the texture and 3 the label.
      this.picBoxBackGround.BackgroundImage = ThumbnailBox.ThumbnailBoxParts[0];
    }

    private ImageDataList GetCurrentBookByImageData(ImageData imageData)
    {
      // Precondition: BookNumber lies between 1 and the number of PB-assist entries, because 0
      // would index -1 and throw.
      return ServiceData.GetInstance().CommonData.PBAssistData[BookNumber - 1].ImageList;
    }

    private void btnImageView_Click(object sender, EventArgs e)
    {
      try
      {
        LogWriterCS.Instance.WriteLog(LogLevel.Information, LogMessage.O114011);
        // Returning here still passes through finally, so the end log entry is written whether or
        // not the event fires.
        if (!CanOperation)
        {
          return;
        }
        if (PBImageViewBtnClicked != null)
        {
          // 写真確認画面
          PBImageViewBtnClicked(this, e);
        }
      }
      catch (ServiceAppException)
      {
        // ServiceAppExceptionは送出先へ返す
        throw;
      }
      catch (Exception e2)
      {
        // ServiceAppException以外の想定外の例外は、ServiceAppExceptionに変換して送出する。
        throw new ServiceAppException(Errorlevel.Error, ErrorCode.UNEXPECTED_ERROR, e2.Message, e2);
      }
      finally
      {
        // Pairs with the start entry on every exit path, including rethrown exceptions.
        LogWriterCS.Instance.WriteLog(LogLevel.Information, LogMessage.O114012);
      }
    }

    /// <summary>background image描画メソッド
    /// </summary>
    /// <remarks>リサイズ時等に呼ばれるイベント</remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
    {
      // Declared outside the try so the finally block can dispose whichever bitmap it ends up
      // holding, including the rotated copy.
      Bitmap img = null;

      try
      {
        // Without an image source nothing is drawn over the background.
        if (this._imageSource == null)
        {
          return;
        }

        // 描画先のGraphicsを得る
        Graphics g = e.Graphics;

        // 文字表示に対するアンチエイリアスの使用を指定する値
        g.TextRenderingHint = TextRenderingHint.AntiAlias;

        // 親クラスでのサムネイル要求におけるコンフリクト回避方法の呼出
        if (GetThumbnail() != null)
        {
          // サムネイル小画像の取得
          try
          {
            // Waits on the auto-reset event for the thumbnail size in use, so only one holder
            // copies that thumbnail at a time. The matching Set in finally releases it even if the
            // copy throws.
            if (ThumbnailBox._thumbnailSize == ThumbnailSizeEnum.Small)
            {
              _imageSource.ThumbnailSmallImageAutoReset.WaitOne();
            }
            else
            {
              _imageSource.ThumbnailLargeImageAutoReset.WaitOne();
            }

            // A private copy, so rotation and drawing do not touch the shared thumbnail once the
            // event has been released.
            img = new Bitmap(GetThumbnail());
          }
          catch
          {
            throw;
          }
          finally
          {
            if (ThumbnailBox._thumbnailSize == ThumbnailSizeEnum.Small)
            {
              _imageSource.ThumbnailSmallImageAutoReset.Set();
            }
            else
            {
              _imageSource.ThumbnailLargeImageAutoReset.Set();
            }
          }


          // Rotates only for a positive accumulated angle. The rotated copy replaces img and the
          // unrotated bitmap is disposed at once, leaving a single bitmap for the outer finally.
          if (_imageSource.AllRotation > 0d)
          {
            // 継続回転がある場合は回転する
            Bitmap angleOverImg = new Bitmap(img);
            imageController.Rotate(angleOverImg, _imageSource.AllRotation);

            // 切断する
            Bitmap dispImg = img;
            img = angleOverImg;
            if (dispImg != null)
            {
              dispImg.Dispose();
              dispImg = null;
            }
          }

          Rectangle rectReal = Rectangle.FromLTRB(0, 0, 0, 0);
          double adjScale = 0;

          // Fits the image into the small thumbnail size before centring.
          Size size = ImageUtility.CalcFitSize(ThumbnailBox._sizeThumbSmall, img.Size, true, ref adjScale);
          // Centres the fitted image in its box with integer halving; a 100x80 box and a 100x60
          // fitted size give offsets 0 and (80-60)/2 = 10.
          rectReal = new Rectangle(
            _rectThumbSmall.X + (_rectThumbSmall.Width - size.Width) / 2,
            _rectThumbSmall.Y + (_rectThumbSmall.Height - size.Height) / 2,
            size.Width,
            size.Height);

          // 玄紙texture
          g.DrawImage(ThumbnailBox.ThumbnailBoxParts[2], _rectPBtexture);

          // サムネイル小画像の描画
          g.DrawImage(
            img,
            rectReal,
            0,
            0,
            img.Width,
            img.Height,
            GraphicsUnit.Pixel);

          // ラベル「◯ページ目」
          using (var titleBrush = new SolidBrush(PBAssistBoxSetting.Default.title_FontColor))
          using (var titleFont = new Font(PBAssistBoxSetting.Default.title_FontName, PBAssistBoxSetting.Default.title_FontSize))
          {
            // Center alignment places the title horizontally centred on the configured point.
            g.DrawString(
            BookTilte,
            titleFont,
            titleBrush,
            PBAssistBoxSetting.Default.tittle_Location,
            new StringFormat() { Alignment = StringAlignment.Center });
          }
          // 写真枚数
          using (var countBrush = new SolidBrush(PBAssistBoxSetting.Default.txt_imageCount_FontColor))
          using (var countFont = new Font(PBAssistBoxSetting.Default.txt_imageCount_FontName, PBAssistBoxSetting.Default.txt_imageCount_FontSize))
          {
            // The count is drawn the same way, from ImageCountString, which reads the shared data
            // on each paint.
            g.DrawString(
             ImageCountString,
             countFont,
             countBrush,
             PBAssistBoxSetting.Default.txt_imageCount_Location,
             new StringFormat() { Alignment = StringAlignment.Center });
          }

          // PBアシスト印字
          g.DrawImage(ThumbnailBox.ThumbnailBoxParts[3], _rectTxtPbasist);

          // チェック状態表示
          if (_selector.PbAssistList[BookNumber - 1].IsSelected)
          {
            // Drawn last so it overlays the thumbnail; its size comes from ThumbnailBoxSetting
            // rather than from this box's settings.
            g.DrawImage(ThumbnailBox.ThumbnailBoxParts[1], new Rectangle(PBAssistBoxSetting.Default.ico_check_Location, ThumbnailBoxSetting.Default.bg_SmallImgCheck_Size));
          }
        }
      }
      finally
      {
        // Runs on every exit, including the early return, and frees either the copy or the rotated
        // bitmap.
        if (img != null)
        {
          img.Dispose();
          img = null;
        }
      }
    }


    /// <summary>PBAssistを選択するイベントハンドラ。<br/>
    /// 選択の変更を通知する。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void picBoxBackGround_MouseClick(object sender, MouseEventArgs e)
    {
      try
      {
        // Same gating and logging as the button click: the end entry in finally is written even
        // when CanOperation is false.
        LogWriterCS.Instance.WriteLog(LogLevel.Information, LogMessage.O114007);
        if (!CanOperation)
        {
          return;
        }
        // This handler changes no selection state itself; it only raises the event.
        if (PBAssistSelectChanged != null)
        {
          // PBアシストの選択変更を通知
          PBAssistSelectChanged(this, e);
        }
      }
      catch (ServiceAppException)
      {
        // ServiceAppExceptionは送出先へ返す
        throw;
      }
      catch (Exception e2)
      {
        // ServiceAppException以外の想定外の例外は、ServiceAppExceptionに変換して送出する。
        throw new ServiceAppException(Errorlevel.Error, ErrorCode.UNEXPECTED_ERROR, e2.Message, e2);
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(LogLevel.Information, LogMessage.O114008);
      }
    }
  }
}
