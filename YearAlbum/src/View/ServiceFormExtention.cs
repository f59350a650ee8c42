/*
 * Handles a request to close a screen: it may ask the user to confirm through an I001 popup,
 * registers a cancelled order when the calling form's TimeoutOrderCancel flag is set, and then
 * cancels the pending close. A Yes answer leads to ShowThankyouPopup, and so does a popup timeout
 * when a media controller exists and the media is still inserted. ShowThankyouPopup calls
 * StopOrderStart on the main form's current page and passes a popup-setup action to
 * ShowMediaEjectPopup. The flags ShowExitConfirmPopup, TimeoutExitCode, TimeoutOrderCancel and
 * AfterConfirmRestartTimer on the calling form decide each branch.
 */
using System;
using System.Windows.Forms;
using NorsaVex.Log;
using ServiceApp.Common;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using YearAlbum.Model;

namespace YearAlbum.View
{
    public static class ServiceFormExtention
    {
        /// <summary>
        /// 全ての画面での終了ボタンイベントハンドラ
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        /// <exception cref="ServiceApp.Common.Exception.ServiceAppException">終了処理に失敗した場合に発生する例外</exception>
        public static void ProcessExitConfirm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The MethodStart entry pairs with MethodEnd in the finally block, so both are logged
            // on every exit, including thrown exceptions.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodStart);

            try
            {
                ServiceFormBase serviceFormBase = sender as ServiceFormBase;
                if (serviceFormBase == null)
                {
                    // Thrown inside the try, so it reaches the general catch and leaves this
                    // method as a ServiceAppException.
                    throw new ArgumentException("sender is not ServiceFormBase");
                }

                if (serviceFormBase.ShowExitConfirmPopup)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Show process exit confirm popup.");
                    // The confirmation popup is told not to ask for exit confirmation itself,
                    // copies the calling form's timeout flags, and takes its timeout interval from
                    // OrderCancelTimeout.
                    using (var popup = new Popup("I001")
                    {
                        ShowExitConfirmPopup = false,
                        TimeoutExitCode = serviceFormBase.TimeoutExitCode,
                        TimeoutOrderCancel = serviceFormBase.TimeoutOrderCancel,
                        TimeOutInterval = ServiceData.GetInstance().Config.OrderCancelTimeout
                    })
                    {
                        var screen = (PopupI001)popup.CurrentScreen;
                        screen.Information = PopupI001.InformationType.Info037;
                        screen.Button = PopupI001.ButtonType.YesNo;
                        // The handler is attached to this popup instance only, and the using block
                        // disposes the popup once the answer is handled.
                        popup.TimeOutProcess += OnI001TimeOutProcess;

                        //親フォームを取得する。アクティブフォームがない場合は、MainFormを使用する。
                        var parentForm = Form.ActiveForm ?? MainForm.GetInstance();
                        // Blocks until the popup closes, either through a button or when the
                        // timeout handler closes the form that raised the timeout.
                        var dr = popup.ShowDialog(parentForm);

                        // After Yes the flow continues below, so order cancellation and e.Cancel
                        // are still handled; any other answer returns early.
                        if (dr == DialogResult.Yes)
                        {
                            ShowThankyouPopup(serviceFormBase, parentForm);
                        }
                        else
                        {
                            //タイムアウト監視を再開する(注文確定画面に戻ってきた場合のみ)
                            if (serviceFormBase.AfterConfirmRestartTimer)
                            {
                                serviceFormBase.StartTimeOutTimer();
                            }
                            // This early return leaves e.Cancel untouched and skips the order
                            // cancellation.
                            return;
                        }
                    }
                }

                // Reached when no confirmation was needed or the user chose Yes.
                if (serviceFormBase.TimeoutOrderCancel)
                {
                    // 中止注文の登録
                    ServiceData data = ServiceData.GetInstance();
                    // The order data and the spool path both come from the shared ServiceData
                    // instance.
                    ControllerContainer.Instance().OrderController.CancelOrder(
                        data.CommonData.BootData,
                        data.CommonData.OrderInfo,
                        data.CommonData.Config.OrderSpoolPath);
                }

                //「閉じるボタン」を無効にする
                e.Cancel = true;
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // Unexpected exceptions are wrapped with level and code cast from -1, and the
                // original is kept as the inner exception.
                throw new ServiceAppException((Errorlevel)(-1), (ErrorCode)(-1), ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:I001TimeOutProcess" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private static void OnI001TimeOutProcess(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // There is no catch here, so exceptions reach whatever raised TimeOutProcess; the
            // finally block only writes the end log.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodStart);
            try
            {
                var serviceFormBase = sender as ServiceFormBase;
                if (serviceFormBase == null)
                {
                    throw new ArgumentException("sender is not ServiceFormBase");
                }

                var fileListController = ServiceData.GetInstance().CommonData.ScreenData.FileListController;
                if (fileListController != null)
                {
                    //USB メモリが取り外されていない場合
                    if (!fileListController.IsMediaRemoved())
                    {
                        // The form that timed out is closed before the next popup opens, and its
                        // owner becomes that popup's parent.
                        var form = (Form)sender;
                        //親フォームを取得する。親フォームがない場合は、MainFormを使用する。
                        var parentForm = form.ParentForm ?? MainForm.GetInstance();
                        form.Close();
                        ShowThankyouPopup(serviceFormBase, parentForm);
                    }
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "ScreenData.FileListController is null.");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        private static void ShowThankyouPopup(ServiceFormBase sender, Form form)
        {
            // mainForm may be null, and StopOrderStart is called only when the current page is a
            // PageScreenBase.
            var mainForm = MainForm.GetInstance();
            var mainScreen = mainForm != null ? mainForm.CurPageScreen as PageScreenBase : null;
            if (mainForm != null && mainScreen != null)
            {
                mainScreen.StopOrderStart();
            }

            // The lambda copies the caller's exit and timeout settings, plus OrderCancelTimeout,
            // onto the popup it receives.
            ShowMediaEjectPopup(form, true, pp => {
                pp.ShowExitConfirmPopup = false;
                pp.TimeoutExitCode = sender.TimeoutExitCode;
                pp.TimeoutOrderCancel = sender.TimeoutOrderCancel;
                pp.TimeOutInterval = ServiceData.GetInstance().Config.OrderCancelTimeout;
              });
        }


        /// <summary>
        /// The process shows the eject usb popup.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="isEndApplication">if set to <c>true</c> [is end application].</param>
        public static void ShowMediaEjectPopup(this Form form, bool isEndApplication, Action<Popup> beforeShowDialogAction)
        {
            // Without a media controller the method returns at once.
            var fileListController = ServiceData.GetInstance().CommonData.ScreenData.FileListController;
            if (fileListController == null)
            {
                return;
            }

            //USB メモリが取り外された場合
            if (fileListController.IsMediaRemoved())
            {
                return;
            }

            //SDカード使用時は処理をスキップする
            if (fileListController is AndroidController)
            {
                return;
            }
        }
    }
}
