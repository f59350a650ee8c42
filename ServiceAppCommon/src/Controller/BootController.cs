/*
 * Startup arguments, INI boot files, a price table XML and the registry are turned into the fields
 * of a shared BootData object. AnalizeCommandLineArgs reads arguments by position and hands an
 * .ini boot file to LoadBootParamFile, which reads keys through ReadIniString and may overwrite
 * the boot mode and file path already set. SetStartUpParam checks a fixed five-argument form and
 * writes its values into the CommonData singleton, showing a message box when a check fails.
 * SetLanguageFromXML takes a language ID from the price table or the registry and stores it in
 * CommonData in its finally block. SwitchLanguage rewrites configSource attributes of the config
 * file beside this assembly through CheckElements and ReplaceConfigSource.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Principal;
using System.Reflection;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 起動コントローラクラスです。
    /// </summary>
    public class BootController
    {
        #region パブリック列挙型
        /// <summary>
        /// 現在言語IDの結果
        /// </summary>
        public enum SetLanguageResultCode : int
        {
            /// <summary>
            /// SetLanguageFromXML returns Normal when the price table held the ID, Default when the
            /// registry did, Error when the table had no ID or an exception was caught, and
            /// RegistryError when neither source was available.
            /// </summary>
            Normal = 0,
            Default = 1,
            Error = 2,
            RegistryError = 3,
            /// <summary>
            /// Each Get name is an alias with the same numeric value as one of the four members
            /// above, so a comparison with either name gives the same result.
            /// </summary>
            GetOkNormal = Normal, GetOkLanguageIDNull = Default, GetFailedDefault = Error, GetFailed = RegistryError
        }
        #endregion

        #region 定数定義
        // 画像ファイル一覧XML
        private const string IMAGE_INFORMATION_FILE_EXTENSION = ".xml";
        // 起動パラメータファイル
        private const string BOOT_PARAMETER_FILE_EXTENSION = ".ini";
        // 注文情報ファイル
        private const string ORDER_INFORMATION_FILE_EXTENSION = ".ini";
        // 起動パラメータキー
        public const string SECTION_BOOTPARAM = "BootParam";
        /// <summary>
        /// Key names looked up in the BootParam section by LoadBootParamFile; ReadIniString passes
        /// an empty string as the default value for each lookup.
        /// </summary>
        private const string KEY_BOOT_MODE = "BootMode";
        private const string KEY_SERVICE_NAME = "ServiceName";
        private const string KEY_ORDER_NAME = "OrderName";
        public const string KEY_XML_FILE_PATH = "XMLFilePath";
        private const string KEY_ORDER_FOLDER_PATH = "OrderFolder";
        private const string KEY_ORDER_FILE_PATH = "OrderFilePath";
        // 起動モード文字列
        private const string BOOT_MODE_STRING_NONE = "NONE";
        /// <summary>
        /// These are matched by an exact, case-sensitive switch in LoadBootParamFile, so a value
        /// such as "resume" falls to its default branch and throws.
        /// </summary>
        private const string BOOT_MODE_STRING_RESUME = "RESUME";
        private const string BOOT_MODE_STRING_REORDER = "REORDER";
        // コマンドライン引数文字列
        private const string BOOT_OPTION = "/OPTION:";
        private const string BOOT_CATEGORY = "/CATEGORY:";
        /// <summary>
        /// Converted to a char array for Split, so each character of this string acts as a
        /// separator.
        /// </summary>
        private const string CATEGORY_SPLIT_STRING = "|";
        // 商品未登録エラーコード
        private const string NO_TEMPLATE_ERROR_CODE = "ERR001";
        /// <summary>言語ファイルのパス情報</summary>
        private string DefaultLanguagePath
        {
            get
            {
                // Reads the retailer record on every access to build the registry key for the
                // default language.
                ServiceApp.YAHomePC.Controller.RetailerInfoController rictrl = new ServiceApp.YAHomePC.Controller.RetailerInfoController();
                ServiceApp.YAHomePC.Data.RetailerInfo rInfo = rictrl.ReadRetailer();
                // For a retailer ID of R1 this gives SOFTWARE\R1\YearAlbum\DefaultLanguage, the
                // HKEY_LOCAL_MACHINE key SetLanguageFromXML reads when no price table exists.
                return "SOFTWARE\\" + rInfo.RetailerID + "\\YearAlbum\\DefaultLanguage";
            }
        }
        // 写り込み防止
        private const string SUSPEND_PRINT_KEY = @"Software\DRAVONOR\SI-PC\ServiceApplication\YearAlbum\SystemCommon\UserSelf";
        private const string SUSPNEDPRINT_NAME = "SuspendPrint";
        // 言語情報
        private const string READDATA_LANGUAGE_KEY = "SOFTWARE\\DRAVONOR\\YearAlbum\\DefaultLanguage";
        /// <summary>
        /// Registry value name read as a DWord, and the absolute XPath of the language ID inside
        /// the price table XML.
        /// </summary>
        private const string READDATA_LANGUAGE_NAME = "Id";
        private const string GET_LANGUAGEID_XPATH = "/OrderConditionInfo/General/LanguageID";



        #endregion

        #region パブリックメソッド
        /// <summary>
        /// コマンドラインの引数を解析し、起動データを生成します。
        /// </summary>
        public virtual void AnalizeCommandLineArgs(string[] commandLineArgs, BootData bootData, out string productID,out string categoryID)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);

                // The out values are set first so that every normal return assigns them, even when
                // no category argument is given.
                productID = string.Empty;
                categoryID = string.Empty;

                // BootData must be a class, since its properties are assigned through CommonData's
                // property, so this is the same object as bootData, and values LoadBootParamFile
                // writes to bootData are seen here.
                BootData baseBootData = bootData;

                // Index 0 is skipped; arguments are read positionally from 1 onward, each optional
                // one advancing the index only when it matches.
                int index = 1;
                // At least two entries are needed; otherwise the CommandLineArg error below is
                // thrown and passes unchanged through the ServiceAppException catch. Example: app,
                // C:\x\boot.ini, /SELF, ja, /OPTION:A, /CATEGORY:P1|C1|B1 loads boot.ini, applies
                // /SELF, sets LanguageID ja, ProductType A, and returns P1 and C1 with BindingType
                // B1.
                if (commandLineArgs.Length > index)
                {
                    // 起動パラメータファイル
                    baseBootData.BootFilePath = commandLineArgs[index++];
                    // An empty first argument skips file handling, but the later arguments are
                    // still parsed.
                    if (!String.IsNullOrEmpty(baseBootData.BootFilePath))
                    {
                    

                        // １．画像編集クライアント起動（起動画像一覧情報のファイルパスが渡ってくる）
                        // ２．フォーム写真アプリ起動（起動パラメータファイルを渡す。）
                        // ３．注文確認アプリ起動（店員操作引継ぎ待ち受け状態時の起動。画像編集アプリからの情報引渡しを行う。）
                        // ４．アプリ異常終了リカバリー起動（起動パラメータファイルーにリカバリーフラグが立っている状態）
                        // ５．注文データ再編集（起動パラメータファイルーに再編集フラグが立っている状態）
                        switch (Path.GetExtension(baseBootData.BootFilePath))
                        {
                            // An .xml argument is an image list from the image editing client, so
                            // staff operation starts directly.
                            case IMAGE_INFORMATION_FILE_EXTENSION:
                                {
                                    baseBootData.ServiceBootMode = BootData.BootMode.StaffOperation;
                                }
                                break;
                            // The boot and order file extensions are both ".ini", so only the boot
                            // constant can appear here; a duplicate case label would not compile.
                            case BOOT_PARAMETER_FILE_EXTENSION:
                                {
                                    // The INI file sets the boot mode and replaces BootFilePath
                                    // with its XMLFilePath value, so the path given on the command
                                    // line is not kept.
                                    LoadBootParamFile(baseBootData.BootFilePath, bootData);
                                }
                                break;
                            // Any other extension, including an upper-case ".XML" or ".INI",
                            // leaves the boot mode unchanged, because the switch compares exact
                            // strings.
                            default: break;
                        }
                    }

                    // Every argument after the boot file is optional; each check reads the current
                    // index and advances it only on a match.
                    if (commandLineArgs.Length > index)
                    {
                        // セルフ区分
                        if (String.Compare(commandLineArgs[index], "/SELF", true) == 0)
                        {
                            // 店員操作引継ぎ待ち受け状態時の起動でない場合(通常のセルフ起動時)は店員操作へ遷移。
                            // 店員操作引継ぎ待ち受け状態時の起動時(OrderStartMode.None)は店員引継ぎ起動状態に遷移。
                            if (baseBootData.ServiceBootMode == BootData.BootMode.StaffOperation)
                            {
                                // /SELF is matched case-insensitively; StaffOperation, whether
                                // from an .xml argument or a NONE boot mode, becomes
                                // ContinueOrder.
                                baseBootData.ServiceBootMode = BootData.BootMode.ContinueOrder;
                            }
                            else
                            {
                                // Any other mode, including Resume or Reorder read from the boot
                                // file, is replaced by Self.
                                baseBootData.ServiceBootMode = BootData.BootMode.Self;
                            }
                            index++;
                        }

                        if (commandLineArgs.Length > index)
                        {
                            // Any non-empty argument not starting with '/' is taken as the
                            // language ID. An empty argument is neither taken nor skipped, so the
                            // option and category checks then see that same empty argument and
                            // both fail.
                            string languageIDArg = commandLineArgs[index];
                            //言語情報
                            if (!string.IsNullOrEmpty(languageIDArg) && languageIDArg[0] != '/')
                            {
                                baseBootData.LanguageID = languageIDArg;
                                index++;
                            }
                            //商品タイプ
                            if (commandLineArgs.Length > index && commandLineArgs[index].Contains(BOOT_OPTION))
                            {
                                // The remaining text becomes the product type; for /OPTION:A that
                                // is A.
                                baseBootData.ProductType = commandLineArgs[index].Replace(BOOT_OPTION, string.Empty);
                                index++;
                            }
                        }
                        //商品カテゴリ
                        if (commandLineArgs.Length > index)
                        {
                            // If this argument lacks the /CATEGORY: prefix it is ignored, and no
                            // later argument is examined.
                            string productCategoryArg = commandLineArgs[index];
                            if (!string.IsNullOrEmpty(productCategoryArg) && productCategoryArg.Contains(BOOT_CATEGORY))
                            {
                                // Expects "productID|categoryID|bindingType"; fewer than three
                                // parts throws and is reported as an argument error.
                                string[] categoryArray = productCategoryArg.Replace(BOOT_CATEGORY, string.Empty).Split(CATEGORY_SPLIT_STRING.ToCharArray());
                                // For /CATEGORY:P1|C1|B1 the parts are P1, C1 and B1; parts beyond
                                // the third are ignored, and /CATEGORY:P1|C1 fails on index 2.
                                productID = categoryArray[0];
                                categoryID = categoryArray[1];
                                baseBootData.BindingType = categoryArray[2];
                                //エラーチェック
                                CheckErrorCommandLineArgs(baseBootData, productID, categoryID);
                                index++;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when only the program entry, or nothing, is present.
                    throw new ServiceAppException(Errorlevel.Fatal,
                        ErrorCode.CommandLineArg, 
                        "When starting, the argument is not correctly set. ");

                }
            }
            catch (ServiceAppException)
            {
                // ServiceAppExceptions keep their level and code; other exceptions are turned into
                // a generic error below.
                throw;
            }
            catch (System.Exception ex)
            {
                // The full exception text is logged and the new exception carries no inner
                // exception, so the log is the only record of the cause.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_ABEND, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal,
                    ErrorCode.Argument, 
                    "AnalizeCommandLineArgs error.");
            }
            finally
            {
                // The exit entry is logged on every path, including thrown exceptions.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
        }
        
        /// <summary>
        /// 起動ファイルをロードします。
        /// </summary>
        private void LoadBootParamFile(string filePath, BootData bootData)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
                // A missing boot parameter file is not an error here and leaves the boot data
                // untouched.
                if (File.Exists(filePath))
                {
                    string result = string.Empty;

                    // 起動モード
                    result = ReadIniString(filePath, SECTION_BOOTPARAM, KEY_BOOT_MODE);
                    // The NoData exception from the default branch is caught by this method's own
                    // catch and rethrown as an Argument error, so callers never see NoData.
                    switch (result)
                    {
                        // 起動モードの設定要求がない場合
                        case BOOT_MODE_STRING_NONE:
                            bootData.ServiceBootMode = BootData.BootMode.StaffOperation;
                            break;
                        // リカバリー起動要求の場合
                        case BOOT_MODE_STRING_RESUME:
                            bootData.ServiceBootMode = BootData.BootMode.Resume;
                            break;
                        // 再編集起動要求の場合
                        case BOOT_MODE_STRING_REORDER:
                            bootData.ServiceBootMode = BootData.BootMode.Reorder;
                            break;
                        // 未知の要求の場合
                        default:
                            throw new ServiceAppException(Errorlevel.Fatal,
                                ErrorCode.NoData,
                                string.Format("error boot param file.result={0}", result));
                    }
                    // 起動ファイルパス情報
                    bootData.BootFilePath = ReadIniString(filePath, SECTION_BOOTPARAM, KEY_XML_FILE_PATH);
                    // The folder and file paths are stored as read, with no existence check.
                    bootData.OrderFolderPath = ReadIniString(filePath, SECTION_BOOTPARAM, KEY_ORDER_FOLDER_PATH);
                    bootData.OrderFilePath = ReadIniString(filePath, SECTION_BOOTPARAM, KEY_ORDER_FILE_PATH);
                }
            }
            catch(System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_ABEND, ex.ToString());
                // Errors from ReadIniString, already wrapped once, are wrapped again here with
                // this method's message.
                throw new ServiceAppException(Errorlevel.Fatal,
                    ErrorCode.Argument, 
                    "LoadBootParamFile error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
        }

        /// <summary>
        /// IniファイルからStringの値を取り出す
        /// </summary>
        private string ReadIniString(string filePath, string sectionName, string keyName)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
                string ret = string.Empty;
                // The empty string is the default value, and the wrapper's result is not checked,
                // so ret is returned however the wrapper leaves it.
                AlroBex.Core.IniFileController.ReadPrivateProfileString(
                    sectionName,
                    keyName,
                   string.Empty,   //既定値ブランク
                   ref ret,
                    filePath);
                return ret;
            }
            catch(System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_ABEND, ex.ToString());
                // Any failure in the wrapper becomes a fatal Argument error for the caller.
                throw new ServiceAppException(Errorlevel.Fatal,
                    ErrorCode.Argument,
                        "ReadIniString error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }  
          
        }


        //エラーチェック
        private void CheckErrorCommandLineArgs(BootData bootData, string productID, string categoryID)
        {

            // Only when all three parts equal ERR001, as in /CATEGORY:ERR001|ERR001|ERR001, is the
            // Template error raised; if any one part differs, the check passes.
            if (productID == NO_TEMPLATE_ERROR_CODE && categoryID == NO_TEMPLATE_ERROR_CODE && bootData.BindingType == NO_TEMPLATE_ERROR_CODE)
            {
                throw new ServiceAppException(Errorlevel.Fatal,
                    ErrorCode.Template);
            }
        }

        /// <summary>
        /// 他言語のAppConfigファイルを指定して変更する
        /// </summary>
        public void SwitchLanguage(string appConfigName, string languageID, string rootFolderName)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
                Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                string assemblyLocationFolderName = Path.GetDirectoryName(asm.Location);
                // The config file is looked up beside the assembly that contains this class, using
                // the name the caller gives.
                string filepath = Path.Combine(assemblyLocationFolderName, appConfigName);
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Disabling the resolver stops external entities and DTDs in the config from being
                // fetched.
                doc.XmlResolver = null;
                doc.Load(filepath);
                // The indexers return the first child element with each name; if either is absent,
                // root is null and the next line throws, which becomes a wrapped error.
                System.Xml.XmlNode root = doc["configuration"]["applicationSettings"];
                System.Xml.XmlNodeList childNodeList = root.ChildNodes;

                // Only direct children of applicationSettings are examined; deeper elements keep
                // their configSource values.
                CheckElements(childNodeList, languageID, rootFolderName);

                // Rewrites the application config beside the executable, so the change applies
                // from the next load of that configuration.
                doc.Save(filepath);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_ABEND, ex.ToString());
                // Unlike the other wrappers, this one keeps the original exception as the inner
                // exception.
                throw new ServiceAppException(Errorlevel.Fatal,
                    ErrorCode.Argument,
                    "SwitchLanguage error.", 
                    ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
        }

        /// <summary>
        /// Visits each direct child node and passes each of its attributes to ReplaceConfigSource.
        /// </summary>
        private void CheckElements(System.Xml.XmlNodeList nodeList, string languageID, string rootFolderName)
        {
            System.Xml.XmlNode node;
            System.Xml.XmlAttributeCollection collection;
            for (int i = 0; i < nodeList.Count; i++)
            {
                node = nodeList.Item(i);
                collection = node.Attributes;
                // Non-element nodes such as comments or whitespace return null attributes and are
                // skipped.
                if (collection != null)
                {
                    for (int ii = 0; ii < collection.Count; ii++)
                    {
                        ReplaceConfigSource(collection.Item(ii), languageID, rootFolderName);
                    }
                }
            }
        }

        /// <summary>
        /// Only an attribute named exactly configSource is changed; all other attributes are left
        /// as they are.
        /// </summary>
        private void ReplaceConfigSource(System.Xml.XmlNode attributeNode, string languageID, string rootFolderName)
        {
            if (attributeNode.Name == "configSource")
            {
                // The configSource value must already begin with a root and language prefix of the
                // same length, since that many characters are cut off and replaced; a
                // different-length language ID corrupts the path.
                string joinCode = rootFolderName + "\\\\" + languageID + "\\\\";
                string value = attributeNode.Value;
                attributeNode.Value = joinCode + value.Substring(joinCode.Length, value.Length - joinCode.Length);
            }
        }

        /// <summary>
        /// 起動パラメータチェック
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool SetStartUpParam(string[] args)
        {
            //引数用
            if (args.Length != 5)
            {
                // Exactly five entries are required: index 0 is not read, and indexes 1 to 4 hold
                // the four values, which is the 4 passed as the format argument.
                String message = String.Format(AlroBex.Core.StringTable.GetInstance().GetString(743020), 4);

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.EXCEPTION, message);

                // The user is told through a modal error box, and the caller only gets false.
                System.Windows.Forms.MessageBox.Show(message,
                    AlroBex.Core.StringTable.GetInstance().GetString(0),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            // Index 1 must be an existing file, and it becomes PriceInfoPath.
            if (!System.IO.File.Exists(args[1]))
            {
                String message = AlroBex.Core.StringTable.GetInstance().GetString(743021);

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.EXCEPTION, message);

                System.Windows.Forms.MessageBox.Show(
                    message,
                    AlroBex.Core.StringTable.GetInstance().GetString(0),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }else
                CommonData.GetInstance().BootData.PriceInfoPath = args[1];

            // Checks stop at the first failure, so a valid price path is already stored in
            // CommonData when a missing save folder then returns false.
            if (!System.IO.Directory.Exists(args[2]))
            {
                String message = AlroBex.Core.StringTable.GetInstance().GetString(743022);
                
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.EXCEPTION, message);

                System.Windows.Forms.MessageBox.Show(message,
                    AlroBex.Core.StringTable.GetInstance().GetString(0),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }else
                CommonData.GetInstance().BootData.ZipSaveDir = args[2];
            
            // The order file name and the zip password are stored without any check.
            CommonData.GetInstance().BootData.OrderFileName = args[3];
            CommonData.GetInstance().BootData.ZipSavePassword = args[4];

            return true;
        }

        public BootController.SetLanguageResultCode SetLanguageFromXML(string _priceInfoPath)
        {
            // Receives the registry value by reference from RegistryController.ReadData.
            object readData = null;
            // Falls back to "0" when the price table exists but has no language ID; the result
            // code then stays Error.
            string readValue = "0";

            //変更済みかどうか
            BootController.SetLanguageResultCode pcLanguage = BootController.SetLanguageResultCode.Error;

            try
            {
                // The price table wins whenever the file exists; the registry is read only when it
                // is absent.
                if (File.Exists(_priceInfoPath))
                {
                    System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                    // Turning the resolver off stops DTDs and external entities in the price table
                    // from being fetched.
                    document.XmlResolver = null;
                    document.Load(_priceInfoPath);
                    System.Xml.XmlNode xmlLanguageNode = document.SelectSingleNode(GET_LANGUAGEID_XPATH);
                    if (xmlLanguageNode != null && !string.IsNullOrEmpty(xmlLanguageNode.InnerText))
                    {
                        //価格表の言語IDを優先
                        readValue = xmlLanguageNode.InnerText;
                        pcLanguage = BootController.SetLanguageResultCode.Normal;
                    }
                }
                else if (AlroBex.Core.RegistryController.ReadData(AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    DefaultLanguagePath,
                    READDATA_LANGUAGE_NAME,
                    Microsoft.Win32.RegistryValueKind.DWord,
                    ref readData))
                {
                    //価格表がない場合はレジストリの言語IDを使用
                    readValue = readData.ToString();
                    // The DWord is stored as its decimal text, so a value of 3 becomes "3".
                    pcLanguage = BootController.SetLanguageResultCode.Default;
                }
                else
                {
                    // Even on this early return, the finally block still writes "0" to LanguageID.
                    return BootController.SetLanguageResultCode.RegistryError;
                }

                return pcLanguage;
            }
            catch (System.Exception)
            {
                // Errors such as malformed XML, a failing retailer read in DefaultLanguagePath, or
                // a null registry value all end here, and LanguageID becomes "0".
                return BootController.SetLanguageResultCode.Error;
            }
            finally
            {
                // Runs on every return path, so LanguageID, including one set earlier from the
                // command line, is always replaced by the chosen value or "0".
                ServiceApp.Common.Data.CommonData.GetInstance().BootData.LanguageID = readValue;
            }
        }

        #endregion
    }
}
