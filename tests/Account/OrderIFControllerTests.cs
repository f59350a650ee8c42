/*
 * Drives OrderIFController against a StandInServer on a loopback port, fed from a temporary folder
 * of account, book and cart files. The constructor writes those files, picks a free port and
 * starts the server. It then points the shared CommonData's MyPhotoBox at the server and only then
 * initializes the controller with that instance. Dispose stops the server and deletes the folder.
 * Each test logs in first, then checks the history, a refused password, creating a book with its
 * thumbnail, or the error once the server is gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using Server;
using Xunit;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace Tests.Account
{
    /// <summary>The order interface works on the shared CommonData: these run alone.</summary>
    [CollectionDefinition("Account", DisableParallelization = true)]
    public class AccountCollection
    {
    }

    /// <summary>Runs ServiceAppCommon's OrderIFController (as the account and cart screens call it) against the stand-in server on a free port.</summary>
    [Collection("Account")]
    public class OrderIFControllerTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder per instance, and xunit makes one instance per test, so no test reads
        /// files another wrote.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "account-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _server;
        private readonly OrderIFController _orderIF = new OrderIFController();

        public OrderIFControllerTests()
        {
            Directory.CreateDirectory(Path.Combine(_data, "books", "1001"));
            // The password later put on MyPhotoBox matches the first account's; the wrong-password
            // test changes it so the login fails.
            File.WriteAllText(Path.Combine(_data, "users.txt"), "user@example.com secret\nother@example.com other\n");
            // Only 1001 belongs to the logged-in user, so the history test expects it alone and
            // 1002 must stay out.
            File.WriteAllText(Path.Combine(_data, "books.txt"), "1001 user@example.com YA_A5_16P 2025-03-01T10:00:00 Spring album\n1002 other@example.com YA_A4_16P 2025-04-01T10:00:00 Not mine\n");
            File.WriteAllText(Path.Combine(_data, "books", "1001", "album.yad"), "<IntermediateInformation />");
            // 1002 is another account's book and 999 no book at all: neither can still be ordered from this cart.
            File.WriteAllText(Path.Combine(_data, "cart.txt"), "user@example.com 1001\nuser@example.com 999\nuser@example.com 1002\n");
            // Binding to port 0 lets the system choose a free port; the probe is stopped so the
            // server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new StandInServer(port, _data);

            string root = "http://127.0.0.1:" + port;
            // CommonData is one instance for the process, which is why the Account collection runs
            // these tests one at a time.
            CommonData.GetInstance().MyPhotoBox = new MyPhotoBox
            {
                UserId = "user@example.com", PassWord = "secret", OrderIFEndpointAddress = root + "/pboh", OrderIFBasicHttpBindingName = "PBOrderHelperProviderBinding",
                OrderIFUploadThumbnailAddress = root + "/pboh/thumbnail", SpwebEndpointAddress = root + "/spweb/OrderTop",
            };
            _orderIF.Initialize(CommonData.GetInstance());
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_data, true);
        }

        [Fact]
        public void LoggedInUserReadsTheHistoryOfHisOrderedBooks()
        {
            _orderIF.Login();

            Assert.True(_orderIF.IsLogin());
            AlbumSummary book = Assert.Single(_orderIF.GetHistory());
            Assert.Equal(new[] { "1001", "Spring album", "YA_A5_16P" }, new[] { book.BookID, book.AlbumName, book.ProductID });
            Assert.Equal(new DateTime(2025, 3, 1, 10, 0, 0), book.CreateDateTime);
            using (WebClient client = new WebClient())
            {
                Assert.Equal("<IntermediateInformation />", client.DownloadString(book.IntermediateURL));
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheLoginPopupsCode()
        {
            CommonData.GetInstance().MyPhotoBox.PassWord = "wrong";

            ServiceAppException refused = Assert.Throws<ServiceAppException>(() => _orderIF.Login());

            Assert.Equal(ErrorCode.ERROR_NO_E038, refused.ErrorCode);
            Assert.False(_orderIF.IsLogin());
        }

        [Fact]
        public void NewBookGoesIntoTheCartWithItsThumbnailUploaded()
        {
            string thumbnail = Path.Combine(_data, "Front.jpg");
            // The bytes open and close with the JPEG markers and hold CR, LF and a zero, which a
            // text-mode transfer would alter, so the byte comparison below catches that.
            File.WriteAllBytes(thumbnail, new byte[] { 0xFF, 0xD8, 0x0D, 0x0A, 0x00, 0xFF, 0xD9 });
            AlbumSummary album = new AlbumSummary { ProductID = "16" };
            int remaining = 0;
            _orderIF.Login();

            _orderIF.CreateNewBookID(album);
            _orderIF.AddCartItem(album, "Summer", ref remaining);
            _orderIF.UploadThumbnail(album, thumbnail);

            // books.txt already holds 1001 and 1002; the new book is expected to get 1003.
            Assert.Equal("1003", album.BookID);
            Assert.Equal(6, remaining);
            Assert.Equal(File.ReadAllBytes(thumbnail), File.ReadAllBytes(Path.Combine(_data, "uploads", "1003", "Front.jpg")));
            Assert.Contains("bookId=1003", _orderIF.GetOpenScreenPostData(album, 96));
        }

        [Fact]
        public void UnreachableServerIsTheCartScreensConnectionError()
        {
            _orderIF.Login();
            // Stopping the server after a successful login makes the next call fail to connect.
            _server.Dispose();
            List<int> cart = new List<int>();
            int code = 0, remaining = 0;

            ServiceAppException failed = Assert.Throws<ServiceAppException>(() => _orderIF.GetCartItemList(ref cart, ref code, ref remaining));

            Assert.Equal(ErrorCode.SERVER_CONNECTION_ERROR, failed.ErrorCode);
        }
    }
}
