/*
 * Checks ImageUtility's fit, zoom, trim-correction and rotation arithmetic on a 4000x3000 image
 * against exact expected rectangles and scales.
 */
using System.Drawing;
using AlroBex.Utility;
using Xunit;

namespace Tests.AlroBexUtility
{
    public class ImageUtilityTests
    {
        [Fact]
        public void InscribedFitKeepsAspectInsideTheBox()
        {
            double scale = 0;
            // Inscribed fit takes the smaller ratio, min(400/4000, 400/3000) = 0.1, giving
            // 400x300.
            Size size = ImageUtility.CalcFitSize(new Size(400, 400), new Size(4000, 3000), true, ref scale);
            Assert.Equal(new Size(400, 300), size);
            Assert.Equal(0.1, scale, 9);
        }

        [Fact]
        public void CircumscribedFitCoversTheBox()
        {
            double scale = 0;
            Size size = ImageUtility.CalcFitSize(new Size(400, 400), new Size(4000, 3000), false, ref scale);
            // Circumscribed fit takes the larger ratio, 400/3000 ≈ 0.1333, so the width is 4000 x
            // 0.1333 = 533.3, kept as 533.
            Assert.Equal(new Size(533, 400), size);
            Assert.Equal(400.0 / 3000, scale, 9);
        }

        [Fact]
        public void ZoomedDrawAreaKeepsItsCentreAndStaysInsideTheImage()
        {
            Rectangle frame = new Rectangle(50, 20, 400, 300);
            Size image = new Size(4000, 3000);
            // At scale 0.2 the 400x300 frame covers 2000x1500 image pixels, centred on the old
            // area's centre (2000, 1500), so the area starts at (1000, 750).
            Assert.Equal(new Rectangle(1000, 750, 2000, 1500),
                ImageUtility.CalcNewDrawImageArea(frame, new Rectangle(0, 0, 4000, 3000), image, 0.2));
            // Centred on (3500, 375) the area would start at (2500, -375); it is pushed back
            // inside the image to (2000, 0).
            Assert.Equal(new Rectangle(2000, 0, 2000, 1500),
                ImageUtility.CalcNewDrawImageArea(frame, new Rectangle(3000, 0, 1000, 750), image, 0.2));
        }

        [Fact]
        public void TrimAreaIsPutBackInsideTheImageAndNotShownSmallerThanTheFrame()
        {
            Rectangle frame = new Rectangle(0, 0, 300, 400);
            Size image = new Size(4000, 3000);
            double scale = 0.4;
            // The left edge -100 moves to 0, and the bottom 2500 + 750 = 3250 exceeds 3000, so the
            // top moves to 2250.
            Assert.Equal(new Rectangle(0, 2250, 1000, 750),
                ImageUtility.CorrectTrimmingArea(new Rectangle(-100, 2500, 1000, 750), frame, ref scale, 0, image));
            Assert.Equal(0.4, scale);

            // 90 度回転で縦長に表示される画像全体: 枠 300x400 に収まる倍率 0.1 まで引き上げる
            scale = 0.05;
            Assert.Equal(new Rectangle(0, 0, 4000, 3000),
                ImageUtility.CorrectTrimmingArea(new Rectangle(-500, 0, 5000, 3750), frame, ref scale, 90, image));
            Assert.Equal(0.1, scale, 9);
        }

        [Fact]
        public void RotatingATrimAreaClockwiseAndBackRestoresIt()
        {
            Rectangle trim = new Rectangle(0, 0, 100, 50);
            Rectangle turned = ImageUtility.RotateRect(90, trim, new Size(4000, 3000));
            // Turning clockwise makes the image 3000x4000; the 100x50 rect at the top-left lands
            // at x = 3000 - 50 = 2950 as 50x100.
            Assert.Equal(new Rectangle(2950, 0, 50, 100), turned);
            Assert.Equal(trim, ImageUtility.RotateRect(360 - 90, turned, new Size(3000, 4000)));
        }
    }
}
