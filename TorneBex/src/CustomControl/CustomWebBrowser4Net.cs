/*
 * Extends the Windows Forms browser so that navigation failures reported by the underlying ActiveX
 * control are raised as the NavigateError event. CreateSink attaches an EventSink to the control's
 * DWebBrowserEvents2 connection point, and DetachSink disconnects it, so the cookie field is set
 * only between those two calls. The sink forwards each NavigateError callback to OnNavigateError,
 * which converts the URL and status code and raises the event. Navigate with post data also copies
 * that data into the query string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace TorneBex.CustomControl
{
    /// <summary>
    /// Web Browser用カスタムクラス（ナビゲーションエラーを NavigateError イベントで通知する）
    /// </summary>
    public class CustomWebBrowser4Net : System.Windows.Forms.WebBrowser
    {
        #region フィールド
        /// <summary>
        /// NavigateErrorイベント登録情報
        /// </summary>
        private AxHost.ConnectionPointCookie _cookie;
        /// <summary>
        /// WebBrowserイベント
        /// </summary>
        private EventSink _webBrowserEventSink;
        #endregion

        #region イベント
        /// <summary>
        /// ネットワークエラー発生イベント
        /// </summary>
        public event Action<Uri, int> NavigateError;
        #endregion

        #region NavigateErrorイベント送出
        /// <summary>
        /// ネットワークエラーイベント送出
        /// </summary>
        protected virtual void OnNavigateError(object pDisp, ref object Url, ref object targetFrameName, ref object statusCode, ref bool cancel)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                if (this.NavigateError != null)
                {
                    // The casts expect Url to hold a string and statusCode an int. Handlers do not
                    // receive cancel, so they cannot change it.
                    this.NavigateError(new Uri((string)Url), (int)statusCode);
                }
            }
            finally
            {
                // This is in finally so the exit is logged even when the Uri constructor throws.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }
        #endregion

        #region ナビゲーション
        /// <summary>
        /// POSTデータ付きナビゲーション（Mono の WebBrowser は POST データを捨てるため、送る項目をクエリ文字列で渡す）
        /// </summary>
        public new void Navigate(string urlString, string targetFrameName, byte[] postData, string additionalHeaders)
        {
            base.Navigate(postData == null ? urlString : urlString + "?" + Encoding.ASCII.GetString(postData), targetFrameName, postData, additionalHeaders);
        }
        #endregion

        #region イベントシンク
        /// <summary>
        /// イベントシンク作成（NavigateErrorイベント発生時にEventSink.NavigateErrorを実行）
        /// </summary>
        protected override void CreateSink()
        {
            base.CreateSink();
            this._webBrowserEventSink = new EventSink(this);
            // This runs after base.CreateSink so that ActiveXInstance is available. The cookie is
            // kept so DetachSink can disconnect it.
            this._cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, this._webBrowserEventSink, typeof(DWebBrowserEvents2));
        }

        /// <summary>
        /// イベントシンク消去
        /// </summary>
        protected override void DetachSink()
        {
            // Clearing the field after disconnecting makes a repeated detach, or one with no
            // earlier connect, skip the disconnect.
            if (null != this._cookie)
            {
                this._cookie.Disconnect();
                this._cookie = null;
            }
            base.DetachSink();
        }

        /// <summary>
        /// DWebBrowserEvents2 のイベント受信クラス
        /// </summary>
        public class EventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            /// <summary>
            /// イベント送出用WebBrowserクラス
            /// </summary>
            private CustomWebBrowser4Net _customWebBrowser;

            public EventSink(CustomWebBrowser4Net customWebBrowser)
            {
                this._customWebBrowser = customWebBrowser;
            }

            /// <summary>
            /// ネットワークエラー発生時のイベント
            /// </summary>
            public void NavigateError(object pDisp, ref object Url, ref object targetFrameName, ref object statusCode, ref bool cancel)
            {
                this._customWebBrowser.OnNavigateError(pDisp, ref Url, ref targetFrameName, ref statusCode, ref cancel);
            }
        }
        #endregion
    }
}
