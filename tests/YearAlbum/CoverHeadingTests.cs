/*
 * Checks that counting the heading text entered on a front cover counts its subtitle.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using Xunit;

namespace Tests.YearAlbum
{
    /// <summary>The check before 0901 (EditPageScreenExtension) asks for the cover heading (Oomidashi): it is the cover's subtitle.</summary>
    public class CoverHeadingTests
    {
        [Fact]
        public void CountEnteredText_CountsTheCoverSubtitleAsItsHeading()
        {
            var page = new Page { Type = PageType.Front, FrameList = new FrameList<Frame> { Text(TextType.Title, "Our Year"), Text(TextType.SubTitle, "2026") } };

            // The title and the subtitle both hold text, yet the count is 1: only the subtitle
            // counts as the heading.
            Assert.Equal(1, new PhotoBookController().CountEnteredText(page, TextType.Oomidashi));
        }

        private static Frame Text(TextType type, string text)
        {
            // Only the frame type, text type and text are set.
            return new Frame { Type = FrameType.Text, TextData = new TextData { Type = type, EditData = new EditTextData { Text = text } } };
        }
    }
}
