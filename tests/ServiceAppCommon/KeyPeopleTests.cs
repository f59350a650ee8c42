using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ServiceApp.Common.Data;
using ServiceApp.Common.Helper;
using ServiceApp.YAKiosk.Controller;
using ServiceApplication.SchemaClasses.General;
using Xunit;
using PersonClass = ServiceApp.Common.Data.PersonClass;

namespace Tests.ServiceAppCommon
{
    /// <summary>It uses the image SDK's one handle and CommonData's screen data: this runs alone.</summary>
    [CollectionDefinition("KeyPeople", DisableParallelization = true)]
    public class KeyPeopleCollection
    {
    }

    /// <summary>Choosing key people (0501, Popup0502) with faces found: each person is listed once and the choice reaches the image SDK.</summary>
    [Collection("KeyPeople")]
    public class KeyPeopleTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ChosenMainPerson_IsListedOnceAndComesBackFromTheSdkAsMain()
        {
            Directory.CreateDirectory(_dir);
            Assert.True(ImageHelper.Initialize(_dir, 0.5, "0000"));   // the licensee ID the program passes without a licence file
            var images = new List<ImageData>();
            for (int i = 0; i < 5; i++)
            {
                string file = Path.Combine(_dir, i + ".jpg");
                using (var bitmap = new Bitmap(64, 48))
                {
                    bitmap.Save(file, ImageFormat.Jpeg);
                }
                images.Add(new ImageData { OriginalFilePath = file, MetaData = new MetaData() });
                Assert.True(ImageHelper.AnalyzeImage(images[i], false, false));
            }
            // The stand-in finds no face: two people of four faces each are given to it as the program hands them back.
            ImageHelper.SetPersons(new List<Person> { Person(1, PersonClass.Main, images.Take(4)), Person(2, PersonClass.Other, images.Skip(1)) }, images);
            var controller = new PersonController4Kiosk();
            var summary = new PersonSummary();
            controller.InitializePersonSummary(ref summary, images);
            Assert.Equal(new uint[] { 1, 2 }, controller.GetDisplayPersonList(summary).Select(p => p.PersonCluster.clusterId));
            Assert.False(images[4].MainPersonImage);

            // Popup0502's choice as 0501 applies it, then the new layout hands the classes to the SDK (ReAutoLayout).
            summary.PersonList.Single(p => p.PersonCluster.clusterId == 2).Class = PersonClass.MainPerson;
            controller.UpdateImageData(summary.PersonList, images);
            ImageHelper.SetPersons(summary.PersonList, images);
            Assert.True(images[4].MainPersonImage);

            controller.InitializePersonSummary(ref summary, images);
            Assert.All(controller.GetDisplayPersonList(summary), p =>
            {
                Assert.Equal(PersonClass.Main, p.Class);
                Assert.Equal(4, p.PersonCluster.PersonClusterFace.Length);
            });
        }

        private static Person Person(uint clusterId, PersonClass personClass, IEnumerable<ImageData> images)
        {
            PersonClusterFace[] faces = images.Select(i => new PersonClusterFace { mediaId = (uint)i.ImageID(), serialNumber = clusterId, importanceRank = 1 }).ToArray();
            return new Person { PersonCluster = new PersonCluster { clusterId = clusterId, PersonClusterFace = faces }, Class = personClass };
        }
    }
}
