// Stands in for the web services the programs call, on http://127.0.0.1:<port> only: the MyPhotoBox
// storage "WIPE" (SOAP 1.1) with the photo files it hands out, and the photo-book order helper with its
// uploads and order site, and TorneBex's web-order and version-update services.
//
// Endpoints (client setting that names it -> what this server answers):
//   NorsaVexMpbStorage.dll.config "EndpoindAddress" = http://127.0.0.1:8731/wipe
//       -> POST /wipe: startSession, login, closeSession, soGetItemContent (album tree / album photos),
//          soGetHiResFileData, soGetItemData (META_DATA). Called by ServiceAppCommon's StorageCommController.GetMpbData
//          (YearAlbum screens 0320 and YATreeView).
//   thumbnail, album-top and hi-res URLs handed out by /wipe
//       -> GET /photo/<album>[/<photo>]?size=ss|sm|vga|or (JPEG; "or" = the file's own bytes).
//   TorneBex registry Storage "EndpointAddressGPboh" = http://127.0.0.1:8731/gpboh/ -> GET /gpboh/login (refused: see
//       WebOrder.cs); "EndpointAddressZaltabex" = http://127.0.0.1:8731/zaltabex/ -> POST /zaltabex/orders/ (new order);
//       "OrderSplitUploadAddress" / "OrderSplitUploadCompletionAddress" = http://127.0.0.1:8731/gpboh/splitUpload,
//       /gpboh/splitUploadCompletion -> POST (multipart): each piece stored, then joined into the ZIP; called by TorneBex's 1215.
//   "EndpointAddressGSpweb" = http://127.0.0.1:8731/gspweb/order/sessionEntry -> GET or POST /gspweb/order/<screen>:
//       the order site of screen 1215, from sessionEntry on to the cart entry page and the pages 1215 acts on.
//   update client stand-in VupCommWrapper, environment VUPCOMM_SERVER = http://127.0.0.1:8731/vup
//       -> GET /vup/installer: the installer version offered (<data>/installer-version.txt).
//   YearAlbum registry Storage\IPS "OrderIFEndpointAddress" = http://127.0.0.1:8731/pboh
//       -> POST /pboh: loadProperty (login), getBookEditAndHistoryList, getCartItemList, getBookStatus,
//          deleteCartItems, getNewBookID, addCartItem. Called by ServiceAppCommon's OrderIFController (YearAlbum screens 0112,
//          0114, 0902, 1215 and login popup 0201).
//   "OrderIFUploadAddress" / "OrderIFUploadThumbnailAddress" = http://127.0.0.1:8731/pboh/upload, /pboh/thumbnail
//       -> POST (multipart: sessionId, bookId, file): the file is stored under uploads/<bookId>/.
//   history thumbnail and intermediate-data URLs handed out by /pboh -> GET /books/<bookID>/{Front.jpg,album.yad}.
//   "SpwebEndpointAddress" / "SpwebPreviewEndpointAddress" = http://127.0.0.1:8731/spweb/OrderTop, /spweb/Order
//       -> GET or POST /spweb/<screen>: a plain HTML page named as the screen the clients look for.
//   YearAlbum registry URL "About", "Announcement", "ips_registorUser", "ips_forgetPassword" = http://127.0.0.1:8731/<name>
//       -> GET /<name>: the page the system browser (stubs/browser) opens from 0112 and login popup 0201.
// Not served: NorsaVexMpbStorage's "AppServerUrl" (/upload) and soCreateItem (no job uploads photos or creates albums),
// "ConnectionCheckURLs" (no job checks), the log upload (ServiceApplicationLogUploader names a fixed address, and its header
// encoding needs the hidden EncryptionTable rows, so no upload leaves the client), TorneBex's
// "OrderUploadAddress" (its order screen uploads in pieces).
//
// Usage: mono Server.exe [port, default 8731] [data folder, default ServerData beside the exe]
// Data folder: users.txt ("account password" a line), albums/<album>/<photo>.jpg; books.txt, books/, cart.txt
// (see OrderHelper.cs); installer-version.txt, orders/ (see WebOrder.cs).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData");
            using (new StandInServer(port, data))
            {
                Console.WriteLine("Serving http://127.0.0.1:{0}/ from {1}", port, Path.GetFullPath(data));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    /// <summary>HttpListener on 127.0.0.1 that hands each request to the service its path names.</summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Wipe _wipe;
        private readonly OrderHelper _order;
        private readonly WebOrder _webOrder;

        public StandInServer(int port, string dataFolder)
        {
            _wipe = new Wipe(dataFolder);
            _order = new OrderHelper(dataFolder, _wipe);
            _webOrder = new WebOrder(dataFolder);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // listener stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            bool post = ctx.Request.HttpMethod == "POST";
            Console.WriteLine("{0:HH:mm:ss} {1} {2}", DateTime.Now, ctx.Request.HttpMethod, path);
            try
            {
                if (post && path == "/wipe")
                {
                    _wipe.Soap(ctx);
                }
                else if (!post && path.StartsWith("/photo/"))
                {
                    _wipe.Photo(ctx, Uri.UnescapeDataString(path.Substring("/photo/".Length)));
                }
                else if (!post && path == "/gpboh/login")
                {
                    _webOrder.Login(ctx);
                }
                else if (post && path == "/zaltabex/orders/")
                {
                    _webOrder.CreateOrder(ctx);
                }
                else if (post && path == "/gpboh/splitUpload")
                {
                    _webOrder.SplitUpload(ctx);
                }
                else if (post && path == "/gpboh/splitUploadCompletion")
                {
                    _webOrder.SplitUploadCompletion(ctx);
                }
                else if (path.StartsWith("/gspweb/order/"))
                {
                    _webOrder.Page(ctx, path.Substring("/gspweb/order/".Length));
                }
                else if (!post && path == "/vup/installer")
                {
                    _webOrder.InstallerVersion(ctx);
                }
                else if (post && path == "/pboh")
                {
                    _order.Soap(ctx);
                }
                else if (post && (path == "/pboh/upload" || path == "/pboh/thumbnail"))
                {
                    _order.Upload(ctx);
                }
                else if (!post && path.StartsWith("/books/"))
                {
                    _order.BookFile(ctx, path.Substring("/books/".Length));
                }
                else if (path.StartsWith("/spweb/"))
                {
                    OrderHelper.Page(ctx, path.Substring("/spweb/".Length));
                }
                else if (!post && (path == "/About" || path == "/Announcement" || path == "/ips_registorUser" || path == "/ips_forgetPassword"))
                {
                    OrderHelper.Page(ctx, path.Substring(1));
                }
                else
                {
                    Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Send(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
            }
        }

        internal static void Send(HttpListenerContext ctx, int status, string contentType, byte[] body)
        {
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = contentType;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message); // client went away
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
