/*
 * Checks unit conversions: 25.4 mm is one inch, so 300 px at 300 dpi; 12 pt is 12/72 inch, so 50
 * px at 300 dpi.
 */
using AlroBex.Utility;
using Xunit;

namespace Tests.AlroBexUtility
{
    public class UnitConverterTests
    {
        [Fact]
        public void MillimetresBecomePixelsAtTheGivenResolution()
        {
            Assert.Equal(300.0, UnitConverter.MM2Pixel(25.4, 300), 9);
        }

        [Fact]
        public void FontPointsBecomePixelsAtTheGivenResolution()
        {
            Assert.Equal(50f, UnitConverter.Point2Pixel4Font(12, 300));
        }
    }
}
