/*
 * Starts the application: it moves the working directory to the install folder and refuses a
 * second running copy through a named global mutex. It then registers the controllers, loads the
 * language and string table, runs the rest of the setup inside a WaitCircle, and opens MainForm.
 * The setup lambda executes on a worker thread while Main blocks in WaitCircle.Execute, so
 * isLatest, which the lambda sets, is read only after Execute returns, and any exception the
 * lambda throws surfaces here. Failures of any type end in ShowCallStaffPopUp, which logs them and
 * shows a popup on the current page. The finally block tears down in a fixed order whichever path
 * ended Main.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using AlroBex.Utility;
using TorneBex.Model;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Controller;
using TorneBex.View;
using TorneBex.Controller;
using ServiceApp.YAHomePC.Controller;
using AlroBex.Core;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace TorneBex
{
    /// <summary>
    /// Holds only static startup, error-reporting and shutdown code; ShowCallStaffPopUp is internal
    /// so other code in the assembly can reuse the same log-and-popup path.
    /// </summary>
    static class Program
    {
        #region constant field
        private const string LOG_START = "Application Start";
        private const string LOG_QUIT = "Application Quit";

        /// <summary>
        /// The Global\ prefix puts the mutex in the machine-wide kernel namespace, so a copy
        /// running in another user session also counts as already running.
        /// </summary>
        private const string MutexName_ThisApplication = @"Global\{EEBDFEE2-D8FE-4cf1-BBBC-7331A082660C}";
        private const string STRING_TALBE_FILENAME = "StringTable.xml";
        /// <summary>
        /// Resource folder name passed to BootController.SwitchLanguage together with the language
        /// ID.
        /// </summary>
        private const string _ResourceFolderName = "TorneBex";
        private const string ERROR_TITLE = "Smart Album";
        /// <summary>
        /// Both messages are shown with a plain MessageBox because they can appear before the
        /// string table exists: ERROR_MSG1 when the mutex is already held, ERROR_MSG2 when
        /// SwitchLanguage fails.
        /// </summary>
        private const string ERROR_MSG1 = "This application is already running.\nExit running applications and launch again.";
        private const string ERROR_MSG2 = "Failed to get languageID from registry.\nThis problem may be resolved by reinstalling the application.";
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Declared before the try so the finally block can release the mutex and clear the
            // helpers whichever path ends Main; wasGot stays false unless this process created and
            // owns the mutex.
            Mutex mutex = null;
            bool wasGot = false;
            // Assigned inside preparingAction; every normal completion of the lambda assigns it,
            // so it stays false only when IsLatestVersion returns false.
            bool isLatest = false;
            string originalCurrentDirectory = string.Empty;
            System.Action preparingAction = null;
            WaitCircle waitCircle = null;
            ServiceApp.Common.Controller.VupHelper vup = new VupHelper();

            try
            {
                // カレントディレクトリをインストールディレクトリに変更する
                originalCurrentDirectory = ProcessUtility.SetCurrentDirectoryAtInstallFolder();
                // Attached before any form exists, so exceptions raised on the UI thread while
                // MainForm runs go to Application_ThreadException.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // Set before the duplicate-launch check, so the early returns below leave the
                // process with this exit code unless something later assigns it.
                Environment.ExitCode = 4;

                // 多重起動チェック
                mutex = new Mutex(true, MutexName_ThisApplication, out wasGot);
                // Another process already holds the mutex: the message is shown and Main returns,
                // and finally closes the handle without ReleaseMutex because wasGot is false.
                if (false == wasGot)
                {
                    MessageBox.Show(ERROR_MSG1, ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                GhostWindowUtility.DisableGhosting();

                // コントローラの生成とインスタンス保持
                ServiceAppClassLib.Initialize();
                // ServiceData receives the CommonData singleton first; CreateControllerInstance
                // must then run before SwitchLanguage, which casts and uses ConfigController and
                // BootController from the container.
                ServiceData serviceData = ServiceData.GetInstance();
                serviceData.CommonData = CommonData.GetInstance();
                CreateControllerInstance(ControllerContainer.Instance());

                // 言語設定
                bool switchResult = SwitchLanguage(serviceData);
                if (!switchResult)
                {
                    MessageBox.Show(ERROR_MSG2, ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                try
                {
                    if (preparingAction == null)
                    {
                        // Runs on a thread-pool thread inside WaitCircle.Execute while the wait
                        // form animates on its own thread; isLatest and vup are captured by the
                        // closure and read by Main after Execute returns.
                        preparingAction = () =>
                        {
                            #region Config読み込み
                            // ログのシングルトンを初期化する
                            LogWriterCS.Instance.Initialize();
                            LogWriterCS.Instance.WriteLog(LogLevel.KARTE, LOG_START);

                            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                            LogWriterCS.Instance.WriteLog(LogLevel.KARTE, string.Format("product version:{0}", ver.ProductVersion));
                            LogWriterCS.Instance.WriteLog(LogLevel.KARTE, string.Format("file version:{0}", ver.FileVersion));

                            // 引数のログ
                            LogWriterCS.Instance.WriteLog(LogLevel.KARTE, string.Join(",", Environment.GetCommandLineArgs()));

                            // 設定ファイル(TorneBex_N.exe.config)の読み込み
                            YAConfig config = ServiceData.GetInstance().Config;

                            #endregion

                            ServiceData.GetInstance().Initialize();
                            CommonData commonDataObj = CommonData.GetInstance();
                            ControllerContainer.Instance().ConfigController.Initialize(commonDataObj);
                            // OrderingFacade is initialized here, before the auto-login below
                            // calls OrderingFacade.Login.
                            OrderingFacade.Instance.Initialize();
                            ControllerContainer.Instance().OrderIFController.Initialize(commonDataObj);
                            try
                            {
                                // A failure here is logged as a warning and setup continues.
                                SSOModerator.Instance.PrepareIfNeed();
                            }
                            catch (Exception ex)
                            {
                                // ユーザー名とパスワードの保存に失敗したとき
                                LogWriterCS.Instance.WriteLog(LogLevel.WARNING,
                                    string.Format("Failed PrepareIfNeed. Exception:{0}",
                                        ex.ToString()));
                            }

                            // Orderingシステムとのスプール連携のためのフォルダ指定
                            String installFolderPath
                                = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                            // The spool folder is always the Spool subfolder of the entry
                            // assembly's folder, for example <install>\Spool.
                            CommonData.GetInstance().Config.OrderSpoolPath
                                = System.IO.Path.Combine(installFolderPath, "Spool");

                            YACoordinateController.Instance.Initialize();

                            // 音声ファイルのファイル構造を整理する
                            ControllerContainer.Instance().SoundController.InitializeSound(SoundType.SYS_DEF_SOUND, null, false);

                            // A failed auto-login is only logged as a warning, so setup still
                            // completes and the version check still runs.
                            if (CommonData.GetInstance().MyPhotoBox.IsAutoLogin)
                            {
                                try
                                {
                                    OrderingFacade.Instance.Login();
                                }
                                catch (Exception ex)
                                {
                                    LogWriterCS.Instance.WriteLog(LogLevel.WARNING,
                                        string.Format("Failed login. Exception:{0}",
                                            ex.ToString()));
                                }
                            }
                            Application.SetCompatibleTextRenderingDefault(false);
                            string verion = config.Web_Installer_Version;
                            if (string.IsNullOrEmpty(verion))
                            {
                                //コンフィグに設定がない場合は常に最新扱い
                                isLatest = true;
                            }
                            else
                            {
                                // Proxy settings come from CommonData; BridgeAppPath is combined
                                // with the startup folder, so a relative config value becomes
                                // <startup>\<value>, while an absolute one is kept as is by
                                // Path.Combine.
                                vup.ProxyUse = serviceData.CommonData.Proxy.Use;
                                vup.ProxyAddress = serviceData.CommonData.Proxy.Address;
                                vup.ProxyPort = (ushort)serviceData.CommonData.Proxy.Port;
                                vup.SoftwareId = config.Web_Installer_SoftwareId;
                                vup.Version = verion;
                                vup.ClientId = config.Web_Installer_ClientId;
                                vup.BridgeAppPath = Path.Combine(Application.StartupPath, config.BridgeAppPath);
                                // 最新バージョンチェックを行う
                                // 通信エラー等の場合はチェックは合格とする
                                try
                                {
                                    isLatest = vup.IsLatestVersion();
                                }
                                catch (Exception e)
                                {
                                    isLatest = true;
                                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                                }

                            }
                        };
                    }

                    // 各種初期化処理の実行
                    waitCircle = new WaitCircle(preparingAction);
                    // Blocks until the lambda finishes; an exception thrown by the lambda, or the
                    // failure of the wait form to start, is rethrown here.
                    waitCircle.Execute(null);

                    // An older version was reported: any popup result other than No starts
                    // UpdateSoftware, and Main returns in both cases without ever running
                    // MainForm.
                    if (isLatest == false)
                    {
                        using (TorneBex.View.Popup0001 popup0001 = new Popup0001())
                        {
                            if (popup0001.ShowDialog() != DialogResult.No)
                            {
                                vup.UpdateSoftware();
                            }
                        }
                        return;
                    }
                    else if (null != vup)
                    {
                        vup.Dispose();
                    }
                }
                catch (ServiceAppException gtkException)
                {
                    // The popup path needs the string table and logger, so both are rebuilt if no
                    // table instance exists.
                    if (null == StringTable.GetInstance())
                    {
                        CreateStringTableInstance(serviceData);

                        // ログのシングルトンを初期化する
                        LogWriterCS.Instance.Initialize();
                    }
                    ShowCallStaffPopUp(gtkException);
                    return;
                }

                // Runs the message loop on this STA thread until MainForm closes; the finally
                // block runs afterwards.
                Application.Run(MainForm.GetInstance());
            }
            catch (Exception e)
            {
                // Catches everything the inner catch does not, including exceptions from
                // Application.Run and any ServiceAppException raised before the inner try, which
                // is wrapped again with level and code -1, the same wrapping
                // Application_ThreadException uses.
                string msg = "Program Error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());

                if (null == StringTable.GetInstance())
                {
                    CreateStringTableInstance(ServiceData.GetInstance());

                    // ログのシングルトンを初期化する
                    LogWriterCS.Instance.Initialize();
                }
                ShowCallStaffPopUp(new ServiceAppException((Errorlevel)(-1), (ErrorCode)(-1), msg, e));
                return;
            }
            finally
            {
                // 終了処理
                var serviceDataObj = ServiceData.GetInstance();
                if (mutex != null)
                {
                    // ReleaseMutex is called only when this process owns the mutex, since
                    // releasing an unowned mutex throws ApplicationException; Close runs in both
                    // cases.
                    if (wasGot)
                    {
                        mutex.ReleaseMutex();
                    }
                    mutex.Close();
                    mutex = null;
                }
                if (preparingAction != null)
                {
                    preparingAction = null;
                }
                if (waitCircle != null)
                {
                    waitCircle = null;
                }

                // 表示/発注前処理中画面で設定されたpage情報をクリア
                if (null != ControllerContainer.Instance().PhotoBookController)
                {
                    ControllerContainer.Instance().PhotoBookController.CleanUp();
                }

                if (null != ControllerContainer.Instance().PersonController)
                {
                    ControllerContainer.Instance().PersonController.CleanUp();
                }

                // The singletons are deleted only after the controller cleanups that reach them
                // through ControllerContainer.
                ControllerContainer.DeleteInstance(); 
                StringTable.DeleteInstance();
                ServiceData.DeleteInstance();

                // カレントディレクトリを戻す
                Directory.SetCurrentDirectory(originalCurrentDirectory);

                YACoordinateController.Instance.CleanUp();

                // tempフォルダを削除
                if (Directory.Exists(serviceDataObj.Config.TempFoldr))
                {
                    // Deleted recursively, contents included.
                    Directory.Delete(serviceDataObj.Config.TempFoldr, true);
                }
                // Written last, after all singleton deletion; the logger itself is not deleted
                // here.
                LogWriterCS.Instance.WriteLog(LogLevel.KARTE, LOG_QUIT);
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
        }

        /// <summary>
        /// アプリケーションエラーハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Non-ServiceApp exceptions are logged in full and wrapped with level and code -1 so
            // ShowCallStaffPopUp always receives one type; a null Exception gives an empty message
            // and a null inner exception.
            ServiceAppException phomAppException = e.Exception as ServiceAppException;
            if (phomAppException == null)
            {
                string innerMessage = string.Empty;
                if (e.Exception != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Exception.ToString());
                    innerMessage = e.Exception.Message;
                }

                phomAppException = new ServiceAppException((Errorlevel)(-1), (ErrorCode)(-1), innerMessage, e.Exception);
            }

            ShowCallStaffPopUp(phomAppException);
        }

        private static void CreateControllerInstance(ControllerContainer container)
        {
            // Assigns the four controllers Main and SwitchLanguage use; SwitchLanguage casts
            // ConfigController to YAConfigController, so any other type there makes SwitchLanguage
            // return false through its catch.
            container.ConfigController = new YAConfigController();
            container.BootController = new BootController4Net();
            container.SoundController = new SoundController();
            container.OrderIFController = new OrderIFController();
        }

        /// <summary>
        /// 言語の切り替え
        /// </summary>
        /// <returns></returns>
        private static bool SwitchLanguage(ServiceData serviceData)
        {
            // 言語を切り替える
            // レジストリから言語コードを获得する
            try
            {
                string languageID = null;
                YAConfigController configCtrl = (YAConfigController)ControllerContainer.Instance().ConfigController;
                // Returns false without touching BootData when ReadLanguageID reports failure; any
                // exception in the steps below also yields false, which Main reports with
                // ERROR_MSG2.
                bool readResult = configCtrl.ReadLanguageID(out languageID);
                if (!readResult)
                {
                    return false;
                }
                // Must be stored before CreateStringTableInstance, which builds the table path
                // from BootData.LanguageID.
                CommonData.GetInstance().BootData.LanguageID = languageID;

                ControllerContainer.Instance().BootController.SwitchLanguage(
                    ProcessUtility.GetProcessConfigFileName(),
                    languageID,
                    _ResourceFolderName);

                CreateStringTableInstance(serviceData);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs the message, the inner message, and one stack trace: the outer one when present,
        /// otherwise the inner one. The popup appears only when MainForm's current page is a
        /// PageScreenBase; otherwise the error is only logged.
        /// </summary>
        internal static void ShowCallStaffPopUp(ServiceAppException gtkException)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.ERROR, gtkException.Message);
            if (gtkException.InnerException != null)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, gtkException.InnerException.Message);
            }
            if (!string.IsNullOrEmpty(gtkException.StackTrace))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, gtkException.StackTrace);
            }
            else if (gtkException.InnerException != null && !string.IsNullOrEmpty(gtkException.InnerException.StackTrace))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, gtkException.InnerException.StackTrace);
            }

            PageScreenBase CurPageScreen = MainForm.GetInstance().CurPageScreen as PageScreenBase;
            if (CurPageScreen != null)
            {
                CurPageScreen.ShowCallStaffPopUp(gtkException.ErrorCode);
            }
        }

        private static void CreateStringTableInstance(ServiceData serviceData)
        {
            // 言語設定
            string applicationPath = System.Windows.Forms.Application.StartupPath;
            // CodeBase is a file URI; GetFileNameWithoutExtension takes its last segment, giving
            // the assembly file name without its extension.
            string programName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);

            // For TorneBex_N.exe this gives
            // <StartupPath>\TorneBex_N\<LanguageID>\StringTable.xml.
            string fileName = System.IO.Path.Combine(
                                  System.IO.Path.Combine(
                                      System.IO.Path.Combine(applicationPath, programName),
                                          serviceData.CommonData.BootData.LanguageID),
                                              STRING_TALBE_FILENAME);
            StringTable.CreateInstance(fileName);
        }

    }
}
