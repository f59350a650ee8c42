/*
 * Runs the GPBOH and ZALTABEX REST clients against JsonServer, a loopback HttpListener that
 * answers every request with one fixed JSON reply and logs each request as one line. Each test
 * points a client at the server's URI and calls one API method. It then checks the parsed reply
 * and the exact request line: method, path and encoded query, user agent, Authorization header,
 * content type and body. The error tests check that a nonzero errorCode, or a status other than
 * 200, becomes the client's exception with that code after exactly one request.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RestComm.GPBOH;
using RestComm.GPBOH.DataClass;
using RestComm.ZALTABEX;
using RestComm.ZALTABEX.DataClass;
using Xunit;

namespace Tests.RestComm
{
    /// <summary>Answers each request on 127.0.0.1 with the given JSON and records what it received.</summary>
    internal sealed class JsonServer : System.IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// The serving thread fills this list and the tests read it, so each Add is made under a
        /// lock on the list.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        public readonly string Uri;

        static JsonServer()
        {
            // Mono's listener and web requests finish on pool threads, which the tests running alongside may hold.
            ThreadPool.SetMinThreads(32, 32);
        }

        public JsonServer(string answer)
        {
            // Binding a TcpListener to port 0 lets the system pick a free port, which is then
            // released and handed to the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Uri = "http://127.0.0.1:" + port + "/api";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once Dispose closes the listener, and that ends the loop
                    // and the thread.
                    try { ctx = _listener.GetContext(); } catch { return; }
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (Requests)
                    {
                        // Each request becomes one line with its fields joined by single spaces. A
                        // missing header adds an empty string, so two spaces end up side by side.
                        Requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " " + ctx.Request.UserAgent + " " + ctx.Request.Headers["Authorization"] + " " + ctx.Request.ContentType + " " + body);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    public class RestCommTests
    {
        private static LoginParameters Login(string mail)
        {
            // The space and the ampersand in the password test query encoding, and so does the at
            // sign in each mail address.
            return new LoginParameters { mailAddress = mail, password = "p w&x", tableNo = "1", apiKey = "K", clientName = "YA", clientVersion = "2.0" };
        }

        [Fact]
        public void GpbohLoginSendsTheEncodedQueryAndReadsTheAnswer()
        {
            using (var server = new JsonServer("{\"errorCode\":0}"))
            {
                var comm = GPBOHRestComm.GetInstance();
                comm.SetServerAddress(server.Uri);
                comm.SetAPIKey("KEY1");
                LoginResponseData data = comm.Login(Login("a@b.jp"));
                Assert.Equal(0, data.errorCode);
                // In the query the at sign becomes %40, the space becomes + and the ampersand
                // becomes %26. The API key set above arrives as the Authorization header.
                Assert.Equal(new[] { "GET /api/login?mailAddress=a%40b.jp&password=p+w%26x&tableNo=1&apiKey=K&clientName=YA&clientVersion=2.0 Fiddler Dravonor APIKey=KEY1 text/json; charset=UTF-8 " }, server.Requests);
            }
        }

        [Fact]
        public void GpbohErrorCodeIsThrownWithoutRetry()
        {
            using (var server = new JsonServer("{\"errorCode\":12}"))
            {
                var comm = GPBOHRestComm.GetInstance();
                // Even with a trailing slash on the address, the call must still make one request
                // and fail with the server's code.
                comm.SetServerAddress(server.Uri + "/");
                var e = Assert.Throws<GPBOHRestCommException>(() => comm.Login(Login("c@d.jp")));
                Assert.Equal(12, e.ErrorCode);
                // One recorded request shows that the error code is not retried.
                Assert.Single(server.Requests);
            }
        }

        [Fact]
        public void ZaltabexCreateOrderPostsJsonAndReadsTheOrder()
        {
            using (var server = new JsonServer("{\"Data\":{\"OrderID\":\"O-77\",\"OrderTotal\":{\"OrderAmount\":12.34}},\"Status\":{\"Code\":200,\"Description\":\"OK\"}}"))
            {
                var comm = ZALTABEXRestComm.GetInstance();
                comm.SetServerAddress(server.Uri);
                // The space in Checkout appears as + in the query.
                var parameters = new CreateOrderParameters { Checkout = "yes no" };
                CreateOrderResponseData data = comm.CreateOrder(parameters, new CreateOrderRequestData());
                Assert.Equal("O-77", data.Data.OrderID);
                Assert.Equal(12.34m, data.Data.OrderTotal.OrderAmount);
                // This test sets no API key on this client, so the Authorization field is empty.
                // The empty request object is sent as {}.
                Assert.Equal(new[] { "POST /api/orders/?checkout=yes+no Fiddler  text/json; charset=UTF-8 {}" }, server.Requests);
            }
        }

        [Fact]
        public void ZaltabexStatusOtherThan200IsThrownWithItsCode()
        {
            using (var server = new JsonServer("{\"Status\":{\"Code\":4001,\"Description\":\"no such order\"}}"))
            {
                var comm = ZALTABEXRestComm.GetInstance();
                comm.SetServerAddress(server.Uri);
                var e = Assert.Throws<ZALTABEXRestCommException>(() => comm.GetOrder(new GetOrderParameters { OrderID = "O-1" }));
                Assert.Equal(4001, e.ErrorCode);
                // The status description becomes the exception message.
                Assert.Equal("no such order", e.Message);
                Assert.Single(server.Requests);
            }
        }
    }
}
