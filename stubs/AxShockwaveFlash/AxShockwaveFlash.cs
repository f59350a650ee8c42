// Stand-in for AxShockwaveFlashObjects.AxShockwaveFlash, the Windows Forms wrapper of the Flash Player
// ActiveX control, which cannot be had here. A plain control that plays no movie. A movie with a
// page-flip settings file beside it (same name, ".xml", root PageflippingSetting) is answered as the
// page-flip book: pageForward / pageBack turn through the pages it lists, wrapping at the ends of its
// StartPage..EndPage range (to the spine first when ShowSpine is 1), and the movie's calls come back
// one a frame through FlashCall, as ExternalInterface requests. The open view's page images (FileName)
// are drawn side by side, fitted into the control, in place of the movie's page turning.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace AxShockwaveFlashObjects
{
    public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

    public class _IShockwaveFlashEvents_FlashCallEvent
    {
        public string request;

        public _IShockwaveFlashEvents_FlashCallEvent(string request)
        {
            this.request = request;
        }
    }

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private readonly Timer _frame = new Timer { Interval = 10 };
        private readonly Queue<string> _calls = new Queue<string>();
        private Host _host;
        private bool _book;
        private int _first;
        private int _last;
        private int _view;
        private bool _hasSpine;
        private bool _spineShown;
        private List<string>[] _files = new List<string>[0];

        public AxShockwaveFlash()
        {
            _frame.Tick += (s, e) =>
            {
                if (_calls.Count == 0)
                {
                    _frame.Stop();
                    return;
                }
                FlashCall?.Invoke(this, new _IShockwaveFlashEvents_FlashCallEvent(_calls.Dequeue()));
            };
        }

        public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

        public int Quality { get; set; }

        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Loads the movie; a page-flip book opens at DefaultOpenedPageDataIndex.</summary>
        public void LoadMovie(int layer, string url)
        {
            _calls.Clear();
            string settingPath = Path.ChangeExtension(url, ".xml");
            _book = false;
            if (!File.Exists(settingPath))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(settingPath);
            XmlElement settings = doc.SelectSingleNode("/PageflippingSetting/Settings") as XmlElement;
            XmlNodeList pages = doc.SelectNodes("/PageflippingSetting/PageOrder/PageData");
            if (settings == null || pages.Count == 0)
                return;
            // A spread page is a view of its own; single pages pair up, the first page (the cover) alone.
            int[] viewOf = new int[pages.Count];
            bool open = false;
            for (int i = 1; i < pages.Count; i++)
            {
                bool spread = XmlConvert.ToBoolean(((XmlElement) pages[i]).GetAttribute("SpreadPage"));
                if (!spread && open)
                {
                    viewOf[i] = viewOf[i - 1];
                    open = false;
                }
                else
                {
                    viewOf[i] = viewOf[i - 1] + 1;
                    open = !spread;
                }
            }
            _files = new List<string>[viewOf[pages.Count - 1] + 1];
            for (int i = 0; i < pages.Count; i++)
                (_files[viewOf[i]] = _files[viewOf[i]] ?? new List<string>()).Add(((XmlElement) pages[i]).GetAttribute("FileName"));
            Func<string, int> view = name => viewOf[Math.Max(0, Math.Min(pages.Count - 1, XmlConvert.ToInt32(settings.GetAttribute(name))))];
            _first = view("StartPage");
            _last = view("EndPage");
            _view = view("DefaultOpenedPageDataIndex");
            _hasSpine = settings.GetAttribute("ShowSpine") == "1";
            _spineShown = false;
            _book = true;
            Post("notifyCurrentPageInfo", _view);
            Post("pageMoveEnable");
        }

        /// <summary>Calls a function of the movie; the page-flip book has pageForward and pageBack.</summary>
        public string CallFunction(string request)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request);
            string name = doc.DocumentElement.GetAttribute("name");
            if (!_book || (name != "pageForward" && name != "pageBack"))
                throw new COMException("Error calling method on NPObject.", unchecked((int) 0x80004005));
            bool forward = name == "pageForward";
            if (_spineShown)
            {
                _spineShown = false;
                Post("spineHidden");
                _view = forward ? _first : _last;
            }
            else if (forward && _view >= _last && _hasSpine)
            {
                _spineShown = true;
            }
            else if (forward)
            {
                _view = _view >= _last ? _first : _view + 1;
            }
            else
            {
                _view = _view <= _first ? _last : _view - 1;
            }
            Post("pageMoveDisable");
            Post("pageTurnStart");
            Post("pageTurnComplete");
            if (_spineShown)
                Post("spineShown");
            else
                Post("notifyCurrentPageInfo", _view);
            Post("pageMoveEnable");
            return "<undefined/>";
        }

        /// <summary>The value handed back to the movie's call; this movie uses none.</summary>
        public void SetReturnValue(string returnValue)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_book || _spineShown || _view >= _files.Length)
                return;
            List<Image> images = new List<Image>();
            try
            {
                foreach (string file in _files[_view])
                    if (File.Exists(file))
                        images.Add(Image.FromFile(file));
                float width = 0, height = 1;
                foreach (Image image in images)
                {
                    width += image.Width;
                    height = Math.Max(height, image.Height);
                }
                float scale = Math.Min(Width / Math.Max(1, width), Height / height);
                float x = (Width - width * scale) / 2;
                foreach (Image image in images)
                {
                    e.Graphics.DrawImage(image, x, (Height - image.Height * scale) / 2, image.Width * scale, image.Height * scale);
                    x += image.Width * scale;
                }
            }
            finally
            {
                images.ForEach(image => image.Dispose());
            }
        }

        private void Post(string name, params int[] args)
        {
            Invalidate();
            string xml = "<invoke name=\"" + name + "\" returntype=\"xml\"><arguments>";
            foreach (int arg in args)
                xml += "<number>" + arg + "</number>";
            _calls.Enqueue(xml + "</arguments></invoke>");
            _frame.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _frame.Dispose();
                _host?.Dispose();
            }
            base.Dispose(disposing);
        }

        // The code hands this control on as the AxHost it is on Windows. Mono's AxHost cannot make a
        // window, so a windowless AxHost that carries the control stands for it.
        public static explicit operator AxHost(AxShockwaveFlash flash)
        {
            return flash == null ? null : (flash._host ?? (flash._host = new Host(flash)));
        }

        public static explicit operator AxShockwaveFlash(AxHost host)
        {
            return host == null ? null : ((Host) host).Flash;
        }

        private sealed class Host : AxHost
        {
            internal readonly AxShockwaveFlash Flash;

            internal Host(AxShockwaveFlash flash) : base("d27cdb6e-ae6d-11cf-96b8-444553540000")
            {
                Flash = flash;
                GC.SuppressFinalize(this);
            }
        }
    }
}
