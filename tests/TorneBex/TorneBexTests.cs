using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Ionic.Zlib;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.YAHomePC.Controller;
using Server;
using TorneBex.Controller;
using TorneBex.Model;
using TorneBex.View;
using Xunit;

namespace Tests.TorneBex
{
    /// <summary>Mono's Windows Forms keeps to one UI thread, and the REST clients are process-wide: these run alone.</summary>
    [CollectionDefinition("TorneBex", DisableParallelization = true)]
    public class TorneBexCollection
    {
    }

    [Collection("TorneBex")]
    public class TorneBexTests : IDisposable
    {
        /// <summary>The ZIP password ReadSpwebInfo leaves when the key check passes. Encrypt4Order encodes it with the
        /// placeholder row of EncryptionTable as its alphabet, which holds only for letters like these (see README).</summary>
        private const string ZipPassword = "ABCDEF";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _data;
        private readonly string _cwd = Directory.GetCurrentDirectory();
        private readonly int _port;

        public TorneBexTests()
        {
            Directory.CreateDirectory(_dir);
            _data = Path.Combine(_dir, "ServerData");
            Directory.CreateDirectory(_data);
            File.WriteAllText(Path.Combine(_data, "users.txt"), "");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_cwd);
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void BehindTheKeyCheckAndTheSignIn1215UploadsTheSpoolZipInPiecesThatTheServerJoins()
        {
            // YearAlbum's handoff in the spool: a ZIP of three 2048 KB pieces (the seed's SplitUploadSizeKB).
            string zip = Path.Combine(_dir, "Spool", "YA01.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(zip));
            byte[] photo = new byte[5 * 1024 * 1024];
            new Random(1).NextBytes(photo);
            using (ZipFile file = new ZipFile { Password = ZipPassword, CompressionLevel = CompressionLevel.None })
            {
                file.AddEntry("photo.bin", photo);
                file.Save(zip);
            }
            OrderCompleteNoticeCreator.Create(Path.GetDirectoryName(zip), "YA01", "H_A5_D_P", "Summer");
            byte[] sent = File.ReadAllBytes(zip);

            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            using (new StandInServer(_port, _data))
            {
                BehindTheKeyCheck();
                MainForm form = MainForm.GetInstance();
                try
                {
                    // The session a sign-in leaves (OrderingFacade.Login), so 1215 asks for none.
                    CommonData.GetInstance().ScreenData.IsLogin = true;
                    form.Show();
                    Assert.Equal("0112", form.CurPageScreen.ScreenID);
                    Next(form.CurPageScreen);
                    Assert.Equal("0141", form.CurPageScreen.ScreenID);
                    Next(form.CurFooterScreen);
                    Assert.Equal("0901", form.CurPageScreen.ScreenID);
                    Next(form.CurFooterScreen);
                    Assert.Equal("1215", form.CurPageScreen.ScreenID);

                    // The upload runs off the UI thread and the server joins the pieces on its completion call; the UI
                    // is not pumped till then, so no error popup can open and wait for a click.
                    string orders = Path.Combine(_data, "orders");
                    Func<string> joined = () => Directory.Exists(orders) ? Directory.GetFiles(orders, "YA01.zip", SearchOption.AllDirectories).SingleOrDefault() : null;
                    for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end && !(joined() != null && new FileInfo(joined()).Length == sent.Length);)
                    {
                        Thread.Sleep(50);
                    }
                    Assert.Equal(sent, File.ReadAllBytes(joined()));
                    Assert.Equal(3, Directory.GetFiles(Path.GetDirectoryName(joined()), "*.part.*").Length);
                    // Then the order page opens, the upload having ended without error.
                    for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end && form.CurPageScreen.Controls.Find("cb_OrderScreen", false).Length == 0;)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    // It goes to the order site's session entry with the order ID, which leads on to the cart page, shown by the
                    // browser engine stand-in (MONO_BROWSER_ENGINE, as the start script sets it) as its title and text.
                    Control browser = form.CurPageScreen.Controls.Find("cb_OrderScreen", false).Single();
                    Func<string> page = () => string.Join("|", browser.Controls.Cast<Control>().SelectMany(p => p.Controls.Cast<Control>()).Select(c => c.Text));
                    for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end && !page().Contains("Order 1, line 1");)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    Assert.StartsWith("cartOrderCountSelectEntry|Order site: cartOrderCountSelectEntry|Order 1, line 1", page());
                }
                finally
                {
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void BehindTheKeyCheckAn1215UploadThatFailsOnAnyOtherErrorLeavesTheOrderFor0112()
        {
            string spool = Path.Combine(_dir, "Spool");
            Directory.CreateDirectory(spool);
            File.WriteAllText(Path.Combine(spool, "YA01.zip"), "zip");
            OrderCompleteNoticeCreator.Create(spool, "YA01", "H_A5_D_P", "Summer");
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            using (new StandInServer(_port, _data))
            {
                BehindTheKeyCheck();
                // A ZIP password whose encoding throws IndexOutOfRangeException before the first piece (see README).
                ServiceData.GetInstance().Config.DecryptionZipPassword = "password1";
                typeof(MainForm).GetField("_mainFormInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);   // one per run
                MainForm form = MainForm.GetInstance();
                try
                {
                    CommonData.GetInstance().ScreenData.IsLogin = true;
                    form.Show();
                    Next(form.CurPageScreen);
                    Next(form.CurFooterScreen);
                    Next(form.CurFooterScreen);
                    Assert.Equal("1215", form.CurPageScreen.ScreenID);
                    for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end && form.CurPageScreen.ScreenID == "1215";)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    Assert.Equal("0112", form.CurPageScreen.ScreenID);
                }
                finally
                {
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void BehindTheKeyCheckTheSameVersionOnTheServerIsCurrentAndANewerOneShowsTheUpdatePrompt()
        {
            File.WriteAllText(Path.Combine(_data, "installer-version.txt"), "1.0.0.0");
            BehindTheKeyCheck();
            using (new StandInServer(_port, _data))
            using (VupHelper vup = new VupHelper())
            {
                // Program's version check, then its update prompt.
                YAConfig config = ServiceData.GetInstance().Config;
                ProxyInfo proxy = CommonData.GetInstance().Proxy;
                vup.ProxyUse = proxy.Use;
                vup.ProxyAddress = proxy.Address;
                vup.ProxyPort = (ushort)proxy.Port;
                vup.SoftwareId = config.Web_Installer_SoftwareId;
                vup.Version = config.Web_Installer_Version;
                vup.ClientId = config.Web_Installer_ClientId;
                vup.BridgeAppPath = Path.Combine(Application.StartupPath, config.BridgeAppPath);
                Assert.True(vup.IsLatestVersion());
                File.WriteAllText(Path.Combine(_data, "installer-version.txt"), "1.1.0.0");
                Assert.False(vup.IsLatestVersion());
                using (Popup0001 popup = new Popup0001())
                {
                    popup.Shown += (sender, e) => popup.BeginInvoke(new Action(() => ((Button)popup.Controls.Find("btn_Close", false).Single()).PerformClick()));
                    Assert.Equal(DialogResult.No, popup.ShowDialog());
                }
                Application.DoEvents();   // Mono takes the closed prompt off the display here
            }
        }

        [Fact]
        public void BehindTheKeyCheckARegisterLinkThatNoBrowserOpensShowsTheErrorPopup()
        {
            BehindTheKeyCheck();
            string image = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorneBex/0/Image");
            foreach (string f in new[] { "Popup0201", "PopupE001" }.SelectMany(d => Directory.GetFiles(Path.Combine(image, d))))
            {
                // Named by Windows paths, the error message's image by its folder's Windows path and its own name.
                string folder = Directory.CreateDirectory(Path.Combine(_dir, "TorneBex\\0\\Image\\" + Path.GetFileName(Path.GetDirectoryName(f)))).FullName;
                File.Copy(f, folder + "\\" + Path.GetFileName(f));
                File.Copy(f, Path.Combine(folder, Path.GetFileName(f)));
            }
            // No browser stand-in is on the test's PATH, so the link cannot be opened.
            ServiceData.GetInstance().Config.UrlIPSRegistorUser = "http://127.0.0.1:" + _port + "/ips_registorUser";
            typeof(MainForm).GetField("_mainFormInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);   // one per run
            using (Popup popup = new Popup("0201"))
            using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 500 })
            {
                string shown = null;
                close.Tick += (sender, e) => Application.OpenForms.OfType<Popup>().Where(f => f != popup).ToList().ForEach(f => { shown = f.CurrentScreen.ScreenID; f.Close(); });
                close.Start();
                ((SoundButton)popup.CurrentScreen.Controls.Find("btn_regist", true).Single()).DoClick(EventArgs.Empty);
                Assert.Equal("E001", shown);
            }
        }

        [Fact]
        public void YearAlbumsHandoffIsTakenUpAndClearedAfterTheOrder()
        {
            string spool = Path.Combine(_dir, "Spool");
            Directory.CreateDirectory(spool);
            File.WriteAllText(Path.Combine(spool, "YA01.zip"), "zip");
            File.WriteAllText(Path.Combine(spool, "thumbnail.jpg"), "jpg");
            OrderCompleteNoticeCreator.Create(spool, "YA01", "H_A5_D_P", "Summer");
            CommonData.GetInstance().Config.OrderSpoolPath = spool;

            YACoordinateController.Instance.Initialize();
            YAResultInfo result = ServiceData.GetInstance().YAResultInfo;
            Assert.Equal(Path.Combine(spool, "YA01.zip"), result.ZipFilePath);
            Assert.Equal(Path.Combine(spool, "thumbnail.jpg"), result.ThumbFilePath);
            Assert.Equal("H_A5_D_P", result.ProductID);
            Assert.Equal("Summer", result.Title);

            YACoordinateController.Instance.ClearInfo();
            Assert.Null(ServiceData.GetInstance().YAResultInfo.ZipFilePath);
            Assert.Empty(Directory.GetFiles(spool));
            YACoordinateController.Instance.CleanUp();
            Assert.False(Directory.Exists(spool));
        }

        /// <summary>
        /// Behind the key check: the configuration the registry read leaves (its seed's values, the web services at the
        /// stand-in server), with the ZIP password ReadSpwebInfo sets when the key check passes; then the rest of
        /// Program's start. The screens name their images with Windows paths relative to the install folder: both forms.
        /// </summary>
        private void BehindTheKeyCheck()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "blank.png", "blank.ico" })
            {
                string source = Path.Combine(bin, "TorneBex/0/Image/Placeholder", name);
                Directory.CreateDirectory(Path.Combine(_dir, "TorneBex/0/Image/Placeholder"));
                File.Copy(source, Path.Combine(_dir, "TorneBex/0/Image/Placeholder", name));
                File.Copy(source, Path.Combine(_dir, "TorneBex\\0\\Image\\Placeholder\\" + name));
            }
            Directory.SetCurrentDirectory(_dir);
            string root = "http://127.0.0.1:" + _port;
            Environment.SetEnvironmentVariable("VUPCOMM_SERVER", root + "/vup");
            ServiceData serviceData = ServiceData.GetInstance();
            serviceData.CommonData = CommonData.GetInstance();
            serviceData.Config.WindowTitle = "Year Album Launcher";
            serviceData.Config.DecryptionZipPassword = ZipPassword;
            serviceData.Config.Web_Installer_Version = "1.0.0.0";
            serviceData.Config.BridgeAppPath = "";
            CommonData.GetInstance().Proxy = new ProxyInfo();
            CommonData.GetInstance().MyPhotoBox = new MyPhotoBox
            {
                APIKey = "LOCAL-API-KEY", SplitUploadSizeKB = 2048, RetryCount = 3, RetryInterval = 1000,
                EndpointAddressZaltabex = root + "/zaltabex/", EndpointAddressGPboh = root + "/gpboh/",
                EndpointAddressGSpweb = root + "/gspweb/order/sessionEntry", TimeoutOrderSplitUpload = 300,
                OrderSplitUploadAddress = root + "/gpboh/splitUpload", OrderSplitUploadCompletionAddress = root + "/gpboh/splitUploadCompletion",
            };
            ControllerContainer container = ControllerContainer.Instance();
            container.OrderIFController = new OrderIFController();
            container.SoundController = new SoundController();
            OrderingFacade.Instance.Initialize();
            container.OrderIFController.Initialize(CommonData.GetInstance());
            CommonData.GetInstance().Config.OrderSpoolPath = Path.Combine(_dir, "Spool");
            YACoordinateController.Instance.Initialize();
        }

        /// <summary>A click on the screen's Next button.</summary>
        private static void Next(Control screen)
        {
            ((SoundButton)screen.Controls.Find("btnNext", true).Single()).DoClick(EventArgs.Empty);
        }
    }
}
