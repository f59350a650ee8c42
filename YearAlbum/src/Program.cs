/*
 * Starts the application: it allows only one running instance through a named system mutex, picks
 * the display language, then runs the heavy start-up work inside a WaitCircle before handing
 * MainForm to Application.Run. Start-up fills shared singletons (ServiceData, CommonData,
 * ControllerContainer, StringTable, the log writer) in a fixed order: language, then logging and
 * controllers, then the string table, start-up parameters, image helper and templates, because
 * each later step reads what earlier ones stored. Failures become ServiceAppException codes. Most
 * are shown through the current page screen's call-staff popup, while a failed language lookup or
 * a rejected command line ends the process without one. The finally block runs on every exit path:
 * it writes back a changed save folder, releases the mutex, cleans up controllers and singletons,
 * restores the working directory and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using System.Reflection;
using YearAlbum.Controller;
using YearAlbum.Model;
using YearAlbum.View;
using RenderServer.BookController;
using AlroBex.Core;
using AlroBex.Utility;
using ServiceApp.Common.Helper;
using ServiceApp.YAHomePC.Controller;
using ServiceApp.Common.Screen;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using PageScreenBase = YearAlbum.View.PageScreenBase;

namespace YearAlbum
{
    /// <summary>
    /// Entry point class; all members are static and share state only through the singletons they
    /// fill and read.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Text written to both the plain log and the operation log, once at start and once at
        /// shutdown.
        /// </summary>
        private const string LOG_START = "Application Start";
        private const string LOG_QUIT = "Application Quit";

        /// <summary>
        /// Name of the system-wide mutex that marks this application as running; the Global\ prefix
        /// makes it visible across all sessions on the machine, not just the current one.
        /// </summary>
        private const string MutexName_ThisApplication = @"Global\{59C4A5B1-4A26-4f67-B50D-56F206CFEDAA}";
        private const string MutexName_PGWBrdApp = @"Global\{E0C494E0-D3EE-4ec9-826E-9FF2A0B018ED}";

        #region private
        private const int SuspendOutputTimeout = 10000;
        /// <summary>
        /// File names are resolved against Application.StartupPath by WriteModuleVer, which logs
        /// the file version of each; STRING_TALBE_FILENAME instead goes under the executable-name
        /// and language folders in CreateStringTableInstance, and the batch file is run from the
        /// Bat subfolder.
        /// </summary>
        private const string STRING_TALBE_FILENAME = @"StringTable.xml";
        private const string COMPOSE_ENGINE_FILENAME = "ComposeEngine.dll";
        private const string SERVICEAPP_CLASSLIB_FILENAME = "ServiceAppClassLib.dll";
        private const string SCHEMA_CLASSES_FILENAME = "SchemaClasses.dll";
        private const string PGWBRDAPP_FILENAME = "PGWBrdApp.exe";
        private const string VUPCOMM_FILENAME = "VupComm.dll";
        private const string ISADMINISTRATORBAT_FILENAME = "IsAdministrator.bat";
        /// <summary>
        /// Resource folder name passed to SwitchLanguage together with the process config file.
        /// </summary>
        private const string _ResourceFolderName = @"YearAlbum";
        #endregion

        #region Main
        /// <summary>
        /// Main
        /// </summary>
        [STAThread]
        static void Main()
        {
            // appMutexGet records whether this process created and owns the mutex; the finally
            // block releases it only in that case, because ReleaseMutex on a mutex the thread does
            // not own throws.
            Mutex appMutex = null;
            bool appMutexGet = false;

            // Working directory before it is moved to the install folder; the finally block
            // restores it.
            string saveCurrentDir = string.Empty;

            // The start-up work is built as a lambda so WaitCircle can run it while its wait
            // display is shown.
            Action MainInit = null;
            WaitCircle waitCircle = null;
            
            // Created before the try so the finally block disposes it on every exit path,
            // including the duplicate-instance return.
            VupHelper vupHelper = new VupHelper();
            
            // Becomes true only after SetStartUpParam accepts the command line; the finally block
            // cleans up PersonController only when it is true.
            bool checkCommandLineArg = false;
            // Stays at GetFailedDefault when no command-line argument is given; the check below
            // lets that value through and MainInit logs it as a warning with the fallback
            // LanguageID.
            var setLanguageResult = BootController.SetLanguageResultCode.GetFailedDefault;
             
            try
            {
                // Moves the working directory to the install folder so relative paths resolve
                // there, and returns the previous directory.
                saveCurrentDir = ProcessUtility.SetCurrentDirectoryAtInstallFolder();

                // Exceptions raised on the UI thread inside the message loop go to the call-staff
                // popup instead of the default Windows Forms error dialog.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // The exit code starts as failure; each handled early return below replaces it
                // with the cancel code.
                Environment.ExitCode = ServiceFormBase.GetExitCode(ServiceFormBase.ExitCode.STK_EXIT_FAIL);

                // With initiallyOwned true the mutex is owned only if this call created it; a
                // second instance gets false, shows a message and returns, and its finally block
                // then only closes the handle.
                appMutex = new Mutex(true, MutexName_ThisApplication, out appMutexGet);
                if (appMutexGet == false)
                {
                    MessageBox.Show("This application is already running.\nPlease reboot the application.", "Year Album", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.ExitCode = ServiceFormBase.GetExitCode(ServiceFormBase.ExitCode.STK_EXIT_CANCEL);
                    return;
                }

                GhostWindowUtility.DisableGhosting();  // Avoid Ghosting

                // The class library is initialized before any singleton is used; ServiceData then
                // gets the shared CommonData instance, which every later step reads through either
                // singleton.
                ServiceAppClassLib.Initialize();
             
                ServiceData serviceData = ServiceData.GetInstance();
                serviceData.CommonData = CommonData.GetInstance();
                try
                {
                    // BootController has to exist before the language step, because
                    // SetLanguageFromXML and SwitchLanguage run before the other controllers are
                    // built in CreateControllerInstance.
                    ControllerContainer.Instance().BootController = new BootController4Net();
                    // Index 0 of GetCommandLineArgs is the executable path, so only the first real
                    // argument is handed to SetLanguageFromXML; with no arguments the result stays
                    // at GetFailedDefault.
                    if (Environment.GetCommandLineArgs().Length > 1)
                    {
                        setLanguageResult = ControllerContainer.Instance().BootController.SetLanguageFromXML(Environment.GetCommandLineArgs()[1]);
                    }

                    // 言語指定失敗のチェック
                    if (setLanguageResult == BootController.SetLanguageResultCode.GetFailed)
                    {
                        // The text is hard-coded in English because no string table has been
                        // loaded at this point.
                        MessageBox.Show("Failed to get languageID from registry.\nThis problem may be resolved by reinstalling the application.", "Year Album", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.ExitCode = ServiceFormBase.GetExitCode(ServiceFormBase.ExitCode.STK_EXIT_CANCEL);
                        return;
                    }

                    // Applies the chosen LanguageID; from here BootData.LanguageID also selects
                    // the folder that CreateStringTableInstance reads inside MainInit.
                    ControllerContainer.Instance().BootController.SwitchLanguage(ProcessUtility.GetProcessConfigFileName(), serviceData.CommonData.BootData.LanguageID, _ResourceFolderName);
                    
                    if (MainInit == null)
                    {
                        MainInit = () =>
                        {
                            // Log
                            LogWriterCS.Instance.Initialize();
                            LogWriterCS.Instance.WriteLog(LogLevel.Info, LOG_START);

                            // The product and file version of the running executable go to the
                            // log, followed by the versions of the bundled modules and the user's
                            // rights.
                            FileVersionInfo fviApp = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                            LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("product version:{0}", fviApp.ProductVersion));
                            LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("file version:{0}", fviApp.FileVersion));

                            WriteModuleVer();
                            WriteRunningInfo();

                            // Operation log entry keyed by reception number, order number and
                            // launcher service ID that marks the session start; the finally block
                            // writes the matching LOG_QUIT entry with the same keys.
                            LogWriterCS.Instance.WriteOperationLog(serviceData.CommonData.OrderInfo.ReceptionNo,
                                serviceData.CommonData.OrderInfo.OrderNo,
                                serviceData.LauncherServiceID,
                                string.Empty,
                                string.Empty,
                                LOG_START);

                            // Logs at most the first four command-line arguments, the executable
                            // path included, joined by commas; Take(4) also copes with fewer
                            // arguments.
                            LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Join(",", Environment.GetCommandLineArgs().Take(4).ToArray()));

                            // Records which source supplied the LanguageID: GetOkNormal and
                            // GetOkLanguageIDNull are the success paths, and any other value,
                            // GetFailedDefault included, is logged as a warning with the ID that
                            // was set anyway.
                            switch (setLanguageResult)
                            {
                                case BootController.SetLanguageResultCode.GetOkNormal:
                                    LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("LanguageID set to [{0}] by PriceInformation.", serviceData.CommonData.BootData.LanguageID));
                                    break;
                                case BootController.SetLanguageResultCode.GetOkLanguageIDNull:
                                    LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("LanguageID set to [{0}] by Registry.", serviceData.CommonData.BootData.LanguageID));
                                    break;
                                default:
                                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, String.Format("Get LanguageID failed, LanguageID set to [{0}].", serviceData.CommonData.BootData.LanguageID));
                                    break;
                            }

                            // Controllers are created before the string table and before
                            // SetStartUpParam; CreateControllerInstance also fills BootData and
                            // sets the product and category IDs.
                            CreateControllerInstance(ControllerContainer.Instance());

                            // Built here, after SwitchLanguage, from the LanguageID folder; the
                            // catch blocks rebuild it only if this line was never reached.
                            CreateStringTableInstance(serviceData);

                            // A rejected command line throws BD_E_106, which the catch below
                            // treats as an exit without a popup.
                            checkCommandLineArg = ControllerContainer.Instance().BootController.SetStartUpParam(Environment.GetCommandLineArgs());
                            if (!checkCommandLineArg)
                            {
                                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.BD_E_106);
                            }

                            YAConfig config = ServiceData.GetInstance().Config;

                            // Order matters: ServiceData is initialized, the cache folder is set,
                            // then the controllers receive CommonData and the helper ID before the
                            // screen data is initialized from the selected category's image order
                            // and the print flags.
                            ServiceData.GetInstance().Initialize();
                            // The cache folder is a fixed subfolder name appended to the user's
                            // temp path; GetTempPath ends with a separator, so plain concatenation
                            // forms a valid path.
                            CommonData.GetInstance().CacheFolder = Path.GetTempPath() + @"0F1745D0";
                            CommonData common = CommonData.GetInstance();
                            ControllerContainer.Instance().InitializeController(common);
                            ControllerContainer.Instance().SetHelperId(ServiceData.GetInstance().LauncherHelperID);
                            common.ScreenData.Initialize(ServiceData.GetInstance().CommonData.SelectedConfigCategory.ImageOrder, config.DatePrint, config.FileNamePrint);

                            // The spool folder sits next to the entry assembly, not in the working
                            // directory.
                            string exePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                            CommonData.GetInstance().Config.OrderSpoolPath = Path.Combine(exePath, "Spool");

                            // The decrypter result is passed to ImageHelper.Initialize together
                            // with the install path and recommended threshold; a false return
                            // aborts start-up with BD_E_005.
                            var bookDecrypter = LicenseeIDDecrypter.Decrypt();

                            //サイズ計算クラスにパスをセットする 選択したバンドルパスを使用する
                            if (!ImageHelper.Initialize(ServiceData.GetInstance().CommonData.Config.InstallPath, ServiceData.GetInstance().Config.RecommendedThreshold, bookDecrypter))
                            {
                                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.BD_E_005);
                            }

                            // Registers the button-press sound with its play flag taken from the
                            // config.
                            ControllerContainer.Instance().SoundController.InitializeSound(SoundType.ButtonDown, YAConfig.ButtonDownSEFile, ServiceData.GetInstance().Config.GetIsPlaySound(SoundType.ButtonDown));
                            
                            // Reads templates, sets up categories and creates the empty photo
                            // book; every failure in it arrives here as a ServiceAppException.
                            IntializeApplication();

                            Application.SetCompatibleTextRenderingDefault(false);

                        };
                    }

                    // The UI thread's context is installed before WaitCircle's thread builds the first control:
                    // Mono keeps one context for all threads, on the thread of the first control.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    // Execute(null) runs MainInit; the lines after it assume the controllers and
                    // singletons MainInit set up already exist.
                    waitCircle = new WaitCircle(MainInit);
                    waitCircle.Execute(null);

                    // MainForm is a singleton; the same instance is later passed to
                    // Application.Run and looked up by ShowCallStaffPopUp.
                    ControllerContainer.Instance().PhotoBookController.MainForm = MainForm.GetInstance();

                    // 国・地域別リリース対応による追加
                    serviceData.CommonData.SystemInformation = GetSystemInfo();
                    // MarketLog shares the same SystemInformation object, which is null when
                    // GetSystemInfo failed.
                    serviceData.CommonData.MarketLog.SystemInformation = serviceData.CommonData.SystemInformation;
                    // The country code comes from the application settings, not from the command
                    // line.
                    ControllerContainer.Instance().MarketLogController.CountryCode = Properties.Settings.Default.CountryCode;

                    // Person公開数をXMLから指定する
                    ControllerContainer.Instance().PersonController.SetPersonDispNum(ServiceData.GetInstance().Config.MainPersonDispNum);
                }
                catch (ServiceAppException e)
                {
                    // Any ServiceAppException during start-up ends with the cancel exit code,
                    // whether or not a popup follows.
                    Environment.ExitCode = ServiceFormBase.GetExitCode(ServiceFormBase.ExitCode.STK_EXIT_CANCEL);
                    // BootスクリーンがコントロールしてるのでExit
                    if (e.ErrorCode == ErrorCode.BD_E_106)
                    {
                        return;
                    }

                    //　初期化エラーを記録しておく
                    ServiceData.GetInstance().InitializeError = e.ErrorCode;

                    //この時点でStringTable 或はLog がnullなら表示に失敗するため再度生成する
                    if (StringTable.GetInstance() == null)
                    {
                        // The string table and log are rebuilt only when the failure came before
                        // CreateStringTableInstance, so the popup can still show text in the
                        // chosen language.
                        CreateStringTableInstance(serviceData);
                        LogWriterCS.Instance.Initialize();
                    }

                    // The popup appears on MainForm's current page screen; Application.Run is
                    // never reached on this path.
                    ShowCallStaffPopUp(e);
                    return;
                }

                // Runs the message loop until MainForm closes; exceptions raised inside it go to
                // Application_ThreadException.
                Application.Run(MainForm.GetInstance());
            }
            catch (Exception e)
            {
                // Catches every other failure, including ones raised before the language was set.
                Environment.ExitCode = ServiceFormBase.GetExitCode(ServiceFormBase.ExitCode.STK_EXIT_CANCEL);
                // 言語設定より前に落ちた際は文字列は化けるのでその場合は英語で文字列を設定する
                string jpmsg = "Program Error.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, jpmsg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.ToString());

                // BD_E_999 marks an unexpected failure; Application_ThreadException and
                // IntializeApplication use the same code for exceptions that are not
                // ServiceAppExceptions.
                ServiceData.GetInstance().InitializeError = ErrorCode.BD_E_999;

                // 言語設定より前に落ちた際は文字列は化けるのでその場合は英語で文字列を設定する
                if (StringTable.GetInstance() == null)
                {
                    // If even the string table cannot be built, a hard-coded English message box
                    // is shown and no popup follows.
                    try
                    {
                        CreateStringTableInstance(ServiceData.GetInstance());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Failed to Initialize the StringTable.\nThis problem may be resolved by reinstalling the application.", "Year Album", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    LogWriterCS.Instance.Initialize();
                }
         
                // The original exception becomes the inner exception, so ShowCallStaffPopUp logs
                // its message and stack trace.
                ShowCallStaffPopUp(new ServiceAppException(Errorlevel.ERROR, ErrorCode.BD_E_999, jpmsg, e));
                return;
            }
            finally
            {
                // data is taken before the singletons are deleted below, so the later steps can
                // still read its configuration.
                ServiceData data = ServiceData.GetInstance();
                try
                {
                    // The save folder is written back only when the user changed it and the config
                    // controller exists; a failure is logged and the rest of the cleanup goes on.
                    if (data != null && data.Config != null && ControllerContainer.Instance().ConfigController != null && data.Config.IsSaveFolderChanged)
                    {
                        (ControllerContainer.Instance().ConfigController as YAConfigController).WriteDefaultSavePath(data.Config.DefaultSaveFolder);
                    }
                }
                catch (Exception ex)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "Failed to write the DefaultSavePath.");
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                }

                if (appMutex != null)
                {
                    if (appMutexGet == true)
                    {
                        // Only the creator releases the mutex; the handle is closed either way.
                        appMutex.ReleaseMutex();
                    }
                    appMutex.Close();
                    appMutex = null;
                }

                if (MainInit != null)
                {
                    MainInit = null;
                }
                if (waitCircle != null)
                {
                    waitCircle = null;
                }

                if (vupHelper != null)
                {
                    vupHelper.Dispose();
                    vupHelper = null;
                }

                // Controller cleanup has to run before ControllerContainer.DeleteInstance below;
                // PersonController is cleaned only after the command line was accepted.
                if (ControllerContainer.Instance().PhotoBookController != null)
                {
                    ControllerContainer.Instance().PhotoBookController.CleanUp();
                }

                if (ControllerContainer.Instance().PersonController != null)
                {
                    if (checkCommandLineArg)
                    {
                        ControllerContainer.Instance().PersonController.CleanUp();
                    }
                }
                
              
                // Errors from ImageHelper.Uninitialize are logged so the remaining shutdown steps
                // still run.
                try
                {
                    ImageHelper.Uninitialize();
                }
                catch (Exception e)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "ImagHelper.Uninitialize error.");
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, e.ToString());
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, e.StackTrace);
                }

                // Quit entry in the operation log, guarded for a start-up that never built the
                // order data.
                if (LogWriterCS.Instance != null && data != null && data.CommonData != null && data.CommonData.OrderInfo != null)
                {
                    LogWriterCS.Instance.WriteOperationLog(data.CommonData.OrderInfo.ReceptionNo,
                        data.CommonData.OrderInfo.OrderNo,
                        data.LauncherServiceID,
                        string.Empty,
                        string.Empty,
                        LOG_QUIT);
                }

                // Singletons are torn down only after every step above that uses them.
                FontCoctroller.Instance.Dispose();
                ControllerContainer.DeleteInstance();
                StringTable.DeleteInstance(); // DeleteInstanceはこの位置
                ServiceData.DeleteInstance();
                // Restores the directory saved at the top of Main.
                System.IO.Directory.SetCurrentDirectory(saveCurrentDir);

                //テンポラリフォルダの削除
                if (System.IO.Directory.Exists(data.Config.TempFoldr))
                {
                    // Deletes the temp folder and its contents, reading the path from the data
                    // reference taken before ServiceData.DeleteInstance.
                    System.IO.Directory.Delete(data.Config.TempFoldr, true);
                }

                // Last log line, written after the singletons are deleted.
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LOG_QUIT);
            }
        }

        /// <summary>
        /// 共通データの初期設定を行う。
        /// </summary>
        private static void IntializeApplication()
        {
            // Loads the templates for the category ID, then sets up the two categories whose names
            // contain string table entries 8 and 6, then creates the empty book from the first
            // template.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.IDS_LOG_TRACEIN);

                var serviceData = ServiceData.GetInstance();

                var recommendedCategory = StringTable.GetInstance().GetString(8);
                var book13x9Category = StringTable.GetInstance().GetString(6);

                serviceData.CommonData.TemplateListList = new List<TemplateList>();
                var templateList = serviceData.CommonData.TemplateListList;

                // Fills templateList in place; index 0 becomes the current template below, so an
                // empty list raises an exception there that is wrapped as BD_E_999.
                ControllerContainer.Instance().TemplateController.Read(templateList, serviceData.CategoryID);

                ConfigCategory cate_Recommended = null;
                ConfigCategory cate_Book13x9 = null;

                try
                {
                    // Single throws when no category or template contains the text, or more than
                    // one does; the catch then hides the category if it had been found.
                    cate_Recommended = serviceData.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(recommendedCategory));
                    var pro_Recommended = serviceData.CommonData.TemplateListList.Single(x => x.ProductData.Id.Contains(recommendedCategory));
                    TemplateList selectTempList1 = pro_Recommended;
                    ConfigCategory selectConfigCate1 = cate_Recommended;
                    ControllerContainer.Instance().TemplateController.SelectTemplateBySetting(selectTempList1, selectConfigCate1);
                    // AddonPage is 1 when the template prints on the front only and 2 for any
                    // other PrintSide.
                    if (selectTempList1.ProductData.PrintSide == PrintSide.Front)
                    {
                        cate_Recommended.AddonPage = 1;
                    }
                    else
                    {
                        cate_Recommended.AddonPage = 2;
                    }
                }
                catch (Exception)
                {
                    // If the category lookup itself failed, cate_Recommended is still null and
                    // nothing is hidden.
                    if (cate_Recommended != null)
                    {
                        cate_Recommended.Visible = false;
                    }
                }

                try
                {
                    // Same steps for the second category, run whether or not the first succeeded.
                    cate_Book13x9 = serviceData.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(book13x9Category));
                    var pro_book13x9 = serviceData.CommonData.TemplateListList.Single(x => x.ProductData.Id.Contains(book13x9Category));
                    TemplateList selectTempList2 = pro_book13x9;
                    ConfigCategory selectConfigCate2 = cate_Book13x9;
                    ControllerContainer.Instance().TemplateController.SelectTemplateBySetting(selectTempList2, selectConfigCate2);
                    if (selectTempList2.ProductData.PrintSide == PrintSide.Front)
                    {
                        cate_Book13x9.AddonPage = 1;
                    }
                    else
                    {
                        cate_Book13x9.AddonPage = 2;
                    }
                }
                catch (Exception)
                {
                    if (cate_Book13x9 != null)
                    {
                        cate_Book13x9.Visible = false;
                    }
                }

                // The first template becomes current regardless of which category setups
                // succeeded.
                serviceData.CommonData.TemplateList = templateList[0];

                // Controllers receive the updated CommonData before the new book is created at the
                // current template's size.
                ControllerContainer.Instance().UpdateController(serviceData.CommonData);

                //工程４
                ControllerContainer.Instance().PhotoBookController.CreateNewBook(ServiceData.GetInstance().CommonData.PhotoBook,
                                                                                 ServiceData.GetInstance().CommonData.TemplateList.ProductData.SizeInfo);

                // Screen data gets the folder controller created in CreateControllerInstance.
                serviceData.CommonData.ScreenData.FileListController = ControllerContainer.Instance().FileListController;

                //サービス開始時間を記録
                ControllerContainer.Instance().OrderController.SetServiceStartTime(ServiceData.GetInstance().CommonData.OrderInfo);
            }
            catch (ServiceAppException)
            {
                // ServiceAppExceptions pass through unchanged so their error codes reach Main; any
                // other exception becomes BD_E_999 with the original kept as inner exception.
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.BD_E_999, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.IDS_LOG_TRACEOUT);
            }
        }
        #endregion

        /// <summary>
        /// Handles exceptions from the message loop: a ServiceAppException is shown as it is, and
        /// anything else, a null exception included, is logged if present and wrapped as BD_E_999
        /// with an empty message before the popup.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ServiceAppException ex = e.Exception as ServiceAppException;
            if (ex == null)
            {
                string msg = string.Empty;
                if (e.Exception != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Exception.ToString());
                    msg = e.Exception.Message;
                }

                ex = new ServiceAppException(Errorlevel.ERROR, ErrorCode.BD_E_999, msg, e.Exception);
            }

            ShowCallStaffPopUp(ex);
        }
        /// <summary>
        /// Fills the container with controller instances; it needs BootController from Main,
        /// because AnalizeCommandLineArgs writes into BootData.
        /// </summary>
        private static void CreateControllerInstance(ControllerContainer container)
        {
            container.ConfigController = new YAConfigController();
            container.AccountingController = new TalraLix.Controller.AccountingController();
            container.AnimationController = new AnimationController();

            string imageOrder = string.Empty;
            string defaultTemplate = string.Empty;
            container.BootController.AnalizeCommandLineArgs(Environment.GetCommandLineArgs(),
                ServiceData.GetInstance().CommonData.BootData,
                out imageOrder,
                out defaultTemplate);

            imageOrder = "H_A5_D_P"; // スケルトンのみ対応
            defaultTemplate = "Standard"; // スケルトンのみ対応

            // ProductID and CategoryID take the fixed values; CategoryID later selects the
            // templates IntializeApplication reads.
            ServiceData.GetInstance().ProductID = imageOrder;
            ServiceData.GetInstance().CategoryID = defaultTemplate;

            container.ImageController = new ImageController4Net();
            container.PhotoBookController = new PhotoBookController();
            container.SoundController = new SoundController();
            container.TemplateController = new TemplateController4Net();
            container.PriceController = new PriceController4Net();
            container.TextController = new TextController4NetGlobal();
            container.StampController = new StampController();
            container.DesignPartsController = new DesignPartsController();

            container.SoundController = new SoundController();

            container.IntermediateController = new IntermediateController();
            container.CryptedImageController = new CryptedImageController();
            // The crypted image controller gets its key file controller straight after creation.
            container.CryptedImageController.KeyFileController = new LocalTemplateKeyFileController();

            container.FileListController = new LocalFolderController();
            container.PersonController = new PersonController4Net();

            // 海外版対応機能追加によるコントローラ
            container.OrderController = new OrderController4NetGlobal();
            container.OrderIFController = new OrderIFController();

            // Taken from the thumbnail settings' broken-image path.
            container.PhotoBookController.MissingImagePath = CandidateThumbnailSetting.Default.icon_Broken_ImagePath;

            container.UploadController = new ServiceApp.Common.Controller.UploadController();

            container.MarketLogController = new ServiceApp.Common.Controller.MarketLogController();

            container.StorageCommController = new ServiceApp.Common.Controller.StorageCommController();

            container.iPhoneLocalController = new YearAlbum.Controller.iPhoneLocalController();
        }

        /// <summary>
        /// Logs the message, the inner message if any, and one stack trace, its own or else the
        /// inner one, then asks the current page screen to show the popup for the error code; if
        /// the current screen is not a PageScreenBase, only the log entries remain.
        /// </summary>
        private static void ShowCallStaffPopUp(ServiceAppException gtkException)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Error, gtkException.Message);
            if (gtkException.InnerException != null)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, gtkException.InnerException.Message);
            }
            if (!string.IsNullOrEmpty(gtkException.StackTrace))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, gtkException.StackTrace);
            }
            else
                if (gtkException.InnerException != null && !string.IsNullOrEmpty(gtkException.InnerException.StackTrace))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, gtkException.InnerException.StackTrace);
                }

            PageScreenBase screen = MainForm.GetInstance().CurPageScreen as PageScreenBase;
            if (screen != null)
            {
                screen.ShowCallStaffPopUp(gtkException.ErrorCode);
            }
        }

        /// <summary>
        /// Builds StartupPath\&lt;exe name&gt;\&lt;LanguageID&gt;\StringTable.xml, with the exe
        /// name taken from the executing assembly's CodeBase without its extension; for example
        /// LanguageID en and assembly YearAlbum.exe give YearAlbum\en\StringTable.xml under the
        /// startup folder.
        /// </summary>
        private static void CreateStringTableInstance(ServiceData serviceData)
        {
            string exeDir = Application.StartupPath;
            string exeName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);

            var stringTablePath = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(exeDir, exeName),
                serviceData.CommonData.BootData.LanguageID), STRING_TALBE_FILENAME);

            StringTable.CreateInstance(stringTablePath);
        }

        /// <summary>
        /// Returns the collected system information, or null when a SystemInformationException is
        /// thrown; other exception types are not caught here and reach Main's outer catch.
        /// </summary>
        private static ServiceApplication.SystemInformation.SystemInformation GetSystemInfo()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.IDS_LOG_TRACEIN);
            ServiceApplication.SystemInformation.SystemInformationController _SystemInfoController = null;
            ServiceApplication.SystemInformation.SystemInformation _SystemInfo = null;
            try
            {
                // 情報の取得
                _SystemInfo = new ServiceApplication.SystemInformation.SystemInformation();
                _SystemInfoController = new ServiceApplication.SystemInformation.SystemInformationController();
                _SystemInfoController.Initialize(LogWriterCS.Instance);
                _SystemInfoController.GetInformation(_SystemInfo);
            }
            catch (ServiceApplication.SystemInformation.SystemInformationException ex)
            {
                string msg = "GetSystemInfo [SystemInfo == null] error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                // 保持情報なしで処理続行
                _SystemInfo = null;
            }
            finally
            {
                // The controller is uninitialized whenever it was created, even after a failure.
                if (_SystemInfoController != null)
                    _SystemInfoController.Uninitialize();

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.IDS_LOG_TRACEOUT);
            }

            return _SystemInfo;
        }

        // looging version info for each module
        private static void WriteModuleVer()
        {
            // ComposeEngine and ServiceAppClassLib are read without an existence check, so a
            // missing file makes GetVersionInfo throw FileNotFoundException out of MainInit; the
            // modules below are checked first and a missing one is only logged as an error.
            string path = Path.Combine(Application.StartupPath, COMPOSE_ENGINE_FILENAME);
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(path);
            LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("ComposeEngine version:{0}", fvi.FileVersion));

            path = Path.Combine(Application.StartupPath, SERVICEAPP_CLASSLIB_FILENAME);
            fvi = FileVersionInfo.GetVersionInfo(path);
            LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("ServiceAppClassLib version:{0}", fvi.FileVersion));

            path = Path.Combine(Application.StartupPath, SCHEMA_CLASSES_FILENAME);
            if (File.Exists(path))
            {
                fvi = FileVersionInfo.GetVersionInfo(path);
                LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("SchemaClasses version:{0}", fvi.FileVersion));
            }
            else
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, String.Format("SchemaClasses does not exist [{0}]",path));
            }

            path = Path.Combine(Application.StartupPath, PGWBRDAPP_FILENAME);
            if (File.Exists(path))
            {
                fvi = FileVersionInfo.GetVersionInfo(path);
                LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("PGWBrdApp version:{0}", fvi.FileVersion));
            }
            else
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, String.Format("PGWBrdApp does not exist [{0}]", path));
            }

            path = Path.Combine(Application.StartupPath, VUPCOMM_FILENAME);
            if (File.Exists(path))
            {
                fvi = FileVersionInfo.GetVersionInfo(path);
                LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("VupComm version:{0}", fvi.FileVersion));
            }
            else
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, String.Format("VupComm does not exist [{0}]", path));
            }

            // The SDK-C module is looked up in its own subfolder of the startup folder.
            path = Path.Combine(Path.Combine(Application.StartupPath, "SDK-C"), "ffaipbp.dll");
            if (File.Exists(path))
            {
                fvi = FileVersionInfo.GetVersionInfo(path);
                LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("SDK-C version:{0}", fvi.FileVersion));
            }
            else
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, String.Format("SDK-C does not exist [{0}]", path));
            }
        }
        
        // looging running info
        private static void WriteRunningInfo()
        {
            // Logs two separate facts: whether this process is in the Administrators role, and
            // whether the logged-in user is an administrator according to the batch file.
            string str = string.Empty;

            if (IsRunningAsAdministrator())
            {
                str = "administrator rights";
            }
            else
            {
                str = "common user rights";
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("YA is running with {0}.", str));

            if (IsLoginAsAdministrator())
            {
                str = "an administrator";
            }
            else
            {
                str = "a common user";
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("Current user is {0}.", str));
        }

        /// <summary>
        /// Judgment whether to execute with Administrator authority
        /// </summary>
        /// <returns></returns>
        private static bool IsRunningAsAdministrator()
        {
            // IsInRole checks the current process token, so under UAC an administrator account
            // running without elevation reports false here.
            System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Judgment whether or currently logged in as the administrator
        /// </summary>
        /// <returns></returns>
        private static bool IsLoginAsAdministrator()
        {
            using ( Process p = new Process() )
            {
                // Runs StartupPath\Bat\IsAdministrator.bat without the shell and without a window;
                // WaitForExit blocks until it ends.
                p.StartInfo.FileName = Path.Combine(Application.StartupPath + "\\Bat", ISADMINISTRATORBAT_FILENAME);
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                bool isStart = false;
                try
                {

                    // Startup batch commands
                    isStart = p.Start();
                    p.WaitForExit();
                    
                }
                catch
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "Failed to check if login as an administrator.");
                    // A failure to start the batch file or to wait for it counts as not
                    // administrator.
                    return false;
                }

                if (isStart == false)
                {
                    return false;
                }

                // Exit code 0 from the batch file means not administrator; any other code means
                // administrator.
                if (p.ExitCode == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
