/*
 * Draws preview pieces for a photo book and builds the tiled photo image for the front and title
 * pages. DrawBindingImage paints the binding strip centred on a given X, and
 * ExchangePageByImageOrder sorts the shared page list by photo selection order and renames the
 * middle-page previews in that order. BackGroundPreviewImage4CreateMaskAndEditImage overlays the
 * frames that come before a given frame order onto a background preview. SetTileLayoutImage calls
 * CreateBookInfomation4TileLayout to describe one tile page, then runs the lazily created layout
 * creator and compose engine and caches the composed result as a file. It loads that file into the
 * page's tile frame. Failures are rethrown as ServiceAppException, except ones that are already of
 * that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Utility;
using ServiceApplication.Layout;
using ServiceApplication.ComposeProcess;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Controller
{
  /// <summary>
  /// Process PhotoBook
  /// </summary>
  public partial class PhotoBookController
  {
    #region メソッド

    #region 背表紙画像を描画
    /// <summary>
    /// 背表紙画像を描画します。
    /// </summary>
    /// <param name="graphics">Graphics</param>
    /// <param name="photoBook">PhotoBook</param>
    /// <param name="selectdPage">選択されたページ</param>
    /// <param name="dispRect">Graphicsサイズ</param>
    /// <param name="centerX">選択ページX座標</param>
    private void DrawBindingImage(System.Drawing.Graphics graphics, PhotoBook photoBook, ServiceApp.Common.Data.Page page, System.Drawing.Rectangle dispRect, int centerX)
    {
      // A ServiceAppException passes through unchanged, so template errors keep
      // ErrorCode.Template. Any other exception, such as a failed Single lookup, is logged and
      // wrapped as a Fatal System error.
      try
      {
        LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);

        // Binding and product settings come from the shared template list singleton, not from the
        // photoBook argument.
        Binding binding = CommonData.GetInstance().TemplateList.Binding;
        ProductData productData = CommonData.GetInstance().TemplateList.ProductData;

        //綴じ設定なし場合、処理中止
        if (productData.PrintSide == PrintSide.None)
        {
          // With no print side there is no binding strip, so the graphics is left untouched.
          return;
        }

        //表紙幅を取得
        ServiceApp.Common.Data.Page frontPage = photoBook.PageBase.Single(x => x.Type == PageType.Front);

        //テンプレートの背幅を取得
        PageDesign frontPageDesign = photoBook.Design.PageDesignList.Single(x => x.FrontSpineWidth == frontPage.TypeOption && x.Type == PageType.Front);

        //BindingPreview情報を取得
        BindingPreview prev = binding.BindingPreviewList.Single(x => x.SpineWidth == frontPageDesign.FrontSpineWidth);

        // Each Single lookup above throws when it finds zero or several matches. The generic catch
        // turns that into the Fatal System error.
        string filePath = string.Empty;

        //設定された綴じ設定から、画像PATHを取得
        if (page.Type == PageType.Front)
        {
          // The front page uses the cover centre image, and every other page type uses the middle
          // centre image.
          filePath = prev.CoverCenterFilePath;
        }
        else
        {
          filePath = prev.MiddleCenterFilePath;
        }

        //ファイルPATHを確認
        if (string.IsNullOrEmpty(filePath))
        {
          // An empty path means the binding preview entry in the template has no image for this
          // case.
          string msg = "File path is null.";
          NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Fatal, msg);
          throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
        }

        //ファイル存在チェック
        if (!System.IO.File.Exists(filePath))
        {
          string msg = "File not found. [" + filePath + "]";
          NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Fatal, msg);
          throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
        }

        using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(filePath))
        {
          // The image keeps its own width and is stretched to the full display height. For
          // example, centerX 500 and a 40 px bitmap give centerDrawX 480.
          int centerDrawX = centerX - bitmap.Width / 2;

          // Subtracting dispRect.Left turns the X into graphics-local pixels. For example, 480
          // with Left 100 draws at X 380.
          System.Drawing.Rectangle destRect = new System.Drawing.Rectangle((int)centerDrawX - dispRect.Left, 0, bitmap.Width, dispRect.Height);
          System.Drawing.Rectangle srcRect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);

          graphics.DrawImage(bitmap, destRect, srcRect, System.Drawing.GraphicsUnit.Pixel);
        }

      }
      catch (ServiceAppException)
      {
        throw;
      }
      catch (ThreadAbortException)
      {
        // The abort is logged at Debug level and rethrown as is, without wrapping.
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, "Abort thread.");
        throw;
      }
      catch (System.Exception ex)
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
        // The original exception is kept as the inner exception.
        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to draw binding image.", ex);
      }
      finally
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
      }
    }
    #endregion

    #region ExchangePageByImageOrder
    /// <summary>
    /// レイアウトイメージページを、写真選択順にページを交換します。
    /// </summary>
    /// <param name="photoBook">PhotoBook</param>
    public void ExchangePageByImageOrder(List<ImageData> imageList)
    {
      try
      {
        LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);

        // The page list of the shared PhotoBook is sorted in place. imageList only supplies the
        // ordering.
        PageList<ServiceApp.Common.Data.Page> pageList = CommonData.GetInstance().PhotoBook.PageBase;

        // The front page sorts first. Every other page is ordered by the last index of its single
        // modifiable image in imageList. A page without such an image gets -1 from
        // LastIndexOf(null), unless imageList holds null, so it sorts before the pages with
        // photos. For example, with imageList [A, B, C], the page with A (0) precedes the page
        // with C (2). SingleOrDefault throws when a page has more than one qualifying frame.
        pageList.Sort((x, y) =>
          {
            ServiceApp.Common.Data.Frame xMiddlePageFrame = x.FrameList.SingleOrDefault(frame => frame.Type == FrameType.Image && frame.Modifiable && frame.ImageData != null);
            ServiceApp.Common.Data.ImageData ximageData = xMiddlePageFrame == null ? null : xMiddlePageFrame.ImageData;

            ServiceApp.Common.Data.Frame yMiddlePageFrame = y.FrameList.SingleOrDefault(frame => frame.Type == FrameType.Image && frame.Modifiable && frame.ImageData != null);
            ServiceApp.Common.Data.ImageData yimageData = yMiddlePageFrame == null ? null : yMiddlePageFrame.ImageData;

            if (x.Type == PageType.Front && y.Type == PageType.Front)
              return 0;
            else if (x.Type == PageType.Front)
              return -1;
            else if (y.Type == PageType.Front)
              return 1;

            int xOrder = imageList.LastIndexOf(ximageData);
            int yOrder = imageList.LastIndexOf(yimageData);

            return xOrder - yOrder;
          }
        );

        // Middle pages are numbered in their new sorted order. The first middle page's preview is
        // named from PREVIEW_FMT_MIDDLE with "0", the next with "1", and so on.
        int middleOrder = 0;

        foreach (ServiceApp.Common.Data.Page page in pageList)
        {
          if (page.Type == ServiceApp.Common.Data.PageType.Middle)
          {
            // Refreshes the fixed image paths of the page's selected design now that the page may
            // sit at a new position.
            ControllerContainer.Instance().TemplateController.UpdateUnmodifiableImageFilePath(CommonData.GetInstance().PhotoBook, page, page.SelectDesign);

            // Each middle page must have exactly one preview for OutputRegion.Both, or Single
            // throws and the error is wrapped.
            ServiceApp.Common.Data.PreviewInfo preview = page.PreviewInfo.Single(x => x.OutputRegion == ServiceApp.Common.Data.OutputRegion.Both);
            preview.FileName = string.Format(PREVIEW_FMT_MIDDLE, middleOrder.ToString());
            middleOrder++;
          }
        }
      }
      catch (ServiceAppException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
      }
      finally
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
      }
    }

    #endregion

    #region BackGroundPreviewImage4CreateMaskAndEditImage
    /// <summary>
    /// 登録済写真とテンプレート画像を合成した画像ファイルを作成する（マスク用）
    /// </summary>
    /// <param name="photoBook">フォトブック情報</param>
    /// <param name="page">ページ情報</param>
    /// <param name="currentO">現在選択されているフレームのオーダー</param>
    private System.Drawing.Bitmap BackGroundPreviewImage4CreateMaskAndEditImage(PhotoBook photoBook, ServiceApp.Common.Data.Page page, int currentFrameOrder)
    {
      // The bitmap from BackGroundPreviewImage is drawn on and returned undisposed, so the caller
      // owns it.
      System.Drawing.Bitmap image = BackGroundPreviewImage(photoBook, page);

      //画像フレームをイメージを添付
      using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image))
      {
        // On front and title pages, image frames up to and including currentFrameOrder are drawn
        // from CompImage. On any page, design parts strictly below currentFrameOrder are drawn.
        // For example, with order 3, image frames 1 to 3 and design parts 1 and 2 appear.
        foreach (Frame curFrame in page.FrameList)
        {
          try
          {
            // fromカスタム用に変更
            if (page.Type == PageType.Front || page.Type == PageType.Title)
            {
              if (curFrame.Type == FrameType.Image && curFrame.Order <= currentFrameOrder)
              {
                // Frame rectangles are scaled by PreviewImageScale into preview-image pixels
                // before drawing.
                System.Drawing.Rectangle destRect = ImageUtility.ScaleRectangle(curFrame.FrameRect, photoBook.SizeInfo.PreviewImageScale);
                graph.DrawImage(curFrame.CompImage, destRect.X, destRect.Y, destRect.Width, destRect.Height);
              }
            }

            // Fromカスタム時の処理は不要
            if (curFrame.Type != FrameType.DesignParts)
              continue;

            if (curFrame.Order >= currentFrameOrder)
              continue;

            System.Drawing.Rectangle destPartRect = ImageUtility.ScaleRectangle(curFrame.FrameRect, photoBook.SizeInfo.PreviewImageScale);
            graph.DrawImage(curFrame.DesignPartsData.ImageData, destPartRect.X, destPartRect.Y, destPartRect.Width, destPartRect.Height); ;
          }
          catch
          {
            // A frame that fails to draw only logs its Id at Info level, and the loop moves to the
            // next frame. The result then simply lacks that frame instead of failing as a whole.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, curFrame.Id.ToString());
          }
        }
      }
      return image;
    }
    #endregion

    #region TILE用Center頁画像情報をセットなす。
    /// <summary>
    /// TILE用Center頁画像情報をセットなす。
    /// </summary>
    /// <param name="pageType">画像情報設定したい頁の種類</param>
    /// <param name="haveMutexOwnership">Composeプロセスの同期用Mutexの所有権を持っているか</param>
    /// <returns>処理が成功したかどうかを示す真偽値（trueは処理成功）</returns>
    private bool SetTileLayoutImage(PhotoBook photobook, PageType pageType, bool composeFlg, bool haveMutexOwnership)
    {
      NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);

      // ret becomes true only at the end of the success path. The early returns deliver their own
      // values.
      bool ret;
      try
      {
        //異常系
        #region 引数のチェック
        if (photobook == null)
        {
          string msg = "Param is null. [photobook]";
          NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
          throw new ArgumentException(msg);
        }

        // Only the front and title pages carry a tile layout, so any other page type is rejected.
        if (!(pageType == PageType.Front || pageType == PageType.Title))
        {
          string msg = "Param is wrong. [pageType]";
          NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
          throw new ArgumentException(msg);
        }
        #endregion

        //タイルレイアウトのページを取得
        ServiceApp.Common.Data.Page targetPage = photobook.PageBase.SingleOrDefault(x => x.Type == pageType);
        // If the page has no tile frame, a clone of the tile frame from the selected template's
        // page with the same FilePath is added. Later calls then find it here.
        ServiceApp.Common.Data.Frame frame = targetPage.FrameList.SingleOrDefault(x => x.ImageLayout == ServiceApp.Common.Data.ImageLayoutMode.Tile);

        if (targetPage == null || frame == null)
        {
          List<ServiceApp.Common.Data.Page> pageList = CommonData.GetInstance().TemplateList.SelectedTemplate.PageList;
          ServiceApp.Common.Data.Page firstPage = pageList.FirstOrDefault(x => x.FilePath == targetPage.FilePath);
          ServiceApp.Common.Data.Frame tileFrame = firstPage.FrameList.SingleOrDefault(x => x.ImageLayout == ServiceApp.Common.Data.ImageLayoutMode.Tile);

          frame = (ServiceApp.Common.Data.Frame)tileFrame.Clone();
          targetPage.FrameList.Add(frame);
        }

        //ファイルパス
        string layoutFilePath = System.IO.Path.Combine(ComposeImageFolderPath, @"tile_" + pageType.ToString() + ".yaim");

        //登録写真取得
        List<ImageData> imageList = GetImageListInMiddlePage(photobook);

        //も＞口＞力が存在しない場合には写真なし画像を生成して終了
        if (imageList.Count == 0)
        {
          // Without any photos in the middle pages, no composing happens and the no-layout image
          // result is returned.
          return SetNoLayoutImage(photobook, pageType);
        }

        #region [EDMのみ] 既に出力済みのレイアウトが残っていない場合->写真に変更があった、もしくはレイアウトの生成に失敗していたとみなして再生成を行わせる
        // Even when the caller did not ask to compose, a missing cached file forces a new one to
        // be built.
        if (!composeFlg && !System.IO.File.Exists(layoutFilePath))
        {
          composeFlg = true;
        }
        #endregion

        if (composeFlg)
        {
          #region 既に出力済みのレイアウトが残っている場合->そのレイアウトを削除して再作成する
          // An existing file is deleted only when the page is flagged NeedCompose. Otherwise the
          // cached file is reused even though composeFlg is set.
          if (System.IO.File.Exists(layoutFilePath) && targetPage.NeedCompose)
          {
            IOController.DeleteFile(layoutFilePath);
          }
          #endregion

          #region レイアウトの生成に失敗している場合->レイアウトを生成する
          //レイアウトファイルが存在しない場合
          if (!System.IO.File.Exists(layoutFilePath))
          {
            // bookInfo is filled by CreateBookInfomation4TileLayout. A false result means no
            // photos, and the code falls back to the no-layout image.
            BookInformation bookInfo = new BookInformation();
            if (!CreateBookInfomation4TileLayout(photobook, targetPage, ref bookInfo))
            {
              return SetNoLayoutImage(photobook, pageType);
            }

            //もし doc と doc.composeEngが新規作成されていたなら、ここで初期化を行う
            if (this.layoutCreater == null || this.composeEng == null)
            {
              // The layout creator and compose engine are created once and kept in fields for
              // later calls. Both load from the SDK-C folder under the install path, and the
              // compose engine gets both assemblies.
              layoutCreater = new LayoutCreator();

              string installDir = System.IO.Path.Combine(CommonData.GetInstance().Config.InstallPath, "SDK-C");
              string layoutClient = System.IO.Path.Combine(installDir, "ffaipbp.dll");
              layoutCreater.Initialize(LogWriterCS.Instance, layoutClient);

              string composeEngine = System.IO.Path.Combine(installDir, "ffaipii.dll");
              string[] assemblies = new string[2] { layoutClient, composeEngine };
              this.composeEng = new ComposeEngine();
              this.composeEng.Initialize(LogWriterCS.Instance, assemblies);
            }

            // The compose list starts with the output folder. ComposeTileImage receives it by ref,
            // and its first entry afterwards is taken as the composed file that gets moved.
            layoutCreater.CreateLayout(LayoutType.ComposeLayout, bookInfo);
            List<String> composeImageGroupIDs = new List<string>();
            composeImageGroupIDs.Add(this.ComposeImageFolderPath);
            {
              bool boRet = this.ComposeTileImage(ref composeImageGroupIDs, bookInfo, haveMutexOwnership);

              if (!boRet)
              {
                // A compose failure returns false without throwing and without creating
                // layoutFilePath, so the next call tries again. haveMutexOwnership is passed on to
                // the compose step for its synchronisation.
                return false;
              }
            }

            // File.Move fails if the destination exists. The enclosing existence check means it
            // does not exist at this point.
            System.IO.File.Move(composeImageGroupIDs[0], layoutFilePath);

            if (pageType == PageType.Front)
            {
              // The random start index is reset only when the front tile has just been
              // regenerated.
              this.RandomStartIndex = 0;
            }
          }
          #endregion
        }

        // The file is read through a stream that is closed right after the bitmap is built, so
        // a copy that does not need the stream is handed to CreateImageData.
        System.IO.FileStream fs = new System.IO.FileStream(layoutFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
        System.Drawing.Bitmap d;
        using (System.Drawing.Bitmap source = new System.Drawing.Bitmap(fs))
        {
          d = new System.Drawing.Bitmap(source);
        }
        fs.Close();

        //作成したImageDataを設定
        CreateImageData(frame, layoutFilePath, d);
        // Points the frame's image data at the cached layout file so later steps read it from
        // there.
        frame.ImageData.FilePath = layoutFilePath;


        ret = true;
      }
      catch (ServiceAppException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
        // Unexpected errors are logged in full and wrapped as Fatal Unknown with the original as
        // the inner exception.
        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "SetTileLayoutImage error.", ex);
      }
      finally
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
      }

      // Reached only after the try block completes normally, where ret was set to true.
      return ret;

    }

    #endregion

    /// <summary>
    /// TILEページのレイアウトデータの作成情報を取得する
    /// </summary>
    /// <param name="photoBook">フォトブック情報</param>
    /// <param name="targetPage">対象ページ</param>
    /// <param name="bookInfo">レイアウトデータ</param>
    /// <returns>処理が成功したかどうかを示す真偽値</returns>
    private bool CreateBookInfomation4TileLayout(PhotoBook photobook, ServiceApp.Common.Data.Page targetPage, ref BookInformation bookInfo)
    {
      // Builds one compose Page with the tile frame's size and margins and one layer per
      // middle-page photo, then stores it as the only page of bookInfo.
      try
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);

        if (photobook == null)
          throw new ArgumentNullException("photobook");

        if (targetPage == null)
          throw new ArgumentNullException("targetPage");

        // If there are no photos, false is returned and bookInfo is left unchanged.
        List<ImageData> imageList = GetImageListInMiddlePage(photobook);

        if (imageList.Count == 0)
          return false;

        List<ServiceApplication.SchemaClasses.Compose.Page> pageList = new List<ServiceApplication.SchemaClasses.Compose.Page>();

        // The caller adds a tile frame to the page before calling, so one is expected here.
        ServiceApp.Common.Data.Frame frame = targetPage.FrameList.SingleOrDefault(x => x.ImageLayout == ServiceApp.Common.Data.ImageLayoutMode.Tile);

        //テンプレート情報を取得
        double wide = (double)frame.FrameRect.Width;
        // The tile frame's rectangle size becomes the page's base width and height. The margins
        // and spacing below are passed as strings.
        double height = (double)frame.FrameRect.Height;

        ServiceApplication.SchemaClasses.Compose.Page newPage = new ServiceApplication.SchemaClasses.Compose.Page();
        newPage.BaseWidth = wide;
        newPage.BaseHeight = height;
        newPage.SetPageProperty("TopMargin", null, frame.TopMargin.ToString());
        newPage.SetPageProperty("BottomMargin", null, frame.BottomMargin.ToString());
        newPage.SetPageProperty("HorizontalMargin", null, frame.SpaceWidth.ToString());
        newPage.SetPageProperty("VerticalMargin", null, frame.SpaceHeight.ToString());
        newPage.SetPageProperty("OddLeftMargin", null, frame.OddLeftMargin.ToString());
        newPage.SetPageProperty("EvenLeftMargin", null, frame.EvenLeftMargin.ToString());
        newPage.SetPageProperty("Column", null, frame.TileRow.ToString());

        //データ設定
        List<ServiceApplication.SchemaClasses.Compose.Layer> layerList = new List<ServiceApplication.SchemaClasses.Compose.Layer>();

        foreach (ImageData imageData in imageList)
        {
          ServiceApplication.SchemaClasses.Compose.Layer layer = new ServiceApplication.SchemaClasses.Compose.Layer();
          layer.ImageProperties = new ServiceApplication.SchemaClasses.Compose.ImageProperties();

          // A photo marked NoImage is replaced by the missing-image file as a Decoration layer, so
          // it still fills its slot in the tile.
          if (imageData.NoImage)
          {
            layer.ImageProperties.Image = _strMissingImagePath;
            layer.Type = ServiceApplication.SchemaClasses.Core.LayerType.Decoration;
          }
          else
          {
            layer.ImageProperties.Image = imageData.CurFilePath;
            // The combined rotation is inverted for the compose engine. For example, 90 becomes
            // 270, and 0 becomes 360 % 360 = 0.
            layer.ImageProperties.Rotation = (360 - (int)imageData.IORotationPlusAllImageRotation) % 360;
            layer.Type = ServiceApplication.SchemaClasses.Core.LayerType.NormalImage;
          }
          (layer.ImageProperties as ServiceApplication.SchemaClasses.Compose.ImageProperties).ReadFast = true;
          // Layers follow imageList order, so the tile shows photos in middle-page order.
          layerList.Add(layer);
        }

        newPage.Layers = layerList.ToArray();

        pageList.Add(newPage);

        // Any pages already in bookInfo are replaced by this single page.
        bookInfo.Pages = pageList.ToArray();

        return true;
      }
      catch (ServiceAppException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
        // Errors other than ServiceAppException are logged and wrapped as Fatal Unknown, so
        // callers see only ServiceAppException.
        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "CreateBookInfomation4TileLayout error.", ex);
      }
      finally
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
      }
    }

    #endregion
  }
}
