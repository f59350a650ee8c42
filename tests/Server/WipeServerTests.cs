using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NorsaVex.MpbStorage;
using NorsaVex.MpbStorage.Model;
using NorsaVex.MpbStorage.WIPE;
using Server;
using Xunit;

namespace Tests.Server
{
    /// <summary>Runs 010's WIPE client (WipeConnectionHelper, as StorageCommService drives it) against the stand-in server on a free port.</summary>
    public class WipeServerTests : IDisposable
    {
        private readonly string _data = Path.Combine(Path.GetTempPath(), "wipe-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _server;
        private readonly WipeConnectionHelper _wipe = new WipeConnectionHelper();
        private readonly string _photo;

        public WipeServerTests()
        {
            Directory.CreateDirectory(Path.Combine(_data, "albums", "Trip"));
            File.WriteAllText(Path.Combine(_data, "users.txt"), "user@example.com secret\n");
            _photo = Path.Combine(_data, "albums", "Trip", "beach.jpg");
            using (Bitmap bitmap = new Bitmap(64, 48))
            {
                for (int x = 0; x < 64; x++)
                {
                    for (int y = 0; y < 48; y++)
                    {
                        bitmap.SetPixel(x, y, Color.FromArgb(x * 4, y * 5, (x * y) % 256));
                    }
                }
                bitmap.Save(_photo, ImageFormat.Jpeg);
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new StandInServer(port, _data);

            ConfigData config;
            NorsaVex.MpbStorage.Controller.ConfigController.Read(out config);
            config.EndpoindAddress = "http://127.0.0.1:" + port + "/wipe";
            config.RetailorCode = "DRAVONOR";
            _wipe.ConfigData = config;
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_data, true);
        }

        [Fact]
        public void LoggedInUserReadsAnAlbumPhotoWithItsSizeAndHiResBytes()
        {
            string session, sameSession;
            WipeUserInfo user = null;
            Assert.Equal(0, _wipe.StartWipeConnection("user@example.com", "secret", "", 0, "", "", out session));
            Assert.Equal(0, _wipe.Login("user@example.com", "secret", session, ref user, out session));

            AlbumListContainer[] albums;
            Assert.Equal(0, _wipe.GetAlbumList(new[] { _wipe.ConfigData.StorageType }, out albums, session, out sameSession));
            Assert.Equal(new[] { "Trip" }, Array.ConvertAll(albums, a => a.AlbumName));
            AlbumImageListContainer[] photos;
            Assert.Equal(0, _wipe.GetAlbumImageList(sameSession, albums[0].AlbumId, out photos));
            Assert.Equal("beach.jpg", Assert.Single(photos).Name);

            List<ImageInfo> images = new List<ImageInfo> { new ImageInfo { Id = photos[0].ImageId } };
            Assert.Equal(0, _wipe.GetRealImageURL(ref images, sameSession));
            Assert.Equal(0, _wipe.GetMetaData(sameSession, ref images, out sameSession));
            Assert.Equal(64u, images[0].MetaData.ImageWidth);
            Assert.Equal(48, images[0].Height);
            using (WebClient client = new WebClient())
            {
                Assert.Equal(File.ReadAllBytes(_photo), client.DownloadData(images[0].URL));
            }
            Assert.Equal(0, _wipe.EndWipeConnection(sameSession));
        }

        [Fact]
        public void WrongPasswordIsRefusedAndItsSessionReadsNoAlbums()
        {
            string session, ignored;
            WipeUserInfo user = null;
            Assert.Equal(0, _wipe.StartWipeConnection("user@example.com", "wrong", "", 0, "", "", out session));

            Assert.Equal((int)WipeConnectionHelper.ResultCodeList.LOGIN_ERROR, _wipe.Login("user@example.com", "wrong", session, ref user, out ignored));
            AlbumListContainer[] albums;
            Assert.Equal((int)WipeConnectionHelper.ResultCodeList.INVALID_SESSION_ID, _wipe.GetAlbumList(new[] { _wipe.ConfigData.StorageType }, out albums, session, out ignored));
        }
    }
}
