// Stands in for the browser engine behind the WebBrowser control under Mono. Mono's control hands its page work to
// an engine (Mono.WebBrowser.IWebBrowser) and loads this one, the assembly mono-webkit, when MONO_BROWSER_ENGINE is
// "webkit"; no engine is installed here, and without one the control shows nothing and raises no event. Each page is
// fetched over HTTP (GET: Mono's control passes the engine no POST data) and shown in the control as its title, its
// text and its links; a click on a link opens it. No script, style or image. Each address opened, a redirect's too,
// raises LoadStarted, which the control turns into its Navigating; the page then raises LoadCommited and
// LoadFinished (Navigated, DocumentCompleted). A reload raises none of them, as on Windows, where the control raises
// no Navigated or DocumentCompleted for a refresh (Mono's control reloads whenever its form is enabled or disabled,
// as a modal popup does).
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private static readonly Regex Link = new Regex("<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Tag = new Regex("<[^>]*>");

        /// <summary>The control the pages are shown in.</summary>
        private Control _host;
        /// <summary>Address of the page shown (null before the first).</summary>
        private string _current;
        /// <summary>Number of the latest navigation asked for.</summary>
        private int _navigation;

        public bool Load(IntPtr handle, int width, int height)
        {
            _host = Control.FromHandle(handle);
            return _host != null;
        }

        public void Shutdown()
        {
            _host = null;
        }

        public bool Initialized
        {
            get { return _host != null; }
        }

        public INavigation Navigation
        {
            get { return this; }
        }

        public void Go(string url)
        {
            Control host = _host;
            if (host != null && !host.IsDisposed)
            {
                // Returns before the page opens, as an engine does; the page opens on the control's thread.
                int navigation = ++_navigation;
                host.BeginInvoke(new Action(() => Open(url, navigation)));
            }
        }

        public void Go(string url, LoadFlags flags)
        {
            Go(url);
        }

        /// <summary>Loads the page shown again and shows it (no load event).</summary>
        public void Reload()
        {
            Control host = _host;
            if (host != null && !host.IsDisposed && _current != null)
            {
                string url = _current;
                int navigation = ++_navigation;
                host.BeginInvoke(new Action(() => Fetch(url, navigation, true)));
            }
        }

        public void Reload(ReloadOption option)
        {
            Reload();
        }

        public int HistoryCount
        {
            get { return _current == null ? 0 : 1; }
        }

        /// <summary>Opens the address: LoadStarted, then the page is fetched (a redirect opens its address as a navigation
        /// of its own) and shown in the control.</summary>
        private void Open(string url, int navigation)
        {
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, null));
            // A handler may have left the page's screen, which disposes the control, or opened another address.
            if (_host != null && !_host.IsDisposed && navigation == _navigation)
            {
                Fetch(url, navigation, false);
            }
        }

        private void Fetch(string url, int navigation, bool reload)
        {
            string html;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.AllowAutoRedirect = false;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    if ((int)response.StatusCode / 100 == 3)
                    {
                        Open(new Uri(new Uri(url), response.Headers["Location"]).ToString(), navigation);
                        return;
                    }
                    html = reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                html = "<title>" + WebUtility.HtmlEncode(ex.Message) + "</title>";
            }
            _current = url;
            if (!reload)
            {
                LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            }
            if (_host == null || _host.IsDisposed || navigation != _navigation)
            {
                return;
            }
            Show(url, html);
            if (!reload)
            {
                LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
            }
        }

        /// <summary>The page's title, then its text and links in their order, one a line.</summary>
        private void Show(string address, string html)
        {
            FlowLayoutPanel page = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, BackColor = Color.White, Padding = new Padding(16) };
            Match title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            page.Controls.Add(new Label { AutoSize = true, Font = new Font(Control.DefaultFont.FontFamily, 14, FontStyle.Bold), Text = WebUtility.HtmlDecode(title.Groups[1].Value) });
            Match body = Regex.Match(html, "<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string text = body.Success ? body.Groups[1].Value : "";
            int at = 0;
            foreach (Match link in Link.Matches(text))
            {
                AddText(page, text.Substring(at, link.Index - at));
                string target = new Uri(new Uri(address), WebUtility.HtmlDecode(link.Groups[1].Value)).ToString();
                LinkLabel label = new LinkLabel { AutoSize = true, Text = WebUtility.HtmlDecode(Tag.Replace(link.Groups[2].Value, "")) };
                label.LinkClicked += (sender, e) => Go(target);
                page.Controls.Add(label);
                at = link.Index + link.Length;
            }
            AddText(page, text.Substring(at));
            while (_host.Controls.Count > 0)
            {
                _host.Controls[0].Dispose();
            }
            _host.Controls.Add(page);
        }

        private static void AddText(FlowLayoutPanel page, string html)
        {
            foreach (string line in Regex.Split(html, "<(?:br|/p|/h\\d|/div|/li)[^>]*>", RegexOptions.IgnoreCase))
            {
                string text = WebUtility.HtmlDecode(Tag.Replace(line, "")).Trim();
                if (text != "")
                {
                    page.Controls.Add(new Label { AutoSize = true, UseMnemonic = false, Text = text });
                }
            }
        }

        /// <summary>The page shown, of which the control asks only its address (WebBrowser.Url once the page has loaded).</summary>
        public IDocument Document
        {
            get { return _current == null ? null : (IDocument)new Page(_current).GetTransparentProxy(); }
        }

        /// <summary>A document that answers its Url and nothing else (no DOM is built).</summary>
        private class Page : RealProxy
        {
            private readonly string _url;

            public Page(string url) : base(typeof(IDocument))
            {
                _url = url;
            }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                return new ReturnMessage(call.MethodName == "get_Url" ? _url : null, null, 0, call.LogicalCallContext, call);
            }
        }

        #region Members no caller here uses: no focus, script, history moves or DOM
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) { }
        public IWindow Window { get { return null; } }
        public bool Offline { get; set; }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Stop() { }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        #endregion

        #region Events
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event ProgressChangedEventHandler ProgressChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
        #endregion
    }
}
