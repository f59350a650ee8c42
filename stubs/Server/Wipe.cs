// Stands in for the MyPhotoBox storage web service "WIPE" (SOAP 1.1 in XmlSerializer form: wrappers in
// http://ips.iplabs.de/types, unqualified fields, answers in <result>) and for the photo files it hands
// out. Albums are the subfolders of <data>/albums, accounts come from <data>/users.txt, sessions are kept
// in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Server
{
    internal sealed class Wipe
    {
        private static readonly XNamespace Types = "http://ips.iplabs.de/types";
        private static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        /// <summary>Thumbnail sizes (small, middle, large: longest edge in pixels); "or" is the original.</summary>
        private static readonly KeyValuePair<string, int>[] Thumbs = { new KeyValuePair<string, int>("ss", 120), new KeyValuePair<string, int>("sm", 320), new KeyValuePair<string, int>("vga", 640) };
        // WIPE error codes as the client reads them: 0 ok, 5 invalid session, 102 login refused, 700 invalid item.
        private const int Ok = 0, InvalidSession = 5, LoginRefused = 102, InvalidItem = 700;

        private readonly string _albums;
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        /// <summary>Session ID -> logged-in account ("" between startSession and login).</summary>
        private readonly ConcurrentDictionary<string, string> _sessions = new ConcurrentDictionary<string, string>();

        public Wipe(string dataFolder)
        {
            _albums = Path.GetFullPath(Path.Combine(dataFolder, "albums"));
            foreach (string line in File.ReadAllLines(Path.Combine(dataFolder, "users.txt")))
            {
                string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length >= 2)
                {
                    _passwords[fields[0]] = fields[1];
                }
            }
        }

        /// <summary>Whether the account exists with this password (the order helper shares the accounts).</summary>
        public bool CheckPassword(string account, string password)
        {
            string known;
            return _passwords.TryGetValue(account ?? "", out known) && known == password;
        }

        public void Soap(HttpListenerContext ctx)
        {
            XElement op = XDocument.Load(ctx.Request.InputStream).Root.Element(Env + "Body").Elements().First();
            XElement arg = op.Elements().First();
            string sid = (string)arg.Element("sessionID") ?? "";
            string account;
            bool loggedIn = _sessions.TryGetValue(sid, out account) && account != "";
            string photoRoot = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/photo/";
            string[] ids = arg.Elements("itemIds").Select(x => x.Value).ToArray();
            XElement result;
            switch (op.Name.LocalName)
            {
                case "startSession":
                    sid = Guid.NewGuid().ToString("N");
                    _sessions[sid] = "";
                    result = Result(Ok, new XElement("sessionID", sid));
                    break;
                case "closeSession":
                    result = Result(_sessions.TryRemove(sid, out account) ? Ok : InvalidSession);
                    break;
                case "login":
                    string password;
                    if (account == null)
                    {
                        result = Result(InvalidSession);
                    }
                    else if (!_passwords.TryGetValue((string)arg.Element("EMailAddress") ?? "", out password) || password != (string)arg.Element("password"))
                    {
                        result = Result(LoginRefused);
                    }
                    else
                    {
                        _sessions[sid] = (string)arg.Element("EMailAddress");
                        result = new XElement("result", new XElement("addresses"), new XElement("errorCode", Ok), new XElement("sessionID", sid));
                    }
                    break;
                case "soGetItemContent":
                    string itemId = (string)arg.Element("itemId");
                    string album = string.IsNullOrEmpty(itemId) ? null : Resolve(itemId);
                    if (!loggedIn)
                    {
                        result = Result(InvalidSession);
                    }
                    else if (string.IsNullOrEmpty(itemId))
                    {
                        result = Result(Ok, AlbumTree(photoRoot), new XElement("sessionID", sid));
                    }
                    else if (album == null || !Directory.Exists(album))
                    {
                        result = Result(InvalidItem);
                    }
                    else
                    {
                        result = Result(Ok, Photos(album).Select((path, i) => PhotoItem(itemId + "/" + Path.GetFileName(path), path, i, photoRoot)), new XElement("sessionID", sid));
                    }
                    break;
                case "soGetHiResFileData":
                    result = !loggedIn ? Result(InvalidSession) : !ids.All(IsPhoto) ? Result(InvalidItem)
                        : Result(Ok, ids.Select(id => HiRes(id, photoRoot)));
                    break;
                case "soGetItemData":
                    bool meta = arg.Elements("itemDataFilters").Any(f => (string)f.Element("filterType") == "META_DATA");
                    result = !loggedIn ? Result(InvalidSession) : !ids.All(IsPhoto) ? Result(InvalidItem)
                        : Result(Ok, ids.Select(id => new XElement("items", new XElement("itemId", id), meta ? MetaData(Resolve(id)) : null)), new XElement("sessionID", sid));
                    break;
                default:
                    Reply(ctx, 500, new XElement(Env + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", "Operation not served: " + op.Name.LocalName)));
                    return;
            }
            Reply(ctx, 200, new XElement(Types + (op.Name.LocalName + "Response"), new XAttribute(XNamespace.Xmlns + "t", Types), result));
        }

        /// <summary>GET /photo/&lt;album&gt;[/&lt;photo&gt;]: the photo (an album gives its first photo), scaled to the size asked for.</summary>
        public void Photo(HttpListenerContext ctx, string id)
        {
            string path = Resolve(id);
            if (path != null && Directory.Exists(path))
            {
                path = Photos(path).FirstOrDefault();
            }
            string size = ctx.Request.QueryString["size"] ?? "or";
            int edge = Thumbs.FirstOrDefault(t => t.Key == size).Value;
            if (path == null || !File.Exists(path) || (edge == 0 && size != "or"))
            {
                StandInServer.Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("no such photo"));
                return;
            }
            byte[] body;
            if (edge == 0)
            {
                body = File.ReadAllBytes(path);
            }
            else
            {
                using (Image image = Image.FromFile(path))
                using (Bitmap scaled = new Bitmap(image, Fit(image.Size, edge)))
                using (MemoryStream stream = new MemoryStream())
                {
                    scaled.Save(stream, ImageFormat.Jpeg);
                    body = stream.ToArray();
                }
            }
            StandInServer.Send(ctx, 200, "image/jpeg", body);
        }

        private XElement AlbumTree(string photoRoot)
        {
            string[] albums = Directory.GetDirectories(_albums).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).ToArray();
            XElement account = new XElement("subItems", new XElement("itemId", "account"), new XElement("itemType", "ACCOUNT"),
                albums.Select((name, i) => new XElement("subItems", new XElement("itemId", name), new XElement("itemType", "ALBUM"),
                    new XElement("metaData", new XElement("name", "albumUsage"), new XElement("value", "photo")), new XElement("sortIndex", i),
                    new XElement("thumbnails", new XElement("url", photoRoot + Url(name) + "?size=ss")), new XElement("title", name),
                    new XElement("tsCreated", Directory.GetCreationTime(Path.Combine(_albums, name)).ToString("s")))),
                new XElement("subItemsCount", albums.Length));
            // The storage is titled as the client's StorageType setting names it.
            return new XElement("items", new XElement("itemId", "storage"), new XElement("itemType", "STORAGE"), account, new XElement("title", "MyPhotoBox"));
        }

        private static XElement PhotoItem(string id, string path, int index, string photoRoot)
        {
            Size full = Dimensions(path);
            return new XElement("items", new XElement("itemId", id), new XElement("itemType", "PHOTO"), new XElement("sortIndex", index),
                Thumbs.Select(t => Thumbnail(photoRoot + Url(id) + "?size=" + t.Key, Fit(full, t.Value))), new XElement("title", Path.GetFileName(path)));
        }

        private XElement HiRes(string id, string photoRoot)
        {
            Size full = Dimensions(Resolve(id));
            return new XElement("hiResFiles", new XElement("height", full.Height), new XElement("itemId", id), new XElement("url", photoRoot + Url(id) + "?size=or"), new XElement("width", full.Width));
        }

        private static IEnumerable<XElement> MetaData(string path)
        {
            using (Image image = Image.FromFile(path))
            {
                yield return Meta("width", image.Width.ToString());
                yield return Meta("height", image.Height.ToString());
                DateTime taken;
                if (DateTime.TryParseExact(Exif(image, 0x9003), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out taken))
                {
                    yield return Meta("dateTaken", taken.ToString("s"));
                }
                if (Exif(image, 0x010F) != null)
                {
                    yield return Meta("cameraMake", Exif(image, 0x010F));
                }
                if (Exif(image, 0x0110) != null)
                {
                    yield return Meta("cameraModel", Exif(image, 0x0110));
                }
            }
        }

        private static XElement Meta(string name, string value)
        {
            return new XElement("metaData", new XElement("name", name), new XElement("value", value));
        }

        private static string Exif(Image image, int tag)
        {
            PropertyItem item = image.PropertyItems.FirstOrDefault(p => p.Id == tag);
            return item == null ? null : Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
        }

        private static XElement Thumbnail(string url, Size size)
        {
            return new XElement("thumbnails", new XElement("height", size.Height), new XElement("url", url), new XElement("width", size.Width));
        }

        private static XElement Result(int errorCode, params object[] content)
        {
            return new XElement("result", new XElement("errorCode", errorCode), content);
        }

        private static void Reply(HttpListenerContext ctx, int status, XElement body)
        {
            XElement envelope = new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Env), new XElement(Env + "Body", body));
            StandInServer.Send(ctx, status, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
        }

        private bool IsPhoto(string id)
        {
            string path = Resolve(id);
            return path != null && File.Exists(path);
        }

        /// <summary>Item ID ("album" or "album/photo.jpg") -> path under the albums folder, null if it points outside.</summary>
        private string Resolve(string id)
        {
            string path = Path.GetFullPath(Path.Combine(_albums, id));
            return path.StartsWith(_albums + Path.DirectorySeparatorChar) ? path : null;
        }

        private static IEnumerable<string> Photos(string album)
        {
            return Directory.GetFiles(album).Where(f => new[] { ".jpg", ".jpeg" }.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal);
        }

        private static string Url(string id)
        {
            return string.Join("/", id.Split('/').Select(Uri.EscapeDataString));
        }

        private static Size Dimensions(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            using (Image image = Image.FromStream(stream, false, false))
            {
                return image.Size;
            }
        }

        private static Size Fit(Size size, int edge)
        {
            double scale = Math.Min(1.0, (double)edge / Math.Max(size.Width, size.Height));
            return new Size(Math.Max(1, (int)Math.Round(size.Width * scale)), Math.Max(1, (int)Math.Round(size.Height * scale)));
        }
    }
}
