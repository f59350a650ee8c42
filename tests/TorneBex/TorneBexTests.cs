using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.YAHomePC.Controller;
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
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public TorneBexTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void BehindTheKeyCheckMainFormOpensOn0112AndReaches1215()
        {
            // The screens name their images with Windows paths relative to the install folder: give both forms.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "blank.png", "blank.ico" })
            {
                string source = Path.Combine(bin, "TorneBex/0/Image/Placeholder", name);
                Directory.CreateDirectory(Path.Combine(_dir, "TorneBex/0/Image/Placeholder"));
                File.Copy(source, Path.Combine(_dir, "TorneBex/0/Image/Placeholder", name));
                File.Copy(source, Path.Combine(_dir, "TorneBex\\0\\Image\\Placeholder\\" + name));
            }
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(_dir);
            try
            {
                // Behind the key check: the configuration the registry read leaves (its seed's values), with
                // the ZIP password ReadSpwebInfo sets when the key check passes; then the rest of Program's start.
                ServiceData serviceData = ServiceData.GetInstance();
                serviceData.CommonData = CommonData.GetInstance();
                serviceData.Config.WindowTitle = "Year Album Launcher";
                serviceData.Config.DecryptionZipPassword = "zip-password";
                CommonData.GetInstance().MyPhotoBox = new MyPhotoBox
                {
                    APIKey = "LOCAL-API-KEY", SplitUploadSizeKB = 2048,
                    EndpointAddressGSpweb = "http://127.0.0.1:8731/gspweb/order/sessionEntry",
                };
                ControllerContainer container = ControllerContainer.Instance();
                container.OrderIFController = new OrderIFController();
                container.SoundController = new SoundController();
                OrderingFacade.Instance.Initialize();
                container.OrderIFController.Initialize(CommonData.GetInstance());
                CommonData.GetInstance().Config.OrderSpoolPath = Path.Combine(_dir, "Spool");
                YACoordinateController.Instance.Initialize();

                MainForm form = MainForm.GetInstance();
                try
                {
                    form.Show();
                    Assert.Equal("0112", form.CurPageScreen.ScreenID);
                    Next(form.CurPageScreen);
                    Assert.Equal("0141", form.CurPageScreen.ScreenID);
                    Next(form.CurFooterScreen);
                    Assert.Equal("0901", form.CurPageScreen.ScreenID);
                    Next(form.CurFooterScreen);
                    Assert.Equal("1215", form.CurPageScreen.ScreenID);
                    Assert.Single(form.CurPageScreen.Controls.Find("cb_OrderScreen", false));
                }
                finally
                {
                    form.Dispose();
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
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

        /// <summary>A click on the screen's Next button.</summary>
        private static void Next(Control screen)
        {
            ((SoundButton)screen.Controls.Find("btnNext", true).Single()).DoClick(EventArgs.Empty);
        }
    }
}
