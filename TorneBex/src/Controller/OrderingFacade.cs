/*
 * Talks to the two REST services. Initialize copies endpoint, API key, proxy, timeout and retry
 * settings from CommonData into each client singleton. Login signs in to GPBOH with the MyPhotoBox
 * account. Order creates an order on ZALTABEX and stores its ID and first line number in
 * OrderIntegrator. Initialize has to run before the other two. Client exceptions from either
 * service are logged and rethrown as ServiceAppException with an error code.
 */
using System;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using RestComm;
using RestComm.GPBOH;
using RestComm.GPBOH.DataClass;
using RestComm.ZALTABEX;
using RestComm.ZALTABEX.DataClass;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace TorneBex.Controller
{
    /// <summary>
    /// 注文窓口（GPBOH へのログインと ZALTABEX への注文作成）
    /// </summary>
    public class OrderingFacade
    {
        private static readonly OrderingFacade _instance = new OrderingFacade();

        public static OrderingFacade Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 接続先・APIキー・プロキシ・タイムアウトを設定する（レジストリ読込後に呼ぶ）
        /// </summary>
        public void Initialize()
        {
            MyPhotoBox box = CommonData.GetInstance().MyPhotoBox;
            Setup(GPBOHRestComm.GetInstance(), box.EndpointAddressGPboh, box.TimeoutGPboh);
            Setup(ZALTABEXRestComm.GetInstance(), box.EndpointAddressZaltabex, box.TimeoutZaltabex);
        }

        /// <summary>
        /// Shared by both services: the API key, proxy and retry values always come from
        /// CommonData, while the endpoint and the timeout in seconds are passed in for each
        /// service.
        /// </summary>
        private static void Setup(BaseRestComm comm, string endpoint, int timeoutSec)
        {
            MyPhotoBox box = CommonData.GetInstance().MyPhotoBox;
            ProxyInfo proxy = CommonData.GetInstance().Proxy;
            comm.SetServerAddress(endpoint);
            comm.SetAPIKey(box.APIKey);
            // The proxy is applied only when proxy info exists and is enabled; otherwise SetProxy
            // is never called.
            if (proxy != null && proxy.Use)
            {
                comm.SetProxy(proxy.Address, proxy.Port, proxy.Account, proxy.Password);
            }
            // The setting is in seconds and RequestTimeout takes milliseconds, so 30 becomes
            // 30000. Zero or a negative value leaves RequestTimeout unchanged.
            if (timeoutSec > 0)
            {
                comm.RequestTimeout = timeoutSec * 1000;
            }
            // The interval is copied only together with a positive count. With a count of 0,
            // neither retry value is touched, even if an interval is configured.
            if (box.RetryCount > 0)
            {
                comm.RequestRetryCount = box.RetryCount;
                comm.RequestRetryInterval = box.RetryInterval;
            }
        }

        /// <summary>
        /// MyPhotoBox のアカウントで GPBOH にログインする（パスワードは注文連携用に符号化して送る）
        /// </summary>
        public void Login()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            try
            {
                MyPhotoBox box = CommonData.GetInstance().MyPhotoBox;
                string encPassword, tableNo;
                // A null password is encoded as an empty string. Encrypt4Order returns both the
                // encoded password and a tableNo, and both are sent in the login request.
                new CryptCodeController().Encrypt4Order(box.PassWord ?? string.Empty, out encPassword, out tableNo);
                GPBOHRestComm.GetInstance().Login(new LoginParameters
                {
                    mailAddress = box.UserId,
                    password = encPassword,
                    tableNo = tableNo,
                    apiKey = box.APIKey,
                    clientName = box.ClientName,
                    clientVersion = box.ClientVersion,
                });
                // Set only after Login returns without throwing, so a failed login leaves IsLogin
                // unchanged.
                CommonData.GetInstance().ScreenData.IsLogin = true;
            }
            catch (GPBOHRestCommException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // 通信できなかった場合と、APIがログインを拒否した場合を分ける
                throw new ServiceAppException(Errorlevel.ERROR,
                    ex.InnerException != null ? ErrorCode.ERRORCODE_NETWORK_FAIL_URL : ErrorCode.ERRORCODE_NETWORK_ILLEGAL_LOGIN,
                    "Login failed.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// ZALTABEX に注文を作成し、注文IDと明細番号を OrderIntegrator に持たせる
        /// </summary>
        public void Order()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            try
            {
                // Both request objects are sent with their default values.
                CreateOrderResponseData response = ZALTABEXRestComm.GetInstance().CreateOrder(new CreateOrderParameters(), new CreateOrderRequestData());
                // An order ID is stored only when it comes with at least one line. Otherwise this
                // throws, and OrderIntegrator keeps whatever it held before.
                if (response.Data == null || string.IsNullOrEmpty(response.Data.OrderID)
                    || response.Data.LineInfoCollection == null || response.Data.LineInfoCollection.Count == 0)
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.ERRORCODE_RESPONSE, "CreateOrder returned no order line.");
                }
                // Only the first line's number is kept, converted to a string; any further lines
                // in the response are ignored.
                OrderIntegrator.Instance.SetCurrent(response.Data.OrderID, response.Data.LineInfoCollection[0].LineNumber.ToString());
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("Order created. OrderID:{0} LineNumber:{1}",
                    OrderIntegrator.Instance.CurrentOrderID, OrderIntegrator.Instance.CurrentLineNumber));
            }
            catch (ZALTABEXRestCommException ex)
            {
                // The full client exception is logged, then wrapped as a server error that keeps
                // it as the inner exception.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.ERRORCODE_SERVER, "CreateOrder failed.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }
    }
}
