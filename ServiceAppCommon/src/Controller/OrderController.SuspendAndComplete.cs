/*
 * Writes the current order to the spool either as a suspended order or as a completed order, and
 * switches the photo book's file paths between absolute and relative form around serialization.
 * SuspendOrder and CompleteOrder each stamp the acceptance end time and create a hidden output
 * folder under the spool's reception-number folder. Each then makes the book's paths relative,
 * lets the caller's serializer write the .dat file, and restores absolute paths before writing the
 * order, image and print-attribute files. The suspend path names its files through a Win32
 * temporary file name. The complete path names them from the order number and also writes book,
 * output and order XML files, a service log, a marketing log and an empty completion file. Both
 * share _orderInfo, _photoBook, _orderSpoolPath and the lazily created receipt printer, and both
 * report failure as a ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using System.Runtime.InteropServices;
using System.IO;
using NorsaVex.Interfaces;
using System.Diagnostics;
using ServiceApp.Common.Controller;
using NorsaVex.Log;
using System.Windows.Forms;
using ServiceApp.Common.Helper;
using ServiceApplication.SchemaClasses;
using ServiceApplication.ReceiptPrint;
using ErrorLevel = ServiceApp.Common.Exception.Errorlevel;
using Legacy = ServiceApplication.SchemaClasses.Legacy;

namespace ServiceApp.Common.Controller
{
	/// <summary>
    /// 受付データ管理コントローラー
	/// </summary>
	public partial class OrderController
    {
		#region 受付中止
        /// <summary>
        /// 受付中止
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="serializer"></param>
        /// <param name="launcherHelperId"></param>
        public void SuspendOrder(bool PrintReceipt,string screenid,string serviceName, SerializeData serializer, int launcherHelperId, ScreenData screenData, BootData bootData, 
			ImageDataList imageList,string usePrinterName,  IndexPrint indexPrint,
			bool showPrice, bool showComment, bool showStamp, bool showCustomInfo)
		{
			try
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

				// DateTime.MinValue marks an end time that was never set, so a time recorded by an
				// earlier call is kept rather than overwritten.
				if (_orderInfo.AcceptanceEnd == DateTime.MinValue)
				{
					_orderInfo.AcceptanceEnd = DateTime.Now;
				}

				// Runs before the folder check below, so if this call removes the suspend folder
				// it is created again before any file is written.
				DeleteSuspendOrder(_orderInfo, _orderSpoolPath, launcherHelperId);

				// 受付中止情報を出力するフォルダを作る
				if (!Directory.Exists(SuspendOrderServiceFolderPath(_orderInfo, _orderSpoolPath)))
				{
					// The hidden attribute is set only when the service folder has just been
					// created, and it goes on the folder from SuspendOrderFolderPath, whose name
					// comes from a different format constant.
					Directory.CreateDirectory(SuspendOrderServiceFolderPath(_orderInfo, _orderSpoolPath));
					FileInfo f6 = new FileInfo(SuspendOrderFolderPath);
					f6.Attributes |= FileAttributes.Hidden;
				}

	  
				//受付データの情報
				string orderInfoFilePath = CreateSuspendOrderFilePath(_orderInfo, _orderSpoolPath, ORDER_INFORMATION_FILE_EXTENSION);
				//YADataのデータ情報
				string orderDataFilePath = Path.ChangeExtension(orderInfoFilePath, ".dat");
				//YADaraの画像情報
				string orderImageInfoFilePath = Path.ChangeExtension(orderInfoFilePath, IMAGE_INFORMATION_FILE_EXTENSION);

				// Set before the serializer runs, so the screen to resume on is part of the state
				// the caller saves.
				screenData.SuspendScreenId = screenid;

				// forYAPreview
				ConvertFileAbsoluteToRelative(_photoBook);

				// At this point the book's paths have just been made relative, so the .dat file
				// stores relative paths; a null serializer skips the .dat file but the path
				// conversion still happens.
				if (serializer != null)
				{
					serializer(orderDataFilePath);
				}

				// Paths go back to absolute form against the spool folder before the other writers
				// and the receipt read the book.
				ConvertFileRelativeToAbsolute(_photoBook, _orderSpoolPath);

				// Passes false here, where CompleteOrder passes true for the same argument; all
				// three files share the temp-derived base name.
				WriteOrderInfoFile(orderInfoFilePath, false, serviceName, _orderInfo, bootData, usePrinterName, _photoBook, imageList);
				WriteOrderImageInfoFile(orderImageInfoFilePath, _photoBook, imageList);
				// 印刷要求画像一覧ファイル出力
				WriteImageAttributeFile(_photoBook, imageList);
			   
				if (PrintReceipt == true)
				{
					// The printer is created once and kept in the field, so later suspends and
					// CompleteOrder reuse the same instance.
					if (_ServiceAppReceiptPrint == null)
					{
						_ServiceAppReceiptPrint = new ServiceApplication.ReceiptPrint.ServiceAppReceiptPrint(LogWriterCS.Instance);
					}
					
					// The first argument is false for a suspend receipt, where CompleteOrder
					// passes true.
					Legacy.Receipt receipt = CreateReceipt(false, indexPrint, showPrice, showComment, showStamp, showCustomInfo);
					InitialReceiptPrint(receipt);
					ReceiptErrorCode ret = _ServiceAppReceiptPrint.Print();
					// Any ServiceAppException raised here from the print result is rethrown
					// unchanged by the first catch below.
					ThrowServiceAppExceptionWhenError(ret);
				}

				// The reception status becomes Suspend only after all files are written and any
				// receipt has printed, because any earlier throw skips this call.
				UpdateReceptionInfo(ReceptionInfoServiceStatus.Suspend, _orderInfo, _orderSpoolPath, launcherHelperId);

			}
			catch (ServiceAppException)
			{
				// Exceptions already in the application's own type pass through as they are, so
				// their level and code are kept.
				throw;
			}
			catch (System.Exception e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());

				// Other exceptions are logged in full and replaced by a Fatal error with the
				// Argument code; the original is not attached as the inner exception.
				throw new ServiceAppException(ErrorLevel.Fatal, ErrorCode.Argument, "SuspendOrder error.");
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// 受付中止情報出力のファイル
		/// </summary>
		/// <param name="orderInfo"></param>
		/// <param name="orderSpoolPath"></param>
		/// <param name="extension"></param>
		/// <returns></returns>
		private string CreateSuspendOrderFilePath(OrderInfo orderInfo, string orderSpoolPath, string extension)
		{
			try
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

				// The buffer capacity is MAX_PATH, which is the size GetTempFileName needs to
				// write the full path.
				StringBuilder sbTempFileName = new StringBuilder(MAX_PATH);
				// Called with a unique value of 0, GetTempFileName creates an empty file with a
				// unique name in the folder and returns 0 on failure. Because of this, two
				// suspends into the same folder never receive the same base name.
				if (GetTempFileName(this.SuspendOrderServiceFolderPath(orderInfo, orderSpoolPath), SUSPEND_ORDER_FILE_NAME_PREFIX, 0, sbTempFileName) == 0)
				{
					throw new ServiceAppException(ErrorLevel.Fatal, ErrorCode.MarketingLogError, "The error occurred by calling GetTempFileName.");
				}

				string tempFilePath = sbTempFileName.ToString();
				// Only the extension of the reserved temp file changes, so the unique stem it was
				// given is kept in the new name.
				string path = Path.ChangeExtension(tempFilePath, ORDER_INFORMATION_FILE_EXTENSION);
				try
				{
					// File.Move throws IOException if the target name already exists. The catch
					// removes the reserved temp file so it is not left behind, then rethrows.
					File.Move(tempFilePath, path);
				}
				catch (IOException)
				{
					File.Delete(tempFilePath);
					throw;
				}

				return path;
			}
			catch (System.Exception e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());

				// Every failure, including the ServiceAppException thrown above, is logged and
				// wrapped once more as Fatal with the Argument code, with the cause kept as the
				// inner exception.
				throw new ServiceAppException(ErrorLevel.Fatal, ErrorCode.Argument, "CreateTempSuspendOrderFilePaht error.", e);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}
		/// <summary>
		/// 受付中止情報出力先のフォルダパスを返す
		/// </summary>
		/// <param name="orderInfo"></param>
		/// <param name="orderSpoolPath"></param>
		/// <returns></returns>
		private string SuspendOrderServiceFolderPath(OrderInfo orderInfo, string orderSpoolPath)
		{		
            // The base is built from the passed order and spool path, for example "C:\spool" with
            // reception number "0012" gives "C:\spool\0012". The folder name is then formatted
            // with this.HelperId, not with the launcherHelperId argument.
            string path = Path.Combine(Path.Combine(orderSpoolPath, orderInfo.ReceptionNo), string.Format(SUSPEND_ORDER_SERVICE_FOLDER_NAME_FORMAT, this.HelperId));
			return path;
		}
       
        /// <summary>
        /// 受付中止情報フォルダのパスを取得
        /// </summary>
        private string SuspendOrderFolderPath
        {
            get 
			{
                // Recomputed on every read from _orderSpoolPath and _orderInfo, so it follows any
                // change to those fields.
                string path = Path.Combine(Path.Combine(_orderSpoolPath, _orderInfo.ReceptionNo), string.Format(SUSPEND_ORDER_FOLDER_NAME, this.HelperId));
                return path;
            }
        }
        #endregion
		#region 完成受付
        /// <summary>
        /// 完成受付
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="serializer"></param>
        /// <param name="launcherHelperId"></param>
        public void CompleteOrder(string serviceName, SerializeData serializer, int launcherHelperId, BootData bootData, string installPath, 
            string usePrinterName, ImageDataList imageList, SizeInfo sizeInfo, string serviceShortName, int receiptCheckCount, 
            IndexPrint indexPrint,
			bool showPrice, bool showComment, bool showStamp, bool showCustomInfo,
            int useStorage, string holidayInfoPath,int printDrection,string launcherServiceId)
        {
            string comDataFolder;
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

                // Same rule as in SuspendOrder: a completion that follows a suspend keeps the end
                // time that was first recorded.
                if (_orderInfo.AcceptanceEnd == DateTime.MinValue)
                {
                    _orderInfo.AcceptanceEnd = DateTime.Now;
                }
 
                // 完成受付情報出力先のフォルダを作る
                if (!Directory.Exists(this.CompleteOrderServiceFolderPath))
                {
                    // Directory.CreateDirectory also creates any missing parent folders. The
                    // hidden attribute is applied only on this first creation, to the folder from
                    // CompleteOrderFolderPath.
                    Directory.CreateDirectory(this.CompleteOrderServiceFolderPath);
                    FileInfo f6 = new FileInfo(CompleteOrderFolderPath);
                    f6.Attributes |= FileAttributes.Hidden;
                }

                // Order number and printer name form the shared prefix of the three XML files, for
                // example order "A100" with printer "P1" gives "A100_P1" followed by each file's
                // suffix.
                string idNoStr = _orderInfo.OrderNo + "_" + usePrinterName;
                //YADataのファイル名
                string orderInfoFilePath = CreateCompleteOrderFilePath(_orderInfo.OrderNo, ORDER_INFORMATION_FILE_EXTENSION);
                // The order-info path is derived from the order number, so completing the same
                // order again writes to the same files. If OrderNo is null or empty,
                // CreateCompleteOrderFilePath returns "" and Path.ChangeExtension also returns "".
                string orderDataFilePath = Path.ChangeExtension(orderInfoFilePath, ".dat");
                string orderImageInfoFilePath = Path.ChangeExtension(orderInfoFilePath, IMAGE_INFORMATION_FILE_EXTENSION);
                //output.xmlのファイル名
                string outputInfoPath = Path.Combine(this.CompleteOrderServiceFolderPath, idNoStr + OUTPUTINFO_FILE);
                //_book.xmlのファイル名 
                string bookInfoPath = Path.Combine(this.CompleteOrderServiceFolderPath, idNoStr + BOOKINFO_FILE);
                //_order.xmlのファイル名
                string orderInformationPath = Path.Combine(this.CompleteOrderServiceFolderPath, idNoStr + ORDERINFO_FILE);

                // 今のジョブの入っているフォルダを作る
                Directory.CreateDirectory(this.CompleteYADataFolderPath);

  
                // YAPReviewのために絶対経路⇔相対経路に特殊変換
                ConvertFileAbsoluteToRelative(_photoBook);
                // The job folder is created just above without an existence check, because
                // CreateDirectory does nothing when the folder already exists. As in SuspendOrder,
                // the book is relative here, so the .dat file stores relative paths.
                if (serializer != null)
                {
                    serializer(orderDataFilePath);
                }
                // Absolute paths are restored before any of the file writers and image checks
                // below read the book.
                ConvertFileRelativeToAbsolute(_photoBook,_orderSpoolPath);
                
				// YADaraの受付情報ファイル出力
				WriteOrderInfoFile(orderInfoFilePath, true, serviceName, _orderInfo, bootData, usePrinterName, _photoBook, imageList);


				// 画像情報ファイル出力
                WriteOrderImageInfoFile(orderImageInfoFilePath, _photoBook, imageList);
                // プリント指示一覧ファイル出力
                WriteImageAttributeFile(_photoBook, imageList);

                // 1点撮影データのテキスト内容を変換する
                ControllerContainer.Instance().PhotoBookController.ModifyOnePointTextData(_photoBook);
                // 印刷画像チェック
                this.CheckPrintImage(_photoBook);

                // ブックの情報ファイル出力
                WriteBookInformationXMLFile(bookInfoPath, CreateBookInfomation(Path.GetDirectoryName(bookInfoPath), _photoBook, installPath, holidayInfoPath));
                            
                // 出力用一覧表の情報ファイル出力
                WriteOutputInfomationXMLFile(outputInfoPath, bootData, installPath, serviceName, serviceShortName, usePrinterName, useStorage,printDrection,launcherServiceId);

                // 注文書作成
                if (_orderInformation == null)
                {
                    // The order-information object is created once and kept in the field; only its
                    // Receipt is replaced on each completion.
                    _orderInformation = new Legacy.OrderInformation();
                }
                
                if (_ServiceAppReceiptPrint == null)
                {
                    _ServiceAppReceiptPrint = new ServiceApplication.ReceiptPrint.ServiceAppReceiptPrint(LogWriterCS.Instance);
                }
                // The receipt is built and stored in the order XML before it is printed, and the
                // printed receipt is the same object.
                _orderInformation.Receipt = CreateReceipt(true, indexPrint, showPrice, showComment, showStamp, showCustomInfo);
                WriteOrderInformationXML(orderInformationPath, _orderInformation);

                // 受付中止情報を削除する
                DeleteSuspendOrder(_orderInfo, _orderSpoolPath, launcherHelperId);

                // 受付情報(受付番号+枝番)ファイルを更新する
                UpdateReceptionInfo(ReceptionInfoServiceStatus.Complete, _orderInfo, this._orderSpoolPath, launcherHelperId);

                // サービスログの作成
                WriteServiceLogFile(_orderInfo, _orderSpoolPath, _photoBook, serviceName, usePrinterName);

                // Printing happens only after the suspend data is deleted, the status is set to
                // Complete and the service log is written. A print error therefore throws after
                // those steps have already taken effect.
                InitialReceiptPrint(_orderInformation.Receipt);
                ReceiptErrorCode ret = _ServiceAppReceiptPrint.Print();
                ThrowServiceAppExceptionWhenError(ret);

                AlbumSummary summary;
                // When no summary is current, a new one is inserted at index 0 of the edit list
                // (the list is created if null) and made current. The timestamp below is then set
                // in either case.
                if (CommonData.GetInstance().PhotoBook.CurrentAlbumSummary == null)
                {
                    summary = new AlbumSummary();
                    if (CommonData.GetInstance().EditAlbumSummaryList == null)
                    {
                        CommonData.GetInstance().EditAlbumSummaryList = new List<AlbumSummary>();
                    }
                    CommonData.GetInstance().EditAlbumSummaryList.Insert(0, summary);
                    CommonData.GetInstance().PhotoBook.CurrentAlbumSummary = summary;
                }

                CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.CreateDateTime = DateTime.Now;
                // 順番通知ファイル出力
                ControllerContainer.Instance().IntermediateController.SaveReOrderFile(this.CompleteYADataFolderPath);

                // マーケティングログ出力
                try
                {
                    // 生成
                    if (CommonData.GetInstance().Config.MarketlogValid)
                    {
                        // Plain string concatenation is used here, so InstallPath must end with a
                        // directory separator for sourceDir to land inside the install folder.
                        string sourceDir = CommonData.GetInstance().Config.InstallPath + "MarketLog\\CIF\\f3";
                        ControllerContainer.Instance().MarketLogController.Save(sourceDir, false);

                        // 生成したXMLファイルを保存する
                        string marketingSourcePath = sourceDir + "\\ML.xml";
                        // The "yyyyMMddHHmmss" format gives a 14-digit local timestamp, so two
                        // completions in the same second produce the same target name.
                        string marketingString = sourceDir + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + IMAGE_INFORMATION_FILE_EXTENSION;

                        // File.Move fails if the target already exists or ML.xml was not produced.
                        // Either failure falls into the catch below, which skips the second Save.
                        File.Move(marketingSourcePath, marketingString);

                        // The marketing log is saved a second time into a Log folder inside the
                        // current job folder, this time with true as the second argument.
                        comDataFolder = this.CompleteYADataFolderPath + "\\Log";
                        ControllerContainer.Instance().MarketLogController.Save(comDataFolder, true);
                    }
                }
                catch (System.Exception e)
                {
                    // マーケティングログエラーの場合はスルーする
                    string str = "MarketLog Creation error.";
                    // Marketing-log errors are logged and swallowed, so they never stop the
                    // completion. The storage download call and the completion file still follow.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, str);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                }

                // This runs outside the marketing try block, so an exception from it aborts the
                // completion before the completion file is created.
                StorageController.HandleStorageDownloadMarketingLog(installPath, _orderInfo.ReceptionNo);
                //完成完了通知
                string completeFilePath = Path.Combine(this.CompleteOrderServiceFolderPath, _orderInfo.OrderNo + COMPLETE_FILE);
                // File.Create makes an empty file, or truncates an existing one. This file is
                // created last, so it exists only when every earlier non-swallowed step succeeded.
                FileStream fs = File.Create(completeFilePath);
                try
                {
                    //ファイル情報をクローズする
                    fs.Close();
                }
                finally
                {
                    // The stream is already closed above, and disposing it again has no further
                    // effect.
                    if (fs != null)
                    {
                        ((IDisposable)fs).Dispose();
                    }
                }



            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                // Unlike SuspendOrder, this wraps non-application exceptions with the original as
                // the inner exception and does not log them here.
                throw new ServiceAppException(ErrorLevel.Fatal, ErrorCode.Argument, "CompleteOrder error.", e);
               
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
            }
        }



		#region 完成受付関係パス取得
		/// <summary>
		/// 受付情報出力先のフォルダパスを返す(ServiceAppドメイン名とHelper ID)
		/// </summary>
		private string CompleteOrderServiceFolderPath {
			get {
                // Same shape as SuspendOrderServiceFolderPath but with the complete-folder format.
                // Because it reads the fields on every access, its value changes if _orderInfo or
                // _orderSpoolPath changes during a completion.
                string path = Path.Combine(Path.Combine(_orderSpoolPath, _orderInfo.ReceptionNo), string.Format(COMPLETE_ORDER_SERVICE_FOLDER_NAME_FORMAT, this.HelperId));
				return path;
			}
		}

		/// <summary>
		/// 受付情報出力先のフォルダパスを返す(Completeフォルダまで)
		/// </summary>
        private string CompleteOrderFolderPath
        {
            get 
			{
                // Formats COMPLETE_ORDER_FOLDER_NAME with HelperId. This is the folder that
                // CompleteOrder marks hidden.
                string path = Path.Combine(Path.Combine(_orderSpoolPath, _orderInfo.ReceptionNo), string.Format(COMPLETE_ORDER_FOLDER_NAME, this.HelperId));
                return path;
            }
        }

		/// <summary>
		/// 受付情報出力先のフォルダパスを返す(YADataまで)
		/// </summary>
		private string CompleteYADataFolderPath {
			get {
                // ALBUMINFO_DIR_NAME and OrderNo are joined with no separator, so the job folder's
                // name is that prefix followed directly by the order number.
                string path = Path.Combine(this.CompleteOrderServiceFolderPath, ALBUMINFO_DIR_NAME + _orderInfo.OrderNo);
				return path;
			}
		}

		/// <summary>
		/// 受付情報出力のファイルパス
		/// </summary>
		private string CreateCompleteOrderFilePath(string  orderNo, string extension)
		{
			try
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

                string path = "";
                // A null or empty order number yields "" instead of an exception, so callers get
                // an empty path rather than a path inside the service folder.
                if (!string.IsNullOrEmpty(orderNo))
                {
                    path = Path.Combine(this.CompleteOrderServiceFolderPath, orderNo + extension);
                }
				return path;
			}
			catch (System.Exception e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());

				// The cause is logged but not attached to the new exception.
				throw new ServiceAppException(ErrorLevel.Fatal, ErrorCode.Argument, "CreateCompleteOrderInformationFilePath error.");
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}
		#endregion
		#endregion
		#region Filepath Converter
		/// <summary>
		/// 受付完成・受付中止
		/// Page,Frameの絶対経路ImageData⇒相対経路にConvert
		/// whenComplete判別無し
		/// </summary>
		/// <param name="pb"></param>
		private void ConvertFileAbsoluteToRelative(PhotoBook pb)
		{
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.START);


            //【1】Page種別
            PageList<Page> pageList = pb.PageBase;
            // The template layout folder is fetched once and passed to every conversion.
            // PathConverter receives both the spool and template roots, so each path can be made
            // relative to either root.
            string templatePath = ControllerContainer.Instance().TemplateController.GetAppLayoutDir();

            //【1-1】表紙
            if (pb.CoverDesign != null)
            {
                // The cover design is optional; a null cover is skipped and the pages are still
                // converted.
                PathConverter.ConvertRelativePathByTagAttribute(pb.CoverDesign, this._orderSpoolPath, templatePath);
            }

			//【1-2】Frame[ImageData]
			pageList.ForEach(x =>
			{
				// Each frame's own paths are converted first. Image data is converted only on
				// Plain frames and text data only on Text frames, while stamp, calendar and
				// design-parts data are converted on a frame of any type.
				x.FrameList.ForEach(y =>
				{
                    //Frame
                    PathConverter.ConvertRelativePathByTagAttribute(y, this._orderSpoolPath, templatePath);

                    // ImageData
                    if ((y.Type == FrameType.Plain) && (y.ImageData != null))
                    {
                        PathConverter.ConvertRelativePathByTagAttribute(y.ImageData, this._orderSpoolPath, templatePath);
                    }

                    // TextData
                    if ((y.Type == FrameType.Text) && (y.TextData != null))
                    {
                        PathConverter.ConvertRelativePathByTagAttribute(y.TextData, this._orderSpoolPath, templatePath);
                    }

					// StampData        
					if (y.StampData != null)
					{
						PathConverter.ConvertRelativePathByTagAttribute(y.StampData, this._orderSpoolPath, templatePath);
					}
                    // CalendarData
                    if (y.CalendarData != null)
                    {
                        PathConverter.ConvertRelativePathByTagAttribute(y.CalendarData, this._orderSpoolPath, templatePath);
                    }
					
                    if (y.DesignPartsData != null)
                    {
                        PathConverter.ConvertRelativePathByTagAttribute(y.DesignPartsData, this._orderSpoolPath, templatePath);
                    }
				});
			});

			// 変更したレイアウト
			pageList.ForEach(x =>
			{
				// Every entry in each page's layout change list gets the same conversion as the
				// frames.
				x.LayoutCangeList.ForEach(y =>
				{
					PathConverter.ConvertRelativePathByTagAttribute(y, this._orderSpoolPath, templatePath);
				});
			});


			//【1-2】Pageの絶対経路⇒相対経路にConvert
			pageList.ForEach(x =>
			{
                PathConverter.ConvertRelativePathByTagAttribute(x, this._orderSpoolPath, templatePath);
                // Each page and its selected design are converted. The middle-page design and
                // every design in PageDesignList go through the PageDesign overload, so their font
                // designs and nested repeat designs are converted too.
                if (x.SelectDesign != null)
                {
                    PathConverter.ConvertRelativePathByTagAttribute(x.SelectDesign, this._orderSpoolPath, templatePath);
                }
                if ((x.SelectDesign != null) && (x.SelectDesign.SelectedMiddlePageDesign != null))
                {
                    ConvertFileAbsoluteToRelative(x.SelectDesign.SelectedMiddlePageDesign);
                }
                if ((x.SelectDesign != null) && (x.SelectDesign.PageDesignList != null))
                {
                    x.SelectDesign.PageDesignList.ForEach(y =>
                    {
                        // Recursion ends only at page designs whose RepeatPageDesignList is null
                        // or empty.
                        ConvertFileAbsoluteToRelative(y);
                    });
                }
                if ((x.SelectDesign != null) && (x.SelectDesign.StampDataList != null))
                {
                    x.SelectDesign.StampDataList.ForEach(y =>
                    {
                        PathConverter.ConvertRelativePathByTagAttribute(y, this._orderSpoolPath, templatePath);
                    });
                }
			});

			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.END);
		}

        /// <summary>
        /// 受付完成・受付中止
        /// PageDesignの絶対経路ImageData⇒相対経路にConvert
        /// whenComplete判別無し
        /// </summary>
        private void ConvertFileAbsoluteToRelative(PageDesign pd)
        {
            // The template folder is looked up again at each level of recursion rather than passed
            // down.
            string templatePath = ControllerContainer.Instance().TemplateController.GetAppLayoutDir();
            PathConverter.ConvertRelativePathByTagAttribute(pd, this._orderSpoolPath, templatePath);
            if (pd.FontDesignList != null)
            {
                pd.FontDesignList.ForEach(x =>
                {
                    PathConverter.ConvertRelativePathByTagAttribute(x, this._orderSpoolPath, templatePath);
                });
            }

            if (pd.RepeatPageDesignList != null)
            {
                pd.RepeatPageDesignList.ForEach(x =>
                {
                    // Each repeat design is walked with this same method, so repeats nested at any
                    // depth and their font designs are reached.
                    ConvertFileAbsoluteToRelative(x);
                });
            }
        }

        /// <summary>
		/// 受付再開
		/// Page,Frameの相対経路ImageData⇒絶対経路にConvert
		/// whenComplete判別無し
		/// </summary>
		/// <param name="pb"></param>
		/// <param name="orderSpoolPath"></param>
		protected void ConvertFileRelativeToAbsolute(PhotoBook pb, string orderSpoolPath)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.START);

            // This restores what the relative conversion produced, using the orderSpoolPath
            // argument as the root instead of the field. CompleteOrder and SuspendOrder both pass
            // the field, so the paths come back to the same place.
            string templatePath = ControllerContainer.Instance().TemplateController.GetAppLayoutDir();
            if (pb.CoverDesign != null)
            {
                PathConverter.ConvertAbsolutePathByTagAttribute(pb.CoverDesign, orderSpoolPath, templatePath);

            }
            // Frames and layout changes are handled with the same type rules as in the relative
            // conversion, so each converted object gets its paths back.
            PageList<Page> pb1 = pb.PageBase;
            //【1】Page種別
            pb1.ForEach(x =>
            {
                //【1-1】Frame[ImageData]
                x.FrameList.ForEach(y =>
                {
                    PathConverter.ConvertAbsolutePathByTagAttribute(y, orderSpoolPath, templatePath);
                    // ImageData
                    if ((y.Type == FrameType.Plain) && (y.ImageData != null))
                    {
                        PathConverter.ConvertAbsolutePathByTagAttribute(y.ImageData, orderSpoolPath, templatePath);
                    }

                    // TextData
                    if ((y.Type == FrameType.Text) && (y.TextData != null))
                    {
                        PathConverter.ConvertAbsolutePathByTagAttribute(y.TextData, orderSpoolPath, templatePath);
                    }

                    // StampData        
                    if (y.StampData != null)
                    {
                        PathConverter.ConvertAbsolutePathByTagAttribute(y.StampData, orderSpoolPath, templatePath);
                    }
                    // CalendarData
                    if (y.CalendarData != null)
                    {
                        PathConverter.ConvertAbsolutePathByTagAttribute(y.CalendarData, orderSpoolPath, templatePath);
                    }

                    if (y.DesignPartsData != null)
                    {
                        PathConverter.ConvertAbsolutePathByTagAttribute(y.DesignPartsData, orderSpoolPath, templatePath);
                    }
                });
            });

            // 変更したレイアウト
            pb1.ForEach(x =>
            {
                x.LayoutCangeList.ForEach(y =>
                {
                    PathConverter.ConvertAbsolutePathByTagAttribute(y, orderSpoolPath, templatePath);
                });
            });

            //【1-2】Pageの相対経路⇒絶対経路にConvert
            pb1.ForEach(x =>
            {
                // The page and its selected design are converted before their design lists, stamp
                // lists and middle-page design.
                PathConverter.ConvertAbsolutePathByTagAttribute(x, orderSpoolPath, templatePath);
                PathConverter.ConvertAbsolutePathByTagAttribute(x.SelectDesign, orderSpoolPath, templatePath);
                if ((x.SelectDesign != null) && (x.SelectDesign.PageDesignList != null))
                {
                    x.SelectDesign.PageDesignList.ForEach(y =>
                    {
                        // Page designs go through the PageDesign overload, which also restores
                        // their font designs and repeat designs.
                        ConvertFileRelativeToAbsolute(y, orderSpoolPath);
                    });
                }
                if ((x.SelectDesign != null) && (x.SelectDesign.StampDataList != null))
                {
                    x.SelectDesign.StampDataList.ForEach(y =>
                    {
                        PathConverter.ConvertAbsolutePathByTagAttribute(y, orderSpoolPath, templatePath);
                    });
                }
                if ((x.SelectDesign != null) && (x.SelectDesign.SelectedMiddlePageDesign != null))
                {
                    ConvertFileRelativeToAbsolute(x.SelectDesign.SelectedMiddlePageDesign, orderSpoolPath);
                }
            });


			//【1-4】ブックデザイン
            PathConverter.ConvertAbsolutePathByTagAttribute(pb.Design, orderSpoolPath, templatePath);
            // pb.Design is read directly here, so the book must have a design object. Its
            // page-design list, stamp list and middle-page design are restored after it.
            if (pb.Design.PageDesignList != null)
            {
                pb.Design.PageDesignList.ForEach(x =>
                {
                    ConvertFileRelativeToAbsolute(x, orderSpoolPath);
                });
            }
            if (pb.Design.StampDataList != null)
            {
                pb.Design.StampDataList.ForEach(x =>
                {
                    PathConverter.ConvertAbsolutePathByTagAttribute(x, orderSpoolPath, templatePath);
                });
            }
			//【1-5】 中ページデザイン
			if (pb.Design.SelectedMiddlePageDesign != null)
			{
                ConvertFileRelativeToAbsolute(pb.Design.SelectedMiddlePageDesign, orderSpoolPath);
			}

			

			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.END);
		}

       
        private void ConvertFileRelativeToAbsolute(PageList<Page> pageBase, string orderSpoolPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.START);

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.END);
        }


        private void ConvertFileRelativeToAbsolute(PageDesign pd, string orderSpoolPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.START);
            // Like the relative overload, it fetches the template folder at every level of
            // recursion.
            string templatePath = ControllerContainer.Instance().TemplateController.GetAppLayoutDir();
            // Font designs get a single conversion; repeat designs are walked recursively, so
            // their font designs and nested repeats are reached.
            PathConverter.ConvertAbsolutePathByTagAttribute(pd, orderSpoolPath, templatePath);
            if (pd.FontDesignList != null)
            {
                pd.FontDesignList.ForEach(x =>
                {
                    PathConverter.ConvertAbsolutePathByTagAttribute(x, orderSpoolPath, templatePath);
                });
            }
            
            if (pd.RepeatPageDesignList != null)
            {
                pd.RepeatPageDesignList.ForEach(x =>
                {
                    ConvertFileRelativeToAbsolute(x, orderSpoolPath);
                });

            }
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.END);
        }
        #endregion


    }
}
