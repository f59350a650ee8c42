/*
 * Hosts a YAPreviewControl on a shown form, with its page-flipping movie copied into a temporary
 * folder, and opens it on generated page images. The test drives the control by clicking its
 * buttons. Events are pumped by hand with Application.DoEvents while counting the control's
 * FlashExternalInterfaceCall events, and page numbers are taken from the movie's
 * notifyCurrentPageInfo calls. Each click waits for five more calls, then compares the last page
 * shown with the control's private _currentPage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using NorsaVex.Control;
using NorsaVex.Interfaces;
using Xunit;
using PreviewControl = NorsaVex.Control.YAPreviewControl;

namespace Tests.Preview
{
    /// <summary>Mono's Windows Forms keeps to one UI thread at a time: these run alone.</summary>
    [CollectionDefinition("Preview", DisableParallelization = true)]
    public class PreviewCollection
    {
    }

    [Collection("Preview")]
    public class YAPreviewControlTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Form _form;
        private readonly PreviewControl _preview;
        private readonly List<int> _shown = new List<int>();
        /// <summary>
        /// Count of FlashExternalInterfaceCall events; Pump and Click wait on it.
        /// </summary>
        private int _calls;

        /// <summary>
        /// Discards all log output.
        /// </summary>
        private class NullLog : ILogWriterCS
        {
            public void WriteLog(LogLevel level, string message) { }
            public void WriteLog(LogLevel level, LogMessage message) { }
        }

        public YAPreviewControlTests()
        {
            // A Windows Forms context on xunit's thread would take xunit's own continuations and stall.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            _form = new Form();
            _preview = new PreviewControl();
            // The movie and its settings file live under CommonApplicationData; here a temp folder.
            Directory.CreateDirectory(Path.Combine(_dir, "YAPreview"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YAPreview/PageFlipping.swf"), Path.Combine(_dir, "YAPreview/PageFlipping.swf"));
            // The movie's base folder is a private field, so it is set by reflection before the
            // form is shown and Open runs.
            typeof(PreviewControl).GetField("swfBaseDir", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_preview, _dir);
            _form.Controls.Add(_preview);
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            // Restores the default that the constructor turned off.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Directory.Delete(_dir, true);
        }

        private PageInfo Page(string name, PageType type, bool spread)
        {
            using (Bitmap bitmap = new Bitmap(spread ? 80 : 40, 30))
                bitmap.Save(Path.Combine(_dir, name));
            // A spread page is twice as wide: 80x30 against 40x30.
            return new PageInfo(name, type, spread, spread ? 80 : 40, 30);
        }

        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first: a child of type T whose name doesn't match is searched inside, like
                // any other child.
                T found = child as T != null && (name == null || child.Name == name) ? (T) child : Find<T>(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void Open(PreviewMode mode, params PageInfo[] pages)
        {
            _preview.Log = new NullLog();
            _preview.ResourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YearAlbum/0");
            _preview.SpoolPath = _dir;
            _preview.Mode = mode;
            _preview.PageFileList = pages;
            _preview.FlashExternalInterfaceCall += (s, e) => _calls++;
            // Page numbers come from the movie's notifyCurrentPageInfo call, read from the number
            // element of the request XML.
            Find<AxShockwaveFlash>(_preview).FlashCall += (s, e) =>
            {
                Match m = Regex.Match(e.request, "name=\"notifyCurrentPageInfo\".*<number>(\\d+)</number>");
                if (m.Success)
                    _shown.Add(int.Parse(m.Groups[1].Value));
            };
            _preview.Initialize();
            _preview.Start();
            // Opening is complete once the movie has made two calls.
            Pump(2);
        }

        private void Pump(int calls)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (_calls < calls && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // The count must be exact, so extra calls fail as well as a timeout after ten seconds.
            Assert.Equal(calls, _calls);
        }

        /// <summary>Clicks a button; a turn is answered by five calls from the movie.</summary>
        private void Click(string button)
        {
            int before = _calls;
            Find<ImageButton>(_preview, button).PerformClick();
            Pump(before + 5);
            Assert.Equal(_shown.Last(), (int) typeof(PreviewControl).GetField("_currentPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_preview));
        }

        [Fact]
        public void AutoPreviewStopsAtTheLastPage()
        {
            Open(PreviewMode.Auto, Page("m1.png", PageType.Middle, true), Page("m2.png", PageType.Middle, true), Page("m3.png", PageType.Middle, true));

            Click("_nextButton");
            Click("_nextButton");

            Assert.False(Find<ImageButton>(_preview, "_nextButton").Enabled);
            Click("_prevButton");
            // Two forward turns show 2 and 3 after the opening 1, and going back shows 2.
            Assert.Equal(new[] { 1, 2, 3, 2 }, _shown);
            Assert.True(Find<ImageButton>(_preview, "_nextButton").Enabled);
        }
    }
}
