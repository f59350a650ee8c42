/*
 * Reopens saved albums through IntermediateController.Load and checks that each page is matched
 * back to its template page and design in CommonData's template list. The first test writes a
 * small album by hand with backslash IDs. The second saves a real edited page through
 * GetInformation and reopens it against freshly read templates. Both tests replace CommonData's
 * shared template list and photo book, so the collection runs without parallel tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.General;
using Xunit;
using Page = ServiceApp.Common.Data.Page;

namespace Tests.YearAlbum
{
    /// <summary>It replaces CommonData's template list and photo book: this runs alone.</summary>
    [CollectionDefinition("ReopenAlbum", DisableParallelization = true)]
    public class ReopenAlbumCollection
    {
    }

    /// <summary>Reopening a saved album: its pages are found in the template list by the IDs the save wrote (Windows separators).</summary>
    [Collection("ReopenAlbum")]
    public class ReopenAlbumTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, which Dispose deletes along with its contents.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void Load_FindsTheSavedPageAndDesignInTheTemplateList()
        {
            Directory.CreateDirectory(_dir);
            string yad = Path.Combine(_dir, IntermediateController.intermediateFileName);
            var info = new IntermediateInformation { ID = "1", Medias = new Media[0], Events = new Event[0] };
            Property[] properties = null;
            // Start date, end date and page number go in as string properties, and only the page
            // number is checked after loading.
            info.SetProperty(ref properties, "StartDate", "", "2025-12-01T00:00:00+00:00");
            info.SetProperty(ref properties, "EndDate", "", "2026-11-30T00:00:00+00:00");
            info.SetProperty(ref properties, "PageNumber", "", "16");
            info.IntermediateProperties = properties;
            // The IDs use backslashes, while the template paths below use this platform's
            // separator, so Load must match across separators.
            var saved = new PageInfo { LayoutID = @"PhotoBookLayout\Std\Front.xml", DesignID = @"PhotoBookLayout\Std\Design.xml", Layers = new LayerBase[0] };
            info.Products = new[] { new Product { ProductName = "A5", Pages = new PageBase[] { saved } } };
            SchemaClassesSerializers.Serialize(info, yad, typeof(IntermediateInformation));
            // The template paths end in the same folder names and file names as the saved IDs.
            string layout = Path.Combine(_dir, "PhotoBookLayout", "Std");
            var design = new Design { FilePath = Path.Combine(layout, "Design.xml") };
            CommonData common = CommonData.GetInstance();
            var template = new Template { PageList = new List<Page> { new Page { FilePath = Path.Combine(layout, "Front.xml") } }, DesignList = new List<Design> { design } };
            common.TemplateList = new TemplateList { TemplateDataList = new List<Template> { template } };
            // An empty photo book with size info, for Load to fill.
            common.PhotoBook = new PhotoBook { SizeInfo = new SizeInfo() };

            new IntermediateController().Load(new AlbumSummary { IntermediateSavePath = yad });

            // The loaded page selects the exact Design object from the template list, not a copy.
            Assert.Same(design, Assert.Single(common.PhotoBook.PageBase).SelectDesign);
            // The PageNumber property of 16 ends up in the order info.
            Assert.Equal(16, common.OrderInfo.PageNumber);
        }

        /// <summary>An album whose inner page was given another design (Blue) and a comment in White, saved and reopened after a restart (templates read afresh, their selection on the colophon): the page keeps its design and inner-page design, the comment its font, and its colour equals the edit colours' key for White (unnamed ARGB, as YAConfigController builds them).</summary>
        [Fact]
        public void Load_RestoresACommentOnAnInnerPageOfAnotherDesign()
        {
            Template template = DesignChangeTests.ReadA5Templates();
            CommonData common = CommonData.GetInstance();
            ControllerContainer container = ControllerContainer.Instance();
            // The page is a clone, so the edits below leave the template page itself unchanged.
            var page = (Page)template.PageList.First(p => p.Type == PageType.Middle).Clone();
            page.FrameList.RemoveAll(f => f.Type == FrameType.Image);
            common.PhotoBook = new PhotoBook { SizeInfo = new SizeInfo { Name = "A5" }, PageBase = new PageList<Page> { page },
                CurrentAlbumSummary = new AlbumSummary { AlbumName = "Blue", BookID = "1", CreateDateTime = DateTime.Now } };
            container.PhotoBookController.ChangeDesign(common.PhotoBook, template.DesignList.Single(d => d.Name == "Blue"), PageType.Middle);
            Frame comment = container.TextController.AddText(common.PhotoBook, TextType.Comment, page, "", template);
            Color white = Color.FromArgb(255, 255, 255, 255);
            comment.TextData.EditData.Color = white;
            common.ScreenData.StartYMD = common.ScreenData.EndYMD = DateTime.Now;
            var intermediate = new IntermediateController();
            intermediate.Initialize(common);
            Directory.CreateDirectory(_dir);
            string yad = Path.Combine(_dir, IntermediateController.intermediateFileName);
            // The save goes through the same GetInformation the application uses, then
            // SchemaClassesSerializers writes it.
            SchemaClassesSerializers.Serialize(intermediate.GetInformation(), yad, typeof(IntermediateInformation));
            // Templates read again after saving play the part of a restart, so the design must be
            // found among new objects and not reused ones.
            Design blue = DesignChangeTests.ReadA5Templates().DesignList.Single(d => d.Name == "Blue");
            // Replacing the book leaves nothing of the edited page for Load to reuse.
            common.PhotoBook = new PhotoBook { SizeInfo = new SizeInfo() };

            intermediate.Load(new AlbumSummary { IntermediateSavePath = yad });

            Page reopened = Assert.Single(common.PhotoBook.PageBase);
            Assert.Same(blue, reopened.SelectDesign);
            Assert.Equal(PageType.Middle, container.PhotoBookController.GetPageDesign(common.PhotoBook, reopened).Type);
            // The comment is found by the Id it had before saving, so the frame ID must survive
            // the round trip.
            EditTextData edit = reopened.FrameList.Single(f => f.Type == FrameType.Text && f.TextData.Type == TextType.Comment && f.Id == comment.Id).TextData.EditData;
            Assert.Equal(comment.TextData.EditData.FontName, edit.FontName);
            Assert.Equal(white, edit.Color);
        }
    }
}
