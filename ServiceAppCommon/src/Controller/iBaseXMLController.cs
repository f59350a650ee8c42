/*
 * Builds an image list from an XML file list. GetFileList loads the XML path given to the
 * constructor and reads the text of each /filelist/filename element. It resolves each entry
 * against the XML file's folder, unless FullPathFileName is set, and skips entries that fall
 * outside that folder, are missing, or have an unwanted extension. Each remaining entry becomes an
 * ImageData carrying size, media details and edit values read from the image's own attributes.
 * Initialize must run first to record the boot mode; in ContinueOrder mode a map from the order
 * controller supplies the original path for matching entries. The media methods always report a
 * medium as present and removed, and ejecting only invokes the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.XmlParser;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// iBase用のメディアコントローラクラス
    /// </summary>
    public class iBaseXMLController : IFileListControllerTemplate
    {
        /// <summary>
        /// オプションフラグ
        /// </summary>
        [Flags]
        public enum OptionFlag
        {
            /// <summary>
            /// なし
            /// </summary>
            None,

            /// <summary>
            /// コピーフラグ Offにする
            /// </summary>
            CopyFlagOff,

            /// <summary>
            /// エレメントに設定された値をフルパスで指定された値とみなす
            /// </summary>
            FullPathFileName,
        }

        #region メンバ変数

        /// <summary>
        /// XMLファイルパス
        /// </summary>
        private string _xmlFilePath;

        /// <summary>
        /// ブートモード
        /// </summary>
        private ServiceApp.Common.Data.BootData.BootMode _serviceBootMove;

        /// <summary>
        /// 媒体排出完了デリゲート
        /// </summary>
        private EjectMediaCompletedDelegate _ejectMediaCompleted;

        #endregion

        #region プロパティ

        /// <summary>
        /// 動作オプション(デフォルトはOptionFlag.None)
        /// </summary>
        public OptionFlag Option { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlFilePath">読み込みXMLファイルパス</param>
        public iBaseXMLController(string xmlFilePath)
        {
            // Stored without checks; GetFileList validates it when the list is read.
            _xmlFilePath = xmlFilePath;
        }

        #region メソッド
        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(ServiceApp.Common.Data.CommonData controllerInitializeData)
        {
            // Only the boot mode is kept; GetFileList reads it, so without this call the field
            // holds the enum's default value.
            _serviceBootMove = controllerInitializeData.BootData.ServiceBootMode;
        }

        /// <summary>
        /// メディアがセットされているか?
        /// </summary>
        /// <returns>常に true</returns>
        public bool HasMedia()
        {
            // Always true, whatever the state.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "HasMedia = true");
            return true;
        }

        /// <summary>
        /// メディアが取り除かれたか? 
        /// </summary>
        /// <returns>常に true</returns>
        public bool IsMediaRemoved()
        {
            // Always true, whatever the state.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "IsMediaRemoved = true");
            return true;
        }

        /// <summary>
        /// メディアをイジェクト
        /// </summary>
        public void EjectMedia()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_IN);
            try
            {
                // With no callback assigned, ejecting does nothing beyond logging.
                if (_ejectMediaCompleted != null)
                {
                    // Passes two false arguments; any exception thrown by the callback is wrapped
                    // as a Fatal ServiceAppException with ErrorCode.Argument.
                    _ejectMediaCompleted(false, false);
                }
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ErrorCode.Argument, "EjectMedia error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_OUT);
            }
        }

        /// <summary>
        /// イジェクト完了コールバック
        /// </summary>
        public EjectMediaCompletedDelegate EjectMediaCompleted
        {
            get { return _ejectMediaCompleted; }
            set { _ejectMediaCompleted = value; }
        }

        /// <summary>
        /// データ検索
        /// </summary>
        public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_IN);
            try
            {
                // Thrown deliberately; the outer catch turns it, like every error in this block,
                // into a ServiceAppException with ErrorCode.ReadFile.
                if (imageList == null)
                {
                    throw new System.NullReferenceException();
                }

                // Also ends up as a ReadFile ServiceAppException through the outer catch.
                if (string.IsNullOrEmpty(_xmlFilePath))
                {
                    throw new System.ArgumentException("_xmlFilePath is empty");
                }

                // A bare file name such as "list.xml" yields an empty directory and is rejected,
                // because relative entries need a folder to resolve against.
                string dirPath = Path.GetDirectoryName(_xmlFilePath);
                if(string.IsNullOrEmpty(dirPath))
                {
                    string errMessage = string.Format("get directory failed.(filePath=[{0}])", _xmlFilePath);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMessage);
                    throw new System.ArgumentException(errMessage);
                }

                //XMLを読み込む
                XmlDocument document = new XmlDocument();
                // The reader is disposed as soon as the document is loaded; if loading throws
                // FileNotFoundException, the outer catch reports ErrorCode.FileNotFound.
                using (var reader = new NorsaVex.XmlParser.XmlTextReaderEx(_xmlFilePath))
                {
                    document.Load(reader);
                }

                //XML解析
                XmlNodeList filenameNodeList = document.DocumentElement.SelectNodes("/filelist/filename/text()");
                // No filename text nodes fails the whole call instead of returning an empty list.
                if (filenameNodeList.Count == 0)
                {
                    string message = "image XmlFile parse error.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    throw new ArgumentException(message);
                }

                Dictionary<string, string> e15FileInfo = null;
                // The backup path map is fetched only when resuming an order; otherwise it stays
                // null and each entry's original path is its own full path.
                if (_serviceBootMove == ServiceApp.Common.Data.BootData.BootMode.ContinueOrder)
                {
                    e15FileInfo = ControllerContainer.Instance().OrderController.GetE15FileInfo();
                }

                //読込んだ分だけFileListに追加する
                foreach (XmlNode node in filenameNodeList)
                {
                    // The raw text of the filename element; after line breaks are removed, it is
                    // also the key used for the backup map below.
                    string filePath = node.Value;
                    if (string.IsNullOrEmpty(filePath))
                    {
                        string message = "file value not found in image XmlFile.";
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                        throw new ArgumentException(message);
                    }
                    // "\r\n" is removed before "\n" so that a CRLF pair disappears whole, e.g.
                    // "a.jpg\r\n" becomes "a.jpg"; a lone "\r" and surrounding spaces are kept.
                    filePath = filePath.Replace("\r\n", null);
                    filePath = filePath.Replace("\n", null);

                    string fullPath;
                    // CopyFlagOff is 1 and FullPathFileName is 2 by implicit numbering, so each
                    // flag is tested as its own bit.
                    if ((Option & OptionFlag.FullPathFileName) == 0)
                    {
                        // Path.Combine returns filePath itself when it is rooted, and ".."
                        // segments pass through, which is why containment is checked next.
                        fullPath = Path.Combine(dirPath, filePath);
                    }
                    else
                    {
                        fullPath = filePath;
                    }

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, string.Format("image file : [{0}]", fullPath));
                    // Errors for a single entry are caught below, so one bad entry is skipped
                    // without failing the whole list.
                    try
                    {
                        //XMLファイルのフォルダ配下にあるかチェック
                        if (((Option & OptionFlag.FullPathFileName) == 0) && !IsPathUnderDirectory(dirPath, fullPath))
                        {
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("image file is outside of directory. [{0}]", fullPath));
                            continue;
                        }

                        //画像ファイルが存在するかチェック
                        FileInfo fileInfo = new FileInfo(fullPath);
                        // Missing files are logged and skipped rather than failing the list.
                        if (!fileInfo.Exists)
                        {
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("image file not found. [{0}]", fullPath));
                            continue;
                        }

                        // A null or empty filter accepts every file; FileInfo.Extension includes
                        // the dot and the comparison ignores case, so ".JPG" matches ".jpg" but
                        // "jpg" matches nothing.
                        if ((searchExtentions != null) && (searchExtentions.Length > 0) &&
                            !searchExtentions.Contains(fileInfo.Extension, StringComparer.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        ImageData image = new ImageData();
                        // With CopyFlagOff set, FilePath is left unset.
                        if ((Option & OptionFlag.CopyFlagOff) == 0)
                        {
                            //ローカルへコピーを行うことを示すためにFilePathを設定する
                            image.FilePath = fullPath;
                        }

                        //E-15にて再プリント可能なバックアップが存在することをチェック
                        string originalFilePath = fullPath;
                        // Looked up by the stripped name as written in the XML, not by the
                        // resolved full path.
                        if ((e15FileInfo != null) && (e15FileInfo.ContainsKey(filePath)))
                        {
                            originalFilePath = e15FileInfo[filePath];
                        }

                        //バックアップ用にFilePathを設定する
                        image.OriginalFilePath = originalFilePath;
                        // FileInfo.Length is a non-negative long, so the conversion to UInt64
                        // cannot fail.
                        image.FileDiskSize = Convert.ToUInt64(fileInfo.Length);
                        // Every entry from this source gets drive index 1 and is marked as being
                        // on the current medium.
                        image.DriveIndex = 1;
                        image.IsCurrentMedia = true;
                        image.MediaData = new MediaData();
                        image.MediaData.Type = MediaType.iBase;
                        // Config.InputMedia is indexed by the numeric value of MediaType.iBase.
                        image.MediaData.MediaName = CommonData.GetInstance().Config.InputMedia[(int)image.MediaData.Type];

                        //画像内にセットされた情報を読み込みEditDataに渡す
                        ImageAttributeController attrControl = new ImageAttributeController();
                        // Each attribute value below is copied only when present, so absent ones
                        // keep the EditData values.
                        ImageAttributeController.ImageAttr attr = attrControl.Read(image.CurFilePath);
                        // Creates the edit data only if ImageData did not already provide one.
                        if (image.EditData == null)
                        {
                            image.EditData = new EditImageData();
                        }

                        if (attr.AutoSetup.HasValue)
                        {
                            image.EditData.AutoSetup = attr.AutoSetup.Value;
                        }

                        if (attr.SaveC.HasValue)
                        {
                            image.EditData.C = attr.SaveC.Value;
                        }

                        if (attr.SaveM.HasValue)
                        {
                            image.EditData.M = attr.SaveM.Value;
                        }

                        if (attr.SaveY.HasValue)
                        {
                            image.EditData.Y = attr.SaveY.Value;
                        }

                        if (attr.SaveD.HasValue)
                        {
                            image.EditData.D = attr.SaveD.Value;
                        }

                        // Added only after every check above has passed.
                        imageList.Add(image);
                    }
                    catch (System.Exception ex)
                    {
                        // Logged only at Debug level, so entries skipped through exceptions appear
                        // only in debug logs.
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, ex.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors that abort the loop midway leave the entries already added in imageList.
                string message = string.Format("image XmlFile read error.(filePath=[{0}])", _xmlFilePath);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // Only FileNotFoundException maps to FileNotFound; every other error, including
                // the ArgumentExceptions thrown above, maps to ReadFile.
                ErrorCode errCode = ((ex is FileNotFoundException) ? ErrorCode.FileNotFound : ErrorCode.ReadFile);
                throw new ServiceAppException(Errorlevel.Fatal, errCode, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.METHOD_OUT);
            }
        }

        /// <summary>
        /// PB向けアシスト機能のデータ取得
        /// </summary>
        /// <returns>PB向けアシスト機能のデータ</returns>
        public List<ImageDataList> GetPBAssist(params string[] searchExtentions)
        {
            // 未対応
            return null;
        }

        /// <summary>
        /// 処理を中断する際に、一時的に作成したファイルのお掃除を行う。
        /// </summary>
        public void TemporaryCleanup()
        {
            // 処理なし
        }

        /// <summary>
        /// 指定パスが基準フォルダ配下にあるか判定する
        /// </summary>
        private static bool IsPathUnderDirectory(string baseDir, string path)
        {
            // GetFullPath resolves ".." and relative parts before the comparison.
            string basePath = Path.GetFullPath(baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator stops a sibling folder from matching, e.g. base "C:\img"
                // must not accept "C:\images\a.jpg".
                basePath += Path.DirectorySeparatorChar;
            }
            string targetPath = Path.GetFullPath(path);
            // A case-insensitive prefix test on the resolved paths.
            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }    
}
