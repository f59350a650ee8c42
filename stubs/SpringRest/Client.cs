// Stands in for Spring.Rest's WebClientHttpRequestFactory and RestTemplate: real HTTP through HttpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Net.Mime;
using System.Text;
using Spring.Http;

namespace Spring.Http.Client
{
    /// <summary>Makes HttpWebRequests with the given proxy and timeout (ms).</summary>
    public class WebClientHttpRequestFactory
    {
        public IWebProxy Proxy { get; set; }
        public int Timeout { get; set; } = -1;

        public HttpWebRequest CreateRequest(Uri uri, HttpMethod method)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method.ToString();
            request.Timeout = Timeout;
            if (Proxy != null)
            {
                request.Proxy = Proxy;
            }
            return request;
        }
    }
}

namespace Spring.Rest.Client
{
    using Spring.Http.Client;

    /// <summary>Sends a request and returns the response body as text; an HTTP error status throws.</summary>
    public class RestTemplate
    {
        public WebClientHttpRequestFactory RequestFactory { get; set; } = new WebClientHttpRequestFactory();

        public HttpResponseMessage<T> Exchange<T>(string url, HttpMethod method, HttpEntity requestEntity) where T : class
        {
            HttpWebRequest request = RequestFactory.CreateRequest(new Uri(url), method);
            foreach (string name in requestEntity.Headers)
            {
                string value = requestEntity.Headers[name];
                switch (name.ToLowerInvariant())
                {
                    case "content-type": request.ContentType = value; break;
                    case "user-agent": request.UserAgent = value; break;
                    case "content-length": request.ContentLength = long.Parse(value); break;
                    default: request.Headers[name] = value; break;
                }
            }
            // A body other than string or byte[] is not sent here, whereas Spring.Rest's
            // RestTemplate writes such bodies through its message converters.
            byte[] body = requestEntity.Body as byte[];
            if (requestEntity.Body is string text)
            {
                body = CharSet(request.ContentType).GetBytes(text);
            }
            if (body != null)
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), CharSet(response.ContentType)))
            {
                // Any T but string fails this cast, whereas Spring.Rest converts the body to T
                // with its message converters.
                return new HttpResponseMessage<T>((T)(object)reader.ReadToEnd(), response.StatusCode, response.StatusDescription);
            }
        }

        /// <summary>Charset of a Content-Type value; UTF-8 when it names none.</summary>
        private static Encoding CharSet(string contentType)
        {
            string charSet = string.IsNullOrEmpty(contentType) ? null : new ContentType(contentType).CharSet;
            return string.IsNullOrEmpty(charSet) ? Encoding.UTF8 : Encoding.GetEncoding(charSet);
        }
    }
}
