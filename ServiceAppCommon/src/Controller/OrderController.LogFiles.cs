/*
 * Writes three per-order output files from the edited photo book and the order data: a service log
 * through ServiceLogController, an order info INI through OrderInfoINIController, and an image
 * info XML through iBaseXMLWriter. The INI and XML writers both build their image set with
 * GetUsedImageList(book, imageList), so both describe the same used images. The service log also
 * reads the size name from the shared _templateList field, and the INI's album path uses the
 * OrderNo of the _orderInfo field rather than the info argument.
 */
using NorsaVex.Ixvono.print;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ServiceApp.Common.Controller {
        /// <summary>
        /// ユーザーからのオーダーコントローラクラス
        /// </summary>
	public partial class OrderController {
        #region メソッド
        #region ログ書き込み系

		/// <summary>
		/// サービスログファイル作成処理
		/// </summary>
		/// <param name="orderInfo">オーダー情報</param>
		/// <param name="orderSpoolPath">各種ファイルを格納する一時フォルダ</param>
		/// <param name="book">ブックデータ</param>
		/// <param name="serviceName">サービス名</param>
		/// <param name="usePrinterName">現在使用しているプリンタ名</param>
		private void WriteServiceLogFile(ServiceApp.Common.Data.OrderInfo orderInfo, string orderSpoolPath, PhotoBook book, string serviceName, string usePrinterName)
		{
            // The try/finally pairs the ENTER_METHOD log with END_METHOD even when a step throws;
            // there is no catch, so the exception still reaches the caller.
            try {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFORMATION, NorsaVex.Interfaces.LogMessage.ENTER_METHOD);
                //サービスログファイルのパス作成
				string spoolPath = Path.Combine(orderSpoolPath, orderInfo.ReceptionNo);

				// 商品・出荷口情報、注文商品情報(カバー)
                string orderName = string.Empty;
                // The product name comes from the first page design that carries LaboData. For
                // example, FcsType "A", LabomSize "B" and a cover named "C" give "A B C". With no
                // such page but a cover, the result starts with a space, as in " C".
                var page = book.Design.PageDesignList.FirstOrDefault(pd => pd.LaboData != null);
                if (page != null)
                {
                    orderName = page.LaboData.FcsType + " " + page.LaboData.LabomSize;
                }
                if (book.CoverDesign != null)
                {
                    orderName += " " + book.CoverDesign.Name;
                }

                // 注文商品情報(内頁)
                string inPageInfo = "";
                // A repeat design takes the name of its first repeat page; any other design takes
                // its own name. If the list is null or empty, or the name is empty, inPageInfo
                // stays "".
                if (book.Design.SelectedMiddlePageDesign.IsRepeatDesign)
                {
                    // リピートデザイン
                    if (book.Design.SelectedMiddlePageDesign.RepeatPageDesignList != null
                        && book.Design.SelectedMiddlePageDesign.RepeatPageDesignList.Count > 0
                        && !string.IsNullOrEmpty(book.Design.SelectedMiddlePageDesign.RepeatPageDesignList[0].Name))
                    {
                        inPageInfo = book.Design.SelectedMiddlePageDesign.RepeatPageDesignList[0].Name;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(book.Design.SelectedMiddlePageDesign.Name))
                    {
                        // 内頁デザイン
                        inPageInfo = book.Design.SelectedMiddlePageDesign.Name;
                    }
                }
                
                //ServiceLogControllerを生成
                ServiceLogController serviceLogccontroller = new ServiceLogController();

				//各受付情報からサービスログファイルのデータを生成し、ファイルを生成する
                ServiceLogController.ServiceLogInfo info = new ServiceLogController.ServiceLogInfo();
                // The receipt number is written both as the ID and as the last folder of the log
                // path built above.
                info.receptionID = orderInfo.ReceptionNo;
                info.serviceName = serviceName;
                info.orderName = orderName;
                info.receptionFolderPath = spoolPath;
                info.frameNumber = orderInfo.PageNumber;
                info.outputNumber = orderInfo.PrintCount;
                info.size = _templateList.ProductData.SizeInfo.Name;
                info.outDevice = usePrinterName;
                info.orderID = orderInfo.OrderNo;
                info.startTime = orderInfo.AcceptanceStart;
                // The output start time and the end time are both filled from AcceptanceEnd.
                info.startOutputTime = orderInfo.AcceptanceEnd;
                info.endTime = orderInfo.AcceptanceEnd;
                info.serviceUnique = inPageInfo;
                serviceLogccontroller.Write(info);
            }
			finally {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFORMATION, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }            
        }

        /// <summary>
		/// オーダー情報ファイル作成処理
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="isComplete">完了ならTrue</param>
		/// <param name="serviceName">サービス名</param>
		/// <param name="info">注文情報</param>
		/// <param name="bootData">BootData</param>
		/// <param name="printerName">printerName</param>
        /// <param name="book">The book</param>
        /// <param name="imageList">The image list</param>
        private void WriteOrderInfoFile(string filePath, bool isComplete, string serviceName, ServiceApp.Common.Data.OrderInfo info, BootData bootData, string printerName, PhotoBook book, ImageDataList imageList)
        {
            //オーダー情報ファイル構造体の作成
			OrderInfoINIController.OrderInfoINI orderInfoINI = new OrderInfoINIController.OrderInfoINI();
            orderInfoINI.ServiceName = serviceName;
            // PrintCnt is the number of images used in the book times the order's print count, so
            // 24 images printed 3 times gives 72.
            orderInfoINI.PrintCnt = ControllerContainer.Instance().PhotoBookController.GetTotalUsedImageCount(book) * info.PrintCount;
            if(!isComplete) orderInfoINI.Status = OrderInfoINIController.OrderInfoINIStatus.Suspend;
            else orderInfoINI.Status = OrderInfoINIController.OrderInfoINIStatus.Complete;
            // The last access date is the acceptance end formatted with
            // _orderOutputDateTimeFormat.
            orderInfoINI.LastAccessDate = info.AcceptanceEnd.ToString(_orderOutputDateTimeFormat);
            orderInfoINI.PrinterName = printerName;
            // The album file path is built from ALBUMINFO_DIR_NAME joined directly to the field
            // order's number, with no separator between them.
            orderInfoINI.Serialize = Path.Combine(ALBUMINFO_DIR_NAME + this._orderInfo.OrderNo, "album.yad");

            // 画像一覧を取得
            List<ImageData> usedImageList = GetUsedImageList(book, imageList);
            orderInfoINI.ImageCnt = usedImageList.Count;
            orderInfoINI.ImagePath = new List<string>();
            orderInfoINI.Name = info.CustomerName;
            orderInfoINI.Tel = info.CustomerTel;
            foreach (ImageData imageData in usedImageList) {
                var dirPath = Path.GetDirectoryName(filePath);
                // A trailing separator is added so that Uri treats the folder as a directory.
                // Without it, MakeRelativeUri would take the last folder as a file name and the
                // relative path would climb one level too high.
                var dirUri = new Uri(dirPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dirPath : dirPath + Path.DirectorySeparatorChar);
                if (Path.IsPathRooted(imageData.FilePath)) {
                    var imgUri = new Uri(imageData.FilePath);
                    // For a folder C:\spool\A and an image C:\spool\A\img\a%20b.jpg, the relative
                    // path is "img/a b.jpg". Uri paths use forward slashes, and the unescape step
                    // restores characters such as spaces.
                    orderInfoINI.ImagePath.Add(Uri.UnescapeDataString(dirUri.MakeRelativeUri(imgUri).ToString()));
                }
                else {
                    // Image paths that are already relative are stored unchanged, so they are not
                    // rebased to the INI's folder.
                    orderInfoINI.ImagePath.Add(imageData.FilePath);
                }
            }

			//ファイル生成
            OrderInfoINIController orderInfoINIController = new OrderInfoINIController();
            orderInfoINIController.Write(filePath, orderInfoINI);
        }
        /// <summary>
		/// 注文商品画像情報ファイル生成処理
		/// </summary>
		/// <param name="filePath">生成先</param>
        /// <param name="book">編集ブック</param>
        /// <param name="imageList">使用画像一覧</param>
        private void WriteOrderImageInfoFile(string filePath, PhotoBook book, ImageDataList imageList) {
            // The method follows the same enter/end logging pattern as the service log writer, and
            // exceptions from the writer still propagate.
            try {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFORMATION, NorsaVex.Interfaces.LogMessage.ENTER_METHOD);
                ImageDataList usedImageList = new ImageDataList();
                // The ImageDataList is rebuilt so that the XML holds only the images the book
                // uses, not the whole imageList.
                usedImageList.List = GetUsedImageList(book, imageList);
                iBaseXMLWriter iBaseWriter = new iBaseXMLWriter();
                iBaseWriter.Write(filePath, usedImageList);
            }
            finally {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFORMATION, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
		}
		#endregion
        #endregion
    }
}
