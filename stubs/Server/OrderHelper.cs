// Stands in for the photo-book order helper web service "PBOrderHelperProvider" (SOAP 1.1 in XmlSerializer
// form, answered in the namespace the request came in), its order and thumbnail upload addresses and the
// order site the programs show in their browser. Books ordered before come from <data>/books.txt
// ("bookID account productID created title" a line) with <data>/books/<bookID>/{Front.jpg,album.yad};
// carts from <data>/cart.txt ("account bookID" a line); accounts are the WIPE accounts. Sessions, new
// books and carts are kept in memory; uploaded files are stored under <data>/uploads/<bookID>/.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Server
{
    /// <summary>
    /// Serves SOAP calls, multipart uploads, book-file downloads and order-site pages over
    /// HttpListener, holding its state in memory after the constructor loads books.txt and
    /// cart.txt, which are only ever read. Soap takes the first element inside the request Body,
    /// looks its sessionID up in _sessions and branches on the operation's local name. loadProperty
    /// has to come first, because it is the only place that fills _sessions, and it does so only
    /// after _accounts.CheckPassword accepts the user and password. Every other operation answers
    /// code 1 and no data while the session is unknown, and the whole switch runs under a lock on
    /// _books, the only place outside the constructor where _carts is touched. Upload looks up its
    /// session in the same map; BookFile and Page need none.
    /// </summary>
    internal sealed class OrderHelper
    {
        private static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        /// <summary>Result codes: 0 ok, 1 invalid session, 2 no such book.</summary>
        private const int Ok = 0, InvalidSession = 1, NoBook = 2, MaxCartItems = 10;

        private readonly string _data;
        private readonly Wipe _accounts;
        private readonly ConcurrentDictionary<string, string> _sessions = new ConcurrentDictionary<string, string>();
        /// <summary>Book ID -> fields of books.txt (account, productID, created, title); new books have no title yet.</summary>
        private readonly Dictionary<long, string[]> _books = new Dictionary<long, string[]>();
        private readonly Dictionary<string, List<long>> _carts = new Dictionary<string, List<long>>();

        public OrderHelper(string dataFolder, Wipe accounts)
        {
            _data = dataFolder;
            _accounts = accounts;
            foreach (string[] f in Lines("books.txt").Where(f => f.Length >= 5))
            {
                _books[long.Parse(f[0])] = new[] { f[1], f[2], f[3], string.Join(" ", f.Skip(4)) };
            }
            foreach (string[] f in Lines("cart.txt").Where(f => f.Length >= 2))
            {
                Cart(f[0]).Add(long.Parse(f[1]));
            }
        }

        public void Soap(HttpListenerContext ctx)
        {
            XElement op = XDocument.Load(ctx.Request.InputStream).Root.Element(Env + "Body").Elements().First();
            XNamespace ns = op.Name.Namespace;
            Func<string, string> arg = name => (string)op.Descendants().FirstOrDefault(x => x.Name.LocalName == name);
            string account;
            _sessions.TryGetValue(arg("sessionID") ?? "", out account);
            Console.WriteLine("  {0} ({1})", op.Name.LocalName, account ?? arg("userid"));
            List<object> parts = new List<object>();
            int code = account == null ? InvalidSession : Ok;
            lock (_books)
            {
                switch (op.Name.LocalName)
                {
                    case "loadProperty":
                        // A refused login answers an empty session.
                        string session = _accounts.CheckPassword(arg("userid"), arg("password")) ? Guid.NewGuid().ToString("N") : "";
                        if (session != "")
                        {
                            _sessions[session] = arg("userid");
                        }
                        Reply(ctx, new XElement(ns + "loadPropertyResponse", new XElement(ns + "result", session)));
                        return;
                    case "getBookEditAndHistoryList":
                        parts.AddRange(Books(account).Select(id => History(ns + "bookEditHistoryList", id, ctx)));
                        break;
                    case "getBookStatus":
                        long book = long.Parse(arg("bookID"));
                        code = code != Ok ? code : _books.ContainsKey(book) && _books[book][0] == account ? Ok : NoBook;
                        parts.Add(code == Ok ? History(ns + "bookEditHistory", book, ctx) : null);
                        break;
                    case "getCartItemList":
                        List<long> items = Cart(account);
                        parts.AddRange(items.Select(id => new XElement(ns + "bookCartItemList", new XElement("bookID", id))));
                        parts.Add(new XElement(ns + "maxCartItemCount", MaxCartItems));
                        parts.Add(new XElement(ns + "remainingCartItemCount", MaxCartItems - items.Count));
                        break;
                    case "deleteCartItems":
                        Cart(account).RemoveAll(id => op.Descendants().Any(x => x.Name.LocalName == "bookIDList" && x.Value == id.ToString()));
                        parts.Add(new XElement(ns + "remainingCartItemCount", MaxCartItems - Cart(account).Count));
                        break;
                    case "getNewBookID":
                        long newID = _books.Keys.DefaultIfEmpty(1000).Max() + 1;
                        _books[newID] = new[] { account, "", DateTime.Now.ToString("s"), "" };
                        parts.Add(new XElement(ns + "bookID", newID));
                        break;
                    case "addCartItem":
                        long added = long.Parse(arg("bookID"));
                        code = code != Ok ? code : _books.ContainsKey(added) && _books[added][0] == account ? Ok : NoBook;
                        if (code == Ok)
                        {
                            _books[added] = new[] { account, arg("productID"), _books[added][2], arg("title") };
                            Cart(account).Add(added);
                        }
                        parts.Add(new XElement(ns + "remainingCartItemCount", MaxCartItems - Cart(account).Count));
                        break;
                    default:
                        StandInServer.Send(ctx, 500, "text/plain", Encoding.UTF8.GetBytes("Operation not served: " + op.Name.LocalName));
                        return;
                }
            }
            Reply(ctx, new XElement(ns + (op.Name.LocalName + "Response"),
                new XElement(ns + "result", new XElement("code", code), new XElement("message", code == Ok ? "OK" : code == NoBook ? "no such book" : "invalid session")),
                new XElement(ns + "common", new XElement("sessionID", arg("sessionID"))), code == Ok ? parts : null));
        }

        /// <summary>POST of a multipart form (sessionId, bookId, file): the file is stored under uploads/&lt;bookId&gt;/.</summary>
        public void Upload(HttpListenerContext ctx)
        {
            string fileName;
            byte[] content;
            Dictionary<string, string> fields = WebOrder.Form(ctx, out fileName, out content);
            string account;
            long bookID;
            if (!_sessions.TryGetValue(fields.ContainsKey("sessionId") ? fields["sessionId"] : "", out account)
                || !long.TryParse(fields.ContainsKey("bookId") ? fields["bookId"] : null, out bookID) || fileName == null)
            {
                StandInServer.Send(ctx, 403, "text/plain", Encoding.UTF8.GetBytes("no session, book or file"));
                return;
            }
            string folder = Path.Combine(_data, "uploads", bookID.ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, fileName), content);
            StandInServer.Send(ctx, 200, "text/plain", Encoding.UTF8.GetBytes("stored " + fileName));
        }

        /// <summary>GET /books/&lt;bookID&gt;/&lt;file&gt;: the thumbnail (Front.jpg) or the intermediate data (album.yad) of an ordered book.</summary>
        public void BookFile(HttpListenerContext ctx, string path)
        {
            string[] p = path.Split('/');
            long id;
            string file = p.Length == 2 && long.TryParse(p[0], out id) ? Path.Combine(_data, "books", id.ToString(), Path.GetFileName(p[1])) : null;
            StandInServer.Send(ctx, file != null && File.Exists(file) ? 200 : 404, file != null && file.EndsWith(".jpg") ? "image/jpeg" : "application/xml",
                file != null && File.Exists(file) ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes("no such file"));
        }

        /// <summary>GET or POST /spweb/&lt;screen&gt; (or an account page): the page of that screen, with the query's and the posted fields and
        /// links on to the order site's screens that 1215 and 0902 react to (OrderTop, OrderList, Confirm, Complete, UserCancel, Order, NeedEditAlbum).</summary>
        public static void Page(HttpListenerContext ctx, string screen)
        {
            string fields = (ctx.Request.Url.Query.TrimStart('?') + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd()).Trim();
            string html = string.Format("<html><head><title>{0}</title></head><body><h1>Order site: {0}</h1><p>{1}</p>"
                + "<p><a href=\"/spweb/OrderTop\">Back to top</a> <a href=\"/spweb/OrderList\">Order list</a> <a href=\"/spweb/Confirm\">Confirm</a>"
                + " <a href=\"/spweb/Complete\">Complete</a> <a href=\"/spweb/UserCancel\">Cancel</a> <a href=\"/spweb/Order\">Order again</a>"
                + " <a href=\"/spweb/NeedEditAlbum\">Edit the album first</a></p></body></html>",
                WebUtility.HtmlEncode(screen), WebUtility.HtmlEncode(fields));
            StandInServer.Send(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
        }

        private XElement History(XName name, long id, HttpListenerContext ctx)
        {
            string[] b = _books[id];
            string root = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/books/" + id + "/";
            return new XElement(name, new XElement("bookID", id), new XElement("title", b[3]), new XElement("productID", b[1]),
                new XElement("productName", b[1]), new XElement("createDate", b[2]), new XElement("editDate", b[2]),
                new XElement("imageURL", root + "Front.jpg"), new XElement("intermediateURL", root + "album.yad"),
                new XElement("completeFlag", File.Exists(Path.Combine(_data, "books", id.ToString(), "album.yad")) ? "true" : "false"));
        }

        /// <summary>The account's ordered books (those with a title), newest first.</summary>
        private IEnumerable<long> Books(string account)
        {
            return _books.Where(b => b.Value[0] == account && b.Value[3] != "")
                .OrderByDescending(b => DateTime.Parse(b.Value[2], CultureInfo.InvariantCulture)).Select(b => b.Key).ToList();
        }

        private List<long> Cart(string account)
        {
            List<long> cart;
            if (!_carts.TryGetValue(account ?? "", out cart))
            {
                _carts[account ?? ""] = cart = new List<long>();
            }
            return cart;
        }

        private IEnumerable<string[]> Lines(string file)
        {
            string path = Path.Combine(_data, file);
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)) : new string[0][];
        }

        private static void Reply(HttpListenerContext ctx, XElement body)
        {
            XElement envelope = new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Env), new XElement(Env + "Body", body));
            StandInServer.Send(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
        }
    }
}
