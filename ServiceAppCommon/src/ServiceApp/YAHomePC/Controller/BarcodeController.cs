/*
 * Builds a barcode label image for the current order from the order's barcode text. Initialize
 * reads that text from CommonData, loads the layout entries and forms the label string with a
 * check digit and start/stop characters. CreateBarcode then renders the bars, centres them on a
 * white canvas sized by the first layout entry, prints the digits beneath and overwrites the same
 * JPEG. A single shared instance keeps this state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServiceApp.Common.Data;
using ServiceApp.YAHomePC.Controller;
using System.Drawing;
using ServiceApp.Common.Controller;
using System.Drawing.Imaging;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace ServiceApp.YAHomePC.Controller
{
    public class BarcodeController
    {
        /// <summary>
        /// Start and stop character wrapped around the digits. CreateBarcode strips exactly one
        /// from each end before printing the text.
        /// </summary>
        private const string START_STOP_BIT = "a";
        private static BarcodeController _instance = null;
        /// <summary>
        /// Created on first access and reused, so the label and list built by Initialize are
        /// visible to later calls.
        /// </summary>
        public static BarcodeController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BarcodeController();
                return _instance;
            }
        }
        /// <summary>
        /// Stays null until Initialize finds non-empty barcode text. CreateBarcode sizes its canvas
        /// from the first entry.
        /// </summary>
        private List<BarcodeImageInfo> BarcodeImageInfoList = null;

        private BarcodeController()
        {
        }

        private string _barcodeLabel;
        public string BarcodeImagePath { get; private set; }
        public bool IsBarcode { get; private set; }

        public void Initialize() {
            LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_START);
            try
            {
                // Null or empty text ends setup early with IsBarcode false, leaving the list and
                // the label unset.
                if (string.IsNullOrEmpty(CommonData.GetInstance().OrderConditionInfo.General.BarcodeText)) {
                    IsBarcode = false;
                    return;
                }
                BarcodeImageInfoList = BarcodeImageInfo.CreateBarcodeImageInfoList();
                CreateBarcodeString();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_END);
            }
        }

        #region Barcode
        private void CreateBarcodeString() {
            LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_START);
            try
            {
                string barcodeNumberText = null;
                barcodeNumberText = CommonData.GetInstance().OrderConditionInfo.General.BarcodeText;
                long barcodeNumberValue = 0;
                // TryParse fails on non-digit text or on a value outside the long range. For
                // example, "12A4" leaves IsBarcode false and no label is built.
                IsBarcode = long.TryParse(CommonData.GetInstance().OrderConditionInfo.General.BarcodeText, out barcodeNumberValue);
                //代行みたいにバーコードが数値以外ならIsBarcodeがfalseになり表1にバーコードが入らない
                if (IsBarcode) {
                    barcodeNumberText += BarcodeNW7.CalcCheckNine(barcodeNumberValue).ToString();
                    // The check digit is appended to the original text, not the parsed number, so
                    // leading zeros survive: "00123" with check digit d becomes "a00123da".
                    _barcodeLabel = START_STOP_BIT + barcodeNumberText + START_STOP_BIT;
                }
            }
            finally {
                LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_END);
            }
        }



        /// <summary>
        /// Requires Initialize to have run with numeric barcode text; otherwise
        /// BarcodeImageInfoList or _barcodeLabel is null here.
        /// </summary>
        public void CreateBarcode() {
            LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_START);
            try {
                BarcodeImageInfo biInfoHyo1 = BarcodeImageInfoList[0];
                Image labelImage = null;
                BarcodeImagePath = Path.Combine(ControllerContainer.Instance().PhotoBookController.ComposeImageFolderPath, "barcode.jpg");
                // The bar image read back below is expected at BarcodeImagePath after this call.
                BarcodeNW7.CreateBarcodeBitmap(_barcodeLabel, labelImage, BarcodeImagePath);
                int labelImageWidth = biInfoHyo1.BarImageWidth;
                int labelImageHeight = biInfoHyo1.BarImageHeight;
                int barWidth = biInfoHyo1.BarWidth;
                int barHeight = biInfoHyo1.BarHeight;
                int barYpoint = biInfoHyo1.BarYpoint;
                float fontSize = biInfoHyo1.BarFontSize;
                using (Bitmap bittemp = new Bitmap(labelImageWidth, labelImageHeight)) {
                    using (Graphics g = Graphics.FromImage((Image)bittemp)) {
                        g.Clear(Color.White);

                        // Loading through a stream that is closed before the save leaves the file
                        // free to be overwritten at the end.
                        using (FileStream fileStreamBarcode = File.OpenRead(BarcodeImagePath)) {
                            using (Bitmap bitbaseBarcode = (Bitmap)Image.FromStream(fileStreamBarcode, false, false)) {
                                // Stretches the whole bar image into a barWidth by barHeight box
                                // at barYpoint, centred horizontally. For example, canvas width
                                // 400 and bar width 300 give x = 50.
                                g.DrawImage(
                                    bitbaseBarcode,
                                    new Rectangle((labelImageWidth - barWidth) / 2, barYpoint, barWidth, barHeight),
                                    0,
                                    0,
                                    bitbaseBarcode.Width, 
                                    bitbaseBarcode.Height,
                                    GraphicsUnit.Pixel
                                );
                            }
                        }

                        // バーコードの数値を描画する
                        using (Font font = new Font("Arial", fontSize, FontStyle.Regular, GraphicsUnit.Pixel)) {
                            SizeF strSize = new SizeF();
                            // Drops the first and last character, so "a00123da" prints as
                            // "00123d".
                            string barcode = _barcodeLabel.Substring(1, _barcodeLabel.Length - 2);
                            strSize = g.MeasureString(barcode, font);
                            int x = (labelImageWidth - (int)strSize.Width) / 2;
                            int marginY = 5;
                            // Puts the text 5 px lower than flush with the bottom edge. For
                            // example, canvas height 200 and text height 20 give y = 185.
                            int y = labelImageHeight - (int)strSize.Height + marginY;
                            g.DrawString(barcode, font, Brushes.Black, x, y);
                        }
                    }
                    SaveImage(bittemp, BarcodeImagePath, ImageFormat.Jpeg);
                }
                
            }
            finally {
                LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_END);
            }
        }
        #endregion

        /// <summary>
        /// Throws ArgumentNullException on null. Otherwise it clones the image, disposes the
        /// caller's image and writes the clone, so the image passed in is unusable afterwards.
        /// </summary>
        internal static void SaveImage(Image image, string filePath, ImageFormat imageFormat) {
            LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_START);
            try {
                if (image == null) {
                    throw new ArgumentNullException("image");
                } else {
                    using (Image tmpStream = (Image)image.Clone()) {
                        image.Dispose();
                        try {
                            tmpStream.Save(filePath, imageFormat);
                        } finally {
                            image = (Image)tmpStream.Clone();
                        }
                    }
                }
            }
            finally {
                LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_END);
            }
        }

        /// <summary>
        /// Page 1 matches entries by size name and spine width, whatever their Type. Every other
        /// page matches Colophon entries by size name alone. Matching is by substring, so "A4
        /// Square" matches an entry named "A4". Find returns null when no entry matches.
        /// </summary>
        public BarcodeImageInfo SelectBarcodeImageInfo(int pageNo, int spineWidth, string productName)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_START);
            try
            {
                BarcodeImageInfo biInfo = new BarcodeImageInfo();
                PageType type = PageType.Front;
                if (pageNo == 1)
                {
                    type = PageType.Front;
                    Predicate<BarcodeImageInfo> Finder = (x) =>
                    {
                        return productName.Contains( x.ProductSizeName)
                        && x.SpineWidth == spineWidth;
                    };
                    biInfo = BarcodeImageInfoList.Find(Finder);

                }
                else
                {
                    type = PageType.Colophon;
                    Predicate<BarcodeImageInfo> Finder = (x) =>
                    {
                        return x.Type == type
                            && productName.Contains( x.ProductSizeName);
                    };
                    biInfo = BarcodeImageInfoList.Find(Finder);
                }


                return biInfo;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFOMATION, LogMessage.INIT_END);
            }
        }
    }
}
