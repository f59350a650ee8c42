// Stands in for Spring.Rest's Spring.Http types (entity, headers, method, media type, response) used by RestComm.
using System.Collections.Specialized;
using System.Net;

namespace Spring.Http
{
    /// <summary>HTTP methods.</summary>
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    /// <summary>Media type of a header value.</summary>
    public class MediaType
    {
        public static readonly MediaType MULTIPART_FORM_DATA = new MediaType("multipart/form-data");
        private readonly string _value;
        private MediaType(string value) { _value = value; }
        public override string ToString() { return _value; }
    }

    /// <summary>HTTP headers by name.</summary>
    public class HttpHeaders : NameValueCollection
    {
        public MediaType ContentType { set { this["Content-Type"] = value.ToString(); } }
    }

    /// <summary>Request headers and an optional body (string or byte[]).</summary>
    public class HttpEntity
    {
        public HttpEntity(HttpHeaders headers) : this(null, headers) { }
        public HttpEntity(object body, HttpHeaders headers) { Body = body; Headers = headers; }
        public object Body { get; private set; }
        public HttpHeaders Headers { get; private set; }
    }

    /// <summary>Response status and body.</summary>
    public class HttpResponseMessage<T>
    {
        public HttpResponseMessage(T body, HttpStatusCode statusCode, string statusDescription)
        {
            Body = body;
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }
        public T Body { get; private set; }
        public HttpStatusCode StatusCode { get; private set; }
        public string StatusDescription { get; private set; }
    }
}
