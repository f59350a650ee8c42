// Stand-in for BaseProcWrapper, the wrapper of the native base-processing library ffaipbp.dll
// (read, size, EXIF, resize, rotate, trim, save and compose images). Done here with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ServiceApplication.Wrapper.ImageLib
{
    public class BaseProcWrapper : IDisposable
    {
        public BaseProcWrapper(string dllPath) { }

        public void Dispose() { }

        public int GetImageSize(string filePath, ref uint width, ref uint height)
        {
            uint w = 0, h = 0;
            int ret = Gdi.Run(() => { using (var bmp = Gdi.Open(filePath)) { w = (uint)bmp.Width; h = (uint)bmp.Height; } });
            width = w; height = h;
            return ret;
        }

        public int GetImageInfo(string filePath, ref AIP_ImageInfo info)
        {
            var result = new AIP_ImageInfo();
            int ret = Gdi.Run(() => Gdi.Read(filePath, image =>
            {
                result.width = (uint)image.Width;
                result.height = (uint)image.Height;
                result.fileFormat = image.RawFormat.Equals(ImageFormat.Jpeg) ? AIP_FileFormat.FORMAT_JFIF : AIP_FileFormat.FORMAT_OTHER;
                result.hasExif = result.fileFormat == AIP_FileFormat.FORMAT_JFIF && Gdi.ReadExif(image, out result.exif);
                return true;
            }));
            info = result;
            return ret;
        }

        public int CheckFileSupport(string filePath)
        {
            uint width = 0, height = 0;
            return GetImageSize(filePath, ref width, ref height);
        }

        public int LoadImage(string filePath, ref AIP_Image image)
        {
            var img = image;
            return Gdi.Run(() => { using (var bmp = Gdi.Open(filePath)) Gdi.Store(bmp, img); });
        }

        public int GetExifThumbnailImageSize(string filePath, bool isRotate, ref uint width, ref uint height)
        {
            uint w = 0, h = 0;
            int ret = Gdi.Run(() => { using (var bmp = Gdi.ExifThumbnail(filePath)) { w = (uint)bmp.Width; h = (uint)bmp.Height; } });
            width = w; height = h;
            return ret;
        }

        public int GetExifThumbnailImage(string filePath, ref AIP_Image image, bool isRotate)
        {
            var img = image;
            return Gdi.Run(() => { using (var bmp = Gdi.ExifThumbnail(filePath)) Gdi.Store(bmp, img); });
        }

        /// <summary>Size of the image fitted, keeping its aspect, into resize.width x resize.height.</summary>
        public int GetResizedImageSize(string filePath, ref AIP_Resize resize, ref uint width, ref uint height)
        {
            uint srcW = 0, srcH = 0;
            int ret = GetImageSize(filePath, ref srcW, ref srcH);
            if (ret != SDKCResultCode.NO_ERROR) return ret;
            if (resize.width == 0 || resize.height == 0) return SDKCResultCode.PARAMETER;
            double scale = Math.Min((double)resize.width / srcW, (double)resize.height / srcH);
            width = (uint)Math.Max(1, Math.Round(srcW * scale));
            height = (uint)Math.Max(1, Math.Round(srcH * scale));
            return ret;
        }

        public int ResizeImageFast(string filePath, ref AIP_Image image, ref AIP_Resize resize)
        {
            var img = image;
            return Gdi.Run(() => { using (var bmp = Gdi.Open(filePath)) Gdi.Store(bmp, img); });
        }

        /// <summary>Bounding size of the image turned by rotation degrees (counter-clockwise).</summary>
        public int GetRotatedImageSize(ref AIP_Image image, double rotation, ref uint width, ref uint height)
        {
            var img = image;
            SizeF size = SizeF.Empty;
            int ret = Gdi.Run(() => { using (var bmp = Gdi.Load(img)) size = Gdi.RotatedSize(bmp.Size, rotation); });
            width = (uint)Math.Round(size.Width);
            height = (uint)Math.Round(size.Height);
            return ret;
        }

        public int RotateImage(ref AIP_Image inImage, ref AIP_Image outImage, double rotation, byte red, byte green, byte blue)
        {
            var src = inImage;
            var dst = outImage;
            return Gdi.Run(() =>
            {
                using (var bmp = Gdi.Load(src))
                using (var rotated = Gdi.Rotate(bmp, rotation, Color.FromArgb(red, green, blue)))
                {
                    Gdi.Store(rotated, dst);
                }
            });
        }

        /// <summary>Turns the source by editParam.rotate, cuts editParam.trim out of it and writes it at the output's size.</summary>
        public int EditImage(ref AIP_Image srcImage, ref AIP_Image distImage, ref AIP_EditParam editParam)
        {
            var src = srcImage;
            var dst = distImage;
            var param = editParam;
            return Gdi.Run(() =>
            {
                using (var bmp = Gdi.Load(src))
                {
                    bmp.RotateFlip(Gdi.ToRotateFlip(param.rotate));
                    var trim = new Rectangle((int)param.trim.x, (int)param.trim.y, (int)param.trim.width, (int)param.trim.height);
                    if (trim.Width == 0 || trim.Height == 0)
                    {
                        trim = new Rectangle(Point.Empty, bmp.Size);
                    }
                    using (var cut = bmp.Clone(Rectangle.Intersect(trim, new Rectangle(Point.Empty, bmp.Size)), PixelFormat.Format32bppArgb))
                    {
                        Gdi.Store(cut, dst);
                    }
                }
            });
        }

        public int SaveImage(ref AIP_Image image, string filePath, AIP_FileFormat fileFormat, IntPtr option)
        {
            var img = image;
            var file = new AIP_Image { type = AIP_ImageType.FILE, file = filePath, fileFormat = fileFormat };
            return Gdi.Run(() => { using (var bmp = Gdi.Load(img)) Gdi.Store(bmp, file); });
        }

        /// <summary>Draws overlayImage at (x, y) over image, blending by its alpha, into outImage.</summary>
        public int ComposeImages(ref AIP_Image image, ref AIP_Image overlayImage, ref AIP_Image outImage, int x, int y, AIP_CompositionType compositionType)
        {
            var baseImg = image;
            var overlay = overlayImage;
            var output = outImage;
            return Gdi.Run(() =>
            {
                using (var bmp = new Bitmap(Gdi.Load(baseImg)))
                using (var top = Gdi.Load(overlay))
                {
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(top, new Rectangle(x, y, top.Width, top.Height));
                    }
                    Gdi.Store(bmp, output);
                }
            });
        }
    }

    /// <summary>System.Drawing work shared by the wrappers.</summary>
    internal static class Gdi
    {
        private const int ExifThumbnailData = 0x501B;

        /// <summary>Runs an action and turns its exceptions into SDK result codes.</summary>
        internal static int Run(Action action)
        {
            try
            {
                action();
                return SDKCResultCode.NO_ERROR;
            }
            catch (IOException) { return SDKCResultCode.FILE_OPEN; }
            catch (UnauthorizedAccessException) { return SDKCResultCode.FILE_OPEN; }
            catch (ExternalException) { return SDKCResultCode.FILE_WRITE; }
            catch (ArgumentException) { return SDKCResultCode.INVALID_FORMAT; }
            catch (OutOfMemoryException) { return SDKCResultCode.INVALID_FORMAT; }
            catch (KeyNotFoundException) { return SDKCResultCode.NO_EXIF_THUMBNAIL; }
        }

        /// <summary>Decodes an image file (from the file itself: Mono reads EXIF only then) and releases it after use.</summary>
        internal static T Read<T>(string filePath, Func<Image, T> use)
        {
            if (filePath == null || !File.Exists(filePath)) throw new FileNotFoundException();
            using (var image = Image.FromFile(filePath))
            {
                return use(image);
            }
        }

        internal static Bitmap Open(string filePath)
        {
            return Read(filePath, image => new Bitmap(image));
        }

        internal static Bitmap Load(AIP_Image image)
        {
            if (image.type == AIP_ImageType.FILE) return Open(image.file);
            var bmp = new Bitmap((int)image.width, (int)image.height, PixelFormat.Format32bppArgb);
            CopyRows(bmp, image, ImageLockMode.WriteOnly);
            return bmp;
        }

        /// <summary>Writes a bitmap to the image: a memory image gets it scaled to its own size, a file image is saved.</summary>
        internal static void Store(Image bmp, AIP_Image image)
        {
            if (image.type == AIP_ImageType.FILE)
            {
                var format = image.fileFormat == AIP_FileFormat.FORMAT_OTHER ? ImageFormat.Png : ImageFormat.Jpeg;
                using (var copy = new Bitmap(bmp)) copy.Save(image.file, format);
                return;
            }
            using (var scaled = new Bitmap((int)image.width, (int)image.height, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(scaled))
                {
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.DrawImage(bmp, new Rectangle(0, 0, scaled.Width, scaled.Height));
                }
                CopyRows(scaled, image, ImageLockMode.ReadOnly);
            }
        }

        /// <summary>Copies pixel rows between a bitmap of the image's size and the caller's buffer,
        /// which is laid out like a locked GDI+ bitmap (24bpp rows padded to 4 bytes, or 32bpp).</summary>
        private static void CopyRows(Bitmap bmp, AIP_Image image, ImageLockMode mode)
        {
            if (image.buf == IntPtr.Zero || image.width == 0 || image.height == 0) throw new ArgumentException("buf");
            bool rgba = image.memFormat == AIP_MemFormat.RGBA;
            int rowBytes = (int)image.width * (rgba ? 4 : 3);
            int stride = rgba ? rowBytes : (rowBytes + 3) & ~3;
            var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), mode, rgba ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            var row = new byte[rowBytes];
            for (int y = 0; y < bmp.Height; y++)
            {
                IntPtr caller = image.buf + y * stride, own = data.Scan0 + y * data.Stride;
                Marshal.Copy(mode == ImageLockMode.WriteOnly ? caller : own, row, 0, rowBytes);
                Marshal.Copy(row, 0, mode == ImageLockMode.WriteOnly ? own : caller, rowBytes);
            }
            bmp.UnlockBits(data);
        }

        internal static Bitmap ExifThumbnail(string filePath)
        {
            return Read(filePath, image =>
            {
                if (Array.IndexOf(image.PropertyIdList, ExifThumbnailData) < 0) throw new KeyNotFoundException();
                using (var stream = new MemoryStream(image.GetPropertyItem(ExifThumbnailData).Value))
                using (var thumb = Image.FromStream(stream))
                {
                    return new Bitmap(thumb);
                }
            });
        }

        /// <summary>Pixel statistics of the image drawn at most maxSide pixels wide and high (exactly maxSide square when square is set).</summary>
        internal static Stats Sample(Image image, int maxSide, bool square = false)
        {
            double scale = Math.Min(1.0, (double)maxSide / Math.Max(image.Width, image.Height));
            int w = square ? maxSide : Math.Max(1, (int)(image.Width * scale));
            int h = square ? maxSide : Math.Max(1, (int)(image.Height * scale));
            using (var small = new Bitmap(w, h, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(small))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.DrawImage(image, new Rectangle(0, 0, w, h));
                }
                var data = small.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var bytes = new byte[data.Stride * h];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                small.UnlockBits(data);

                var stats = new Stats { Luma = new double[w * h] };
                double gradient = 0, saturation = 0;
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        int i = y * data.Stride + x * 4;
                        double b = bytes[i] / 255.0, gr = bytes[i + 1] / 255.0, r = bytes[i + 2] / 255.0;
                        double max = Math.Max(r, Math.Max(gr, b)), min = Math.Min(r, Math.Min(gr, b));
                        stats.MeanR += r; stats.MeanG += gr; stats.MeanB += b;
                        saturation += max > 0 ? (max - min) / max : 0;
                        double luma = stats.Luma[y * w + x] = 0.299 * r + 0.587 * gr + 0.114 * b;
                        if (x > 0) gradient += Math.Abs(luma - stats.Luma[y * w + x - 1]);
                        if (y > 0) gradient += Math.Abs(luma - stats.Luma[(y - 1) * w + x]);
                    }
                }
                int n = w * h;
                stats.MeanR = stats.MeanR * 255 / n; stats.MeanG = stats.MeanG * 255 / n; stats.MeanB = stats.MeanB * 255 / n;
                stats.MeanLuma = (0.299 * stats.MeanR + 0.587 * stats.MeanG + 0.114 * stats.MeanB) / 255;
                stats.MeanSaturation = saturation / n;
                stats.MeanGradient = gradient / n;
                return stats;
            }
        }

        /// <summary>Replaces each red, green and blue value v (0-255) of the bitmap by map(channel 0/1/2, v), clamped.</summary>
        internal static void MapPixels(Bitmap bmp, Func<int, double, double> map)
        {
            var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            var bytes = new byte[data.Stride * bmp.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    int i = y * data.Stride + x * 4;
                    for (int channel = 0; channel < 3; channel++)
                    {
                        double v = map(channel, bytes[i + 2 - channel]);
                        bytes[i + 2 - channel] = (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
                    }
                }
            }
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            bmp.UnlockBits(data);
        }

        internal static SizeF RotatedSize(Size size, double degrees)
        {
            double rad = degrees * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(rad)), sin = Math.Abs(Math.Sin(rad));
            return new SizeF((float)(size.Width * cos + size.Height * sin), (float)(size.Width * sin + size.Height * cos));
        }

        /// <summary>Turns the bitmap counter-clockwise by degrees onto a background of the given colour.</summary>
        internal static Bitmap Rotate(Bitmap bmp, double degrees, Color background)
        {
            SizeF size = RotatedSize(bmp.Size, degrees);
            var result = new Bitmap((int)Math.Round(size.Width), (int)Math.Round(size.Height), PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(result))
            {
                g.Clear(background);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.TranslateTransform(result.Width / 2f, result.Height / 2f);
                g.RotateTransform((float)-degrees);
                g.DrawImage(bmp, -bmp.Width / 2f, -bmp.Height / 2f, bmp.Width, bmp.Height);
            }
            return result;
        }

        internal static RotateFlipType ToRotateFlip(AIP_RotationType rotation)
        {
            switch (rotation)
            {
                case AIP_RotationType.ROTATE_90: return RotateFlipType.Rotate270FlipNone;
                case AIP_RotationType.ROTATE_180: return RotateFlipType.Rotate180FlipNone;
                case AIP_RotationType.ROTATE_270: return RotateFlipType.Rotate90FlipNone;
                default: return RotateFlipType.RotateNoneFlipNone;
            }
        }

        /// <summary>Fills the EXIF structure from the image's property items; false when it has none.</summary>
        internal static bool ReadExif(Image image, out AIP_EXIF exif)
        {
            exif = new AIP_EXIF();
            int[] ids = image.PropertyIdList;
            if (ids.Length == 0) return false;
            Func<int, PropertyItem> get = id => Array.IndexOf(ids, id) < 0 ? null : image.GetPropertyItem(id);
            Func<int, AIP_ExifString> str = id =>
            {
                var p = get(id);
                return p == null ? new AIP_ExifString() : new AIP_ExifString { isValid = true, value = Encoding.ASCII.GetString(p.Value).TrimEnd('\0') };
            };
            Func<int, AIP_ExifUnsignedInt> num = id =>
            {
                var p = get(id);
                if (p == null) return new AIP_ExifUnsignedInt();
                uint v = p.Type == 3 ? BitConverter.ToUInt16(p.Value, 0) : p.Type == 1 || p.Type == 7 ? p.Value[0] : BitConverter.ToUInt32(p.Value, 0);
                return new AIP_ExifUnsignedInt { isValid = true, value = v };
            };
            Func<int, AIP_ExifURational> urat = id =>
            {
                var p = get(id);
                return p == null ? new AIP_ExifURational() : new AIP_ExifURational { isValid = true, numerator = BitConverter.ToUInt32(p.Value, 0), denominator = BitConverter.ToUInt32(p.Value, 4) };
            };
            Func<int, AIP_ExifSRational> srat = id =>
            {
                var p = get(id);
                return p == null ? new AIP_ExifSRational() : new AIP_ExifSRational { isValid = true, numerator = BitConverter.ToInt32(p.Value, 0), denominator = BitConverter.ToInt32(p.Value, 4) };
            };
            exif.dateTime = str(0x0132);
            exif.dateTimeOriginal = str(0x9003);
            exif.make = str(0x010F);
            exif.model = str(0x0110);
            exif.orientation = num(0x0112);
            exif.imageWidth = num(0xA002);
            exif.imageLength = num(0xA003);
            exif.meteringMode = num(0x9207);
            exif.lightSource = num(0x9208);
            exif.flash = num(0x9209);
            exif.focalPlaneResolutionUnit = num(0xA210);
            exif.customoRendered = num(0xA401);
            exif.whiteBalance = num(0xA403);
            exif.focalLengthIn35mmFilm = num(0xA405);
            exif.contrast = num(0xA408);
            exif.exposureTime = urat(0x829A);
            exif.fNumber = urat(0x829D);
            exif.apertureValue = urat(0x9202);
            exif.maxApertureValue = urat(0x9205);
            exif.subjectDistance = urat(0x9206);
            exif.focalLength = urat(0x920A);
            exif.focalPlaneXResolution = urat(0xA20E);
            exif.focalPlaneYResolution = urat(0xA20F);
            exif.digitalZoomRatio = urat(0xA404);
            exif.shutterSpeedValue = srat(0x9201);
            exif.brightnessValue = srat(0x9203);
            exif.exposureBiasValue = srat(0x9204);
            return true;
        }
    }

    internal class Stats
    {
        public double MeanR, MeanG, MeanB, MeanLuma, MeanSaturation, MeanGradient;
        public double[] Luma;
    }
}
