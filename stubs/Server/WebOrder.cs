// Stands in for TorneBex's web-order services: the sign-in service "GPBOH" (REST, JSON answers with errorCode),
// the order service "ZALTABEX" (REST, JSON answers with Status.Code), the split upload of the order ZIP with its
// completion call, the order site ("GSpweb") the order screen 1215 shows, and the version-update service the
// update client (stubs/VupCommWrapper) asks. Orders are kept in memory and numbered from 1; the pieces of an order
// line are stored under <data>/orders/<orderId>_<lineNumber>/ and joined there into the ZIP on completion; an
// upload's first piece sets an existing folder of that key aside as <orderId>_<lineNumber>.<time>, so a later order
// whose ID encodes alike starts afresh. The installer version offered is the first line of <data>/installer-version.txt.
// Order IDs and passwords sent with the upload and the sign-in arrive encoded with a row of the client's
// EncryptionTable (tableNo); this server holds no table, so it keeps the encoded order ID as the order line's key
// and cannot read a password.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;

namespace Server
{
    internal sealed class WebOrder
    {
        /// <summary>GPBOH errorCode of a refused sign-in (0: signed in).</summary>
        private const int LoginRefused = 1;

        private readonly string _data;
        /// <summary>Order ID -> API key of the client that created it.</summary>
        private readonly Dictionary<int, string> _orders = new Dictionary<int, string>();

        public WebOrder(string dataFolder)
        {
            _data = dataFolder;
        }

        /// <summary>GET /gpboh/login?mailAddress=&amp;password=&amp;tableNo=&amp;apiKey=...: the password is encoded with a table row
        /// this server does not hold, so no account's password can be compared with it and the sign-in is refused.</summary>
        public void Login(HttpListenerContext ctx)
        {
            Console.WriteLine("  login {0}: password encoded with table {1}, which this server does not hold",
                ctx.Request.QueryString["mailAddress"], ctx.Request.QueryString["tableNo"]);
            StandInServer.Send(ctx, 200, "text/json; charset=utf-8", Encoding.UTF8.GetBytes("{\"errorCode\":" + LoginRefused + "}"));
        }

        /// <summary>POST /zaltabex/orders/: a new order with one line, for the API key the Authorization header names.</summary>
        public void CreateOrder(HttpListenerContext ctx)
        {
            string auth = ctx.Request.Headers["Authorization"] ?? "";
            string apiKey = auth.StartsWith("Dravonor APIKey=") ? auth.Substring("Dravonor APIKey=".Length) : "";
            if (apiKey == "")
            {
                Json(ctx, "{\"Status\":{\"Code\":401,\"Description\":\"no API key\"}}");
                return;
            }
            int id;
            lock (_orders)
            {
                id = _orders.Count + 1;
                _orders[id] = apiKey;
            }
            string root = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/zaltabex/orders/" + id;
            Console.WriteLine("  order {0} for API key {1}", id, apiKey);
            Json(ctx, string.Format("{{\"Data\":{{\"OrderID\":\"{0}\",\"OrderURL\":\"{1}\",\"LineInfoCollection\":[{{\"LineNumber\":1,\"LineUrl\":\"{1}/lines/1\"}}]}},"
                + "\"Status\":{{\"Code\":200,\"Description\":\"OK\"}}}}", id, root));
        }

        /// <summary>POST /gpboh/splitUpload (multipart: apiKey, orderId, orderKey, lineNumber, file): stores the piece.</summary>
        public void SplitUpload(HttpListenerContext ctx)
        {
            string fileName;
            byte[] file;
            Dictionary<string, string> fields = Form(ctx, out fileName, out file);
            string folder = LineFolder(fields);
            if (folder == null || fileName == null)
            {
                StandInServer.Send(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("no API key, order, line or file"));
                return;
            }
            // A first piece starts the key afresh: a joined order's or an abandoned upload's pieces are set aside.
            if (fileName.EndsWith(".part.001") && Directory.Exists(folder))
            {
                Directory.Move(folder, folder + "." + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            }
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, fileName), file);
            StandInServer.Send(ctx, 200, "text/plain", Encoding.UTF8.GetBytes("stored " + fileName));
        }

        /// <summary>POST /gpboh/splitUploadCompletion (multipart: apiKey, orderId, orderKey, lineNumber, splitNum, fileName,
        /// fileSize, password, tableNo): checks the piece count and their total size, joins the pieces in order into
        /// fileName and checks that the ZIP opens.</summary>
        public void SplitUploadCompletion(HttpListenerContext ctx)
        {
            string ignored;
            byte[] none;
            Dictionary<string, string> fields = Form(ctx, out ignored, out none);
            string folder = LineFolder(fields);
            string zipName = Path.GetFileName(Field(fields, "fileName"));
            string[] pieces = folder != null && Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.part.*").OrderBy(p => p, StringComparer.Ordinal).ToArray() : new string[0];
            long stored = pieces.Sum(p => new FileInfo(p).Length);
            string error = null;
            if (folder == null || zipName == "")
            {
                error = "no API key, order, line or file name";
            }
            else if (Field(fields, "splitNum") != pieces.Length.ToString())
            {
                error = string.Format("{0} pieces stored, {1} announced", pieces.Length, Field(fields, "splitNum"));
            }
            else if (Field(fields, "fileSize") != stored.ToString())
            {
                error = string.Format("{0} bytes stored, {1} announced", stored, Field(fields, "fileSize"));
            }
            if (error == null)
            {
                string zip = Path.Combine(folder, zipName);
                using (FileStream joined = File.Create(zip))
                {
                    foreach (string piece in pieces)
                    {
                        using (FileStream part = File.OpenRead(piece))
                        {
                            part.CopyTo(joined);
                        }
                    }
                }
                try
                {
                    using (ZipArchive archive = new ZipArchive(File.OpenRead(zip)))
                    {
                        Console.WriteLine("  joined {0}: {1} entries", zip, archive.Entries.Count);
                    }
                }
                catch (InvalidDataException ex)
                {
                    error = zipName + " does not open as a ZIP: " + ex.Message;
                }
            }
            StandInServer.Send(ctx, error == null ? 200 : 400, "text/plain", Encoding.UTF8.GetBytes(error ?? "joined " + zipName));
        }

        /// <summary>GET or POST /gspweb/order/&lt;screen&gt;: sessionEntry (apiKey, orderId, languageId) leads to the order's cart
        /// entry page, or to ZaltabexError for an order this server did not make; the cart entry page links to the pages
        /// 1215 acts on (AddCart, Complete, Exit).</summary>
        public void Page(HttpListenerContext ctx, string screen)
        {
            Dictionary<string, string> fields = new StreamReader(ctx.Request.InputStream).ReadToEnd().Split('&').Select(p => p.Split('='))
                .Where(p => p.Length == 2).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
            string orderId = Field(fields, "orderId") != "" ? Field(fields, "orderId") : ctx.Request.QueryString["orderId"] ?? "";
            int id;
            bool known;
            lock (_orders)
            {
                known = int.TryParse(orderId, out id) && _orders.ContainsKey(id);
            }
            if (screen == "sessionEntry")
            {
                ctx.Response.Redirect(known ? "cartOrderCountSelectEntry?orderId=" + id : "ZaltabexError");
                ctx.Response.Close();
                return;
            }
            string links = screen == "cartOrderCountSelectEntry" && known
                ? string.Format("<p>Order {0}, line 1</p><p><a href=\"AddCart?orderId={0}\">Add to cart</a> <a href=\"Complete?orderId={0}\">Order history</a>"
                    + " <a href=\"Exit?orderId={0}\">Cancel order</a></p>", id)
                : "";
            string html = string.Format("<html><head><title>{0}</title></head><body><h1>Order site: {0}</h1>{1}</body></html>", WebUtility.HtmlEncode(screen), links);
            StandInServer.Send(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
        }

        /// <summary>GET /vup/installer?softwareId=&amp;clientId=: the installer version offered.</summary>
        public void InstallerVersion(HttpListenerContext ctx)
        {
            string file = Path.Combine(_data, "installer-version.txt");
            string version = File.Exists(file) ? File.ReadAllLines(file).FirstOrDefault() ?? "" : "";
            StandInServer.Send(ctx, version == "" ? 404 : 200, "text/plain", Encoding.UTF8.GetBytes(version.Trim()));
        }

        /// <summary>The folder of the order line the fields name (null without API key, order ID or line number).</summary>
        private string LineFolder(Dictionary<string, string> fields)
        {
            if (Field(fields, "apiKey") == "" || Field(fields, "orderId") == "" || Field(fields, "lineNumber") == "")
            {
                return null;
            }
            return Path.Combine(_data, "orders", Uri.EscapeDataString(fields["orderId"]) + "_" + Uri.EscapeDataString(fields["lineNumber"]));
        }

        private static string Field(Dictionary<string, string> fields, string name)
        {
            return fields.ContainsKey(name) ? fields[name] : "";
        }

        /// <summary>The fields and the file of a multipart/form-data body (the order helper's uploads too).</summary>
        internal static Dictionary<string, string> Form(HttpListenerContext ctx, out string fileName, out byte[] file)
        {
            string boundary = "--" + ctx.Request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1];
            MemoryStream body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            // Latin-1 keeps every byte as one char, so the file part is cut out unchanged.
            Encoding latin1 = Encoding.GetEncoding(28591);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fileName = null;
            file = null;
            string[] parts = latin1.GetString(body.ToArray()).Split(new[] { boundary }, StringSplitOptions.None);
            // A part is whole only when a boundary follows it: the last piece is the closing "--" or what a request that ended early left.
            foreach (string part in parts.Take(parts.Length - 1))
            {
                int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (head < 0)
                {
                    continue;
                }
                string[] names = part.Substring(0, head).Split('"');
                string value = part.Substring(head + 4, part.Length - head - 6);
                if (names[1] == "file")
                {
                    fileName = Path.GetFileName(names[3]);
                    file = latin1.GetBytes(value);
                }
                else
                {
                    fields[names[1]] = Encoding.UTF8.GetString(latin1.GetBytes(value));
                }
            }
            return fields;
        }

        private static void Json(HttpListenerContext ctx, string json)
        {
            StandInServer.Send(ctx, 200, "text/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
        }
    }
}
