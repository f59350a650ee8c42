/*
 * Runs photo book order creation as background work of ThreadControllerBase and reports the
 * outcome as a ThreadCompleteEventArgs instead of throwing. The constructor takes the container's
 * OrderController as an OrderController4NetGlobal and stores the page-completion callback.
 * DoProcess hands that callback to CreatePhotobookOrderData, and CancelOrderCreate forwards to the
 * same controller instance.
 */
using System;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.YAHomePC.Controller;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary>
	/// オーダファイル作成時のバッググラウンド処理を実施するクラス
	/// </summary>
	public class ThreadCreateOrderController : ThreadControllerBase<ThreadCompleteEventArgs>
	{
        #region [Private Field]
        private OrderController4NetGlobal _orderController;

        /// <summary>
        /// 作成したページのコールバック
        /// </summary>
        private Action<int, string> _composePageComplete;
        #endregion [Private Field]
        #region [Constructor]
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="composePageComplete"></param>
        public ThreadCreateOrderController(Action<int, string> composePageComplete)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            try
            {
                // The cast throws InvalidCastException at construction if the container holds an
                // OrderController of another type.
                _orderController = (OrderController4NetGlobal)ControllerContainer.Instance().OrderController;
                // Stored unchanged and passed to CreatePhotobookOrderData, which decides when it
                // is invoked with its int and string arguments.
                _composePageComplete = composePageComplete;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }
        #endregion [Constructor]
        #region [Protected Override Method]
        protected override ThreadCompleteEventArgs DoProcess()
		{
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            try
            {
                try
                {
                    _orderController.CreatePhotobookOrderData(_composePageComplete);
                }
                catch (ServiceAppException ex)
                {
                    // A ServiceAppException is passed through as is, keeping its level and code.
                    return new ThreadCompleteEventArgs(ex);
                }
                catch (Exception ex)
                {
                    // Any other exception is wrapped as CRITICAL INTERNAL_ERROR so the completion
                    // args always carry a ServiceAppException.
                    return new ThreadCompleteEventArgs(new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.INTERNAL_ERROR, "Exception occured ThreadCreateOrderController.DoProcess()", ex));
                }
                // The argument-less args signal success.
                return new ThreadCompleteEventArgs();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }
        #endregion [Protected Override Method]

        #region [Public Method]
        /// <summary>
        /// オーダ作成を中止する
        /// </summary>
        public void CancelOrderCreate()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            try
            {
                // Cancellation goes to the same controller instance whose CreatePhotobookOrderData
                // DoProcess calls.
                _orderController.CancelOrderCreate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }
        #endregion [Public Method]
    }
}
