using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.YAHomePC.Controller;
using Xunit;

namespace Tests.YearAlbum
{
    /// <summary>Page types against the shipped templates, and 0601's design change (they replace CommonData's photo book and template list: runs alone).</summary>
    [Collection("ReopenAlbum")]
    public class DesignChangeTests
    {
        private static readonly string Root = YearAlbumDriver.Root;
        private static readonly string Standard = Path.Combine(Root, "YearAlbum/data/PhotoBookLayout/YearAlbum/H_A5_D_P/Template/Standard/Standard01");

        /// <summary>Every PageType name is a kind the templates' pages carry; only the thin covers and the spine (printed here with the cover) have none.</summary>
        [Fact]
        public void PageTypeNames_AreKindsTheTemplatePagesCarry()
        {
            var carried = new HashSet<PageType>();
            foreach (string info in Directory.GetFiles(Path.Combine(Root, "YearAlbum/data/PhotoBookLayout"), "SubCategoryInfo.xml", SearchOption.AllDirectories))
            {
                foreach (XmlElement page in Xml(info).SelectNodes("/subCategory/pageList/page"))
                {
                    carried.Add(TypeOf(Path.Combine(Path.GetDirectoryName(info), page.GetAttribute("file"))));
                }
            }
            var none = new[] { PageType.ThinTop, PageType.ThinBack, PageType.SPINE };

            Assert.All(Enum.GetNames(typeof(PageType)).Select(n => (PageType)Enum.Parse(typeof(PageType), n)).Except(none), t => Assert.Contains(t, carried));
        }

        /// <summary>After a design change, 0601 gives the cover's fonts to the title page (both sizes) and the colophon (title size).</summary>
        [Fact]
        public void DesignChangeOn0601_GivesTheCoverFontsToTheTitlePageAndColophon()
        {
            var book = new PhotoBook { PageBase = new PageList<Page>() };
            foreach (string file in new[] { "Front.xml", "Title.xml", "Middle1.xml", "Middle2.xml", "Colophon.xml" })
            {
                XmlElement root = Xml(Path.Combine(Standard, file)).DocumentElement;
                var page = new Page { Type = TypeOf(Path.Combine(Standard, file)), FrameList = new FrameList<Frame>() };
                foreach (var text in new Dictionary<string, TextType> { { "title", TextType.Title }, { "subtitle", TextType.SubTitle } }.Where(t => root[t.Key] != null))
                {
                    var data = new EditTextData { FontName = "DejaVu Sans", FontSize = page.Type != PageType.Front ? 24 : text.Value == TextType.Title ? 30 : 20 };
                    page.FrameList.Add(new Frame { Type = FrameType.Text, TextData = new TextData { Type = text.Value, EditData = data } });
                }
                book.PageBase.Add(page);
            }
            book.PageBase[0].FrameList.ForEach(f => f.TextData.EditData.FontName = "DejaVu Serif");
            CommonData.GetInstance().PhotoBook = book;
            Assembly exe = Assembly.LoadFrom(Path.Combine(Root, "YearAlbum/bin/Debug/net48/YearAlbum.exe"));
            object serviceData = exe.GetType("YearAlbum.Model.ServiceData").GetMethod("GetInstance").Invoke(null, null);
            serviceData.GetType().GetProperty("CommonData").SetValue(serviceData, CommonData.GetInstance());
            Type screen = exe.GetType("YearAlbum.View.PageScreen0601");

            screen.GetMethod("ApplyFontSettingsToOtherPages", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(FormatterServices.GetUninitializedObject(screen), null);

            Func<PageType, TextType, EditTextData> edit = (p, t) => book.PageBase.Single(x => x.Type == p).FrameList.Single(f => f.TextData.Type == t).TextData.EditData;
            Assert.All(new[] { PageType.Title, PageType.Colophon }, p => Assert.Equal("DejaVu Serif", edit(p, TextType.SubTitle).FontName));
            Assert.Equal(new[] { 30.0, 20, 30, 24 }, new[] { edit(PageType.Title, TextType.Title).FontSize, edit(PageType.Title, TextType.SubTitle).FontSize,
                edit(PageType.Colophon, TextType.Title).FontSize, edit(PageType.Colophon, TextType.SubTitle).FontSize });
        }

        /// <summary>A design the loader read, made the inner pages' one (0601's Pages, 0801's Background): they resolve its inner-page design, and 0901's page material reads it.</summary>
        [Fact]
        public void InnerPageDesignChange_SelectsAnInnerPageDesign()
        {
            Design blue = ReadA5Templates().DesignList.Single(d => d.Name == "Blue");
            var book = new PhotoBook { PageBase = new PageList<Page> { new Page { Type = PageType.Middle, FrameList = new FrameList<Frame>() } } };
            PhotoBookController controller = ControllerContainer.Instance().PhotoBookController;

            controller.ChangeDesign(book, blue, PageType.Middle);

            Assert.Equal(PageType.Middle, controller.GetPageDesign(book, book.PageBase[0]).Type);
            controller.GetPageMaterialSetting(book, null);
        }

        /// <summary>A copy of a page design (each repeat design of a middle page starts as one) takes its own background, leaving the original's.</summary>
        [Fact]
        public void PageDesignCopy_TakesItsOwnBackgroundAndLeavesTheOriginals()
        {
            var design = new PageDesign { BackgroundFilePath = "a.png", PreviewFilePath = "a.png" };
            var copy = (PageDesign)design.Clone();
            Assert.Equal("a.png", copy.PreviewFilePath);

            copy.BackgroundFilePath = copy.PreviewFilePath = "b.png";

            Assert.Equal(new[] { "a.png", "a.png" }, new[] { design.BackgroundFilePath, design.PreviewFilePath });
        }

        /// <summary>The program's template, photo-book and text controllers, and the shipped templates read as at start-up (the selection on
        /// each design where the loader leaves it); returns the A5 template, the current one.</summary>
        internal static Template ReadA5Templates()
        {
            CommonData common = CommonData.GetInstance();
            common.Config.InstallPath = Path.Combine(Root, "YearAlbum/data");
            ControllerContainer container = ControllerContainer.Instance();
            container.TemplateController = new TemplateController4Net();
            container.PhotoBookController = new PhotoBookController();
            container.TextController = new TextController4NetGlobal();
            container.TemplateController.Initialize(common);
            container.TemplateController.Read(common.TemplateListList = new List<TemplateList>(), "Standard");
            common.TemplateList = common.TemplateListList.Single(t => t.ProductData.Id == "H_A5_D_P");
            return common.TemplateList.SelectedTemplate;
        }

        private static PageType TypeOf(string pageFile)
        {
            return (PageType)Enum.Parse(typeof(PageType), Xml(pageFile).DocumentElement.GetAttribute("type"));
        }

        private static XmlDocument Xml(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }
    }
}
