// Stands in for the web services the programs call, on http://127.0.0.1:<port> only: the MyPhotoBox
// storage "WIPE" (SOAP 1.1) with the photo files it hands out.
//
// Endpoints (client setting that names it -> what this server answers):
//   010 NorsaVexMpbStorage.dll.config "EndpoindAddress" = http://127.0.0.1:8731/wipe
//       -> POST /wipe: startSession, login, closeSession, soGetItemContent (album tree / album photos),
//          soGetHiResFileData, soGetItemData (META_DATA). Called by 016 StorageCommController.GetMpbData
//          (022 screens 0320 and YATreeView).
//   thumbnail, album-top and hi-res URLs handed out by /wipe
//       -> GET /photo/<album>[/<photo>]?size=ss|sm|vga|or (JPEG; "or" = the file's own bytes).
// Not served: 010 "AppServerUrl" (/upload) and soCreateItem (no job uploads photos or creates albums),
// "ConnectionCheckURLs" (no job checks), the log upload (009 names a fixed address, and its header
// encoding needs the hidden EncryptionTable rows, so no upload leaves the client), the order/cart and web-order registry values under Storage
// (EndpointAddressZaltabex, EndpointAddressGPboh, EndpointAddressGSpweb, OrderUploadAddress,
// OrderSplitUploadAddress, OrderSplitUploadCompletionAddress: their client OrderIFController is not
// in the code), 014 RestComm (no job calls it), version check (in-process stand-in VupCommWrapper).
//
// Usage: mono Server.exe [port, default 8731] [data folder, default ServerData beside the exe]
// Data folder: users.txt ("account password" a line), albums/<album>/<photo>.jpg.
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

        public StandInServer(int port, string dataFolder)
        {
            _wipe = new Wipe(dataFolder);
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
