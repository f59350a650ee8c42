/*
 * Builds the XML files that pass a finished photo book order on to composition and lab output, and
 * removes leftover files from the order's spool folder. CreateBookInfomation turns each page and
 * its frames into composition pages and layers. WriteOutputInfomationXMLFile gathers order
 * numbers, shop and lab ini data, one product per page and a media list of the used images, and
 * then serialises them. Both read shared controller state such as _orderInfo, _photoBook and the
 * CommonData singleton. CancelOrder, UpdateReceptionInfo and CleanUp work on the reception folder
 * under the spool path, and CleanUp trims the image information file before deleting unselected or
 * unlisted images.
 */
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using AlroBex.Utility;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.Legacy;
using Media = ServiceApplication.SchemaClasses.Legacy.Media;
using Page = ServiceApp.Common.Data.Page;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Serialization;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 写真注文情報（注文番号生成、注文情報書き出し処理）コントローラクラス
    /// </summary>
    public partial class OrderController
    {
        #region BookInformation Method

        /// <summary>
        /// Serialises a book information object to filePath through SchemaClassesSerializers. Any
        /// failure is logged in full at fatal level and rethrown as a ServiceAppException with
        /// ErrorCode.Unknown, with the original kept as the inner exception. The end-of-method
        /// debug log comes after the try block rather than in a finally, so it is written only when
        /// serialisation succeeds.
        /// </summary>
        private void WriteBookInformationXMLFile(string filePath, BookInformation bookInformation)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);

            try
            {
                // シリアライズ
                SchemaClassesSerializers.Serialize(bookInformation, filePath, typeof(BookInformation));
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "WriteBookInformationXMLFile error.", ex);
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
        }

        /// <summary>
        /// フォトブックから合成用のブック情報を作成する（ページは用紙サイズ[pixel]、レイヤーはフレーム順）
        /// </summary>
        /// <param name="outputDir">出力先フォルダ（ブック情報には含めない）</param>
        /// <param name="photoBook">フォトブック</param>
        /// <param name="installPath">インストールフォルダ（相対パスは合成時に呼び出し側が解決する）</param>
        /// <param name="holidayInfoPath">祝日情報ファイル（カレンダー用。なければ null）</param>
        protected BookInformation CreateBookInfomation(string outputDir, PhotoBook photoBook, string installPath, string holidayInfoPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // The photo book controller resolves each page's design and replaces design text.
                // The product ID and name come from the current template list in CommonData, not
                // from the photo book.
                PhotoBookController pbController = ControllerContainer.Instance().PhotoBookController;
                ProductData product = CommonData.GetInstance().TemplateList.ProductData;
                BookInformation book = new BookInformation();
                book.ProductID = product.Id;
                book.ProductName = product.Name;
                // ProductionDate is the local time at the moment the book is built, and Quantity
                // is fixed at one.
                book.ProductionDate = DateTime.Now;
                book.Quantity = 1;
                // The holiday file becomes a string book property only for a non-empty path, so
                // null or empty leaves no HolidayInfo property at all.
                if (!string.IsNullOrEmpty(holidayInfoPath))
                {
                    book.SetBookProperty("HolidayInfo", "string", holidayInfoPath);
                }
                List<PageBase> pages = new List<PageBase>();
                // Pages are converted in PageBase order. Each page's design supplies the paper
                // size in pixels, the background colour and an optional background image.
                foreach (Page page in photoBook.PageBase)
                {
                    PageDesign design = pbController.GetPageDesign(photoBook, page);
                    ServiceApplication.SchemaClasses.Compose.Page composePage = new ServiceApplication.SchemaClasses.Compose.Page();
                    // Page numbers are one-based and follow list order, so the third page in
                    // PageBase gets Number 3.
                    composePage.Number = pages.Count + 1;
                    composePage.Type = (int)page.Type;
                    composePage.Unit = "px";
                    composePage.BaseWidth = design.BasePaperSize.Width;
                    composePage.BaseHeight = design.BasePaperSize.Height;
                    composePage.BackgroundColor = design.BackGroundColorText;
                    if (design.BackGroundImageData != null)
                    {
                        // The background image path goes through GetUnmodifiableImagePath4Print,
                        // the same helper used below for stamps and design parts.
                        composePage.TemplateImage = GetUnmodifiableImagePath4Print(design.BackGroundImageData);
                    }
                    List<LayerBase> layers = new List<LayerBase>();
                    foreach (Frame frame in page.FrameList)
                    {
                        Layer layer = new Layer();
                        layer.ID = (uint)frame.Id;
                        // The composition layer type is the frame type enum value plus one, so an
                        // enum value of 0 becomes 1.
                        layer.Type = (int)frame.Type + 1;
                        // ZIndex is the count of layers already kept, so skipped frames leave no
                        // gap. If the second frame is skipped, the third frame gets ZIndex 1.
                        layer.ZIndex = layers.Count;
                        layer.Left = frame.FrameRect.Left;
                        layer.Top = frame.FrameRect.Top;
                        layer.Width = frame.FrameRect.Width;
                        layer.Height = frame.FrameRect.Height;
                        // Rotation is folded into 0 to 359 and reversed in sense. An angle of 90
                        // gives 270, 0 gives 0 and 450 gives 270. An angle of -90 gives 90,
                        // because C# % keeps the sign of the dividend.
                        layer.Rotation = (360 - frame.Rotateangle % 360) % 360;
                        layer.BackgroundColor = frame.BgColorText;
                        // An image frame gets image properties only when it has image data that is
                        // not marked NoImage. Otherwise it fails the later type checks too and
                        // ends in the skip branch.
                        if (frame.Type == FrameType.Image && frame.ImageData != null && !frame.ImageData.NoImage)
                        {
                            ImageProperties image = new ImageProperties();
                            image.Image = frame.ImageData.CurFilePath;
                            image.MaskImage = frame.MaskFilePath;
                            // The image rotation uses the same reversal as the layer, applied to
                            // the combined rotation after truncating it to int.
                            image.Rotation = (360 - (int)frame.ImageData.IORotationPlusAllImageRotation % 360) % 360;
                            // Missing edit data is treated as an empty trim area, so no Crop is
                            // written.
                            System.Drawing.Rectangle trim = frame.ImageData.EditData == null ? System.Drawing.Rectangle.Empty : frame.ImageData.EditData.TrimArea;
                            if (!trim.IsEmpty)
                            {
                                // 切り抜き範囲 "top left width height"（合成エンジンの読み方）
                                image.Crop = string.Format("{0} {1} {2} {3}", trim.Top, trim.Left, trim.Width, trim.Height);
                            }
                            layer.ImageProperties = image;
                        }
                        else if (frame.Type == FrameType.Stamp && frame.StampData != null)
                        {
                            // Stamp and design-part frames carry only an image path. Frames of
                            // those types without data end in the skip branch.
                            layer.ImageProperties = new ImageProperties { Image = GetUnmodifiableImagePath4Print(frame.StampData) };
                        }
                        else if (frame.Type == FrameType.DesignParts && frame.DesignPartsData != null)
                        {
                            layer.ImageProperties = new ImageProperties { Image = GetUnmodifiableImagePath4Print(frame.DesignPartsData) };
                        }
                        else if (frame.Type == FrameType.Text && frame.TextData != null && frame.TextData.EditData != null)
                        {
                            EditTextData edit = frame.TextData.EditData;
                            // Text layers need both text data and edit data. Design text goes
                            // through GetReplacedDesignText, bold and italic are read from the
                            // font style flags, both alignments go through ToComposeAlignment, and
                            // anti-aliasing is always on.
                            layer.TextProperties = new TextProperties
                            {
                                Text = frame.TextData.Type == TextType.DesignText ? pbController.GetReplacedDesignText(edit.Text) : edit.Text,
                                Face = edit.FontName,
                                Size = (float)edit.FontSize,
                                Color = edit.ColorsString,
                                Bold = (edit.FontStyle & System.Drawing.FontStyle.Bold) != 0,
                                Italic = (edit.FontStyle & System.Drawing.FontStyle.Italic) != 0,
                                Alignment = ToComposeAlignment(edit.Format.Alignment),
                                VerticalAlignment = ToComposeAlignment(edit.Format.LineAlignment),
                                Direction = frame.TextData.Direction,
                                AntiAlias = true,
                                Type = frame.TextData.Type.ToString(),
                            };
                        }
                        else
                        {
                            // Frames that match no branch are left out of the page entirely,
                            // including empty image frames and typed frames without data.
                            continue;
                        }
                        layers.Add(layer);
                    }
                    // The schema properties take arrays, so the layer and page lists are copied
                    // into arrays only once they are complete.
                    composePage.Layers = layers.ToArray();
                    pages.Add(composePage);
                }
                book.Pages = pages.ToArray();
                return book;
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException raised inside the try is rethrown unchanged, so its error
                // code is not replaced by Unknown.
                throw;
            }
            catch (System.Exception ex)
            {
                // Other exceptions are logged with their full text and wrapped with
                // ErrorCode.Unknown. The finally block logs the method end on every path,
                // including the normal return.
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "CreateBookInfomation error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 文字の揃えを合成用の値（0:中央 1:前 2:後）にする
        /// </summary>
        private static int ToComposeAlignment(System.Drawing.StringAlignment alignment)
        {
            // Near maps to 1, Far maps to 2, and Center or any other value maps to 0.
            return alignment == System.Drawing.StringAlignment.Near ? 1 : alignment == System.Drawing.StringAlignment.Far ? 2 : 0;
        }

        #endregion BookInformation Method

        #region OutputInformation Method

        /// <summary>
        /// 注文出力情報XMLファイル書き出し処理
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="usePrinterName">使用プリンター名</param>
        /// <param name="printDirection">回転方向</param>
        /// <param name="serviceId">service.iniに記載されているServiceId</param>
        private void WriteOutputInfomationXMLFile(string filePath, BootData bootData, string installPath, string serviceName, string serviceShortName, string usePrinterName, int useStorage, int printDirection, string serviceId)
        {
            // Gathers order, shop, lab, page and image data into one OutputInformation and
            // serialises it to filePath. It reads _orderInfo, _photoBook, _selectedConfigCategory
            // and _appVersion, so these must be set before the call. Only filePath is checked for
            // null.
            try
            {
                // The start log sits inside the try, so the end log in the finally block is paired
                // with it on every path.
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);

                // 必須パラメータチェック
                if (filePath == null)
                {
                    // A null path is rejected before any ini file is read. The
                    // ArgumentNullException is caught below as an ArgumentException and rethrown
                    // with ErrorCode.Argument.
                    throw new ArgumentNullException("filePath");
                }

                AddOption addOption = new AddOption();
                // These flags are filled from the price controller's counts but are read nowhere
                // below. Only addOptionType is used, to select the telephone number and the
                // KindOfPC entries.
                addOption.isAddedComment = (ControllerContainer.Instance().PriceController.GetCommentNum(_photoBook.PageBase) > 0) ? true : false;
                addOption.isAddedStamp = (ControllerContainer.Instance().PriceController.GetStampNumWithoutDefaultStamp(_photoBook.PageBase) > 0) ? true : false;
                addOption.isAddedReserve = false;
                addOption.isAddedReserve2 = false;

                ShopInfoController shopController = new ShopInfoController();
                // Shop data and lab data come from two ini files under the install folder's
                // Environment\XHELPERS directory. The shop file supplies contact details, email
                // and the backup term. The lab file supplies the business, chain and delivery
                // codes.
                ShopInfoController.ShopInfo shoipInfo = shopController.Read(Path.Combine(installPath, "Environment\\XHELPERS\\LO_shp.ini"));

                LaboInfoController laboController = new LaboInfoController();
                LaboInfoController.LABOInfo laboInfo = laboController.Read(Path.Combine(installPath, "Environment\\XHELPERS\\LO_lb.ini"));

                // The platform, version, service type and terminal ID properties are added only
                // when usePrinterName equals FRONTIER_TYPE. For any other printer they are absent
                // from the file.
                OutputInformation info = new OutputInformation();

                // プロパティ設定(ENGINEType)
                if (usePrinterName == FRONTIER_TYPE)
                {
                    // ラボ連携情報分岐用データ追加
                    info.SetProperty(Key_Platform, TypeString, StringTable.GetInstance().GetString(PLATFORM_ID));
                    info.SetProperty(Key_Version, TypeString, CommonData.GetInstance().Config.IBaseVersion);
                    info.SetProperty(Key_ServiceType, TypeString, StringTable.GetInstance().GetString(SERVICETYPE_ID));
                    info.SetProperty(Key_TerminalID, TypeString, CommonData.GetInstance().Config.TerminalID);
                }

                // プロパティ設定(ServiceApplicationName)
                string serviceApplication = StringTable.GetInstance().GetString(SERVICE_APPLICATION_NAME);
                // The application name property is omitted entirely when the string table has no
                // entry for it.
                if (serviceApplication != null)
                {
                    // ラボ連携情報分岐用データ追加
                    info.SetProperty(Key_ServiceApplication, TypeString, serviceApplication);
                }

                // The reception number becomes OrderID and the order number becomes
                // ServiceOrderID. ServiceName receives the short name and ServiceAppName the full
                // name.
                info.OrderID = _orderInfo.ReceptionNo;
                info.ServiceID = serviceId;
                info.ServiceName = serviceShortName;
                info.ServiceAppName = serviceName;

                info.ServiceOrderID = _orderInfo.OrderNo;
                string labOrderId = _orderInfo.LabOrderNo;
                info.LabOrderID = labOrderId;

                // A reorder ID is written only when storage is in use and the boot is not a staff
                // sanction. Otherwise the field is an empty string rather than null, so the
                // element is still serialised.
                if (useStorage == 1 && !CommonData.GetInstance().BootData.IsStaffSanction)
                {
                    info.ReorderID = _orderInfo.ReorderNo;
                }
                else
                {
                    info.ReorderID = string.Empty;
                }
                // BusinessCode and the DeliveryCode in the shop and shipping sections all take the
                // lab DeliveryCode.
                info.BusinessCode = laboInfo.DeliveryCode;
                info.BusinessSegmentCode = laboInfo.LabCode;
                // An empty backup term in the shop ini becomes 0. Any non-numeric text throws
                // FormatException, and a value too large throws OverflowException, and both are
                // rethrown as InvalidFormat.
                info.BackupTerm = string.IsNullOrEmpty(shoipInfo.Del) ? 0 : int.Parse(shoipInfo.Del);
                // BackupTermSpecified is set so that the serialiser writes BackupTerm even when it
                // is 0.
                info.BackupTermSpecified = true;
                // The "zzzz" specifier gives an offset such as +09:00, so the checkout time
                // carries its time zone.
                info.CheckoutDate = _orderInfo.AcceptanceEnd.ToString("yyyy-MM-ddTHH:mm:sszzzz");
                // AppID is the size info's FcsName, and AppVersion is the version string held by
                // the controller.
                info.AppID = _photoBook.SizeInfo.FcsName;
                info.AppVersion = _appVersion;

                // This printer name comes from the selected configuration category, not from the
                // usePrinterName argument tested earlier.
                string printerName = _selectedConfigCategory.PrinterName;
                // When the configured printer name is null or empty, info.Type is left at its
                // default.
                if (!string.IsNullOrEmpty(printerName))
                {
                    info.Type = printerName;
                }

                // UserInfo
                info.UserInfo = new UserInfo();
                // The country number is a fixed value, and its Specified flag forces it into the
                // output.
                info.UserInfo.CountryNumber = 81;
                info.UserInfo.CountryNumberSpecified = true;
                // The user email is the shop's email from the shop ini.
                info.UserInfo.Email = shoipInfo.ShopEMail;
                // The order number is placed in FirstName and in both ShopComment fields, so every
                // section carries it.
                info.UserInfo.FirstName = _orderInfo.OrderNo;

                // The telephone number is set only when the option type has an entry in the table.
                // Otherwise Tel stays unset.
                if (AddOptionTableTel.ContainsKey(addOption.addOptionType))
                {
                    info.UserInfo.Tel = AddOptionTableTel[addOption.addOptionType];
                }

                // ShopInfo
                info.ShopInfo = new ShopInfo();
                // ラボ情報ファイルからの取得に変更
                info.ShopInfo.ShopName = shoipInfo.ShopName;
                // ShopInfo takes chain, point, delivery and shop codes from the lab ini and
                // contact details from the shop ini. ShippingInfo below repeats the same
                // assignments, so the two sections stay identical.
                info.ShopInfo.ChainCode = laboInfo.ChainCode;
                info.ShopInfo.PointName = laboInfo.PointName;
                info.ShopInfo.DeliveryCode = laboInfo.DeliveryCode;
                info.ShopInfo.DeliveryCourse = laboInfo.DeliveryCourse;
                info.ShopInfo.ShopCode = laboInfo.ShopCode;
                if (CommonData.GetInstance().TemplateList.ProductData.IsLabProduct)
                {
                    // Only lab products carry a shop number, taken as the five characters starting
                    // at index 7 of the lab order number. A LabOrderNo shorter than 12 characters
                    // throws ArgumentOutOfRangeException, which is caught as an ArgumentException
                    // and rethrown with ErrorCode.Argument.
                    info.ShopInfo.ShopNo = _orderInfo.LabOrderNo.Substring(7, 5);
                }
                else
                {
                    info.ShopInfo.ShopNo = "";
                }
                info.ShopInfo.ShopTelNo = shoipInfo.ShopTel;
                info.ShopInfo.ShopFaxNo = shoipInfo.ShopFax;
                info.ShopInfo.ShopPostalCode = shoipInfo.ShopPostalCode;
                info.ShopInfo.ShopAddress1 = shoipInfo.ShopAd;
                info.ShopInfo.ShopAddress2 = shoipInfo.ShopAd2;
                info.ShopInfo.ShopComment = _orderInfo.OrderNo;
                // MachineName is looked up in the string table separately for the shop section and
                // the shipping section.
                info.ShopInfo.MachineName = StringTable.GetInstance().GetString(MACHINE_NAME);

                // ShippingInfo
                info.ShippingInfo = new ShippingInfo();
                // ラボ情報ファイルからの取得に変更
                info.ShippingInfo.ShopName = shoipInfo.ShopName;
                info.ShippingInfo.ChainCode = laboInfo.ChainCode;
                info.ShippingInfo.PointName = laboInfo.PointName;
                info.ShippingInfo.DeliveryCode = laboInfo.DeliveryCode;
                info.ShippingInfo.DeliveryCourse = laboInfo.DeliveryCourse;
                info.ShippingInfo.ShopCode = laboInfo.ShopCode;
                // The shipping ShopNo is copied from ShopInfo, so it must be assigned after the
                // lab product branch above.
                info.ShippingInfo.ShopNo = info.ShopInfo.ShopNo;
                info.ShippingInfo.ShopTelNo = shoipInfo.ShopTel;
                info.ShippingInfo.ShopFaxNo = shoipInfo.ShopFax;
                info.ShippingInfo.ShopPostalCode = shoipInfo.ShopPostalCode;
                info.ShippingInfo.ShopAddress1 = shoipInfo.ShopAd;
                info.ShippingInfo.ShopAddress2 = shoipInfo.ShopAd2;
                info.ShippingInfo.ShopComment = _orderInfo.OrderNo;
                info.ShippingInfo.MachineName = StringTable.GetInstance().GetString(MACHINE_NAME);

                // Products
                List<Product> products = new List<Product>(48);
                // Pages become products in PageBase order, numbered from 0. The counter is
                // incremented right after Number is set, so later uses of photoBookPageNum in the
                // loop are one ahead of Number.
                int photoBookPageNum = 0;
                foreach (Page page in _photoBook.PageBase)
                {
                    // Product
                    Product product = new Product();

                    // Number
                    product.Number = photoBookPageNum;
                    product.NumberSpecified = true;

                    photoBookPageNum++;

                    // ProductInfo
                    product.ProductInfo = new ProductInfo();

                    // レイアウトデータの「ラボデータ：Ｍサイズ（ラボorder0200で必要な情報）」
                    var pageDesign = ControllerContainer.Instance().PhotoBookController.GetPageDesign(_photoBook, page);

                    // カバーが存在する場合は&lt;ProductInfo&gt;中の&lt;CoverID&gt;タグを出力
                    if (CommonData.GetInstance().PhotoBook.CoverDesign != null)
                    {
                        // CoverID is written only when the photo book held in CommonData has a
                        // cover design. This check reads CommonData's photo book, not _photoBook.
                        product.ProductInfo.CoverID = CommonData.GetInstance().PhotoBook.CoverDesign.Id;
                    }

                    product.ProductInfo.ProductID = CommonData.GetInstance().TemplateList.ProductData.Id;

                    // A cover page raises the lab media kind by one step for every two pages
                    // beyond 16, using integer division. With "100", 24 pages gives 104, 25 pages
                    // also gives 104 and 10 pages gives 97. Non-numeric text throws
                    // FormatException, which is rethrown as InvalidFormat.
                    if (page.Type == PageType.Cover)
                    {
                        // 表紙
                        product.ProductInfo.KindOfOutMedia = Int32.Parse(pageDesign.LaboData.LaboKindOfOutMedia) + (this._orderInfo.PageNumber - 16) / 2;
                    }
                    else
                    {
                        // 表紙以外
                        product.ProductInfo.KindOfOutMedia = Int32.Parse(pageDesign.LaboData.LaboKindOfOutMedia);
                    }

                    product.ProductInfo.KindOfOutMediaSpecified = true;
                    // PrintSizeName comes from the page design's lab data, and ProductTitle comes
                    // from the template product name.
                    product.ProductInfo.PrintSizeName = pageDesign.LaboData.LabomSize;
                    product.ProductInfo.ProductTitle = CommonData.GetInstance().TemplateList.ProductData.Name;
                    // ProductType is a lowercase name for the four known page types and "other"
                    // for any other type.
                    product.ProductInfo.ProductType =
                        page.Type == PageType.Middle ? "middle" :
                        page.Type == PageType.Title ? "title" :
                        page.Type == PageType.Cover ? "cover" :
                        page.Type == PageType.Colophon ? "colophon" :
                        "other";
                    product.ProductInfo.KindOfLayout = 1;        // 固定値1（ラボorder0200予約）
                    product.ProductInfo.KindOfLayoutSpecified = true;

                    // 表紙の場合と中付属を分けて処理
                    if (page.Type == PageType.Cover)
                    {
                        // 表紙
                        product.ProductInfo.Type = string.Format("{0} {1} {2}ページ", pageDesign.LaboData.FcsType, pageDesign.LaboData.LabomSize, this._orderInfo.PageNumber);
                    }
                    else
                    {
                        // 表紙以外
                        product.ProductInfo.Type = string.Format("{0} {1}/{2}", pageDesign.LaboData.LabomType, photoBookPageNum - 1, _photoBook.PageBase.Count - 1);
                    }
                    // The Type text set above differs by page kind. A cover gives FcsType, print
                    // size and page count followed by ページ. Any other page gives LabomType and its
                    // position over the page count minus one, so with three pages the second page
                    // reads "<LabomType> 1/2".
                    product.ProductInfo.LabomType = pageDesign.LaboData.LabomType;


                    // Every product carries the same order count, taken from the order's
                    // PrintCount.
                    product.ProductInfo.NumberOfOrder = this._orderInfo.PrintCount;
                    product.ProductInfo.NumberOfOrderSpecified = true;

                    // KindOfPC and its Specified flag are set only when the option type is in the
                    // general table. An unknown type leaves KindOfPC out of the output.
                    if (AddOptionTableKindOfPC.ContainsKey(addOption.addOptionType))
                    {
                        // The "YA01" service uses its own KindOfPC table, indexed by the same key
                        // that was checked in the general table. If the YA table lacks that key, a
                        // KeyNotFoundException is rethrown with ErrorCode.Unknown.
                        if (serviceShortName.Equals("YA01"))
                        {
                            product.ProductInfo.KindOfPC = AddOptionTableKindOfPCForYA[addOption.addOptionType];
                        }
                        else
                        {
                            product.ProductInfo.KindOfPC = AddOptionTableKindOfPC[addOption.addOptionType];
                        }
                        product.ProductInfo.KindOfPCSpecified = true;
                    }

                    var numberOfFrames = 0;

                    if (page.Type != PageType.Colophon)
                    {
                        // The colophon always reports zero frames. Other pages count only
                        // modifiable image frames, so fixed decorative images are not included.
                        numberOfFrames = page.FrameList.Count(x => x.Modifiable && x.Type == FrameType.Image);
                    }
                    product.ProductInfo.NumberOfFrames = numberOfFrames;
                    product.ProductInfo.NumberOfFramesSpecified = true;

                    if (printDirection != -1)
                    {
                        LayoutInfo layoutInfo = new LayoutInfo();
                        // printDirection counts quarter turns and is mapped to the opposite
                        // rotation in degrees: 0 gives 0, 1 gives 270, 2 gives 180, 3 gives 90. A
                        // value of -1 leaves LayoutInfo unset for every page, and values above 3
                        // still fold into 0 to 359 through the modulo, but a negative value other
                        // than -1 yields a negative angle.
                        layoutInfo.Rotate = (360 - (printDirection * 90)) % 360;
                        layoutInfo.RotateSpecified = true;
                        product.LayoutInfo = layoutInfo;
                    }

                    products.Add(product);
                }


                // The spine length is taken from the first cover page's TypeOption and then copied
                // into every product. Without a cover page it stays 0. The cast to int truncates
                // the fraction, so 12.9 becomes 12.
                Page pageType = this._photoBook.PageBase.Find(delegate(Page page)
                {
                    if (page.Type == PageType.Cover)
                    {
                        return true;
                    }

                    return false;
                });

                double spineLength = 0;
                if (pageType != null)
                {
                    spineLength = pageType.TypeOption;
                }

                // This second pass is needed because the cover may come after other pages in
                // PageBase, and its spine length is only known once the list has been searched.
                foreach (Product product in products)
                {
                    product.ProductInfo.SpineLength = (int)spineLength;
                    product.ProductInfo.SpineLengthSpecified = true;
                }

                // The products are in page order, and the second pass above has already filled in
                // their spine length.
                info.Products = products.ToArray();

                // Medias
                CommonData commonData = CommonData.GetInstance();
                // MediaInfo
                MediaInfo mediaInfo = new MediaInfo();
                // Only images returned by GetUsedImageList for CommonData's photo book and image
                // list are listed, with one Media entry each.
                List<Media> medias = new List<Media>();

                // 共有メモリに存在する画像情報リストを初期化
                List<ImageData> imageList = GetUsedImageList(commonData.PhotoBook, commonData.ImageDataList);

                // 画像サイズ合計
                ulong totalSize = 0;
                int imageNum = 0;

                foreach (var tmpImage in imageList)
                {
                    Media media = new Media();
                    // Each entry points to the original file path, with MediaID taken from the
                    // drive index, the size in bytes as text and an empty checksum.
                    media.ImageFilePath = tmpImage.OriginalFilePath;
                    media.MediaID = tmpImage.DriveIndex;
                    media.OriginalFileName = System.IO.Path.GetFileName(tmpImage.OriginalFilePath);
                    media.SizeByte = tmpImage.FileDiskSize.ToString();
                    media.CheckSum = "";

                    // The running total and the count are kept alongside the list, so imageNum
                    // always equals the number of entries added.
                    totalSize += tmpImage.FileDiskSize;
                    imageNum++;

                    medias.Add(media);
                }

                // TotalImages and TotalSize are marked as specified, so they are written even when
                // no images are used and both are 0.
                mediaInfo.Medias = medias.ToArray();
                mediaInfo.TotalImages = imageNum;
                mediaInfo.TotalImagesSpecified = true;
                // The ulong total is cast to long, which would wrap negative only past
                // long.MaxValue.
                mediaInfo.TotalSize = (long)totalSize;
                mediaInfo.TotalSizeSpecified = true;

                info.MediaInfo = mediaInfo;

                // XMLに出力する
                SchemaClassesSerializers.Serialize(info, filePath, typeof(OutputInformation));
            }
            catch (ArgumentException ex)
            {
                // The order of the catch blocks matters. ArgumentException also covers
                // ArgumentNullException and ArgumentOutOfRangeException, and FileNotFoundException
                // must come before IOException because it derives from it. Each block logs the
                // full exception text before wrapping it.
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (NullReferenceException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                // Any null reference inside the try is reported as NoData.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoData, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (FormatException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.InvalidFormat, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (OverflowException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.InvalidFormat, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (FileNotFoundException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (IOException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, "WriteOutputInfomationXMLFile error.", ex);
            }
            catch (System.Exception ex)
            {
                // Any exception not matched above is wrapped with ErrorCode.Unknown.
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "WriteOutputInfomationXMLFile error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        #endregion Output Information Method

        #region Serialize Methods

        /// <summary>
        /// XMLファイルの書き込み処理を行う
        /// </summary>
        /// <param name="filePath">保存先フルパス</param>
        /// <param name="type">型</param>
        /// <param name="targetObject">書き込みたいインスタンス</param>
        protected void SerializeXMLFile(string filePath, Type type, object targetObject)
        {
            // Writes targetObject as UTF-8 XML with two-space indentation, using an XmlSerializer
            // built for the given type.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);

            try
            {
                // The type must match targetObject for the serialiser to accept it. A mismatch
                // throws, and the exception is wrapped with ErrorCode.Unknown.
                XmlSerializer serializer = new XmlSerializer(type);

                // FileMode.Create truncates any existing file, so a failed serialisation can leave
                // a partial file behind.
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true, IndentChars = "  " };
                    // The writer is disposed inside the stream's using block, so its buffered
                    // output is flushed before the file is closed.
                    using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, settings))
                    {
                        System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                        // Adding an empty prefix mapped to an empty namespace stops the serialiser
                        // from writing the default xsi and xsd namespace declarations on the root
                        // element.
                        ns.Add(string.Empty, string.Empty);
                        // シリアライズ
                        serializer.Serialize(writer, targetObject, ns);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());

                // The end log follows the try block, so it is written only on success.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "SerializeXMLFile error.", ex);
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
        }

        #endregion Serialize Methods

        #region Private Method

        /// <summary>
        /// Converts a double to an int using only casts and addition, without Math.Round.
        /// </summary>
        private int Round(double doubleValue)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);

            // The integer part is taken first, then the fraction plus 0.5 is truncated, which
            // rounds half away from zero for positive values: 2.5 gives 3 and 2.4 gives 2. For
            // negative input, -2.5 gives -2 + (int)(0.0) = -2, so negatives round toward zero on
            // halves.
            int intValue = (int)doubleValue;

            double roundValue = doubleValue - intValue;
            intValue += (int)(roundValue + 0.5);

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);

            return intValue;
        }

        /// <summary>
        /// Deletes the order's reception folder under orderSpoolPath unless one of three early
        /// exits applies. Exceptions from the deletion are not wrapped here, and the finally block
        /// only logs the end.
        /// </summary>
        public void CancelOrder(BootData bootData, OrderInfo orderInfo, string orderSpoolPath)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);

                // フォアのフォト本体からE6起動して帰る場合は、ここで終了する
                // 予約データからフォト本体に引き継がれてる場合も終了する
                if (bootData.IsBootE6 && !bootData.IsAddOrder)
                {
                    return;
                }

                // フォトファイルが指定されており、Bootモードが追加注文時以外の場合は終了する
                if (!bootData.BootFilePath.Equals(string.Empty) && !bootData.IsAddOrder)
                {
                    return;
                }

                // Each level is checked for null, so a missing CommonData or missing screen data
                // does not stop the deletion.
                var commonData = CommonData.GetInstance();

                // バックアップより出力された注文を受領したかどうか
                if ((commonData != null) && (commonData.ScreenData != null) && (commonData.ScreenData.IsBackupOrder))
                {
                    return;
                }

                // 受付番号フォルダの絶対パス取得
                string receptionFolderPath = Path.Combine(orderSpoolPath, orderInfo.ReceptionNo);

                // The folder is named after the reception number under the spool path, the same
                // layout that UpdateReceptionInfo and CleanUp use.
                IOController.DeleteFolder(receptionFolderPath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 受付情報を更新する
        /// </summary>
        /// <param name="status">サービス実行ステータス</param>
        /// <param name="orderInfo">注文情報</param>
        /// <param name="orderSpoolPath">注文フォルダパス</param>
        private void UpdateReceptionInfo(ReceptionInfoServiceStatus status, OrderInfo orderInfo, string orderSpoolPath, int launcherHelperId)
        {
            // Writes two entries to ReceptionInfo.ini in the reception folder. The first is the
            // acceptance end time under the Reception section, formatted with
            // _orderOutputDateTimeFormat, and the second is the numeric status value. Nothing is
            // caught here, so a write failure reaches the caller unchanged.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);

                // 受付情報フォルダ（Reception）絶対パスを作成する
                string receptionPath = Path.Combine(orderSpoolPath, orderInfo.ReceptionNo);

                // 受付情報ファイル絶対パスを作成する
                string receptionInfoPath = Path.Combine(receptionPath, "ReceptionInfo.ini");

                // スプール注文フォルダ（Reception）情報ファイル（ReceptionInfo.ini：受付情報ファイル）の変更日時を更新する
                IniFileController.WritePrivateProfileString("Reception", _receptInfoLastAccessTimeKeyName, orderInfo.AcceptanceEnd.ToString(_orderOutputDateTimeFormat), receptionInfoPath);
                // The status is written under the launcher helper ID as its key, so each helper
                // has its own entry in the service section.
                IniFileController.WritePrivateProfileString(_receptServiceSectionName, launcherHelperId.ToString(), ((int)status).ToString(), receptionInfoPath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 画像リストに含まれていない画像を削除する
        /// </summary>
        /// <param name="receptionNo"></param>
        /// <param name="bootData"></param>
        /// <param name="imageDataList"></param>
        /// <param name="extensionsImage"></param>
        public void CleanUp(string receptionNo, BootData bootData, ImageDataList imageDataList, string[] extensionsImage)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // The first exit skips cleanup for E6 boots and for continued orders, but an add
                // order still proceeds in either case.
                BootData.BootMode bootMode = bootData.ServiceBootMode;

                // フォアのフォト本体からE6起動して帰る場合
                // 予約データからフォト本体に引き継がれている場合、または続きから注文を行った場合は、ここで終了する
                if (bootData.IsBootE6 || bootMode == BootData.BootMode.ContinueOrder)
                {
                    if (!bootData.IsAddOrder)
                    {
                        return;
                    }
                }

                // 念のため
                string currentReceptionNo = string.IsNullOrEmpty(receptionNo) ? _orderInfo.ReceptionNo : receptionNo;

                // 受付番号フォルダの絶対パス取得
                string receptionFolderPath = Path.Combine(_orderSpoolPath, currentReceptionNo);
                // A missing reception folder means there is nothing to clean. This check also
                // keeps Directory.GetFiles in GetUnmanagedImageFileList from throwing for a path
                // that does not exist.
                if (!Directory.Exists(receptionFolderPath))
                {
                    return;
                }

                // A null or empty image list also ends the method here, before any file is listed,
                // so no file is treated as unmanaged when there is no list to compare against.
                if (imageDataList == null || imageDataList.Size() == 0)
                {
                    return;
                }

                // 注文対象とならなかった画像
                var notSelectedImageList = imageDataList.List.Where(img => img.IsSelected == false).ToList();
                // 共有メモリの画像リストに含まれない画像
                var unmanagedFileList = GetUnmanagedImageFileList(receptionFolderPath, imageDataList, extensionsImage);
                // The method returns without touching the info file when there is nothing to
                // remove.
                if (notSelectedImageList.Count == 0 && unmanagedFileList.Count == 0)
                {
                    return;
                }

                // E15情報ファイルからデータ削除
                string infoFilePath = Path.Combine(receptionFolderPath, _E15InfoFileName);
                // The image information file is rewritten before any deletion, so it stops listing
                // the files about to go. An entry is dropped when its copiedFileName equals,
                // ignoring case, the file name of a not-selected image or an unmanaged file. For
                // example, an unselected image ending in a.JPG drops an entry named a.jpg.
                if (File.Exists(infoFilePath))
                {
                    SelfReceptionImageInformationController ctrl = new SelfReceptionImageInformationController();
                    var infoList = ctrl.Read(infoFilePath);

                    // 元データ件数と、注文対象を除外して作成したデータ件数を比較して、
                    // 件数が異なる場合、注文対象を除外したデータを書き込んで更新する。
                    var filterInfoList = infoList.Where(info =>
                    {
                        bool isMatch = notSelectedImageList.Any(img => !string.IsNullOrEmpty(img.FilePath) &&
                                                                        string.Equals(Path.GetFileName(img.FilePath), info.copiedFileName, StringComparison.OrdinalIgnoreCase));
                        if (!isMatch)
                        {
                            isMatch = unmanagedFileList.Any(filePath => !string.IsNullOrEmpty(filePath) &&
                                                                        string.Equals(Path.GetFileName(filePath), info.copiedFileName, StringComparison.OrdinalIgnoreCase));
                        }
                        return !isMatch;
                    }).ToList();
                    // The file is written back only when at least one entry was removed.
                    if (infoList.Count != filterInfoList.Count)
                    {
                        ctrl.Write(infoFilePath, filterInfoList);
                    }
                }

                // 注文対象外の画像ファイル、属性ファイル削除.
                string imageAttrOutputDir = Path.Combine(receptionFolderPath, _imageAttrDirName);
                // Not-selected images are deleted first, each with its attribute file under the
                // image attribute folder. The unmanaged files are then deleted the same way.
                foreach (var img in notSelectedImageList)
                {
                    // The log line is skipped for a null path, but the delete is still attempted
                    // with it.
                    if (img.FilePath != null) LogWriterCS.Instance.WriteLog(LogLevel.Information, string.Format("delete not select image: {0}", img.FilePath));
                    DeleteImageFileAndAttrFile(img.FilePath, imageAttrOutputDir);
                }

                // 共有メモリの画像リストに含まれない画像ファイル、属性ファイル削除.
                foreach (var imgFilePath in unmanagedFileList)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Information, string.Format("delete not in list image: {0}", imgFilePath));
                    DeleteImageFileAndAttrFile(imgFilePath, imageAttrOutputDir);
                }
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException passes through unchanged. Other exceptions are logged with
                // their message only and wrapped with ErrorCode.System.
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "CleanUp is failed.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Deletes the image through IOController, then deletes its attribute file only if that
        /// file exists. The attribute path uses just the image's file name under
        /// imageAttrOutputDir, wherever the image itself is stored.
        /// </summary>
        private void DeleteImageFileAndAttrFile(string imgFilePath, string imageAttrOutputDir)
        {
            IOController.DeleteFile(imgFilePath);
            string imgFileName = Path.GetFileName(imgFilePath);
            // The attribute file is named after the image file plus the attribute extension, for
            // example a.jpg gives a.jpg followed by _imageAttrExt.
            string attrFilePath = Path.Combine(imageAttrOutputDir, imgFileName + _imageAttrExt);
            if (File.Exists(attrFilePath))
            {
                IOController.DeleteFile(attrFilePath);
            }
        }

        /// <summary>
        /// Lists files directly in spoolDir whose extension is in extList and whose full path
        /// matches no entry in imgDataList. With no extensions the result is empty, so nothing is
        /// treated as unmanaged.
        /// </summary>
        protected List<string> GetUnmanagedImageFileList(string spoolDir, ImageDataList imgDataList, string[] extList)
        {
            List<string> imgFileList = new List<string>();
            if (extList == null || extList.Length == 0)
            {
                return imgFileList;
            }

            foreach (var ext in extList)
            {
                // Extensions may be given with or without the leading dot, so "jpg" and ".jpg"
                // both become "*.jpg". Each extension is searched separately, so one file matched
                // by two extensions appears twice in the list.
                string searchPtn = "*" + (!ext.StartsWith(".") ? "." : string.Empty) + ext;
                // Only the top level is searched, so files in subfolders are never returned. In
                // CleanUp this keeps the attribute folder out of the search.
                string[] findFileList = Directory.GetFiles(spoolDir, searchPtn, SearchOption.TopDirectoryOnly);
                foreach (string filePath in findFileList)
                {
                    // A file counts as managed only if its full path equals an entry's FilePath,
                    // ignoring case. A relative FilePath never matches, and such a file would be
                    // deleted.
                    if (!imgDataList.List.Any(img => string.Equals(filePath, img.FilePath, StringComparison.OrdinalIgnoreCase)))
                    {
                        imgFileList.Add(filePath);
                    }
                }
            }
            return imgFileList;
        }

        #endregion Private Method
    }
}
