/*
 * Loads a saved photo book order from ServiceData XML, merges it into the process-wide ServiceData
 * singleton, and answers the accounting and licence questions of the base OrderController.
 * DeSerializeServiceData reads the file, runs the base path conversion, and collects the frame
 * images into the singleton's image list, with the cover image handled apart. It then returns the
 * deserialized instance. DoAfterDeSerializeServiceData takes a deserialized CommonData and
 * replaces the singleton's selected template, matching designs, photo book and order data, then
 * clears order numbers by boot mode. The accounting overrides set LitmitType and AccountType on
 * the singleton, either from Config or from a LimitTimeInfo, and decide whether a dated check is
 * due.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using TalraLix.Controller;
using YearAlbum.Model;
using static TalraLix.Controller.AccountingController;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary>
    /// フォトブックオーダーコントローラのクラス
    /// </summary>
    public class PhotoBookOrderController : OrderController
	{
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="controllerInitializeData"></param>
		public override void Initialize(CommonData controllerInitializeData)
		{
			//親クラスのInitialize処理を使用としますので、基本クラスのメソッドの呼び出し。
            base.Initialize(controllerInitializeData);
		}

        #region [非同期呼び出しされるスレッドの終了時に行う処理]
        /// <summary>
        /// ServiceData.XMLをデシリアライズして生成したServiceDataインスタンスを返す。
        /// </summary>
        /// <param name="filePath">Key.jpgを含むオーダーフォルダまでのパス</param>
        /// <param name="bootData">クライアントサイドの状態などを格納するクラス</param>
        /// <param name="photoBook">フォトブックの情報を格納したフォルダ</param>
        /// <param name="orderSpoolPath">オーダーフォルダのパス</param>
        /// <param name="iBaseInstallPath">iBaseのインストールフォルダ</param>
        /// <returns>ServiceDataインスタンス</returns>
        public override object DeSerializeServiceData(string filePath,BootData bootData,PhotoBook photoBook, string orderSpoolPath, string iBaseInstallPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            try
            {
                // The empty default namespace matches files written by
                // ServiceDataController.Serialize, which suppresses namespace declarations.
                XmlSerializer serializer = new XmlSerializer(typeof(ServiceData), string.Empty);
                ServiceData info = null;

                //開始指示情報のデシリアライズ実行
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    // A missing file (FileMode.Open) or malformed XML throws out of this method;
                    // only the END trace in finally still runs.
                    info = (ServiceData)serializer.Deserialize(fs);
                }

                // Runs before any FilePath is read below, so the cover match compares paths only
                // after this base method has processed them against orderSpoolPath.
                base.ConvertFileRelativeToAbsolute(info.CommonData.PhotoBook, orderSpoolPath);

                // 背表紙で使われている画像が画像登録されるように、ImageDataListに移し替える
                var imageDataList = new List<ImageData>();

                // Holds the last image-bearing FRAME found on a COVER page; if a cover page has
                // several such frames, earlier ones are overwritten and never collected.
                Frame coverFrame = null;

                foreach (Page page in info.CommonData.PhotoBook.PageBase)
                {
                    foreach (Frame frame in page.FrameList)
                    {
                        // Non-FRAME frames and frames without an image are skipped, so their
                        // images are neither reset nor registered.
                        if (frame.Type != FrameType.FRAME || frame.ImageData == null)
                        {
                            continue;
                        }

                        // AnalysisId is reset on every collected image, cover included, before any
                        // cloning, so the clones made below also carry 0.
                        frame.ImageData.AnalysisId = 0;

                        // NOTE: 表紙画像のシリアライズは行わないため、ここでのシリアライズ対象から除外する
                        if (page.Type == PageType.COVER)
                        {
                            coverFrame = frame;
                        }
                        else
                        {
                            // No de-duplication: an image used in two body frames is added twice.
                            imageDataList.Add(frame.ImageData);
                        }
                    }
                }

                // Cover handling needs a cover frame whose image has a non-empty FilePath;
                // otherwise PhotoBook.FrontImage is left as deserialized.
                if (coverFrame?.ImageData != null && !string.IsNullOrEmpty(coverFrame.ImageData.FilePath))
                {
                    var coverFilePath = coverFrame.ImageData.FilePath;

                    // 本文中で利用されている表紙と同じ画像を探す
                    var sameImage = imageDataList.FirstOrDefault(img => string.Equals(img.FilePath, coverFilePath,StringComparison.OrdinalIgnoreCase));

                    ImageData newCoverImage = null;

                    if (sameImage != null)
                    {
                        // 同じ画像があった場合は、編集情報だけを表紙画像にセットし直す（URLは共有する）
                        var editImageData = (EditImageData)coverFrame.ImageData.EditData.Clone();

                        // The cover takes a clone of the body image but keeps its own cloned
                        // EditData. It shares the body image's other fields while keeping the
                        // cover's own editing.
                        newCoverImage = (ImageData)sameImage.Clone();
                        newCoverImage.EditData = editImageData;

                        // The frame and FrontImage (set below) now hold the same new instance, so
                        // a later change through either is seen by both.
                        coverFrame.ImageData = newCoverImage;
                    }
                    else
                    {
                        // 利用されていない画像が登録されていた場合は、本文中にも追加する（表紙だけにしか利用されない画像は無いと思うが保険で実装）
                        newCoverImage = (ImageData)coverFrame.ImageData.Clone();
                        newCoverImage.EditData = (EditImageData)coverFrame.ImageData.EditData.Clone();

                        // Here the clone, not the frame's original object, is registered and
                        // becomes FrontImage; coverFrame.ImageData keeps pointing at the original,
                        // unlike the matched branch.
                        imageDataList.Add(newCoverImage);
                    }

                    info.CommonData.PhotoBook.FrontImage = newCoverImage;
                }

                // Appends to the singleton's list rather than replacing it, so entries already
                // there stay.
                ServiceData.GetInstance().CommonData.ImageDataList.List.AddRange(imageDataList);

                foreach (Page data in info.CommonData.PhotoBook.PageBase)
                {
                    // Every page gets a reference to the same book-level Design object, not a
                    // copy.
                    data.SelectDesign = info.CommonData.PhotoBook.Design;
                }

                ServiceData serviceData = ServiceData.GetInstance();
                // Only ProductID and CategoryID are copied to the singleton here; the rest of info
                // reaches it only through the caller.
                serviceData.ProductID = info.ProductID;
                serviceData.CategoryID = info.CategoryID;

                return info;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>
        /// FileOpen時に、ServieceDataの情報更新を行う。
        /// </summary>
        /// <param name="deSerializedCommonData">Deserializeしたデータクラスのインスタンス</param>
        /// <param name="deSerializedLitmitType">Deserializeしたライセンス認証の種類</param>
        /// <param name="deSerializedAccountType">Deserializeした決済認証の種類</param>
        public override void DoAfterDeSerializeServiceData(CommonData deSerializedCommonData, LimitType deSerializedLitmitType, AccountType deSerializedAccountType)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            
            //テンプレート情報をXMLで指定された内容に更新する
            TemplateList _templateList = ServiceData.GetInstance().CommonData.TemplateList;
            // Captured before the photo book and order info are replaced below; BootData itself is
            // not replaced by this method.
            BootData _bootData = ServiceData.GetInstance().CommonData.BootData;

            //XMLファイルから読み込んだ情報をServiceDataのSelectedTemplateに保存する
            foreach (Template template in _templateList.TemplateDataList)
            {
                // Matches on both CategoryId and SubCategoryId. If several templates match, the
                // last one wins. If none match, SelectedTemplate keeps its previous value.
                if (template.CategoryId == deSerializedCommonData.TemplateList.SelectedTemplate.CategoryId && template.SubCategoryId == deSerializedCommonData.TemplateList.SelectedTemplate.SubCategoryId)
                {
                    _templateList.SelectedTemplate = template;
                }
            }
            //このプロジェクト用の独自処理
            //XMLファイルから読み込んだ情報をServiceDataの各デザイン情報に反映する
            for (int l = 0; l <= _templateList.SelectedTemplate.DesignList.Count - 1; l++)
            {
                if (_templateList.SelectedTemplate.DesignList[l].Name == deSerializedCommonData.PhotoBook.Design.Name)
                {
                    // Replaces by Name with the deserialized Design object itself, the same
                    // reference the photo book's pages hold.
                    _templateList.SelectedTemplate.DesignList[l] = deSerializedCommonData.PhotoBook.Design;
                }
            }
            // Repeats the name-based replacement across every template, including the selected
            // one, so all lists point at the loaded design.
            foreach (Template template in _templateList.TemplateDataList)
            {
                for (int l = 0; l <= template.DesignList.Count - 1; l++)
                {
                    if (template.DesignList[l].Name == deSerializedCommonData.PhotoBook.Design.Name)
                    {
                        template.DesignList[l] = deSerializedCommonData.PhotoBook.Design;
                    }
                }
            }
            // このプロジェクト用の独自処理ここまで

            ConfigController configController = ControllerContainer.Instance().ConfigController;
            // ConfigController is initialised with the loaded data before the container updates
            // the other controllers.
            configController.Initialize(deSerializedCommonData);
            ControllerContainer.Instance().UpdateController(deSerializedCommonData);

            //XMLファイルから読み込んだ情報をServiceDataに保存する
            ServiceData.GetInstance().CommonData.PhotoBook = deSerializedCommonData.PhotoBook;
            ServiceData.GetInstance().LitmitType = deSerializedLitmitType;
            ServiceData.GetInstance().AccountType = deSerializedAccountType;
            // OrderInfo is replaced by the loaded object, so the clearing below changes that
            // object.
            ServiceData.GetInstance().CommonData.OrderInfo = deSerializedCommonData.OrderInfo;
            ServiceData.GetInstance().CommonData.ScreenData = deSerializedCommonData.ScreenData;

            //Hot Folder運用の場合
            if (_bootData.ServiceBootMode == BootData.BootMode.OFFLINE)
            {
                // OFFLINE clears OrderNo but keeps LabOrderNo. REAL_TIME below clears both. Any
                // other boot mode leaves the loaded numbers untouched.
                ServiceData.GetInstance().CommonData.OrderInfo.IsIssueLabOrderNumber = false;
                ServiceData.GetInstance().CommonData.OrderInfo.IsIssueReceptionNo = false;
                ServiceData.GetInstance().CommonData.OrderInfo.OrderNo = string.Empty;
            }
            //Real Time運用の場合
            else if (_bootData.ServiceBootMode == BootData.BootMode.REAL_TIME)
            {
                ServiceData.GetInstance().CommonData.OrderInfo.IsIssueLabOrderNumber = false;
                ServiceData.GetInstance().CommonData.OrderInfo.IsIssueReceptionNo = false;
                ServiceData.GetInstance().CommonData.OrderInfo.LabOrderNo = string.Empty;
                ServiceData.GetInstance().CommonData.OrderInfo.OrderNo = string.Empty;
            }

            OrderInfo orderInfo = ServiceData.GetInstance().CommonData.OrderInfo;

            // Null customer name and telephone are normalised to empty strings; existing values
            // are kept.
            if (orderInfo.CustomerName == null)
            {
                orderInfo.CustomerName = string.Empty;
            }

            if (orderInfo.CustomerTel == null)
            {
                orderInfo.CustomerTel = string.Empty;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }
        #endregion

        #region [決済]

        /// <summary>
        /// 決済情報をチェックしない機種用
        /// Timeチェックをおこなわない設定のときに呼ばれる
        /// </summary>
        protected override void UpdateAccountingTypeNoChecked()
        {
            // The base runs first; its LitmitType and AccountType are then overwritten with the
            // PNS values from Config.
            base.UpdateAccountingTypeNoChecked();

            //決済方式を、ライセンス認証したい場合には利用する。

            ServiceData.GetInstance().LitmitType = ServiceData.GetInstance().Config.PNSLitmitType;
            ServiceData.GetInstance().AccountType = ServiceData.GetInstance().Config.PNSAccountType;
        }

        /// <summary>
        /// 決済情報が取得できていた場合のストックサーバへの更新
        /// </summary>
        /// <param name="timeInfo">決済時間情報(事前に LimitTimeInfo.ConstracterはnoGlobalCheckをFalseで一度validを呼んでいる）</param>
        protected override void UpdateAccountingTypeChecked(LimitTimeInfo timeInfo)
        {
            base.UpdateAccountingTypeChecked(timeInfo);

            //決済方式を、ライセンス認証したい場合には利用する。
            ServiceData.GetInstance().LitmitType = (LimitType)Enum.Parse(typeof(LimitType), timeInfo.nType.ToString());

            // Enum.Parse accepts a member name or a numeric string and throws on anything else.
            // When the limit type is NONE, AccountType is forced to NONE whatever nAccType holds.
            if (ServiceData.GetInstance().LitmitType != LimitType.NONE)
            {
                ServiceData.GetInstance().AccountType = (AccountType)Enum.Parse(typeof(AccountType), timeInfo.nAccType.ToString());
            }
            else
            {
                ServiceData.GetInstance().AccountType = AccountType.NONE;
            }
        }

        /// <summary>
        /// オーダ情報保存時に決済チェックが必要かどうかのチェック
        /// </summary>
        /// <returns></returns>
        protected override bool IsNeedAccountingCheck()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
                // USB認証のチェックフラグが有効どうかのチェック
                if (!ServiceData.GetInstance().Config.IsPNSUSBCheck)
                {
                    // With the USB check flag off, no check is needed, whatever date is stored.
                    return false;
                }
                string _checkDay = ServiceData.GetInstance().Config.PNSCheckDate;
                //初回起動認証をしていない場合.
                if (string.IsNullOrEmpty(_checkDay))
                {
                    // An empty or null stored date means no check has been recorded yet, so one is
                    // required.
                    return true;
                }
                DateTime _parseDay = DateTime.ParseExact(_checkDay, PNSDateFormat, System.Globalization.DateTimeFormatInfo.InvariantInfo);

                DateTime _checkDate = _parseDay.Date;
                // Only the calendar day is compared. A date recorded today skips the check, while
                // any other day, earlier or later, requires it. For example, yesterday's date
                // returns true.
                if (_checkDate.CompareTo(DateTime.Today.Date) == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Any failure, such as a date string that does not fit PNSDateFormat, is logged
                // and treated as no check needed.
                return false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>
        /// PNSチェックに成功したフラグをセットする時の処理
        /// </summary>
        protected override void SetAccountingCheckSuccessFlag()
        {
        }
        /// <summary>
        /// ライセンス認証チェック & コールもライセンス認証フラグを立てる
        /// </summary>
        /// <returns>週末オフラインの配慮などをした場合にTrueを返却する</returns>
        public override bool CheckLicenceAndSetFlagSync()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            try
            {
                uint orderErrorCode = ControllerContainer.Instance().AccountingController.CheckServerConnect4Licence(ServiceData.GetInstance().LauncherHelperID);
                // Any result code other than ERROR_SUCCESS returns false rather than throwing.
                return (orderErrorCode==(uint)AccErrorCode.ERROR_SUCCESS);
            }
            catch (ServiceAppException)
            {
                // CheckServerConnect4SystemErrorが内部で投げるのでそのまま
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);

                // Other exceptions are wrapped as CRITICAL INTERNAL_ERROR, so callers see only
                // ServiceAppException.
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.INTERNAL_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }
        #endregion
    }
}
