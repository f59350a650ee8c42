/*
 * Each test starts from a logged-in StorageCommService whose endpoint the constructor redirects to
 * a local HttpListener. A background thread answers each request by finding which key of _answers
 * names the SOAP operation in the request text, then wraps that key's body in a SOAP envelope.
 * Tests fill _answers before calling the service, then check how answers and faults become
 * StorageCommError values, image names, URLs, sizes and order. Dispose stops the listener, which
 * ends the serving thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using NorsaVex.MpbStorage;
using NorsaVex.MpbStorage.Model;
using Xunit;

namespace Tests.MpbStorage
{
    /// <summary>Reads through StorageCommService against a WIPE answered by an HttpListener on a free port of this machine,
    /// where the service's configuration (read from its .dll.config, which names the stand-in server's port) is pointed.</summary>
    public class StorageCommServiceTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _answers = new Dictionary<string, string>();
        private readonly StorageCommService _service = new StorageCommService();

        public StorageCommServiceTests()
        {
            // Port 0 lets the system pick a free loopback port; it is stopped at once so that
            // HttpListener can bind the same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string local = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // The private configuration object is changed in place, so the service's later calls
            // see the new endpoint.
            ConfigData config = (ConfigData)typeof(StorageCommService).GetField("_configData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_service);
            // Keeps the path of the configured endpoint but puts it under the local listener's
            // scheme, host and port.
            config.EndpoindAddress = new Uri(new Uri(local), new Uri(config.EndpoindAddress).AbsolutePath).ToString();
            _listener.Prefixes.Add(local);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // "S1" is also the sessionID that the soGetItemContent answer below carries.
            Assert.Equal(StorageCommError.Success, _service.Login(new UserInfo("user@example.com", "pw") { OperatorId = "DRAVONOR" }, new StorageInfo { ProxyInfo = new ProxyInfo() }, "S1"));
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = _listener.GetContext();
                    string request = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    // An operation is found as a prefixed or unprefixed opening tag followed by a
                    // space. First throws when no key matches, and the catch below then ends the
                    // loop, so later requests go unanswered.
                    string op = _answers.Keys.First(k => request.Contains(":" + k + " ") || request.Contains("<" + k + " "));
                    string body = _answers[op];
                    // A body holding a SOAP Fault is sent with status 500, anything else with 200.
                    ctx.Response.StatusCode = body.Contains("Fault>") ? 500 : 200;
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>");
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }

        private static string Response(string op, string result)
        {
            // Only the response element is in the types namespace; result and its children are
            // unqualified.
            return "<t:" + op + "Response xmlns:t=\"http://ips.iplabs.de/types\"><result>" + result + "</result></t:" + op + "Response>";
        }

        private static string Thumb(string size)
        {
            // Height and width are the length of size, so "s", "mm" and "lll" give 1, 2 and 3, and
            // each URL ends with its size string.
            return "<thumbnails><height>" + size.Length + "</height><url>http://127.0.0.1/" + size + "</url><width>" + size.Length + "</width></thumbnails>";
        }

        public void Dispose()
        {
            // Stop makes the blocked GetContext in Serve throw, which ends that thread.
            _listener.Stop();
            _listener.Close();
        }

        [Fact]
        public void ImageListNamesPhotosAndResolvesTheirRealUrls()
        {
            // I2 comes before I1 in the answer with sortIndex 2 and 1, so the expected order I1,
            // I2 shows sorting by sortIndex; "IMG_0001" has no extension and is expected back as
            // "IMG_0001.jpg".
            _answers["soGetItemContent"] = Response("soGetItemContent", "<errorCode>0</errorCode><items><itemId>I2</itemId><sortIndex>2</sortIndex>"
                + Thumb("s") + Thumb("mm") + Thumb("lll") + "<title>IMG_0002.JPG</title></items><items><itemId>I1</itemId><sortIndex>1</sortIndex>"
                + Thumb("s") + Thumb("mm") + Thumb("lll") + "<title>IMG_0001</title></items><sessionID>S1</sessionID>");
            // Hi-res entries are matched to items by itemId, not by position: I1 gets hi1 and
            // width 640.
            _answers["soGetHiResFileData"] = Response("soGetHiResFileData", "<errorCode>0</errorCode>"
                + "<hiResFiles><height>480</height><itemId>I1</itemId><url>http://127.0.0.1/hi1</url><width>640</width></hiResFiles>"
                + "<hiResFiles><height>600</height><itemId>I2</itemId><url>http://127.0.0.1/hi2</url><width>800</width></hiResFiles>");

            List<ImageInfo> images;
            Assert.Equal(StorageCommError.Success, _service.GetImageList(new StorageCommAlbumInfo { Id = "A1" }, out images));

            Assert.Equal(new[] { "IMG_0001.jpg", "IMG_0002.JPG" }, images.Select(x => x.Name));
            Assert.Equal(new[] { "http://127.0.0.1/hi1", "http://127.0.0.1/hi2" }, images.Select(x => x.URL));
            Assert.Equal(640, images[0].Width);
            StorageCommImageInfo first = (StorageCommImageInfo)images[0];
            // Thumbnails keep the order of the answer, and each is named after the item's title
            // with "_t.jpg".
            Assert.Equal(new[] { "http://127.0.0.1/s", "http://127.0.0.1/mm", "http://127.0.0.1/lll" }, first.ThumbnailList.Select(x => x.URL));
            Assert.Equal("IMG_0001_t.jpg", first.ThumbnailList[2].Name);
        }

        [Fact]
        public void AlbumFaultOfTheServiceBecomesNotFound()
        {
            _answers["soGetItemContent"] = "<s:Fault><faultcode>s:Server</faultcode><faultstring>no such item</faultstring></s:Fault>";

            List<ImageInfo> images;
            // A fault becomes NotFound, and images is still an empty list rather than null.
            Assert.Equal(StorageCommError.NotFound, _service.GetImageList(new StorageCommAlbumInfo { Id = "gone" }, out images));
            Assert.Empty(images);
        }

        [Fact]
        public void AlbumWithoutIdHasNoImagesAndAsksNothing()
        {
            // A fault answer stands ready, so Success means the service sent no request for an
            // album without Id.
            _answers["soGetItemContent"] = "<s:Fault><faultcode>s:Server</faultcode><faultstring>no such item</faultstring></s:Fault>";

            List<ImageInfo> images;
            Assert.Equal(StorageCommError.Success, _service.GetImageList(new StorageCommAlbumInfo { Id = null }, out images));
            Assert.Empty(images);
        }

        [Fact]
        public void LostSessionBecomesNetworkAuthErrorAndAllowsANewLogin()
        {
            // errorCode 5 with no items; GetAlbumList also goes through soGetItemContent.
            _answers["soGetItemContent"] = Response("soGetItemContent", "<errorCode>5</errorCode>");

            List<AlbumInfo> albums;
            Assert.Equal(StorageCommError.NetworkAuthError, _service.GetAlbumList(out albums));
            Assert.Empty(albums);
            // The session can be replaced with "S2" after the auth error.
            Assert.Equal(StorageCommError.Success, _service.Login(new UserInfo("user@example.com", "pw") { OperatorId = "DRAVONOR" }, new StorageInfo { ProxyInfo = new ProxyInfo() }, "S2"));
        }
    }
}
