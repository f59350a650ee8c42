/*
 * Drives an order-creation progress screen with a Flash animation and a progress indicator.
 * Activate prepares the order and market-log controllers and builds the failed market-log upload
 * list. It then starts a worker thread through ThreadCreateOrderController, whose page callbacks
 * and completion event are marshalled back to the UI thread to update the indicator. On
 * completion, success enables the footer's Next button, cancellation resets the order and returns
 * to the previous screen, and an exception is routed to per-error-code popups. The window's close
 * menu item is removed while the screen is active, and the window menu is reset again in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.YAHomePC.Controller;
using NorsaVex.Log;
using YearAlbum.Controller;
using YearAlbum.Model;
using YearAlbum.Utility;
using System.IO;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
  public class PageScreen1001 : PageScreenBase
  {

    #region コード属性情報
    [DllImport("USER32.DLL")]
    private static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

    [DllImport("USER32.DLL")]
    private static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);

    /// <summary>
    /// Win32 system-menu command ID for Close; with MF_BYCOMMAND, RemoveMenu treats the position
    /// argument as this command ID rather than an index.
    /// </summary>
    private const uint SC_CLOSE = 0xF060;
    private const uint MF_BYCOMMAND = 0x00000000;

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern int DrawMenuBar(IntPtr hWnd);

    #endregion

    #region コントロール
    private System.ComponentModel.IContainer components;
    private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
    private CreateOrderProgressIndicator progressIndicator;
    private CustomPictureBox picHeadTitle;
    #endregion

    #region 作業用変数
    private ThreadCreateOrderController _threadController;
    private OrderController4NetGlobal _orderController4NetGlobal;
    /// <summary>
    /// Set once by the cancel button and read on the UI thread when the worker completes; volatile
    /// so the read is not served from a stale cached value.
    /// </summary>
    private volatile bool _isCancelled;
    #endregion


    #region 公開プロパティ

    public override string ScreenID
    {
      // Fixed identifier returned for this screen.
      get { return "1001"; }
    }

    #endregion

    #region コンストラクタ

    public PageScreen1001()
    {
      this.InitializeComponent();
      // Dispose removes this handler with a new delegate instance; that works because delegate
      // equality compares target and method.
      this.progressIndicator.BtnCancelClick += new EventHandler(progressIndicator_BtnCancelClick);
    }
    #endregion

    #region コンポーネント デザイナーで生成されたコード

    /// <summary>
    /// Most positions and sizes come from PageScreen1001Setting. The Flash control's minimum and
    /// maximum sizes are set to its size so layout cannot resize it.
    /// </summary>
    private void InitializeComponent()
    {
      this.picHeadTitle = new CustomPictureBox();
      this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
      this.progressIndicator = new CreateOrderProgressIndicator();
      ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageScreen1001));
      this.SuspendLayout();
      // 
      // picHeadTitle
      // 
      this.picHeadTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.picHeadTitle.BackColor = System.Drawing.Color.Transparent;
      this.picHeadTitle.ImageLocation = PageScreen1001Setting.Default.img_HeaderTitle_ImagePath;
      this.picHeadTitle.Location = PageScreen1001Setting.Default.img_HeaderTitle_Location;
      this.picHeadTitle.Name = "picHeadTitle";
      this.picHeadTitle.Size = PageScreen1001Setting.Default.img_HeaderTitle_Size;
      this.picHeadTitle.TabIndex = 0;
      this.picHeadTitle.TabStop = false;
      this.picHeadTitle.WaitOnLoad = true;
      // 
      // axShockwaveFlash1
      // 
      this.axShockwaveFlash1.Anchor = PageScreen1001Setting.Default.pic_Animate_Anchor;
      this.axShockwaveFlash1.Enabled = true;
      this.axShockwaveFlash1.Location = PageScreen1001Setting.Default.pic_Animate_Location;
      this.axShockwaveFlash1.Name = "axShockwaveFlash1";
      this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
      this.axShockwaveFlash1.Size = PageScreen1001Setting.Default.pic_Animate_Size;
      this.axShockwaveFlash1.MinimumSize = PageScreen1001Setting.Default.pic_Animate_Size;
      this.axShockwaveFlash1.MaximumSize = PageScreen1001Setting.Default.pic_Animate_Size;
      this.axShockwaveFlash1.TabIndex = 4;
      // 
      // progressIndicator
      // 
      this.progressIndicator.Size = PageScreen1001Setting.Default.progressIndicator_Size;
      this.progressIndicator.Location = PageScreen1001Setting.Default.progressIndicator_Location;
      // 
      // PageScreen1001
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.picHeadTitle);
      this.Controls.Add(this.axShockwaveFlash1);
      this.Controls.Add(this.progressIndicator);
      this.Name = "PageScreen1001";
      this.Size = new System.Drawing.Size(1008, 646);
      this.BackColor = System.Drawing.Color.White;
      if (this.BackgroundImage != null)
      {
        this.BackgroundImage.Dispose();
        this.BackgroundImage = null;
      }
      ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    #region イベントハンドラ

    private void progressIndicator_BtnCancelClick(Object sender, EventArgs e)
    {
      // Makes repeated clicks harmless, so CancelOrderCreate is requested at most once per screen
      // instance.
      if (_isCancelled)
      {
        return;
      }
      _isCancelled = true;

      // Only the button is disabled here; the flag is acted on later in
      // CreateOrderThreadCompleted, after the worker finishes.
      this.progressIndicator.EnableCancelButton = false;
      _threadController.CancelOrderCreate();
    }
    #endregion

    #region 公開メソッド

    public override void Activate()
    {
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      // Entry and exit are logged around the body; the finally block writes the exit log even if a
      // step throws.
      try
      {
        base.Activate();
        this.axShockwaveFlash1.Quality = ServiceData.GetInstance().Config.FlashQuality;

        // Path.GetFullPath resolves the configured path against the current directory; when the
        // file is absent, no movie is loaded and the screen still continues.
        if (System.IO.File.Exists(Path.GetFullPath(PageScreen1001Setting.Default.pic_Animate_SwfPath)))
        {
          this.axShockwaveFlash1.LoadMovie(0, Path.GetFullPath(PageScreen1001Setting.Default.pic_Animate_SwfPath));
        }

        // ×ボタンを無効にする
        IntPtr hMenu = GetSystemMenu(MainForm.GetInstance().Handle, 0);
        // Removing SC_CLOSE takes Close out of the main window's system menu; DrawMenuBar then
        // redraws the menu bar.
        RemoveMenu(hMenu, SC_CLOSE, MF_BYCOMMAND);
        DrawMenuBar(MainForm.GetInstance().Handle);

        // The cast assumes the container's OrderController is an OrderController4NetGlobal; any
        // other type throws InvalidCastException.
        _orderController4NetGlobal = (OrderController4NetGlobal)(ControllerContainer.Instance().OrderController);
        //スレッドコントローラーで使用するのでメソッドが実行される前に必要な変数を初期化する必要がある
        _orderController4NetGlobal.Initilize();
        //アルバムのページ数に値が必要なので先にセットする
        _orderController4NetGlobal.SetBookID(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary);

        // Marketlog送信通知メソッドのセット
        DelegateCompleteUploadMarketLog dcum = new DelegateCompleteUploadMarketLog((List<String> failedMKLList) =>
        {
          // Runs with the list of market-log files that failed to upload and hands it to the
          // config controller to persist.
          YAConfigController config = ControllerContainer.Instance().ConfigController as YAConfigController;
          config.WriteMarketLogData(failedMKLList);
        });
        ControllerContainer.Instance().MarketLogController.DelegateCompleteUploadMarketLog = dcum;

        List<String> failedMKLPathList = new List<String>();
        // ToList copies the stored failed paths, so adding this album's log below does not add to
        // the list held in CommonData.
        failedMKLPathList = ServiceData.GetInstance().CommonData.FailedMarketLogPathList.ToList<String>();
        // Example: an IntermediateSavePath of C:\Work\A\save.dat gives C:\Work\A\Log\ML.xml.
        String failedMKLPath = (Path.GetDirectoryName(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IntermediateSavePath) + "\\Log\\ML.xml");
        failedMKLPathList.Add(failedMKLPath);
        ControllerContainer.Instance().MarketLogController.RetailerId = ServiceData.GetInstance().Config.RetailerID;
        ControllerContainer.Instance().MarketLogController.UploadMKLList = failedMKLPathList;

        // The indicator is initialised before the thread starts, so the first UpdateProgress
        // callback finds it already set up.
        this.InitProgress();

        _threadController = new ThreadCreateOrderController(UpdateProgress);
        // The completion handler is attached before StartProcess, so a fast-finishing thread
        // cannot raise ThreadCompleted before anyone is listening.
        _threadController.ThreadCompleted += CreateOrderThreadCompleted;
        _threadController.StartProcess();
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }
    #endregion

    #region プライベートメソッド

    private void InitProgress()
    {
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        // 最初のページ情報を取得し、進行状況インジケータを初期化する
        int pageNo = 1;//常に1から図面生成が始まる

        // パーセンテージを0～200の値に変換
        int percent = CalcProgressParcent(pageNo);

        // 0～200を0～100に変換(0-99)
        percent /= 2;

        // The indicator receives the order's PageNumber as the total and page 1 with the halved
        // percentage from CalcProgressParcent.
        this.progressIndicator.InitializeProgress(
          CommonData.GetInstance().OrderInfo.PageNumber,
          pageNo,
          percent);
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }

    /// <summary>
    /// Called by the worker thread for each page produced.
    /// </summary>
    private void UpdateProgress(Int32 pageNo, String filePath)
    {
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        if (this.InvokeRequired)
        {
          // Re-posts the same call asynchronously onto the UI thread and returns; the UI-thread
          // call then takes the normal path.
          this.BeginInvoke(new Action<Int32, String>(UpdateProgress), pageNo, filePath);
          return;
        }

        int percent = CalcProgressParcent(pageNo);

        // populage を見開き数で渡す
        int populage = ConvertDisplayPageNum(pageNo);

        // The indicator receives a spread-based page count, not the raw page number, together with
        // the scaled percentage.
        this.progressIndicator.UpdateProgress(populage, percent);
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }

    /// <summary>
    /// 図面出力のページ番号を見開きページ番号に変換する
    /// </summary>
    /// <param name="pageNo">対象ページ番号</param>
    /// <returns>見開きページ番号</returns>
    private int ConvertDisplayPageNum(int pageNo)
    {
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        // Trace with 20 pages: pageNo 0 or 1 gives 1, pageNo 5 gives (5-1)*2+1 = 9, pageNo 18
        // gives 35, pageNo 19 or 20 gives (20-2)*2 = 36, and 21 or a negative value logs an error
        // and also gives 36.
        int pageCount = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Count;


        // ページNoが0～ページ数の範囲外ならば例外ログを出力して 最大ページ数をリターンする
        if (0 > pageNo || pageNo > pageCount)
        {
          LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, string.Format("pageNum({0}) is out of range.", pageNo));
          return (pageCount - 2) * 2;
        }

        // "ページ番号1=>進捗率1" とする
        if (pageNo <= 1)
        {
          return 1;
        }

        // "ページ番号（empty２ページ除く）=>"  ページ番号+1"
        if (pageNo <= (pageCount - 2))
        {
          return (pageNo - 1) * 2 + 1;
        }

        // ページ番号が"最大ページ数-ページ数のために入れているempty２ページ" 以上なら "最大ページ数-2）ページ"
        return (pageCount - 2) * 2;
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }

    /// <summary>
    /// Scales the page position to a 0–100000 range using integer division. Example: page 1 of 20
    /// gives 1*100000/20 = 5000, which InitProgress halves to 2500. An empty PageBase makes the
    /// division throw DivideByZeroException.
    /// </summary>
    private Int32 CalcProgressParcent(Int32 currentPageNum)
    {
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        int pageCount = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Count;
        return currentPageNum * 100000 / pageCount;
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }

    /// <summary>
    /// 図面生成スレッド終了イベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CreateOrderThreadCompleted(object sender, ThreadCompleteEventArgs e)
    {
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        // The event arrives on the worker thread, so the handler re-invokes itself on the UI
        // thread with the same sender and arguments.
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new ThreadCompleteEventHandler<ThreadCompleteEventArgs>(CreateOrderThreadCompleted), sender, e);
          return;
        }

        // 予期しないエラーの場合
        if (null != e.OccuredException)
        {
          // An exception takes precedence over the cancel flag; a failed run is handled as an
          // error even if cancel was pressed.
          HandleServiceAppException(e.OccuredException);
          return;
        }

        // Normal finish: cancelling is no longer possible, and the user proceeds with the footer's
        // Next button. The cast assumes the current footer is a FooterScreen1001.
        if (false == _isCancelled)
        {
          // キャンセルボタンを無効化
          this.progressIndicator.EnableCancelButton = false;

          // 次へボタンを有効化
          (((MainForm)this.ParentForm).CurFooterScreen as FooterScreen1001).SetEnableNextButton(true);
        }
        else
        {
          // 編集時データリセットのメソッドを実行
          _orderController4NetGlobal.ResetCancelOrderCreate();
          // ページ割付画面に戻る
          GotoBack();
        }
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }

    /// <summary>
    /// サービスアプリケーション例外ハンドラ
    /// </summary>
    /// <param name="serviceAppException"></param>
    private void HandleServiceAppException(ServiceAppException serviceAppException)
    {
      // Three error codes each show popup E001 with their own message. If the user answers OK, the
      // order is stopped and deleted under a WaitCircle and the edit data is cleared. The first
      // two codes then return to the previous screen whatever the answer, and the file-size code
      // closes the application instead.
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        // CalendarSheetPreview作成に失敗
        if (ErrorCode.FailureCreateCalendarSheetPreview == serviceAppException.ErrorCode)
        {
          using (Popup popup = new Popup("E001"))
          {
            PopupE001 screen = popup.CurrentScreen as PopupE001;
            screen.ErrorMessage = PopupE001.ErrorMessageType.Error021;
            screen.Button = PopupE001.ButtonType.Ok;
            DialogResult result = popup.ShowDialog(this.ParentForm);
            if (result == DialogResult.OK)
            {
              Action action = this.StopOrder4Screen1001;
              WaitCircle waitCircle = new WaitCircle(action);
              waitCircle.Execute(this.ParentForm);

              // 編集時使用データクリアのメソッド呼び出し
              if (this._orderController4NetGlobal != null)
                this._orderController4NetGlobal.ClearDataInstance();
            }
          }
          GotoBack();
        }
        // データファイルの読み込みに失敗 
        else if (ErrorCode.FailureCreateOrderByDataFileNotFound == serviceAppException.ErrorCode)
        {
          using (Popup popup = new Popup("E001"))
          {
            PopupE001 screen = popup.CurrentScreen as PopupE001;
            screen.ErrorMessage = PopupE001.ErrorMessageType.Error030;
            screen.Button = PopupE001.ButtonType.Ok;
            DialogResult result = popup.ShowDialog(this.ParentForm);
            if (result == DialogResult.OK)
            {
              Action action = this.StopOrder4Screen1001;
              WaitCircle waitCircle = new WaitCircle(action);
              waitCircle.Execute(this.ParentForm);

              // 編集時使用データクリアのメソッド呼び出し
              if (this._orderController4NetGlobal != null)
                this._orderController4NetGlobal.ClearDataInstance();
            }
          }
          GotoBack();
        }
        // データファイルの容量の取得に失敗
        else if (ErrorCode.FailureCreateOrderByDataFileSize == serviceAppException.ErrorCode)
        {
          using (Popup popup = new Popup("E001"))
          {
            PopupE001 screen = popup.CurrentScreen as PopupE001;
            screen.ErrorMessage = PopupE001.ErrorMessageType.Error031;
            screen.Button = PopupE001.ButtonType.Ok;
            DialogResult result = popup.ShowDialog(this.ParentForm);
            if (result == DialogResult.OK)
            {
              Action action = this.StopOrder4Screen1001;
              WaitCircle waitCircle = new WaitCircle(action);
              waitCircle.Execute(this.ParentForm);

              // 編集時使用データクリアのメソッド呼び出し
              if (this._orderController4NetGlobal != null)
                this._orderController4NetGlobal.ClearDataInstance();
            }
          }
          // The close is skipped when the parent form is gone or already disposed.
          if (this.ParentForm != null && !this.ParentForm.IsDisposed)
          {
            // アプリケーションを終了する
            MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.Normal);
          }
        }
          // システムエラー
        else
        {
          // Unrecognised codes skip the popup: the order is stopped and cleared, and the same
          // exception is rethrown. The catch below passes it on unchanged.
          Action action = this.StopOrder4Screen1001;
          WaitCircle waitCircle = new WaitCircle(action);
          waitCircle.Execute(this.ParentForm);

          // 編集時使用データクリアのメソッド呼び出し
          if (this._orderController4NetGlobal != null)
            this._orderController4NetGlobal.ClearDataInstance();

          throw serviceAppException;
        }
      }
      catch (ServiceAppException)
      {
        throw;
      }
      catch (Exception ex)
      {
        // Any non-ServiceAppException raised while handling, such as from a popup or cast, is
        // logged as FATAL and wrapped as a Fatal ServiceAppException with NoErrorCode.
        String message = "HandleServiceAppException error";
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, ex.ToString());
        throw new ServiceAppException(
          Errorlevel.Fatal,
          ErrorCode.NoErrorCode,
          message,
          ex);
      }
      finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002); }
    }

    #endregion

    #region 制御メソッド

    /// <summary>
    /// 次画面へ遷移
    /// </summary>
    public override void GotoNext()
    {
      // Waits for the worker thread to stop while pumping messages, so the UI stays responsive
      // during the wait.
      if (null != this._threadController)
        this._threadController.RequestStopProcessAndWaitWithDoEvents();

      // IsCompleteEditがfalseの場合はtrueで保存する
      if (false == CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IsCompleteEdit)
        ControllerContainer.Instance().IntermediateController.SaveIsCompleteEdit(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary, true);

      // The completion flag is saved before StopOrder is called with the Setting exit code.
      StopOrder(ServiceFormBase.ExitCode.Setting);
    }

    /// <summary>
    /// Order中止（Screen1001）
    /// </summary>
    private void StopOrder4Screen1001()
    {
      // Passed to WaitCircle by HandleServiceAppException. The worker is stopped first, and only
      // then is the photobook order deleted.
      LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0001);
      try
      {
        if (null != this._threadController)
          this._threadController.RequestStopProcessAndWaitWithDoEvents();
        if (null != this._orderController4NetGlobal)
          this._orderController4NetGlobal.DeletePhotobookOrder();
      }
      catch (ServiceAppException)
      {
        throw;
      }
      catch (Exception ex)
      {
        String message = "StopOrder error.";
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, ex.ToString());
        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoErrorCode, message, ex);
      }
      finally
      {
        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.L0002);
      }
    }

    #endregion

    #region IDisposable メソッド

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      if (disposing)
      {
        // Unsubscribing keeps the indicator and the thread controller from calling back into a
        // disposed screen.
        this.progressIndicator.BtnCancelClick -= new EventHandler(this.progressIndicator_BtnCancelClick);

        if (null != this._threadController)
        {
          this._threadController.ThreadCompleted -= CreateOrderThreadCompleted;
          this._threadController.Dispose();
        }
      }

      // ×ボタンを有効にする
      IntPtr hMenu = GetSystemMenu(MainForm.GetInstance().Handle, 1);
      DrawMenuBar(MainForm.GetInstance().Handle);

      base.Dispose(disposing);
    }
    #endregion

  }
}
