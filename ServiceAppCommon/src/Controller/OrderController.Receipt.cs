/*
 * Builds the receipt data and the accounting log for the current order, and writes order
 * information to an XML file. CreateReceipt assembles the receipt from three builders: the common
 * section, then the font list, then the data list, which takes that font list and picks its styles
 * by array index. The builders read most of their input from the CommonData singleton, from
 * ControllerContainer's price and photo book controllers, and from the string table. All six
 * methods follow one pattern: a trace entry on start and on end, and any exception is logged and
 * replaced by a fatal ServiceAppException with ErrorCode.Argument.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using System.IO;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.Legacy;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using TalraLix.Controller;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace ServiceApp.Common.Controller
{
    using Template = ServiceApp.Common.Data.Template;
    public partial class OrderController
    {
        /// <summary>
        /// レシートデータ作成
        /// </summary>
        /// <param name="completeOrder">作成完了可否</param>
        /// <param name="indexPrint">インデックスプリント情報</param>
        /// <param name="showPrice">価格表示可否</param>
        /// <param name="showComment">コメント表示可否</param>
        /// <param name="showStamp">デコレーション表示可否</param>
        /// <param name="showCustomInfo">購入者情報入力可否</param>
        /// <returns>レシートデータ</returns>
        private Receipt CreateReceipt(Boolean completeOrder, IndexPrint indexPrint, Boolean showPrice, Boolean showComment, Boolean showStamp, Boolean showCustomInfo)
        {
            // Builds the common section, the font list and the data list in that order. The data
            // list must come after the font list because it reads FontStyle values out of that
            // array by position.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_START);

                Receipt receipt = new Receipt();
                // The configuration comes from the CommonData singleton, while the five flags and
                // indexPrint pass straight through, so the receipt's visibility switches match the
                // caller's arguments one for one.
                receipt.Common = CreateReceiptCommon(
                    CommonData.GetInstance().Config,
                    completeOrder,
                    showPrice,
                    showComment,
                    showStamp,
                    showCustomInfo,
                    indexPrint);
                receipt.FontList = CreateReceiptFontList();
                // The value returned by CommonData.GetInstance() is passed in as commonData, so on
                // this path the parameter and the method's own GetInstance() calls both read from
                // what that call returns.
                receipt.DataList = CreateReceiptDataList(receipt.FontList, CommonData.GetInstance(), completeOrder, indexPrint);
                return receipt;
            }
            catch (System.Exception ex)
            {
                // Any failure in the three builders ends here, including the fatal
                // ServiceAppException each of them throws itself. It is written to the log in full
                // and replaced by a new exception that carries only a fixed message, so the inner
                // message and stack trace survive only in the log.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Failed to create OrderInformation/Receipt.");
            }
            finally
            {
                // Runs on success and on failure alike, so each FUNC_START trace above has a
                // matching FUNC_END.
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// 課金ログ生成を行います
        /// </summary>
        /// <param name="orderInfo">オーダー情報</param>
        /// <param name="photoBook">フォトブック</param>
        /// <param name="imageList">画像リスト</param>
        /// <param name="limitType">制限タイプ</param>
        /// <param name="accountType">課金ログ区分</param>
        /// <param name="launcherHelperID">ランチャヘルパID</param>
        /// <returns>課金ログデータ</returns>
        private AccountingLog CreateAccountingLog(OrderInfo orderInfo, PhotoBook photoBook, ImageDataList imageList, AccountingController.LimitType limitType, AccountingController.AccountType accountType, int launcherHelperID)
        {
            // Builds the log from the book section, optional comment and stamp sections, and the
            // common section. A null photoBook or a failing price lookup is caught below and
            // turned into the fatal exception.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_START);

                AccountingLog accountingLog = new AccountingLog();

                // The book section is always filled, whatever the comment and stamp counts are.
                accountingLog.BookInfo = CreateBookMarketLog(photoBook);

                // The comment section is attached only when the book's pages carry at least one
                // comment. With zero comments, CommentInfo stays as the new AccountingLog had it.
                if (ControllerContainer.Instance().PriceController.GetCommentNum(photoBook.PageBase) > 0)
                {
                    accountingLog.CommentInfo = CreateCommentMarketLog();
                }

                // Stamps are counted without the default stamp, so a book whose only decoration is
                // the default stamp gets no StampInfo section. CreateReceiptDataList uses the same
                // count for its stamp text.
                if (ControllerContainer.Instance().PriceController.GetStampNumWithoutDefaultStamp(photoBook.PageBase) > 0)
                {
                    accountingLog.StampInfo = CreateStampMarketLog();
                }

                // Of the parts built here, only the common section depends on accountType,
                // limitType, the image list and the launcher helper ID.
                accountingLog.CommonInfo = CreateCommonMarketLog(imageList, orderInfo, accountType, limitType, launcherHelperID);

                return accountingLog;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // The caller gets only this fixed message. The original exception and its details
                // remain only in the error log line above.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Failed to create OrderInformation/AccountingLog data.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_END);
            }
        }
        
        /// <summary>
        /// オーダー詳細情報XML出力を行います
        /// </summary>
        /// <param name="filePath">ファイル名込みのフルパス</param>
        /// <param name="orderInformation">オーダー情報</param>
        private void WriteOrderInformationXML(string filePath, OrderInformation orderInformation)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_START);

                // The target type is named explicitly as OrderInformation. Any failure while
                // serializing or writing to filePath is logged and rethrown as a fatal
                // ServiceAppException, so callers never see the underlying exception type.
                SchemaClassesSerializers.Serialize(orderInformation, filePath, typeof(OrderInformation));
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Failed to write OrderInformationXML.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// レシートデータ作成(Common)
        /// </summary>
        /// <param name="config">コンフィグ情報</param>
        /// <param name="completeOrder">作成完了可否</param>
        /// <param name="indexPrint">インデックスプリント情報</param>
        /// <param name="showPrice">価格表示可否</param>
        /// <param name="showComment">コメント表示可否</param>
        /// <param name="showStamp">デコレーション表示可否</param>
        /// <param name="showCustomInfo">購入者情報入力可否</param>
        /// <returns>レシートデータ(Common)</returns>
        private ServiceApplication.SchemaClasses.Legacy.Common CreateReceiptCommon(Config config, Boolean completeOrder, Boolean showPrice, Boolean showComment, Boolean showStamp, Boolean showCustomInfo, IndexPrint indexPrint)
        {
            try
            {
                // The common section mixes the caller's flags with values read from the selected
                // configuration category, the boot data, the template list and the screen data.
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_START);

                //レシート発行種別
                ServiceApplication.SchemaClasses.Legacy.Common common = new ServiceApplication.SchemaClasses.Legacy.Common();

                // Maps the configured receipt count to the code string written to the receipt:
                // None gives "0", Customer "1", Shop "2" and Both "3". Any other value leaves
                // ReceiptType as the new Common object had it.
                switch (CommonData.GetInstance().SelectedConfigCategory.ReceiptCount)
                {
                    case ReceiptReceiveType.None:
                        common.ReceiptType = "0";
                        break;
                    case ReceiptReceiveType.Customer:
                        common.ReceiptType = "1";
                        break;
                    case ReceiptReceiveType.Shop:
                        common.ReceiptType = "2";
                        break;
                    case ReceiptReceiveType.Both:
                        common.ReceiptType = "3";
                        break;
                    default:
                        break;
                }

                // This check must stay after the switch because it overrides the mapping. A
                // category set to Both ("3") with IsReceiptPrint false still ends up as "0".
                if (!CommonData.GetInstance().SelectedConfigCategory.IsReceiptPrint)
                {
                    common.ReceiptType = "0";
                }
                common.ReceiptPrinterName = CommonData.GetInstance().SelectedConfigCategory.ReceiptPrinterName;

                // レシートフォーマット取得
                string receiptpath = _iBaseInstallPath;
                // The format folder is resolved under the install path. The receipt print helper
                // then picks a format file name from the configured printer type and that folder.
                receiptpath = System.IO.Path.Combine(receiptpath, RECEIPT_FORMAT_FOLDER);
                common.ReceiptFormatName = this._ServiceAppReceiptPrint.GetReceiptFormatFilename(CommonData.GetInstance().SelectedConfigCategory.ReceiptPrinterType, receiptpath);

                // 通貨記号
                common.CurrencySymbol = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SYMBOL);

                // リトライ回数
                common.StatusCheckCount = CommonData.GetInstance().Config.ReceiptCheckCount;

                // 言語ID
                common.LanguageID = int.Parse(CommonData.GetInstance().BootData.LanguageID);

                // 価格の表示フォーマット
                common.PriceStringFormat = "{0:#,0}";

                // ステータス確認使用可否
                common.EnableStatusCheck = CommonData.GetInstance().BootData.IsBootE6;

                // 表紙が決定している場合はtrue
                common.HasCover = (CommonData.GetInstance().PhotoBook.CoverDesign != null);

                // The values from here on are copied as given. The LanguageID above goes through
                // int.Parse, so a null or non-numeric boot language ID throws and surfaces as the
                // fatal exception from the catch. The price format "{0:#,0}" adds group separators
                // and drops decimals, so 12345 prints as "12,345" in a culture that groups with
                // commas.
                common.IsOrderComplete = completeOrder;

                common.CommentButtonVisible = showComment;

                common.DecorationButtonVisible = showStamp;

                common.PriceVisible = showPrice;

                common.CustomerInfoInputVisible = showCustomInfo;

                // Product flags come from the template list's product data. PrintSide becomes 1
                // only for PrintSide.Both and 0 for every other value.
                common.IsLabContents = CommonData.GetInstance().TemplateList.ProductData.IsLabProduct;
                common.IsMultiImageLayout = CommonData.GetInstance().TemplateList.ProductData.IsMultiImageLayout;
                common.PrintSide = CommonData.GetInstance().TemplateList.ProductData.PrintSide == PrintSide.Both ? 1 : 0;
                common.ConnectedFrontMiddle = CommonData.GetInstance().TemplateList.ConnectedFrontMiddle;

                // Maps the thumbnail sort order to a code: date ascending gives 0, date descending
                // 1 and file name ascending 2. Any other sort type leaves ImageOrder as the new
                // Common object had it.
                switch (CommonData.GetInstance().ScreenData.ThumbnailSortType)
                {
                    case SortType.Sort_DateTime_Asc:
                        common.ImageOrder = 0;
                        break;
                    case SortType.Sort_DateTime_Desc:
                        common.ImageOrder = 1;
                        break;
                    case SortType.Sort_FileName_Asc:
                        common.ImageOrder = 2;
                        break;
                    default:
                        break;
                }
                // The codes do not follow the order of the cases: PerOrder is 1, PerBook is 2 and
                // None is 0. A value outside these three leaves IndexPrint unset.
                switch (indexPrint)
                {
                    case IndexPrint.PerOrder:
                        common.IndexPrint = 1;
                        break;
                    case IndexPrint.PerBook:
                        common.IndexPrint = 2;
                        break;
                    case IndexPrint.None:
                        common.IndexPrint = 0;
                        break;
                }
                return common;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Failed to create receipt data(Common).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// レシートデータ作成(DataList)
        /// </summary>
        /// <param name="indexPrint">インデックスプリント情報</param>
        /// <param name="fontList">フォント情報リスト</param>
        /// <param name="commonData">共通データ</param>
        /// <param name="completeOrder">完了可否</param>
        /// <returns>レシートデータ(DataList)</returns>
        private DataList CreateReceiptDataList(Font[] fontList, CommonData commonData, Boolean completeOrder, IndexPrint indexPrint)
        {
            // Fills each receipt field as a StringItem, IntItem or DecimalItem with a value and,
            // for most fields, a font style taken from fontList by index. The array needs at least
            // two entries for any printer type, and four when the printer type contains "58mm", or
            // the index error is wrapped into the fatal exception.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_START);

                DataList dataList = new DataList();
                // The selected template is read once and used only for the Category name further
                // down. A null SelectedTemplate fails there.
                Template template = commonData.TemplateList.SelectedTemplate;

                // インスタンス選択
                dataList.PrintType = new StringItem();
                // Index 0 is the bold style with FontHeight 85 and is used for labels and most
                // values. Index 1 is non-bold with FontHeight 140 and is used for numbers and
                // totals.
                dataList.PrintType.FontStyle = fontList[0].FontStyle;
                dataList.PrintType.Value = CommonData.GetInstance().SelectedConfigCategory.CategoryName;

                // レシート種別(名称)：購入者控え
                dataList.ReceiptTypeNameCustomer = new StringItem();
                dataList.ReceiptTypeNameCustomer.FontStyle = fontList[0].FontStyle;
                dataList.ReceiptTypeNameCustomer.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_TYPENAME_CUSTOMER);

                // レシート種別(名称)：店舗控え
                dataList.ReceiptTypeNameShop = new StringItem();
                dataList.ReceiptTypeNameShop.FontStyle = fontList[0].FontStyle;
                dataList.ReceiptTypeNameShop.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_TYPENAME_SHOP);

                // レシート項目：デコレーション加算金額
                dataList.StampPriceText = new StringItem();
                dataList.StampPriceText.FontStyle = fontList[0].FontStyle;
                dataList.StampPriceText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_STAMPPRICE_TEXT);

                // レシート項目：コメント加算金額
                dataList.CommentPriceText = new StringItem();
                dataList.CommentPriceText.FontStyle = fontList[0].FontStyle;
                dataList.CommentPriceText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_COMMENTPRICE_TEXT);

                // レシート項目：加算金額
                dataList.PriceText = new StringItem();
                dataList.PriceText.FontStyle = fontList[0].FontStyle;
                dataList.PriceText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_PRICE_TEXT);

                // 注意書き「本レシートでお受け取り下さい」
                dataList.Notice = new StringItem();
                // When the printer type contains "58mm", the notice uses style 2 instead of style
                // 1. String.Contains is an ordinal, case-sensitive match, so "58MM" takes the else
                // branch, and a null ReceiptPrinterType throws.
                if (CommonData.GetInstance().SelectedConfigCategory.ReceiptPrinterType.Contains("58mm"))
                {
                    dataList.Notice.FontStyle = fontList[2].FontStyle;
                }
                else
                {
                    dataList.Notice.FontStyle = fontList[1].FontStyle;
                }
                dataList.Notice.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_NOTICE);
                

                // 受付番号
                dataList.AcceptNo = new StringItem();
                dataList.AcceptNo.FontStyle = fontList[1].FontStyle;
                dataList.AcceptNo.Value = commonData.OrderInfo.ReceptionNo;

                // オーダーNo
                dataList.LabOrderNoText = new StringItem();
                dataList.LabOrderNoText.FontStyle = fontList[1].FontStyle;
                dataList.LabOrderNoText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_LABORDERNO);

                // 受付No
                dataList.LabAcceptNoText = new StringItem();
                dataList.LabAcceptNoText.FontStyle = fontList[1].FontStyle;
                dataList.LabAcceptNoText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_LABRECEPTIONNO);

                // 受付番号
                dataList.AcceptNo = new StringItem();
                dataList.AcceptNo.FontStyle = fontList[1].FontStyle;
                dataList.AcceptNo.Value = commonData.OrderInfo.ReceptionNo;
                // LabOrderNo is created only for lab products. For other products the field stays
                // unset rather than holding an empty string.
                if (commonData.TemplateList.ProductData.IsLabProduct)
                {
                    dataList.LabOrderNo = new StringItem();
                    dataList.LabOrderNo.FontStyle = fontList[1].FontStyle;
                    dataList.LabOrderNo.Value = CommonData.GetInstance().OrderInfo.LabOrderNo;
                }

                //注文受付番号
                dataList.OrderNo = new StringItem();
                dataList.OrderNo.FontStyle = fontList[1].FontStyle;
                // 違反者なら空文字
                if (commonData.BootData.IsStaffSanction) {
                    dataList.OrderNo.Value = string.Empty;
                }
                else {
                dataList.OrderNo.Value = commonData.OrderInfo.OrderNo;
                }

                // サービス名
                dataList.ServiceName = new StringItem();
                dataList.ServiceName.FontStyle = fontList[0].FontStyle;
                dataList.ServiceName.Value = commonData.ServiceNameForReceipt;

                //　受付開始日時
                dataList.AcceptanceStart = new StringItem();
                dataList.AcceptanceStart.FontStyle = fontList[0].FontStyle;
                // Acceptance start and end use the parameterless ToString, so the receipt shows
                // whatever that default text is for their type, with no explicit format.
                dataList.AcceptanceStart.Value = commonData.OrderInfo.AcceptanceStart.ToString();

                // 受付終了日時
                dataList.AcceptanceEnd = new StringItem();
                dataList.AcceptanceEnd.FontStyle = fontList[0].FontStyle;
                dataList.AcceptanceEnd.Value = commonData.OrderInfo.AcceptanceEnd.ToString();

                // 受付No2
                dataList.OrderAdditionalNo = new StringItem();
                dataList.OrderAdditionalNo.FontStyle = fontList[1].FontStyle;
                // A reorder number gets a leading dash, so a ReorderNo of "2" prints as "-2". A
                // null or empty ReorderNo prints an empty string.
                if (string.IsNullOrEmpty(CommonData.GetInstance().OrderInfo.ReorderNo))
                {
                    dataList.OrderAdditionalNo.Value = "";
                }
                else
                {
                    dataList.OrderAdditionalNo.Value = "-" + commonData.OrderInfo.ReorderNo;
                }

                // テンプレート名称
                dataList.Category = new StringItem();
                dataList.Category.FontStyle = fontList[0].FontStyle;
                dataList.Category.Value = template.Name;

                // デザイン：表紙
                dataList.DesignCoverText = new StringItem();
                dataList.DesignCoverText.FontStyle = fontList[0].FontStyle;
                dataList.DesignCoverText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_DESIGN_FRONT);

                // デザイン：本文
                dataList.DesignText = new StringItem();
                dataList.DesignText.FontStyle = fontList[0].FontStyle;
                dataList.DesignText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_DESIGN_BOOK);

                //デザインレイアウトID
                dataList.Design = new StringItem();
                dataList.Design.FontStyle = fontList[0].FontStyle;
                // The design must be set at this point. A null Design throws here, unlike the
                // cover design, which is checked below.
                dataList.Design.Value = commonData.PhotoBook.Design.Name;

                //表紙レイアウトID
                if (commonData.PhotoBook.CoverDesign != null)
                {
                    dataList.CoverLayoutID = new StringItem();
                    dataList.CoverLayoutID.FontStyle = fontList[0].FontStyle;
                    dataList.CoverLayoutID.Value = commonData.PhotoBook.CoverDesign.Name;
                }
                else
                {
                    dataList.CoverLayoutID = new StringItem();
                    dataList.CoverLayoutID.FontStyle = fontList[0].FontStyle;
                    dataList.CoverLayoutID.Value = "";
                }

                // 綴じ方向（前記書き）
                dataList.CoverReceiptType = new StringItem();
                dataList.CoverReceiptType.FontStyle = fontList[0].FontStyle;
                // Both this text and OrientType below come from the template list's binding, so a
                // null Binding fails here.
                dataList.CoverReceiptType.Value = commonData.TemplateList.Binding.ReceiptType;

                // インデックス設定
                dataList.ImageSortDateTimeAsc = new StringItem();
                dataList.ImageSortDateTimeAsc.FontStyle = fontList[0].FontStyle;
                // Labels for all three sort orders and all index-print options are written
                // whatever the current choice is. The selection itself travels only as the
                // ImageOrder and IndexPrint codes in the common section.
                dataList.ImageSortDateTimeAsc.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SORT_DATETIME_ASC);

                dataList.ImageSortDateTimeDesc = new StringItem();
                dataList.ImageSortDateTimeDesc.FontStyle = fontList[0].FontStyle;
                dataList.ImageSortDateTimeDesc.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SORT_DATETIME_DESC);

                dataList.ImageSortFileNameAsc = new StringItem();
                dataList.ImageSortFileNameAsc.FontStyle = fontList[0].FontStyle;
                dataList.ImageSortFileNameAsc.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SORT_FILENAME_ASC);

                // インデックスプリント情報
                dataList.IndexPrintText = new StringItem();
                dataList.IndexPrintText.FontStyle = fontList[0].FontStyle;
                dataList.IndexPrintText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_INDEXPRINT);

                dataList.IndexPrintBook = new StringItem();
                dataList.IndexPrintBook.FontStyle = fontList[0].FontStyle;
                dataList.IndexPrintBook.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_INDEXPRINT_PERBOOK);

                dataList.IndexPrintOrder = new StringItem();
                dataList.IndexPrintOrder.FontStyle = fontList[0].FontStyle;
                dataList.IndexPrintOrder.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_INDEXPRINT_PERORDER);

                dataList.IndexPrintNone = new StringItem();
                dataList.IndexPrintNone.FontStyle = fontList[0].FontStyle;
                dataList.IndexPrintNone.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_INDEXPRINT_NONE);

                // 綴じ方向
                dataList.OrientType = new StringItem();
                dataList.OrientType.FontStyle = fontList[0].FontStyle;
                dataList.OrientType.Value = commonData.TemplateList.Binding.ReceiptDirection;

                // 枚数
                dataList.SelectCount = new IntItem();
                dataList.SelectCount.FontStyle = fontList[0].FontStyle;
                // The selected count comes from the photo book controller's total of images used
                // in the book, not from the image list passed to the accounting log.
                dataList.SelectCount.Value = ControllerContainer.Instance().PhotoBookController.GetTotalUsedImageCount(commonData.PhotoBook);

                // 総印刷枚数
                dataList.TotalPrintCountText = new StringItem();
                dataList.TotalPrintCountText.FontStyle = fontList[0].FontStyle;
                dataList.TotalPrintCountText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_TOTALPRINTCOUNT);

                // お客様氏名
                dataList.CustomerName = new StringItem();
                // The customer name follows the same printer-type test as the notice. It uses
                // style 3 for printer types containing "58mm" and style 1 otherwise.
                if (CommonData.GetInstance().SelectedConfigCategory.ReceiptPrinterType.Contains("58mm"))
                {
                    dataList.CustomerName.FontStyle = fontList[3].FontStyle;
                }
                else
                {
                    dataList.CustomerName.FontStyle = fontList[1].FontStyle;
                }
                dataList.CustomerName.Value = commonData.OrderInfo.CustomerName;

                // お客様連絡先
                dataList.CustomerTel = new StringItem();
                dataList.CustomerTel.FontStyle = fontList[1].FontStyle;
                dataList.CustomerTel.Value = commonData.OrderInfo.CustomerTel;

                // 店舗名(ヘッダ)
                dataList.ShopNameText = new StringItem();
                dataList.ShopNameText.FontStyle = fontList[0].FontStyle;
                dataList.ShopNameText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SHOP_NAME_HEADER);

                // 店舗名(値)
                dataList.ShopNameValue = new StringItem();
                dataList.ShopNameValue.FontStyle = fontList[0].FontStyle;
                dataList.ShopNameValue.Value = CommonData.GetInstance().SelectedConfigCategory.ShopName;

                // 店舗連絡先(ヘッダ)
                dataList.ShopTelText = new StringItem();
                dataList.ShopTelText.FontStyle = fontList[0].FontStyle;
                dataList.ShopTelText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SHOP_TEL_HEADER);

                dataList.ShopTelValue1 = new StringItem();
                dataList.ShopTelValue1.FontStyle = fontList[0].FontStyle;
                dataList.ShopTelValue1.Value = CommonData.GetInstance().SelectedConfigCategory.ShopTelNo1;

                dataList.ShopTelValue2 = new StringItem();
                dataList.ShopTelValue2.FontStyle = fontList[0].FontStyle;
                dataList.ShopTelValue2.Value = CommonData.GetInstance().SelectedConfigCategory.ShopTelNo2;

                dataList.ShopTelValue3 = new StringItem();
                dataList.ShopTelValue3.FontStyle = fontList[0].FontStyle;
                dataList.ShopTelValue3.Value = CommonData.GetInstance().SelectedConfigCategory.ShopTelNo3;

                // 注文情報取得
                int pageNum = commonData.OrderInfo.PageNumber;
                // The unit price for one book depends only on the page number passed here.
                decimal unitPrice = ControllerContainer.Instance().PriceController.CalcUnitPrice(pageNum);
                String symbol = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_SYMBOL);
                int printCount = commonData.OrderInfo.PrintCount;
                PageList<Page> pageList = commonData.PhotoBook.PageBase;
                CoverDesign cover = commonData.PhotoBook.CoverDesign;

                // ページ数
                dataList.PageCount = new IntItem();
                dataList.PageCount.FontStyle = fontList[0].FontStyle;
                dataList.PageCount.Value = pageNum;

                // 金額（１冊）
                dataList.Price = new DecimalItem();
                dataList.Price.FontStyle = fontList[0].FontStyle;
                dataList.Price.Value = unitPrice;

                // 部数
                dataList.PrintCount = new IntItem();
                dataList.PrintCount.FontStyle = fontList[0].FontStyle;
                dataList.PrintCount.Value = printCount;

                // コメント加算金額
                decimal commentPrice = ControllerContainer.Instance().PriceController.CalcCommentCharge(pageList);
                // The count is held as a decimal only for the zero test below. A book with three
                // comments gets the has-value text and a book with none gets the no-value text,
                // independent of commentPrice.
                decimal commentNum = ControllerContainer.Instance().PriceController.GetCommentNum(pageList);
                dataList.CommentPrice = new DecimalItem();
                dataList.CommentPrice.FontStyle = fontList[0].FontStyle;
                dataList.CommentPrice.Value = commentPrice;

                // コメント情報（加算金額）
                dataList.CommentAddInfo = new StringItem();
                dataList.CommentAddInfo.FontStyle = fontList[0].FontStyle;
                if (commentNum == 0)
                {
                    dataList.CommentAddInfo.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_NOVALUE_TEXT);
                }
                else
                {
                    dataList.CommentAddInfo.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_HASVALUE_TEXT);
                }

                // デコレーション加算金額
                decimal stampPrice = ControllerContainer.Instance().PriceController.CalcStampCharge(pageList);
                // Like the accounting log, this count leaves out the default stamp. A book
                // decorated only with the default stamp therefore shows the no-value text.
                decimal stampNum = ControllerContainer.Instance().PriceController.GetStampNumWithoutDefaultStamp(pageList);
                dataList.StampPrice = new DecimalItem();
                dataList.StampPrice.FontStyle = fontList[0].FontStyle;
                dataList.StampPrice.Value = stampPrice;

                // デコレーション情報（加算金額）
                dataList.StampAddInfo = new StringItem();
                dataList.StampAddInfo.FontStyle = fontList[0].FontStyle;
                if (stampNum == 0)
                {
                    dataList.StampAddInfo.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_NOVALUE_TEXT);
                }
                else
                {
                    dataList.StampAddInfo.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_HASVALUE_TEXT);
                }

                // 合計金額（ヘッダ）
                dataList.TotalPriceText = new StringItem();
                dataList.TotalPriceText.FontStyle = fontList[1].FontStyle;
                dataList.TotalPriceText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_TOTAL_PRICE_HEADER);

                // 合計金額（値）
                dataList.TotalPriceValue = new DecimalItem();
                dataList.TotalPriceValue.FontStyle = fontList[1].FontStyle;
                // The total is computed by the price controller from copies, pages and the page
                // list, not summed from the unit price and charge items set above.
                dataList.TotalPriceValue.Value = ControllerContainer.Instance().PriceController.CalcTotalOrderPrice(printCount, pageNum, pageList);

                // 合計印刷枚数
                dataList.TotalPrintCount = new IntItem();
                dataList.TotalPrintCount.FontStyle = fontList[0].FontStyle;
                // Total printed pages is pages per book times copies: 24 pages and 3 copies give
                // 72. This reads OrderInfo.PrintCount again rather than the printCount local, with
                // the same source.
                dataList.TotalPrintCount.Value = pageNum * commonData.OrderInfo.PrintCount;

                // レイアウト
                dataList.Layout = new StringItem();
                // The layout name is taken from the first page, so an empty PageBase throws here
                // and surfaces as the fatal exception.
                dataList.Layout.Value = commonData.PhotoBook.PageBase[0].TypeName;

                // レイアウト
                dataList.LayoutText = new StringItem();
                dataList.LayoutText.Value = AlroBex.Core.StringTable.GetInstance().GetString(RECEIPT_LAYOUT);

                return dataList;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Failed to create receipt data(DataList).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// レシートデータ作成(FontList)
        /// </summary>
        /// <returns>レシートデータ(FontList)</returns>
        private Font[] CreateReceiptFontList()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_START);

                // Four styles share one font name and get the style names "Font0" to "Font3". The
                // data list refers to them only by these indexes, so reordering the array changes
                // which receipt fields use which size.
                Font[] fontList = new Font[4];
                for (int i = 0; i < fontList.Length; i++)
                {
                    fontList[i] = new Font();
                    fontList[i].FontName = "ＭＳ ゴシック";
                    fontList[i].FontStyle = string.Format("Font{0}", i);
                }
                // 商品名
                fontList[0].FontHeight = 85;
                fontList[0].IsBold = true;

                // 番号系
                fontList[1].FontHeight = 140;
                fontList[1].IsBold = false;

                // 注意書き 58mm用
                fontList[2].FontHeight = 100;
                fontList[2].IsBold = false;
                // 番号系 58mm用
                fontList[3].FontHeight = 130;
                fontList[3].IsBold = false;

                return fontList;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Failed to create receipt data(FontList).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FUNC_END);
            }
        }
    }
}
