/*
 * Assembles, saves, reads back and uploads a market log, an XML record of the session's hardware,
 * account, product, image-analysis, person and operation data kept in the shared
 * CommonData.GetInstance().MarketLog object. Save calls GetMarketLogData to build a schema-2.0
 * MarketLog from CommonData and writes it as ML.xml, either plain or AES-encrypted through a
 * temporary plain file. Load goes the other way: it decrypts ML.xml into a temporary file, and
 * GetMarketLogExtensionData deserializes it, converting older schemas with ConvertMarketLogV1ToV2,
 * and copies the fields back into CommonData.MarketLog. Upload loops over UploadMKLList, re-saves
 * each folder, then decrypts, zips and hands each file to the shared UploadController. It then
 * passes the paths left unfinished to the completion delegate. Save and Load log exceptions and do
 * not rethrow them, and both do nothing while Config.MarketlogValid is false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.Log;

using ServiceApplication.SystemInformation;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Utility;

using Page = ServiceApp.Common.Data.Page;
using Person = ServiceApp.Common.Data.Person;
using PersonClass = ServiceApp.Common.Data.PersonClass;
using Action = ServiceApplication.SchemaClasses.Log.Action;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// マーケットログ
    /// </summary>
    public class MarketLogController
    {
        /// <summary>
        /// 圧縮パスワード.
        /// </summary>
        private const string COMPRESS_PASSWORD = "<compress-password>";
        /// <summary>
        /// ファイル名.
        /// </summary>
        private const string FNAME = "MarketLog.zip";

        /// <summary>
        /// Upload assigns this fixed value to UploadController.MailAddress for every file it sends,
        /// unchanged and regardless of RetailerId or CountryCode.
        /// </summary>
        private const string YAGLOBAL_PARAM = "overseas";

        #region メンバ変数

        /// <summary>
        /// アップロード完了デリゲート
        /// </summary>
        private DelegateCompleteUploadMarketLog _delegateCompleteUploadMarketLog;

        /// <summary>
        /// MyPhotoBox
        /// </summary>
        private MyPhotoBox _mpb = null;

        /// <summary>
        /// 小売店ID.
        /// </summary>
        private string _retailerId = string.Empty;

        /// <summary>
        /// アップロード対象のマーケットログリスト.
        /// </summary>
        private List<string> _uploadMKLList = new List<string>();

        /// <summary>
        /// アップロードに失敗したマーケットログリスト.
        /// </summary>
        private List<string> _failedMKLList = null;

        /// <summary>
        /// 国情報.
        /// </summary>
        private string _countryCode = "JP";

        #endregion

        #region プロパティ

        /// <summary>
        /// アップロード完了デリゲート
        /// </summary>
        public DelegateCompleteUploadMarketLog DelegateCompleteUploadMarketLog
        {
            // Upload invokes this delegate from its finally block with the list of paths that did
            // not finish, without checking for null. It must therefore be assigned before Upload
            // is called.
            get { return _delegateCompleteUploadMarketLog; }
            set { _delegateCompleteUploadMarketLog = value; }
        }

        /// <summary>
        /// 小売店IDプロパティ
        /// </summary>
        public string RetailerId
        {
            // Upload copies this value to UploadController.RetailerId before each file is sent. It
            // is empty until a caller sets it.
            get { return _retailerId; }
            set { _retailerId = value; }
        }

        /// <summary>
        /// アップロード対象のマーケットログリストプロパティ
        /// </summary>
        public List<string> UploadMKLList
        {
            // Upload reads this list but never changes it. It works on a separate copy held in
            // _failedMKLList, so a caller may keep the same list object across calls.
            get { return _uploadMKLList; }
            set { _uploadMKLList = value; }
        }

        /// <summary>
        /// 国情報.
        /// </summary>
        public string CountryCode
        {
            // Defaults to "JP". GetMarketLogData writes it into Common.country on every save,
            // replacing any country that Load copied into CommonData.MarketLog.
            get { return _countryCode; }
            set { _countryCode = value; }
        }

        #endregion

        #region 登録画面

        /// <summary>
        /// ML.xmlの保存を行う。
        /// ML.xmlは指定フォルダ以下に保存される。
        /// </summary>
        /// <param name="inputdir">保存先フォルダ</param>
        /// <param name="isEncrypt">暗号化するか</param>
        public void Save(string inputdir, bool isEncrypt)
        {
            // Each public entry point brackets its work with FUNCTION_IN / FUNCTION_OUT log lines.
            // The OUT line sits in finally, so it is written even after a caught error.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Save folder is " + inputdir);

            // Errors from building, serializing, encrypting or setting attributes are logged here
            // and not rethrown. A caller gets no signal of failure, and because ML.xml is deleted
            // before writing, a failure can leave the folder with no ML.xml at all.
            try
            {
                // When the config flag is off, no folder or file is touched and only an INFO line
                // is written.
                if (CommonData.GetInstance().Config.MarketlogValid)
                {
                    // フォルダが無ければ作成する
                    Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(inputdir);

                    //暗号化前一時ファイル
                    String FilepathTemp = inputdir + "\\" + "MLtemp.xml";
                    //ファイルパスを指定する
                    String Filepath = inputdir + "\\" + "ML.xml";
                    // The log is built before the old ML.xml is removed. An exception inside
                    // GetMarketLogData therefore leaves the previous file in place.
                    MarketLog marketLog = this.GetMarketLogData();

                    //ファイル存在確認
                    if (File.Exists(Filepath))
                    {
                        // The previous output is removed first, so both branches below write a
                        // fresh file instead of writing over one left by an earlier save.
                        File.Delete(Filepath);
                    }

                    //暗号化する
                    if (isEncrypt)
                    {
                        // Encrypt works from file to file, so the plain XML is first written to
                        // MLtemp.xml beside the target and encrypted from there.
                        SchemaClassesSerializers.Serialize(marketLog, FilepathTemp, typeof(MarketLog));

                        // マーケットログの暗号化を行う。
                        AESCryptController aesController = new AESCryptController();
                        // Load and Upload decrypt with the same COMPRESS_PASSWORD constant.
                        // Changing it here makes files saved earlier unreadable to them.
                        aesController.Encrypt(FilepathTemp, Filepath, COMPRESS_PASSWORD);

                        //隠しフラグを立てる
                        FileAttributes prop = FileAttributes.Hidden;
                        // File.SetAttributes replaces the whole attribute set, so both the folder
                        // and ML.xml end up with Hidden as their only attribute, and any ReadOnly
                        // or Archive flag is dropped.
                        File.SetAttributes(inputdir, prop);
                        File.SetAttributes(Filepath, prop);
                        //一時ファイル消去
                        File.Delete(FilepathTemp);
                    }
                    else
                    {
                        //通常の出力
                        SchemaClassesSerializers.Serialize(marketLog, Filepath, typeof(MarketLog));
                    }
                }
                else
                {
                    // Non arise Exception, only writeLog
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "MarketLog Registry setting is invalid ");
                }
            }
            catch (System.Exception ex)
            {
                // The plain-output branch leaves no temp file behind. In the encrypted branch,
                // MLtemp.xml is deleted only on success, so an error between serializing and
                // encrypting can leave it in inputdir.
                string exMsg = "MarketLog Save error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exMsg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                // 致命的でない為、ExceptionはArise せずLogにWriteするだけ
            }
            finally
            {
                // Runs on success, on the disabled-flag path and after a caught error alike.
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);
            }
        }
        #endregion

        #region 搬出画面
        /// <summary>
        /// MarketLogExtensionを作成する。
        /// マーケットログが存在しなければMarketLogExtensionの値は初期値
        /// </summary>
        /// <param name="inputdir">MyPhotoBoxで開いたパス</param>
        public void Load(string inputdir)
        {
            // The decrypted temp file always lives under the roaming application data folder
            // (…\YearAlbum\MLDecrypt.xml), no matter which inputdir is loaded.
            string AppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string yearalbumPath = Path.Combine(AppPath, "YearAlbum");

            //復号後一時ファイル
            string FilepathTemp = yearalbumPath + "\\" + "MLDecrypt.xml";

            // FilepathTemp is computed outside the try so that the catch block can delete a partly
            // written plain copy.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Load folder is " + inputdir);

                // A leftover MLDecrypt.xml from an earlier run is deleted only when the folder
                // already existed, because a newly created folder cannot contain one.
                if (!Directory.Exists(yearalbumPath))
                {
                    Directory.CreateDirectory(yearalbumPath);
                }
                else
                {
                    //ファイル存在確認
                    if (File.Exists(FilepathTemp))
                    {
                        File.Delete(FilepathTemp);
                    }
                }
                // With the flag off, or when inputdir has no ML.xml, CommonData.MarketLog keeps
                // whatever values it already held.
                if (CommonData.GetInstance().Config.MarketlogValid)
                {
                    //ファイルパスを指定する
                    String Filepath = inputdir + "\\" + "ML.xml";

                    //ファイル存在確認
                    if (File.Exists(Filepath))
                    {
                        // 暗号化を解除する。
                        AESCryptController aesController = new AESCryptController();
                        // The encrypted ML.xml is decrypted into the temp file, which
                        // GetMarketLogExtensionData reads by path.
                        aesController.Decrypt(Filepath, FilepathTemp, COMPRESS_PASSWORD);

                        // Copies the decrypted log into the shared CommonData.MarketLog. Every
                        // later Save builds from those values.
                        this.GetMarketLogExtensionData(FilepathTemp);

                        //ファイル消去
                        File.Delete(FilepathTemp);
                    }
                }
                else
                {
                    // Non arise Exception, only writeLog
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "MarketLog Registry setting is invalid ");
                }
            }
            catch (System.Exception ex)
            {
                // Decryption, deserialization and copy errors are logged and not rethrown. Any
                // fields copied before the error stay in CommonData.MarketLog.
                string exMsg = "MarketLog Load error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exMsg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                // 致命的でない為、ExceptionはArise せずLogにWriteするだけ

                //ファイル消去
                if (File.Exists(FilepathTemp))
                {
                    // Removes the decrypted plain copy so that it does not remain on disk after a
                    // failed load.
                    File.Delete(FilepathTemp);
                }
            }
            finally
            {
                // Written on every exit path, including the error path.
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);
            }
        }

        /// <summary>
        /// マーケットログを取得する
        /// </summary>
        /// <param name="inputfilepath">マーケットログパス</param>
        public void GetMarketLogExtensionData(string inputfilepath)
        {
            // No try/finally here, so an exception skips the FUNCTION_OUT line and propagates to
            // the caller. Load catches it.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);

            MarketLog waMarketLog = null;

            // The version string is compared as text against "2.0". A value that sorts before it,
            // such as "1.0", goes through the V1 deserializer and conversion. Anything else is
            // read directly as the current MarketLog type.
            string sVer = SchemaClassesSerializers.GetSchemaVersion(inputfilepath);
            if (sVer.CompareTo("2.0") < 0)
            {
                ServiceApplication.SchemaClasses.Log.V1.MarketLog marketLog = SchemaClassesSerializers.Deserialize(
                    inputfilepath, typeof(ServiceApplication.SchemaClasses.Log.V1.MarketLog))
                    as ServiceApplication.SchemaClasses.Log.V1.MarketLog;
                // After conversion, the V1 data has the same shape as a version-2 log, so the
                // copying below handles both cases the same way.
                waMarketLog = ConvertMarketLogV1ToV2(marketLog);
            }
            else
            {
                // The as-cast yields null when the deserialized object is not a MarketLog. In that
                // case the next dereference throws and Load logs the error.
                waMarketLog = SchemaClassesSerializers.Deserialize(
                    inputfilepath, typeof(MarketLog)) as MarketLog;
            }

            // マーケット拡張構造体
            MarketLogExtension ex = CommonData.GetInstance().MarketLog;

            // ex is the shared CommonData.MarketLog, so every assignment below changes global
            // session state. The Service and Common sections are each copied only when present in
            // the file.
            if (waMarketLog.Service != null)
            {
                // ID, Account, Hardware and the nested objects below are assigned by reference, so
                // the shared extension and the deserialized log share those objects afterwards.
                ex.Service.ID = waMarketLog.Service.ID;
                ex.Service.Account = waMarketLog.Service.Account;
                ex.Service.Hardware = waMarketLog.Service.Hardware; // Drive Hardware
                ex.Service.ImageOrganizer.AnalyzeImage = waMarketLog.Service.ImageOrganizer.AnalyzeImage;
                ex.Service.ImageOrganizer.PersonClass = waMarketLog.Service.ImageOrganizer.PersonClass;
                // When the file has no MainPersons, as for every converted V1 log, the existing
                // entries are kept, but each one's ClusterID is cleared to null and its occasion
                // to empty.
                if (waMarketLog.Service.ImageOrganizer.MainPersons != null)
                {
                    ex.Service.ImageOrganizer.MainPersons = waMarketLog.Service.ImageOrganizer.MainPersons;
                }
                else
                {
                    // This loop walks the shared extension's current MainPersons array, not the
                    // file's.
                    foreach (MainPersons m in ex.Service.ImageOrganizer.MainPersons)
                    {
                        m.ClusterID = null;
                        m.occasion = string.Empty;
                    }
                }
                // Follows the same rule as MainPersons: copy when present, otherwise clear the
                // cluster ids and occasion of the existing entries.
                if (waMarketLog.Service.ImageOrganizer.PriorityPersons != null)
                {
                    ex.Service.ImageOrganizer.PriorityPersons = waMarketLog.Service.ImageOrganizer.PriorityPersons;
                }
                else
                {
                    foreach (MainPersons m in ex.Service.ImageOrganizer.PriorityPersons)
                    {
                        m.ClusterID = null;
                        m.occasion = string.Empty;
                    }
                }
                // Product fields are copied one by one into the existing Product object, so the
                // Middle section keeps its own object below.
                ex.Service.Product.CreationPeriod = waMarketLog.Service.Product.CreationPeriod;
                ex.Service.Product.Front = waMarketLog.Service.Product.Front;
                ex.Service.Product.PageNum = waMarketLog.Service.Product.PageNum;
                ex.Service.Product.UseImageNum = waMarketLog.Service.Product.UseImageNum;
                ex.Service.Product.Size = waMarketLog.Service.Product.Size;
                // Both branches call IncrementEditPeriodList after EditPeriod is set, so it sees
                // either exactly the loaded periods or an empty list.
                if (waMarketLog.Service.Product.EditPeriod != null)
                {
                    ex.EditPeriod = waMarketLog.Service.Product.EditPeriod.ToList();
                    ex.IncrementEditPeriodList();
                }
                else
                {
                    ex.Service.Product.EditPeriod = null;
                    ex.EditPeriod.Clear();
                    ex.IncrementEditPeriodList();
                }
                // Stamps go into a new StampList instead of Middle.Stamps, because
                // GetMarketLogData writes StampList back out as the stamp array. When the file has
                // no stamps, the previous StampList is kept.
                if (waMarketLog.Service.Product.Middle != null)
                {
                    if (waMarketLog.Service.Product.Middle.Pages != null)
                    {
                        ex.Service.Product.Middle.Pages = waMarketLog.Service.Product.Middle.Pages;
                    }
                    else
                    {
                        ex.Service.Product.Middle.Pages = null;
                    }
                    if (waMarketLog.Service.Product.Middle.Stamps != null)
                    {
                        ex.StampList = new List<Stamp>();
                        foreach (Stamp stamp in waMarketLog.Service.Product.Middle.Stamps)
                        {
                            ex.StampList.Add(stamp);
                        }
                    }
                    else
                    {
                        ex.Service.Product.Middle.Stamps = null;
                    }
                }
                // OperationList is rebuilt from scratch, one OperationExtension per stored
                // Operation in file order. ActionList keeps its default when the stored Actions
                // array is null.
                ex.OperationList = new List<OperationExtension>();
                OperationExtension wkOperation;
                foreach (Operation operation in waMarketLog.Service.Operations)
                {
                    wkOperation = new OperationExtension();
                    if (operation.Actions != null)
                    {
                        wkOperation.ActionList = operation.Actions.ToList();
                    }
                    wkOperation.endTime = operation.endTime;
                    wkOperation.endTimeSpecified = operation.endTimeSpecified;
                    wkOperation.startTime = operation.startTime;
                    wkOperation.startTimeSpecified = operation.startTimeSpecified;
                    wkOperation.screen = operation.screen;
                    ex.OperationList.Add(wkOperation);
                }
            }
            // Common data (country, type, Media, ImageOrganizer) is taken from the file only when
            // the section exists. Otherwise the session's current values remain.
            if (waMarketLog.Common != null)
            {
                ex.Common.country = waMarketLog.Common.country;
                ex.Common.type = waMarketLog.Common.type;
                ex.Common.Media = waMarketLog.Common.Media;
                ex.Common.ImageOrganizer = waMarketLog.Common.ImageOrganizer;
            }
            // Reached only when no exception was thrown above.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);
        }

        /// <summary>
        /// マーケットログデータを取得する
        /// </summary>
        private MarketLog GetMarketLogData()
        {
            // This builder has no try/finally. The try/catch blocks below cover only the
            // front-page and layout sections, and any other exception propagates to Save.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);

            // Stamping schemaVersion "2.0" makes a later Load of this output skip the V1
            // conversion path.
            MarketLog retMarketLog = new MarketLog();
            retMarketLog.lastUpdate = DateTime.Now;
            retMarketLog.schemaVersion = "2.0";

            // ex is the shared session state. Because retMarketLog.Service is set to the same
            // object below, assignments to retMarketLog.Service.* also change ex.Service.
            MarketLogExtension ex = CommonData.GetInstance().MarketLog;

            retMarketLog.Service = ex.Service;
            retMarketLog.Service.ImageOrganizer = ex.Service.ImageOrganizer;
            retMarketLog.Service.Hardware = ex.Service.Hardware;
            retMarketLog.Service.Account = ex.Service.Account;

            // ハードウェア・アカウントの情報を取得する。
            if (ex.SystemInformation != null)
            {
                // Hardware and account values are refreshed only when system information has been
                // gathered. Otherwise the values loaded earlier or left from a previous save are
                // kept.
                retMarketLog.Service.Hardware.CPU = ex.SystemInformation.Cpu;
                retMarketLog.Service.Hardware.OS = ex.SystemInformation.Os;
                retMarketLog.Service.Hardware.TotalPhysicalMemory = ex.SystemInformation.TotalPhysicalMemory;

                if (ex.SystemInformation.Drives != null)
                {
                    // The drive array is sized to the drive count and filled in enumeration order,
                    // so the idx counter always stays within its length.
                    retMarketLog.Service.Hardware.Drives = new ServiceApplication.SchemaClasses.Log.Drive[ex.SystemInformation.Drives.Count];

                    int idx = 0;
                    foreach (ServiceApplication.SystemInformation.Drive drive in ex.SystemInformation.Drives)
                    {
                        retMarketLog.Service.Hardware.Drives[idx] = new ServiceApplication.SchemaClasses.Log.Drive();
                        retMarketLog.Service.Hardware.Drives[idx].free = drive.Free;
                        retMarketLog.Service.Hardware.Drives[idx].letter = drive.Letter;
                        retMarketLog.Service.Hardware.Drives[idx].total = drive.Total;
                        // Each System.IO.DriveType value is written as its name. Any other value,
                        // including DriveType.Unknown, becomes "Unknown".
                        switch (drive.Type)
                        {
                            case DriveType.NoRootDirectory:
                                retMarketLog.Service.Hardware.Drives[idx].type = "NoRootDirectory";
                                break;
                            case DriveType.Removable:
                                retMarketLog.Service.Hardware.Drives[idx].type = "Removable";
                                break;
                            case DriveType.Fixed:
                                retMarketLog.Service.Hardware.Drives[idx].type = "Fixed";
                                break;
                            case DriveType.Network:
                                retMarketLog.Service.Hardware.Drives[idx].type = "Network";
                                break;
                            case DriveType.CDRom:
                                retMarketLog.Service.Hardware.Drives[idx].type = "CDRom";
                                break;
                            case DriveType.Ram:
                                retMarketLog.Service.Hardware.Drives[idx].type = "Ram";
                                break;
                            default:
                                retMarketLog.Service.Hardware.Drives[idx].type = "Unknown";
                                break;
                        }
                        idx++;
                    }
                }

                // UserAccount must be non-null whenever SystemInformation is set, because it is
                // read without a check.
                retMarketLog.Service.Account.Administrator = ex.SystemInformation.UserAccount.IsAdministrator;
                retMarketLog.Service.Account.Uac = ex.SystemInformation.UserAccount.IsUac;
            }

            // 画像整理情報
            retMarketLog.Service.ImageOrganizer.MainPersons[0] = ex.Service.ImageOrganizer.MainPersons[0];
            // Entry [1] records the order-time Main persons as cluster ids in display-list order,
            // for example persons with cluster ids 4, 7, 9 give ClusterID [4, 7, 9]. A null list
            // from GetPersonList leaves ClusterID as it was. The array must already contain at
            // least two entries.
            List<Person> personList = this.GetPersonList(PersonClass.Main);
            retMarketLog.Service.ImageOrganizer.MainPersons[1].occasion = "Order";
            if (personList != null)
            {
                if (personList.Count() > 0)
                {
                    retMarketLog.Service.ImageOrganizer.MainPersons[1].ClusterID = new int[personList.Count()];
                }
                int idx = 0;
                foreach (Person person in personList)
                {
                    retMarketLog.Service.ImageOrganizer.MainPersons[1].ClusterID[idx] = (int)person.PersonCluster.clusterId;
                    idx++;
                }
            }
            // The list is cleared before the variable is reused for the priority lookup.
            if (personList != null)
            {
                personList.Clear();
            }
            retMarketLog.Service.ImageOrganizer.PriorityPersons[0] = ex.Service.ImageOrganizer.PriorityPersons[0];
            // Asking for Priority1 returns both Priority1 and Priority2 persons, so
            // PriorityPersons[1] covers both tiers. An empty result skips the allocation and keeps
            // the previous ClusterID array.
            personList = this.GetPersonList(PersonClass.Priority1);
            retMarketLog.Service.ImageOrganizer.PriorityPersons[1].occasion = "Order";
            if (personList != null)
            {
                if (personList.Count() > 0)
                {
                    retMarketLog.Service.ImageOrganizer.PriorityPersons[1].ClusterID = new int[personList.Count()];
                }
                int idx = 0;
                foreach (Person person in personList)
                {
                    retMarketLog.Service.ImageOrganizer.PriorityPersons[1].ClusterID[idx] = (int)person.PersonCluster.clusterId;
                    idx++;
                }
            }

            // 商品情報
            retMarketLog.Service.Product = ex.Service.Product;
            // The last-time page count comes from the order info, cast to uint. The first-time
            // value is left as it was.
            retMarketLog.Service.Product.PageNum.lastTime = (uint)CommonData.GetInstance().OrderInfo.PageNumber;
            // The used-image count is recomputed from the current photo book on every save.
            retMarketLog.Service.Product.UseImageNum = (uint)ControllerContainer.Instance().PhotoBookController.GetTotalUsedImageCount(CommonData.GetInstance().PhotoBook);
            retMarketLog.Service.Product.Size = CommonData.GetInstance().PhotoBook.SizeInfo.Name;
            // Single throws InvalidOperationException when zero, or more than one, front page,
            // title frame or subtitle frame matches. That exception and ArgumentNullException are
            // swallowed, and the new Title objects are created only after all three lookups
            // succeed, so a failed lookup leaves the previous titles in place.
            try
            {
                Page fronPage = CommonData.GetInstance().PhotoBook.PageBase.Single(x => (x.Type).Equals(PageType.Front));
                Frame titleFrame = fronPage.FrameList.Single(x => (x.Type).Equals(FrameType.Text) && (x.TextData.Type).Equals(TextType.Title));
                Frame subTitleFrame = fronPage.FrameList.Single(x => (x.Type).Equals(FrameType.Text) && (x.TextData.Type).Equals(TextType.SubTitle));
                retMarketLog.Service.Product.Front.Title = new ServiceApplication.SchemaClasses.Log.Title();
                retMarketLog.Service.Product.Front.SubTitle = new ServiceApplication.SchemaClasses.Log.Title();
                retMarketLog.Service.Product.Front.Title.@string = titleFrame.TextData.EditData.Text;
                retMarketLog.Service.Product.Front.SubTitle.@string = subTitleFrame.TextData.EditData.Text;
            }
            catch (ArgumentNullException) { }
            catch (InvalidOperationException) { }
            // The edit periods are copied to an array, and the newest period's end is stamped with
            // the save time. For example, periods [p1, p2] get p2.end = now, and an empty list is
            // written as an empty array.
            retMarketLog.Service.Product.EditPeriod = ex.EditPeriod.ToArray();
            if (retMarketLog.Service.Product.EditPeriod.Count() > 0)
            {
                retMarketLog.Service.Product.EditPeriod.Last().end = DateTime.Now;
            }
            // StampList becomes the output stamp array in list order. The list itself must be
            // non-null.
            retMarketLog.Service.Product.Middle.Stamps = ex.StampList.ToArray();
            retMarketLog.Service.Product.Middle.Pages = ex.Service.Product.Middle.Pages;
            // Per-page layout details are written only when the log already has exactly as many
            // Pages as the photo book has Middle pages. Otherwise the Pages data copied above is
            // written unchanged.
            try
            {
                // レイアウト画像情報
                int layoutPageCount = ex.Service.Product.Middle.Pages.Count();
                // Middle pages are sorted by ascending PageInstanceId so that position pageNo
                // lines up with Pages[pageNo]. For example, ids 12, 5, 8 are sorted to 5, 8, 12.
                List<Page> middlePages = CommonData.GetInstance().PhotoBook.PageBase.FindAll(p => p.Type == PageType.Middle);
                middlePages.Sort(delegate(Page a, Page b)
                {
                    return (int)(a.PageInstanceId - b.PageInstanceId);
                });
                if (layoutPageCount == middlePages.Count())
                {
                    int pageNo = 0;
                    foreach (Page middlePage in middlePages)
                    {
                        List<Frame> imgFrameList = middlePage.FrameList.FindAll(p => p.Type == FrameType.Image);
                        // Index 1 of LayoutImages and MainImages holds the "Order" entries filled
                        // here.
                        LayoutImages layoutImages = retMarketLog.Service.Product.Middle.Pages[pageNo].LayoutImages[1];
                        if (layoutImages == null)
                        {
                            layoutImages = new LayoutImages();
                        }
                        layoutImages.occasion = "Order";
                        // One name per image frame, in frame order. Path.GetFileName keeps only
                        // the file name of the original path, for example C:\pics\a.jpg becomes
                        // a.jpg.
                        layoutImages.image = new string[imgFrameList.Count()];
                        int idx = 0;
                        foreach (Frame imgFrame in imgFrameList)
                        {
                            layoutImages.image[idx] = Path.GetFileName(imgFrame.ImageData.MetaData.OriginalFileName);
                            idx++;
                        }
                        LayoutImages mainLayoutImages = retMarketLog.Service.Product.Middle.Pages[pageNo].MainImages[1];
                        if (mainLayoutImages == null)
                        {
                            mainLayoutImages = new LayoutImages();
                        }
                        mainLayoutImages.occasion = "Order";
                        // Main images are the image frames whose Level is 1, a subset of the
                        // layout images above.
                        List<Frame> lvl1ImgFrameList = imgFrameList.FindAll(p => p.Level == 1);
                        mainLayoutImages.image = new string[lvl1ImgFrameList.Count()];
                        idx = 0;
                        foreach (Frame imgFrame in lvl1ImgFrameList)
                        {
                            mainLayoutImages.image[idx] = Path.GetFileName(imgFrame.ImageData.MetaData.OriginalFileName);
                            idx++;
                        }
                        // 候補画像
                        List<ImageData> imgDatas = CommonData.GetInstance().ImageDataList.List.FindAll(p => p.GroupIndex == pageNo);
                        // Candidates are the images grouped under this page position that are not
                        // selected. For example, a group of 5 images with 2 selected gives 3
                        // candidate names.
                        List<ImageData> usableImgDatas = imgDatas.FindAll(p => !p.IsSelected);
                        retMarketLog.Service.Product.Middle.Pages[pageNo].CanditateImages = new string[usableImgDatas.Count()];
                        idx = 0;
                        foreach (ImageData imageData in usableImgDatas)
                        {
                            retMarketLog.Service.Product.Middle.Pages[pageNo].CanditateImages[idx] = Path.GetFileName(imageData.MetaData.OriginalFileName);
                            idx++;
                        }
                        // コメント
                        List<Frame> frms = middlePage.FrameList.FindAll(p => p.Type == FrameType.Text).FindAll(p => p.TextData.EditData.Text != string.Empty);
                        // Comments come from text frames whose text is not the empty string, in
                        // frame order.
                        retMarketLog.Service.Product.Middle.Pages[pageNo].Comments = new string[frms.Count()];
                        idx = 0;
                        foreach (Frame frm in frms)
                        {
                            retMarketLog.Service.Product.Middle.Pages[pageNo].Comments[idx] = frm.TextData.EditData.Text;
                            idx++;
                        }
                        // pageNo counts pages in sorted order and serves both as the Pages index
                        // and as the GroupIndex used for candidates.
                        pageNo++;
                    }
                }
            }
            catch (ArgumentNullException) { }
            catch (InvalidOperationException) { }

            // When missing, the Softwares array is created with a single entry, which is then
            // stored back on ex.Service. Only entry [0] is updated on each save.
            if (ex.Service.Softwares == null)
            {
                ex.Service.Softwares = new Software[1];
                ex.Service.Softwares[0] = new Software();
            }

            ex.Service.Softwares[0].name = "YearAlbum";
            ex.Service.Softwares[0].lastUpdate = DateTime.Now;

            // 製品版バージョン取得
            FileVersionInfo instVersion = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            // The version is the file version of the running executable, read through
            // Application.ExecutablePath.
            ex.Service.Softwares[0].version = instVersion.FileVersion;
            retMarketLog.Service.Softwares = ex.Service.Softwares;

            // 注文情報
            retMarketLog.Service.Order = ex.Service.Order;
            // The order account is taken from MyPhotoBox only when one is set. Otherwise the
            // existing value stays.
            if (CommonData.GetInstance().MyPhotoBox != null)
            {
                retMarketLog.Service.Order.Account = CommonData.GetInstance().MyPhotoBox.UserId;
            }
            // The order number and a fresh timestamp are written on every save. BookID and Cancel
            // keep the extension's values.
            retMarketLog.Service.Order.OrderNumber = CommonData.GetInstance().OrderInfo.OrderNo;
            retMarketLog.Service.Order.DateTime = DateTime.Now;
            retMarketLog.Service.Order.BookID = ex.Service.Order.BookID;
            retMarketLog.Service.Order.Cancel = ex.Service.Order.Cancel;

            // 使用アプリ総作業時間
            retMarketLog.Service.Operations = new Operation[ex.OperationList.Count];
            // Operations are rebuilt in OperationList order. Each entry's ActionList must be
            // non-null because it is converted with ToArray.
            int j = 0;
            foreach (OperationExtension opEx in ex.OperationList)
            {
                retMarketLog.Service.Operations[j] = new Operation();
                retMarketLog.Service.Operations[j].Actions = opEx.ActionList.ToArray();
                retMarketLog.Service.Operations[j].screen = opEx.screen;
                retMarketLog.Service.Operations[j].startTime = opEx.startTime;
                retMarketLog.Service.Operations[j].endTime = opEx.endTime;
                retMarketLog.Service.Operations[j].endTimeSpecified = opEx.endTimeSpecified;
                retMarketLog.Service.Operations[j].startTimeSpecified = opEx.startTimeSpecified;

                j++;
            }

            //
            // PBServiceIDをセットする
            //
            retMarketLog.Service.ID = "f3";

            //
            // Media
            //
            retMarketLog.Common = ex.Common;
            // The country always comes from the CountryCode property, which defaults to "JP",
            // rather than from loaded data.
            retMarketLog.Common.country = this.CountryCode;
            retMarketLog.Common.type = ex.Common.type;
            retMarketLog.Common.Media = ex.Common.Media;
            // Targets are copied from TargetList in order. TargetList must be non-null.
            retMarketLog.Common.Media.Targets = new string[ex.TargetList.Count];
            int k = 0;
            foreach (string str in ex.TargetList)
            {
                retMarketLog.Common.Media.Targets[k] = str;
                k++;
            }
            // One Image is created per ImageData in order. Entries without MetaData stay as empty
            // Image objects, so indexes still match ImageDataList.
            retMarketLog.Common.Media.Images = new ServiceApplication.SchemaClasses.Log.Image[CommonData.GetInstance().ImageDataList.List.Count];

            int i = 0;
            // マーケットログ出力（<Image>情報）
            foreach (ImageData imageData in CommonData.GetInstance().ImageDataList.List)
            {
                retMarketLog.Common.Media.Images[i] = new ServiceApplication.SchemaClasses.Log.Image();

                if (imageData.MetaData != null)
                {
                    // Rational values are written as unreduced "numerator/denominator" strings,
                    // for example numerator 28 and denominator 10 give "28/10". The *Specified
                    // flags are set to true because XmlSerializer omits optional value-type fields
                    // whose Specified flag is false.
                    retMarketLog.Common.Media.Images[i].ApertureValue = String.Format("{0}/{1}", imageData.MetaData.ApertureValueNumerator, imageData.MetaData.ApertureValueDenominator);
                    retMarketLog.Common.Media.Images[i].BrightnessValue = String.Format("{0}/{1}", imageData.MetaData.BrightnessValueNumerator, imageData.MetaData.BrightnessValueDenominator);
                    retMarketLog.Common.Media.Images[i].Contrast = (int)imageData.MetaData.Contrast;
                    retMarketLog.Common.Media.Images[i].ContrastSpecified = true;
                    retMarketLog.Common.Media.Images[i].CustomRenderedSpecified = true;
                    retMarketLog.Common.Media.Images[i].CustomRendered = (int)imageData.MetaData.CustomRendered;
                    retMarketLog.Common.Media.Images[i].DateTimeOriginal = imageData.MetaData.DateTimeOriginal.ToString();
                    retMarketLog.Common.Media.Images[i].DigitalZoomRatio = String.Format("{0}/{1}", imageData.MetaData.DigitalZoomRatioNumerator, imageData.MetaData.DigitalZoomRatioDenominator);
                    retMarketLog.Common.Media.Images[i].ExposureBiasValue = String.Format("{0}/{1}", imageData.MetaData.ExposureBiasValueNumerator, imageData.MetaData.ExposureBiasValueDenominator);
                    retMarketLog.Common.Media.Images[i].ExposureTime = String.Format("{0}/{1}", imageData.MetaData.ExposureTimeNumerator, imageData.MetaData.ExposureTimeDenominator);
                    retMarketLog.Common.Media.Images[i].Flash = (int)imageData.MetaData.Flash;
                    retMarketLog.Common.Media.Images[i].FlashSpecified = true;
                    retMarketLog.Common.Media.Images[i].FNumber = String.Format("{0}/{1}", imageData.MetaData.FnumberNumerator, imageData.MetaData.FnumberDenominator);
                    retMarketLog.Common.Media.Images[i].FocalLength = String.Format("{0}/{1}", imageData.MetaData.FocalLengthNumerator, imageData.MetaData.FocalLengthDenominator);
                    retMarketLog.Common.Media.Images[i].FocalLengthIn35mmFilm = imageData.MetaData.FocalLengthIn35mmFilm.ToString();
                    retMarketLog.Common.Media.Images[i].Height = imageData.MetaData.Height;
                    retMarketLog.Common.Media.Images[i].HeightSpecified = true;
                    retMarketLog.Common.Media.Images[i].IsFCD = imageData.MetaData.IsFcd;
                    retMarketLog.Common.Media.Images[i].IsFCDSpecified = true;
                    retMarketLog.Common.Media.Images[i].LightSource = (int)imageData.MetaData.LightSource;
                    retMarketLog.Common.Media.Images[i].LightSourceSpecified = true;
                    retMarketLog.Common.Media.Images[i].Make = imageData.MetaData.Make;
                    retMarketLog.Common.Media.Images[i].MaxApertureValue = String.Format("{0}/{1}", imageData.MetaData.MaxApertureValueNumerator, imageData.MetaData.MaxApertureValueDenominator);
                    retMarketLog.Common.Media.Images[i].MeteringMode = (int)imageData.MetaData.MeteringMode;
                    retMarketLog.Common.Media.Images[i].MeteringModeSpecified = true;
                    retMarketLog.Common.Media.Images[i].Model = imageData.MetaData.Model;
                    retMarketLog.Common.Media.Images[i].Orientation = (int)imageData.MetaData.Orientation;
                    retMarketLog.Common.Media.Images[i].OrientationSpecified = true;
                    retMarketLog.Common.Media.Images[i].ShutterSpeedValue = String.Format("{0}/{1}", imageData.MetaData.ShutterSpeedValueNumerator, imageData.MetaData.ShutterSpeedValueDenominator);
                    retMarketLog.Common.Media.Images[i].SubjectDistance = String.Format("{0}/{1}", imageData.MetaData.SubjectDistanceNumerator, imageData.MetaData.SubjectDistanceDenominator);
                    retMarketLog.Common.Media.Images[i].WhiteBalance = (int)imageData.MetaData.WhiteBalance;
                    retMarketLog.Common.Media.Images[i].WhiteBalanceSpecified = true;
                    retMarketLog.Common.Media.Images[i].WidthSpecified = true;
                    retMarketLog.Common.Media.Images[i].Width = imageData.MetaData.Width;
                }

                i++;
            }

            // 画像整理情報出力
            retMarketLog.Common.ImageOrganizer.AnalysisImages = new ServiceApplication.SchemaClasses.Log.AnalysisImage[ex.IoInfoList.Count()];
            i = 0;
            foreach (MarketLogExtension.IoInfo ioinfo in ex.IoInfoList)
            {
                ServiceApplication.SchemaClasses.Log.AnalysisImage ai = retMarketLog.Common.ImageOrganizer.AnalysisImages[i] = new ServiceApplication.SchemaClasses.Log.AnalysisImage();

                ai.FileName = ioinfo.AnalysisImageInfo.FileName;
                ai.Score = ioinfo.AnalysisImageInfo.Score;
                ai.ScoreSpecified = true;
                ai.blurScore = ioinfo.AnalysisImageInfo.blurScore;
                ai.blurScoreSpecified = true;
                ai.ExposureScore = ioinfo.AnalysisImageInfo.ExposureScore;
                ai.ExposureScoreSpecified = true;
                ai.SaturationScore = ioinfo.AnalysisImageInfo.SaturationScore;
                ai.SaturationScoreSpecified = true;
                ai.FaceScore = ioinfo.AnalysisImageInfo.FaceScore;
                ai.FaceScoreSpecified = true;
                ai.SmileScore = ioinfo.AnalysisImageInfo.SmileScore;
                ai.SmileScoreSpecified = true;
                ai.OpenEyesScore = ioinfo.AnalysisImageInfo.OpenEyesScore;
                ai.OpenEyesScoreSpecified = true;
                ai.FaceCount = ioinfo.AnalysisImageInfo.FaceCount;
                ai.FaceCountSpecified = true;
                // The face array is sized by FaceCount and filled from the source Faces by index,
                // so the source must hold at least FaceCount faces. A count of zero leaves Faces
                // null.
                if (ai.FaceCount > 0)
                {
                    ai.Faces = new Face[ai.FaceCount];
                    for (int j2 = 0; j2 < ai.FaceCount; j2++)
                    {
                        Face f2 = ai.Faces[j2] = new Face();
                        f2.serialNumber = ioinfo.AnalysisImageInfo.Faces[j2].serialNumber;
                        f2.angleInplane = ioinfo.AnalysisImageInfo.Faces[j2].angleInplane;
                        f2.angleOutplane = ioinfo.AnalysisImageInfo.Faces[j2].angleOutplane;
                        f2.FaceCenterX = ioinfo.AnalysisImageInfo.Faces[j2].FaceCenterX;
                        f2.FaceCenterY = ioinfo.AnalysisImageInfo.Faces[j2].FaceCenterY;
                    }
                }
                ai.Orientation = ioinfo.AnalysisImageInfo.Orientation;
                ai.OrientationSpecified = true;
                // The evaluation result is copied only when the source has one.
                if (ioinfo.AnalysisImageInfo.EvaluationResult != null)
                {
                    ai.EvaluationResult = new ServiceApplication.SchemaClasses.Log.EvaluationResult();
                    ai.EvaluationResult.EventID = ioinfo.AnalysisImageInfo.EvaluationResult.EventID;
                    ai.EvaluationResult.GroupID = ioinfo.AnalysisImageInfo.EvaluationResult.GroupID;
                }
                i++;
            }

            //
            // <PersonDetectResult>
            //
            List<Person> pl = CommonData.GetInstance().PersonSummary.PersonList;
            // Every person in PersonSummary.PersonList is written, unlike GetPersonList, which
            // filters the display list.
            retMarketLog.Common.ImageOrganizer.PersonDetectResults = new ServiceApplication.SchemaClasses.Log.Person[pl.Count()];
            i = 0;
            foreach (Person p in pl)
            {
                ServiceApplication.SchemaClasses.Log.Person p2 = retMarketLog.Common.ImageOrganizer.PersonDetectResults[i] = new ServiceApplication.SchemaClasses.Log.Person();
                p2.ClusterID = (int)p.PersonCluster.clusterId;
                string ClassStr = string.Empty;
                // Priority1 and Priority2 both map to "PRIORITY". Unclustered and any other class
                // become an empty string.
                switch (p.Class)
                {
                    case PersonClass.Main:
                        ClassStr = "MAIN";
                        break;
                    case PersonClass.Priority1:
                    case PersonClass.Priority2:
                        ClassStr = "PRIORITY";
                        break;
                    case PersonClass.Other:
                        ClassStr = "OTHER";
                        break;
                    case PersonClass.Unclustered:
                    default:
                        ClassStr = "";
                        break;
                }
                p2.ClusterRank = ClassStr;
                // One ClusterFace is written per cluster face, with importanceRank cast to uint.
                p2.ClusterFaces = new ServiceApplication.SchemaClasses.Log.ClusterFace[p.PersonCluster.PersonClusterFace.Count()];
                int faceIdx = 0;
                foreach (ServiceApplication.SchemaClasses.General.PersonClusterFace pcf in p.PersonCluster.PersonClusterFace)
                {
                    ServiceApplication.SchemaClasses.Log.ClusterFace cf = p2.ClusterFaces[faceIdx] = new ServiceApplication.SchemaClasses.Log.ClusterFace();
                    cf.importanceRank = (uint)pcf.importanceRank;
                    cf.serialNumber = pcf.serialNumber;
                    faceIdx++;
                }
                i++;
            }
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);

            // The returned log shares Service and Common with the session's extension object, so
            // the updates made while building it remain in CommonData.MarketLog.
            return retMarketLog;
        }

        #endregion

        #region コントローラ初期化

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="controllerInitializeData">インスタンス化に必要なデータ</param>
        public void Initialize(CommonData controllerInitializeData)
        {
            // Only the MyPhotoBox reference is kept in _mpb. GetMarketLogData reads
            // CommonData.GetInstance().MyPhotoBox directly and does not use this field.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);

            try
            {
                this._mpb = controllerInitializeData.MyPhotoBox;
            }
            catch (System.Exception ex)
            {
                string exMsg = "Initialize System.Exception";

                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exMsg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                // Unlike Save and Load, an initialization failure is rethrown, as a fatal
                // ServiceAppException carrying ErrorCode.Initialize.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Initialize, exMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);
            }
        }

        #endregion

        /// <summary>
        /// アップロードを行う.
        /// </summary>
        public void Upload()
        {
            // Files are handled one by one, and the first exception stops the loop.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);

            //復号後ファイルパスを指定する
            String empFilepath = System.IO.Path.GetTempPath() + @"DRAVONOR\YearAlbum\ML.xml";
            // The same fixed temp paths under the system temp folder are used for every file, and
            // they are deleted after each upload and on error.
            String zipFilepath = System.IO.Path.GetTempPath() + @"DRAVONOR\YearAlbum\ML.zip";
            int i = 0;

            try
            {
                // The failed list starts as a copy of every path. A path is removed when its file
                // is missing or its upload finishes. For example, with [A, B, C], if A succeeds
                // and B throws, the delegate receives [B, C].
                _failedMKLList = new List<string>(_uploadMKLList);

                for (i = 0; i < this._uploadMKLList.Count; i++)
                {
                    // Missing files are dropped from the failed list as well, so the delegate
                    // never reports them.
                    if (!File.Exists(this._uploadMKLList[i]))
                    {
                        _failedMKLList.Remove(_uploadMKLList[i]);
                        continue;
                    }

                    // フォルダ名を取得する.
                    Path.GetDirectoryName(this._uploadMKLList[i]);
                    // This folder is where Save writes ML.xml before the listed file is decrypted.
                    string wkdir = Path.GetDirectoryName(this._uploadMKLList[i]);

                    // 暗号化状態でのマーケットログの保存を行う。
                    this.Save(wkdir, true);

                    // upload前処理：暗号解除
                    AESCryptController aesController = new AESCryptController();
                    // Save has just rewritten wkdir\ML.xml, encrypted, from the current session.
                    // When the listed path is that ML.xml, the decrypted upload carries the fresh
                    // data.
                    aesController.Decrypt(this._uploadMKLList[i], empFilepath, COMPRESS_PASSWORD);
                    // upload前処理：ZIP圧縮
                    ZipController zipController = new ZipController();
                    // The zip holds only the single decrypted XML file.
                    List<string> zipInputFilePathList = new List<string>();
                    zipInputFilePathList.Add(empFilepath);
                    zipController.InputCompressFilePathList = zipInputFilePathList;
                    zipController.OutputCompressFilePath = zipFilepath;
                    zipController.Compress();

                    // Upload
                    ControllerContainer.Instance().UploadController.MailAddress = YAGLOBAL_PARAM;
                    ControllerContainer.Instance().UploadController.RetailerId = RetailerId;
                    ControllerContainer.Instance().UploadController.FName = FNAME;
                    ControllerContainer.Instance().UploadController.UploadFilePath = zipFilepath;
                    // Any failure here falls to the catch block, leaving this path and all later
                    // ones in the failed list.
                    ControllerContainer.Instance().UploadController.Upload();

                    //一時ファイル消去
                    if (File.Exists(empFilepath))
                    {
                        // Temp files are removed after each successful upload so that the next
                        // iteration starts clean.
                        IOController.DeleteFile(empFilepath);
                    }
                    if (File.Exists(zipFilepath))
                    {
                        IOController.DeleteFile(zipFilepath);
                    }

                    // A path is removed from the failed list only after upload and cleanup have
                    // both succeeded.
                    _failedMKLList.Remove(_uploadMKLList[i]);
                }
            }
            catch (System.Exception ex)
            {
                // The error is logged and not rethrown. The caller learns the outcome only from
                // the list passed to the delegate.
                string exMsg = "MarketLog Upload error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exMsg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                // 一時ファイル消去
                if (File.Exists(empFilepath))
                {
                    // This cleanup also removes the plain decrypted copy if the error happened
                    // after decryption.
                    IOController.DeleteFile(empFilepath);
                }
                if (File.Exists(zipFilepath))
                {
                    IOController.DeleteFile(zipFilepath);
                }
            }
            finally
            {
                // デリゲートの呼び出し
                _delegateCompleteUploadMarketLog(_failedMKLList);
                // Written after the delegate returns, so an exception thrown by the delegate skips
                // this line.
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);
            }
        }

        #region プライベートメソッド

        /// <summary>
        /// 人物リストをPersonClassで指定したクラスごとに抽出する。
        /// 優先人物クラスの場合は、優先1＋優先2人物を返却する。
        /// </summary>
        /// <param name="personClass">人物クラス</param>
        /// <returns>人物リスト</returns>
        private List<Person> GetPersonList(PersonClass personClass)
        {
            // Returns null when personalized layout is not allowed. Otherwise it returns a list,
            // possibly empty, in display-list order. GetMarketLogData relies on null to keep the
            // existing ClusterID values.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_IN);

            try
            {
                List<Person> personList = null;
                if (CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout)
                {
                    personList = new List<Person>();

                    List<Person> summaryList = ControllerContainer.Instance().PersonController.GetDisplayPersonList(CommonData.GetInstance().PersonSummary);
                    
                    // Persons are taken from the display list produced by PersonController, not
                    // from PersonSummary.PersonList directly.
                    foreach (Person person in summaryList)
                    {
                        if (person.Class == personClass)
                        {
                            personList.Add(person);
                        }

                        // 優先人物を抽出する場合は優先2も抽出する。
                        if (PersonClass.Priority1 == personClass
                            && person.Class == PersonClass.Priority2
                            )
                        {
                            // Priority2 persons are added only when Priority1 was requested. A
                            // Priority2 request alone matches only Priority2 persons through the
                            // check above.
                            personList.Add(person);
                        }
                    }
                }
                // The try/finally exists only so that FUNCTION_OUT is logged. No exception is
                // caught here.
                return personList;
            }
            finally
            {
                // Runs even when GetDisplayPersonList throws.
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FUNCTION_OUT);
            }
        }

        /// <summary>
        /// マーケットログのバージョン差異（v1 -> v2）のためのコンバート
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private MarketLog ConvertMarketLogV1ToV2(ServiceApplication.SchemaClasses.Log.V1.MarketLog info)
        {
            // Builds a version-2 log from a V1 log. Each V1 section that is null leaves the
            // matching Service section null, while Common is always created.
            MarketLog retMarketLog = new MarketLog();
            retMarketLog.Service = new ServiceApplication.SchemaClasses.Log.Service();

            // serviceのうち
            if (info.Hardware != null)
            {
                retMarketLog.Service.Hardware = new Hardware();
                retMarketLog.Service.Hardware.CPU = info.Hardware.CPU;
                retMarketLog.Service.Hardware.OS = info.Hardware.OS;
                retMarketLog.Service.Hardware.TotalPhysicalMemory = info.Hardware.TotalPhysicalMemory;
                // When Hardware is present, its Drives array must be non-null, because Count() is
                // called on it without a check.
                retMarketLog.Service.Hardware.Drives = new ServiceApplication.SchemaClasses.Log.Drive[info.Hardware.Drives.Count()];
                int j = 0;
                foreach (ServiceApplication.SchemaClasses.Log.V1.Drive d1 in info.Hardware.Drives)
                {
                    retMarketLog.Service.Hardware.Drives[j] = new ServiceApplication.SchemaClasses.Log.Drive();
                    retMarketLog.Service.Hardware.Drives[j].type = d1.type;
                    retMarketLog.Service.Hardware.Drives[j].letter = d1.letter;
                    retMarketLog.Service.Hardware.Drives[j].total = d1.total;
                    retMarketLog.Service.Hardware.Drives[j].free = d1.free;
                    j++;
                }
            }

            // All Software entries are copied in order, including each one's lastUpdateSpecified
            // flag.
            if (info.Softwares != null)
            {
                retMarketLog.Service.Softwares = new Software[info.Softwares.Count()];
                int j = 0;
                foreach (ServiceApplication.SchemaClasses.Log.V1.Software s1 in info.Softwares)
                {
                    retMarketLog.Service.Softwares[j] = new Software();
                    retMarketLog.Service.Softwares[j].name = s1.name;
                    retMarketLog.Service.Softwares[j].version = s1.version;
                    retMarketLog.Service.Softwares[j].lastUpdate = s1.lastUpdate;
                    retMarketLog.Service.Softwares[j].lastUpdateSpecified = s1.lastUpdateSpecified;
                    j++;
                }
            }

            if (info.Account != null)
            {
                retMarketLog.Service.Account = new Account();
                retMarketLog.Service.Account.Uac = info.Account.Uac;
                retMarketLog.Service.Account.Administrator = info.Account.Administrator;
            }

            // V1 orders have no book id or cancel value, so both are set to 0.
            if (info.Order != null)
            {
                retMarketLog.Service.Order = new Order();
                retMarketLog.Service.Order.Account = info.Order.Account;
                retMarketLog.Service.Order.OrderNumber = info.Order.OrderNumber;
                retMarketLog.Service.Order.DateTime = info.Order.DateTime;
                retMarketLog.Service.Order.BookID = 0;
                retMarketLog.Service.Order.Cancel = 0;
            }

            // V1 products carry no page layout data, so Pages is left null. Stamps keep only their
            // names, and Front, Middle and Stamps must all be present in the V1 data.
            if (info.Product != null)
            {
                retMarketLog.Service.Product = new Product();
                retMarketLog.Service.Product.CreationPeriod = new CreationPeriod();
                retMarketLog.Service.Product.CreationPeriod.start = info.Product.CreationPeriod.start;
                retMarketLog.Service.Product.CreationPeriod.end = info.Product.CreationPeriod.end;
                retMarketLog.Service.Product.PageNum = new PageNum();
                retMarketLog.Service.Product.PageNum.firstTime = info.Product.PageNum.firstTime;
                retMarketLog.Service.Product.PageNum.lastTime = info.Product.PageNum.lastTime;
                retMarketLog.Service.Product.UseImageNum = info.Product.UseImageNum;
                retMarketLog.Service.Product.Size = info.Product.Size;
                retMarketLog.Service.Product.Front = new Front();
                retMarketLog.Service.Product.Front.Title = new Title();
                retMarketLog.Service.Product.Front.Title.@string = info.Product.Front.Title.@string;
                retMarketLog.Service.Product.Front.Title.useFixedSentence = info.Product.Front.Title.useFixedSentence;
                retMarketLog.Service.Product.Front.SubTitle = new Title();
                retMarketLog.Service.Product.Front.SubTitle.@string = info.Product.Front.SubTitle.@string;
                retMarketLog.Service.Product.Front.SubTitle.useFixedSentence = info.Product.Front.SubTitle.useFixedSentence;
                retMarketLog.Service.Product.Middle = new Middle();
                retMarketLog.Service.Product.Middle.Pages = null;
                retMarketLog.Service.Product.Middle.Stamps = new Stamp[info.Product.Middle.Stamps.Count()];
                int j = 0;
                foreach (ServiceApplication.SchemaClasses.Log.V1.Stamp s1 in info.Product.Middle.Stamps)
                {
                    retMarketLog.Service.Product.Middle.Stamps[j] = new Stamp();
                    retMarketLog.Service.Product.Middle.Stamps[j].name = s1.name;
                    j++;
                }
            }

            // MainPersons and PriorityPersons are set to null, so GetMarketLogExtensionData clears
            // the existing entries instead of copying them.
            if (info.ImageOrganizer != null)
            {
                retMarketLog.Service.ImageOrganizer = new ImageOrganizer();
                retMarketLog.Service.ImageOrganizer.AnalyzeImage = new AnalyzeImage();
                retMarketLog.Service.ImageOrganizer.AnalyzeImage.startTime = info.ImageOrganizer.AnalyzeImage.startTime;
                retMarketLog.Service.ImageOrganizer.AnalyzeImage.endTime = info.ImageOrganizer.AnalyzeImage.endTime;
                retMarketLog.Service.ImageOrganizer.AnalyzeImage.displyWaitingTime = info.ImageOrganizer.AnalyzeImage.displyWaitingTime;
                // global:: is needed because the file's PersonClass alias points to
                // ServiceApp.Common.Data.PersonClass, not to this log schema type.
                retMarketLog.Service.ImageOrganizer.PersonClass = new global::ServiceApplication.SchemaClasses.Log.PersonClass();
                retMarketLog.Service.ImageOrganizer.PersonClass.mainNum = info.ImageOrganizer.PersonClass.mainNum;
                retMarketLog.Service.ImageOrganizer.PersonClass.key1Num = info.ImageOrganizer.PersonClass.key1Num;
                retMarketLog.Service.ImageOrganizer.MainPersons = null;
                retMarketLog.Service.ImageOrganizer.PriorityPersons = null;
            }

            // Every operation needs a non-null Actions array. Each action keeps its name, number
            // and additionalInformation.
            if (info.Operations != null)
            {
                retMarketLog.Service.Operations = new Operation[info.Operations.Count()];
                int j = 0;
                foreach (ServiceApplication.SchemaClasses.Log.V1.Operation op1 in info.Operations)
                {
                    retMarketLog.Service.Operations[j] = new Operation();
                    retMarketLog.Service.Operations[j].screen = op1.screen;
                    retMarketLog.Service.Operations[j].startTime = op1.startTime;
                    retMarketLog.Service.Operations[j].startTimeSpecified = op1.startTimeSpecified;
                    retMarketLog.Service.Operations[j].endTime = op1.endTime;
                    retMarketLog.Service.Operations[j].endTimeSpecified = op1.endTimeSpecified;
                    retMarketLog.Service.Operations[j].Actions = new Action[op1.Actions.Count()];
                    int k = 0;
                    foreach (ServiceApplication.SchemaClasses.Log.V1.Action a1 in op1.Actions)
                    {
                        retMarketLog.Service.Operations[j].Actions[k] = new Action();
                        retMarketLog.Service.Operations[j].Actions[k].name = a1.name;
                        retMarketLog.Service.Operations[j].Actions[k].number = a1.number;
                        retMarketLog.Service.Operations[j].Actions[k].additionalInformation = a1.additionalInformation;
                        k++;
                    }
                    j++;
                }
            }

            // Common is always created. Media is filled only when the V1 log has one, with
            // non-null Targets and Images.
            retMarketLog.Common = new ServiceApplication.SchemaClasses.Log.Common();
            if (info.Media != null)
            {
                retMarketLog.Common.Media = new ServiceApplication.SchemaClasses.Log.Media();
                retMarketLog.Common.Media.ReadImageNum = info.Media.ReadImageNum;
                retMarketLog.Common.Media.TargetImageNum = info.Media.TargetImageNum;
                retMarketLog.Common.Media.NonDateTimeOriginalImageNum = info.Media.NonDateTimeOriginalImageNum;
                retMarketLog.Common.Media.UseDetail = info.Media.UseDetail;
                retMarketLog.Common.Media.Targets = new string[info.Media.Targets.Count()];
                int j = 0;
                foreach (string targ1 in info.Media.Targets)
                {
                    retMarketLog.Common.Media.Targets[j] = targ1;
                    j++;
                }
                // V1 images already store the rational values as strings, so they are copied as
                // they are, together with every Specified flag.
                retMarketLog.Common.Media.Images = new ServiceApplication.SchemaClasses.Log.Image[info.Media.Images.Count()];
                j = 0;
                foreach (ServiceApplication.SchemaClasses.Log.V1.Image img in info.Media.Images)
                {
                    retMarketLog.Common.Media.Images[j] = new ServiceApplication.SchemaClasses.Log.Image();
                    retMarketLog.Common.Media.Images[j].ApertureValue = img.ApertureValue;
                    retMarketLog.Common.Media.Images[j].BrightnessValue = img.BrightnessValue;
                    retMarketLog.Common.Media.Images[j].Contrast = img.Contrast;
                    retMarketLog.Common.Media.Images[j].ContrastSpecified = img.ContrastSpecified;
                    retMarketLog.Common.Media.Images[j].CustomRendered = img.CustomRendered;
                    retMarketLog.Common.Media.Images[j].CustomRenderedSpecified = img.CustomRenderedSpecified;
                    retMarketLog.Common.Media.Images[j].DateTimeOriginal = img.DateTimeOriginal;
                    retMarketLog.Common.Media.Images[j].DigitalZoomRatio = img.DigitalZoomRatio;
                    retMarketLog.Common.Media.Images[j].ExposureBiasValue = img.ExposureBiasValue;
                    retMarketLog.Common.Media.Images[j].ExposureTime = img.ExposureTime;
                    retMarketLog.Common.Media.Images[j].Flash = img.Flash;
                    retMarketLog.Common.Media.Images[j].FlashSpecified = img.FlashSpecified;
                    retMarketLog.Common.Media.Images[j].FNumber = img.FNumber;
                    retMarketLog.Common.Media.Images[j].FocalLength = img.FocalLength;
                    retMarketLog.Common.Media.Images[j].FocalLengthIn35mmFilm = img.FocalLengthIn35mmFilm;
                    retMarketLog.Common.Media.Images[j].Height = img.Height;
                    retMarketLog.Common.Media.Images[j].HeightSpecified = img.HeightSpecified;
                    retMarketLog.Common.Media.Images[j].IsFCD = img.IsFCD;
                    retMarketLog.Common.Media.Images[j].IsFCDSpecified = img.IsFCDSpecified;
                    retMarketLog.Common.Media.Images[j].LightSource = img.LightSource;
                    retMarketLog.Common.Media.Images[j].LightSourceSpecified = img.LightSourceSpecified;
                    retMarketLog.Common.Media.Images[j].Make = img.Make;
                    retMarketLog.Common.Media.Images[j].MaxApertureValue = img.MaxApertureValue;
                    retMarketLog.Common.Media.Images[j].MeteringMode = img.MeteringMode;
                    retMarketLog.Common.Media.Images[j].MeteringModeSpecified = img.MeteringModeSpecified;
                    retMarketLog.Common.Media.Images[j].Model = img.Model;
                    retMarketLog.Common.Media.Images[j].Orientation = img.Orientation;
                    retMarketLog.Common.Media.Images[j].OrientationSpecified = img.OrientationSpecified;
                    retMarketLog.Common.Media.Images[j].ShutterSpeedValue = img.ShutterSpeedValue;
                    retMarketLog.Common.Media.Images[j].SubjectDistance = img.SubjectDistance;
                    retMarketLog.Common.Media.Images[j].WhiteBalance = img.WhiteBalance;
                    retMarketLog.Common.Media.Images[j].WhiteBalanceSpecified = img.WhiteBalanceSpecified;
                    retMarketLog.Common.Media.Images[j].Width = img.Width;
                    retMarketLog.Common.Media.Images[j].WidthSpecified = img.WidthSpecified;
                    j++;
                }
            }
            // The image organizer section is left empty, and type, country and Service.ID come
            // from the current CommonData.MarketLog rather than from the V1 file. A Load therefore
            // keeps those session values.
            retMarketLog.Common.ImageOrganizer = new ServiceApplication.SchemaClasses.Log.ImageOrganizerCommon();
            retMarketLog.Common.type = CommonData.GetInstance().MarketLog.Common.type;
            retMarketLog.Common.country = CommonData.GetInstance().MarketLog.Common.country;
            retMarketLog.Service.ID = CommonData.GetInstance().MarketLog.Service.ID;

            return retMarketLog;
        }
        #endregion
    }
}
