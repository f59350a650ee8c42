/*
 * A single shared client for the order and catalog REST service. Each public method builds a URL
 * by appending a relative template to m_serverUri and filling in its placeholders or query string.
 * It sends the request through DoRequest, which retries and checks the service status, and then
 * deserializes the JSON body into the method's response type. All calls share one RestTemplate and
 * one header set, m_httpEntity. That is why every method calls SetRestComm, or its upload variant,
 * before it sends anything: this restores the JSON Content-Type and drops any Content-Length left
 * behind by an earlier upload. Unexpected exceptions are wrapped in ZALTABEXRestCommException, and
 * service errors pass through unchanged.
 */
using Spring.Http.Client;
using Spring.Http;
using Spring.Rest.Client;
using System.Net;
using System.Web;
using System.IO;
using System;
using System.Runtime.Serialization.Json;
using RestComm.ZALTABEX.DataClass;
using RestComm;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace RestComm.ZALTABEX
{
    public class ZALTABEXRestComm : BaseRestComm
    {
        /// <summary>
        /// Pieces of the multipart body that UploadPreviewImage assembles by hand.
        /// CONTENT_DISPOSITION followed by the formatted FILE_DATA gives, for a.png:
        /// Content-Disposition: form-data; name="fileData"; filename="a.png".
        /// </summary>
        private const String HYPHEN = "--";
        private const String CONTENT_DISPOSITION = "Content-Disposition: form-data; name=\"";
        private const String FILE_DATA = "fileData\"; filename=\"{0}\"";
        private const String CONTENT_TYPE = "Content-Type: application/octet-stream";

        /// <summary>
        /// Relative paths. Templates ending in "?" get query parameters appended directly.
        /// {orderID}, {lineNumber} and {originatorUserID} are filled in by plain string Replace.
        /// </summary>
        private string URL_GET_RETAIL_CATALOG = @"catalogs/retail/?";
        private string URL_CREATE_ORDER = @"orders/?";
        private string URL_CREATE_ORDER_LINE = @"orders/{orderID}/lines";
        private string URL_DELETE_ORDER_LINE = @"orders/{orderID}/lines/{lineNumber}";
        private string URL_GET_ORDERS_BY_ORIGINATOR_USER_ID = @"orders/users/{originatorUserID}?";
        private string URL_UPLOAD_PREVIEW_IMAGE = @"orders/{orderID}/lines/{lineNumber}/PreviewImage?";
        private string URL_GET_ORDER = @"orders/{orderID}";

        /// <summary>
        /// Appears both in the multipart Content-Type header and in the body delimiters, so the two
        /// must match for the server to split the parts.
        /// </summary>
        private string BOUNDARY = "BOUND";

        /// <summary>
        /// Created once when the type is first used. With the private constructor, GetInstance
        /// always returns this same object.
        /// </summary>
        private static ZALTABEXRestComm m_restComm = new ZALTABEXRestComm();

        private ZALTABEXRestComm()
        {
            // The template gets no request factory here; SetRestComm installs one before each
            // request.
            m_restTemplate = new RestTemplate();
            m_webProxy = null;
        }

        public static ZALTABEXRestComm GetInstance()
        {
            return m_restComm;
        }

        /// <summary>
        /// Prepares the shared template and headers for a JSON request. Every call installs a fresh
        /// factory carrying the current proxy and the given timeout in milliseconds. The header set
        /// is created on first use. On later calls it is reset: Content-Type goes back to JSON, and
        /// the Content-Length added by UploadPreviewImage is removed, so a following GET or POST
        /// does not carry the upload's multipart type or length.
        /// </summary>
        private void SetRestComm(int timeout)
        {
            WebClientHttpRequestFactory factory = new WebClientHttpRequestFactory();
            factory.Proxy = (IWebProxy)m_webProxy;
            factory.Timeout = timeout;
            m_restTemplate.RequestFactory = factory;

            if (null == m_httpEntity)
            {
                HttpHeaders headers = new HttpHeaders();
                headers.Add("User-Agent", "Fiddler");
                headers.Add("Content-Type", "text/json; charset=UTF-8");
                m_httpEntity = new HttpEntity(headers);
            }
            else
            {
                m_httpEntity.Headers["Content-Type"] = "text/json; charset=UTF-8";
                m_httpEntity.Headers.Remove("Content-Length");
            }
        }

        /// <summary>
        /// Calls SetRestComm first so that Content-Length is cleared, then overrides Content-Type.
        /// Doing the steps in the other order would leave the JSON type in place.
        /// </summary>
        private void SetRestComm4UploadThumb(int timeout)
        {
            SetRestComm(timeout);
            m_httpEntity.Headers["Content-Type"] = "multipart/form-data; boundary=" + BOUNDARY;
        }

        /// <summary>
        /// Sends one request, with up to m_requestRetryCount attempts. After each exchange the body
        /// is parsed as StatusCheckResponseData. A status code other than 200 throws at once and is
        /// never retried. Any other failure, such as a network error or a body that cannot be
        /// parsed, is logged and retried after m_requestRetryInterval. On the last attempt it is
        /// wrapped and thrown instead. For example, with a count of 3, attempts 1 and 2 fail and
        /// sleep, and attempt 3 fails and throws.
        /// </summary>
        private HttpResponseMessage<string> DoRequest(string url, HttpMethod httpMethod, HttpEntity httpEntity)
        {
            // Placeholder with an empty body. It is returned as is only when the retry count is
            // zero or less, because then the loop never runs.
            HttpResponseMessage<string> response = new HttpResponseMessage<string>(string.Empty, HttpStatusCode.OK, string.Empty);
            for (int i = 1; i <= m_requestRetryCount; i++)
            {
                try
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, "Request start. [URL]" + url);
                    response = m_restTemplate.Exchange<string>(url, httpMethod, httpEntity);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, "Request end. [Response]" + response.Body);

                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(StatusCheckResponseData));
                    // The body string is turned into UTF-16 bytes, which the JSON serializer
                    // detects and reads. The same conversion is used by every public method when
                    // it reads the full response.
                    using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                    {
                        StatusCheckResponseData statusCheckResponseData = (StatusCheckResponseData)ser.ReadObject(ms);

                        // Only the status part is read here; callers parse the same body again
                        // into their own response type.
                        if (statusCheckResponseData.Status.Code != 200)
                        {
                            throw new ZALTABEXRestCommException(statusCheckResponseData.Status.Code, statusCheckResponseData.Status.Description);
                        }
                    }
                    // Success leaves the loop at once, skipping the sleep below.
                    break;
                }
                catch (ZALTABEXRestCommException)
                {
                    // Service-reported errors go straight to the caller without retry.
                    throw;
                }
                catch (Exception ex)
                {
                    if (i >= m_requestRetryCount)
                    {
                        throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
                    }
                    else
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, ex.ToString());
                    }
                }

                // Reached only after a failure on an attempt that is not the last one.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, "wait and retry..." + i.ToString());
                Thread.Sleep(m_requestRetryInterval);
            }

            return response;
        }

        #region public method

        /// <summary>
        /// Gets the retail catalog. Three optional filters are appended to the query only when
        /// non-empty. For example, ServiceLevelTypes "A" with the other two empty gives
        /// catalogs/retail/?serviceLevelTypes=A&amp; and with all three empty the URL ends in a
        /// bare "?".
        /// </summary>
        public GetRetailCatalogResponseData GetRetailCatalog(GetRetailCatalogParameters uriParameters)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            GetRetailCatalogResponseData responseData = new GetRetailCatalogResponseData();

            try
            {
                SetRestComm(m_requestTimeout);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_GET_RETAIL_CATALOG;
                if (!string.IsNullOrEmpty(uriParameters.ServiceLevelTypes))
                {
                    url += "serviceLevelTypes=" + uriParameters.ServiceLevelTypes + "&";
                }
                if (!string.IsNullOrEmpty(uriParameters.PriceTypes))
                {
                    url += "priceTypes=" + uriParameters.PriceTypes + "&";
                }
                if (!string.IsNullOrEmpty(uriParameters.Regions))
                {
                    url += "regions=" + uriParameters.Regions;
                }
                // The shared entity has headers but no body, which serves for a GET.
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.GET, m_httpEntity);

                // A second parse of the body that DoRequest already checked for status, this time
                // into the full response type.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(GetRetailCatalogResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (GetRetailCatalogResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                // Runs on both success and failure, so every start log line gets a matching end
                // line.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        /// <summary>
        /// Creates an order. The request object is serialized to UTF-8 JSON and posted, and the
        /// optional checkout flag is added to the query string.
        /// </summary>
        public CreateOrderResponseData CreateOrder(CreateOrderParameters uriParameters, CreateOrderRequestData createOrderRequestData)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            CreateOrderResponseData responseData = new CreateOrderResponseData();

            try
            {
                SetRestComm(m_requestTimeout);

                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(CreateOrderRequestData));
                string requestBody;
                using (MemoryStream ms = new MemoryStream())
                {
                    ser.WriteObject(ms, createOrderRequestData);
                    requestBody = Encoding.UTF8.GetString(ms.ToArray());
                }
                // Builds a new entity from the body plus the shared headers. SetRestComm must
                // already have run so that those headers say JSON and carry no stale
                // Content-Length.
                HttpEntity httpEntity = new HttpEntity(requestBody, m_httpEntity.Headers);

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, "[RequestData]" + requestBody);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_CREATE_ORDER;
                if (!string.IsNullOrEmpty(uriParameters.Checkout))
                {
                    // Added only when non-empty. Otherwise the URL ends in "orders/?".
                    url += "checkout=" + uriParameters.Checkout;
                }
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.POST, httpEntity);

                ser = new DataContractJsonSerializer(typeof(CreateOrderResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (CreateOrderResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        /// <summary>
        /// Adds a line to an existing order, posting the serialized request to the
        /// orders/{orderID}/lines path.
        /// </summary>
        public CreateOrderLineResponseData CreateOrderLine(CreateOrderLineParameters uriParameters, CreateOrderLineRequestData createOrderLineRequestData)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            CreateOrderLineResponseData responseData = new CreateOrderLineResponseData();

            try
            {
                // Checked before SetRestComm, so a rejected call leaves the shared template and
                // headers untouched. The exception is thrown inside the try, so the first catch
                // rethrows it unchanged and the end log still runs.
                if (string.IsNullOrEmpty(uriParameters.OrderID))
                {
                    throw new ZALTABEXRestCommException(4073, "Required uri parameters is null.");
                }

                SetRestComm(m_requestTimeout);

                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(CreateOrderLineRequestData));
                string requestBody;
                using (MemoryStream ms = new MemoryStream())
                {
                    ser.WriteObject(ms, createOrderLineRequestData);
                    requestBody = Encoding.UTF8.GetString(ms.ToArray());
                }
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, "[RequestData]" + requestBody);
                HttpEntity httpEntity = new HttpEntity(requestBody, m_httpEntity.Headers);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_CREATE_ORDER_LINE;
                url = url.Replace("{orderID}", uriParameters.OrderID);
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.POST, httpEntity);

                ser = new DataContractJsonSerializer(typeof(CreateOrderLineResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (CreateOrderLineResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        /// <summary>
        /// Deletes one order line. Both path values are required.
        /// </summary>
        public DeleteOrderLineResponseData DeleteOrderLine(DeleteOrderLineParameters uriParameters)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            DeleteOrderLineResponseData responseData = new DeleteOrderLineResponseData();

            try
            {
                // The getters of DeleteOrderLineParameters return the values stored after
                // StringExtension.UrlEncode, and those stored forms are what get substituted into
                // the path below.
                if (string.IsNullOrEmpty(uriParameters.OrderID) || string.IsNullOrEmpty(uriParameters.LineNumber))
                {
                    throw new ZALTABEXRestCommException(4073, "Required uri parameters is null.");
                }

                SetRestComm(m_requestTimeout);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_DELETE_ORDER_LINE;
                url = url.Replace("{orderID}", uriParameters.OrderID);
                url = url.Replace("{lineNumber}", uriParameters.LineNumber);
                // DELETE carries no body, so the shared header-only entity is sent as is.
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.DELETE, m_httpEntity);

                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(DeleteOrderLineResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (DeleteOrderLineResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        /// <summary>
        /// Lists orders for one originator user, with an optional status filter sent as
        /// statusFilter.
        /// </summary>
        public GetOrdersByOriginatorUserIDResponseData GetOrdersByOriginatorUserID(GetOrdersByOriginatorUserIDParameters uriParameters)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            GetOrdersByOriginatorUserIDResponseData responseData = new GetOrdersByOriginatorUserIDResponseData();

            try
            {
                if (string.IsNullOrEmpty(uriParameters.OriginatorUserID))
                {
                    throw new ZALTABEXRestCommException(4073, "Required uri parameters is null.");
                }

                SetRestComm(m_requestTimeout);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_GET_ORDERS_BY_ORIGINATOR_USER_ID;
                // The user ID goes into the path, and the filter follows the template's trailing
                // "?".
                url = url.Replace("{originatorUserID}", uriParameters.OriginatorUserID);
                if (!string.IsNullOrEmpty(uriParameters.FilterCodes))
                {
                    url += "statusFilter=" + uriParameters.FilterCodes;
                }
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.GET, m_httpEntity);

                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(GetOrdersByOriginatorUserIDResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (GetOrdersByOriginatorUserIDResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        /// <summary>
        /// Uploads a preview image for an order line. The file at UploadFilePath is decoded as an
        /// image, re-encoded as JPEG, and wrapped in a hand-built multipart/form-data body with one
        /// part named fileData. The request uses the separate upload timeout.
        /// </summary>
        public UploadPreviewImageResponseData UploadPreviewImage(UploadPreviewImageParameters uriParameters, string UploadFilePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            UploadPreviewImageResponseData responseData = new UploadPreviewImageResponseData();
            // Declared outside the try so the finally can dispose it if an exception occurs after
            // the image is loaded but before it is disposed below.
            System.Drawing.Image thumb = null;

            try
            {
                if (string.IsNullOrEmpty(uriParameters.OrderID) || string.IsNullOrEmpty(uriParameters.LineNumber))
                {
                    throw new ZALTABEXRestCommException(4073, "Required uri parameters is null.");
                }

                SetRestComm4UploadThumb(m_requestTimeoutForUpload);
                Encoding encoding = Encoding.GetEncoding("utf-8");

                StringBuilder sb = new StringBuilder(512);
                // Opening delimiter and part headers. With BOUNDARY "BOUND", a Windows newline and
                // file C:\img\a.png this is --BOUND, CRLF, the Content-Disposition line with
                // filename="a.png", CRLF, the Content-Type line, then a blank line before the
                // image bytes.
                sb.Append(HYPHEN).Append(BOUNDARY).Append(Environment.NewLine).Append(CONTENT_DISPOSITION).
                   Append(string.Format(FILE_DATA, Path.GetFileName(UploadFilePath))).Append(Environment.NewLine).
                   Append(CONTENT_TYPE).Append(Environment.NewLine).Append(Environment.NewLine);
                byte[] uploadRequestB = encoding.GetBytes(sb.ToString());

                byte[] uploadThumb;
                using (FileStream fs = File.OpenRead(UploadFilePath))
                {
                    // An image created from a stream needs that stream open for its whole
                    // lifetime, so the JPEG is saved before the using block closes the file.
                    thumb = System.Drawing.Image.FromStream(fs, false, false);

                    using (MemoryStream ms = new MemoryStream())
                    {
                        thumb.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        uploadThumb = ms.ToArray();
                    }
                    // Disposed and set to null here so the finally block does not dispose it a
                    // second time.
                    thumb.Dispose();
                    thumb = null;
                }

                // Clearing the builder reuses it for the closing delimiter, which is
                // CRLF--BOUND--CRLF, 13 bytes on Windows.
                sb.Length = 0;
                sb.Append(Environment.NewLine).Append(HYPHEN).Append(BOUNDARY).Append(HYPHEN).Append(Environment.NewLine);
                byte[] uploadRequestE = encoding.GetBytes(sb.ToString());

                // The size of byte is 1, so every multiplication by typeSize leaves the count
                // unchanged, and BlockCopy works in bytes. For example, a 120-byte header, a
                // 5000-byte image and a 13-byte trailer give a 5133-byte array, with copies at
                // offsets 0, 120 and 5120.
                int typeSize = Marshal.SizeOf(typeof(byte));
                int offset = 0;
                byte[] uploadData = new byte[uploadRequestB.Length + uploadThumb.Length + uploadRequestE.Length];
                Buffer.BlockCopy(uploadRequestB, 0, uploadData, offset, uploadRequestB.Length * typeSize);
                offset += uploadRequestB.Length * typeSize;
                Buffer.BlockCopy(uploadThumb, 0, uploadData, offset, uploadThumb.Length * typeSize);
                offset += uploadThumb.Length * typeSize;
                Buffer.BlockCopy(uploadRequestE, 0, uploadData, offset, uploadRequestE.Length * typeSize);

                // Added to the shared header set. The next SetRestComm call removes it, which
                // keeps the next Add from finding an existing entry.
                m_httpEntity.Headers.Add("Content-Length", (uploadData.Length * typeSize).ToString());

                HttpEntity postBody = new HttpEntity(uploadData, m_httpEntity.Headers);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_UPLOAD_PREVIEW_IMAGE;
                url = url.Replace("{orderID}", uriParameters.OrderID);
                url = url.Replace("{lineNumber}", uriParameters.LineNumber);
                // Optional query parameters are appended in a fixed order. Each one except id is
                // followed by "&".
                if (!string.IsNullOrEmpty(uriParameters.Offset))
                {
                    url += "offset=" + uriParameters.Offset + "&";
                }
                if (!string.IsNullOrEmpty(uriParameters.MakeFilePrivate))
                {
                    url += "private=" + uriParameters.MakeFilePrivate + "&";
                }
                if (!string.IsNullOrEmpty(uriParameters.ExpireInDays))
                {
                    url += "expireInDays=" + uriParameters.ExpireInDays + "&";
                }
                if (!string.IsNullOrEmpty(uriParameters.FileID))
                {
                    url += "id=" + uriParameters.FileID;
                }

                // On a retry, DoRequest resends the same byte array and headers.
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.POST, postBody);

                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(UploadPreviewImageResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (UploadPreviewImageResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                // Non-null only when an exception skipped the dispose inside the using block.
                if (null != thumb)
                {
                    thumb.Dispose();
                    thumb = null;
                }
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        /// <summary>
        /// Gets a single order by ID. The ID is checked, put into the path, and the response is
        /// parsed the same way as in the other methods.
        /// </summary>
        public GetOrderResponseData GetOrder(GetOrderParameters uriParameters)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommStart);

            GetOrderResponseData responseData = new GetOrderResponseData();

            try
            {
                if (string.IsNullOrEmpty(uriParameters.OrderID))
                {
                    throw new ZALTABEXRestCommException(4073, "Required uri parameters is null.");
                }

                SetRestComm(m_requestTimeout);

                string url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_GET_ORDER;
                url = url.Replace("{orderID}", uriParameters.OrderID);
                HttpResponseMessage<string> response = DoRequest(url, HttpMethod.GET, m_httpEntity);

                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(GetOrderResponseData));
                using (MemoryStream ms = new MemoryStream(UnicodeEncoding.Unicode.GetBytes(response.Body)))
                {
                    responseData = (GetOrderResponseData)ser.ReadObject(ms);
                }
            }
            catch (ZALTABEXRestCommException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ZALTABEXRestCommException("Unknown error occurred.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.RestCommEnd);
            }

            return responseData;
        }

        #endregion
    }
}
