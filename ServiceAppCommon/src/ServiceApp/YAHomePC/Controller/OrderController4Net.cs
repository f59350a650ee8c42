/*
 * Builds and sends a photobook order in the background. A BackgroundWorker handler creates a
 * hidden temporary folder named after the album's BookID and composes the pages into it. It then
 * writes BookInformation.xml and IntermediateInformation.xml beside the output, zips the folder to
 * a sibling "<folder>.zip" and uploads the zip. The book information is built lazily and shared by
 * these stages, so paths rewritten during composition are what gets serialized. The worker checks
 * for cancellation between stages, while OrderCancel reads the _isCompose, _composeEngine and
 * _pocoZip fields to stop either the engine or the upload.
 */
using NorsaVex.Log;
using POCOZip;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApplication.ComposeProcess;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Page = ServiceApplication.SchemaClasses.Compose.Page;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// Extends the common OrderController; CreateBookInfomation and CheckPrintImage are inherited
    /// members called from the order stages below. Initialize must run before any other member,
    /// because it fills the album summary, photobook and order interface controller that every
    /// stage reads.
    /// </summary>
    public class OrderController4Net : ServiceApp.Common.Controller.OrderController
    {
        #region privateメンバー
        /// <summary>
        /// XML作成時に使用する商品情報
        /// </summary>
        protected BookInformation _bookInformation;

        /// <summary>
        /// 中間持ち物クラス
        /// </summary>
        private IntermediateInformation _intermediateInformation;

        /// <summary>
        /// オーダデータフォルダパス
        /// </summary>
        protected string _orderDataFolderPath;

        /// <summary>
        /// True only while CreatePhotobookOrderDataAsync is running: it is set on entry, reset in
        /// that method's finally block and also reset by ClearDataInstance, and GetOrderResult
        /// returns it.
        /// </summary>
        private bool _isBackGroundProcess;

        /// <summary>
        /// オーダIFコントローラ
        /// </summary>
        private ServiceApp.Common.Controller.OrderIFController _OrderIFController;

        #endregion

        /// <summary>
        /// Zipライブラリ
        /// </summary>
        protected POCOZip.POCOZip _pocoZip;
        /// <summary>
        /// Composeエンジン
        /// </summary>
        protected ComposeEngine _composeEngine;

        /// <summary>
        /// Composeの状態
        /// </summary>
        protected volatile bool _isCompose;
        /// <summary>
        /// プロキシ情報
        /// </summary>
        private ProxyInfo _proxyInfo;
        /// <summary>
        /// アルバム基本情報
        /// </summary>
        protected AlbumSummary _albumSummary;
        /// <summary>
        /// Photobook
        /// </summary>
        protected PhotoBook _photoBook;

        #region オーバーライドメソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="controllerInitializeData">controller初期化データ</param>
        public override void Initialize(CommonData controllerInitializeData)
        {
            // The base initialization runs first, then the fields below are copied from the same
            // initialization data; calling a stage before this leaves them null.
            base.Initialize(controllerInitializeData);

            // Starts as the photobook's current album summary; SetBookID can later replace it, and
            // its BookID names the order folder.
            _albumSummary = controllerInitializeData.PhotoBook.CurrentAlbumSummary;
            _proxyInfo = controllerInitializeData.Proxy;
            _photoBook = controllerInitializeData.PhotoBook;
            // The order interface controller is taken from the shared container once here and
            // reused for login, upload and upload cancellation.
            _OrderIFController = ControllerContainer.Instance().OrderIFController;
        }

        /// <summary>
        /// ログインする
        /// </summary>
        public void Login()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // Login is attempted only when the controller reports no active session, so a
                // repeated call does not log in a second time.
                if (!_OrderIFController.IsLogin())
                {
                    _OrderIFController.Login();
                }
            }
            catch (ServiceAppException) // ServiceAppExceptionは移送する
            {
                // Already classified errors pass through unchanged so the caller sees their
                // original code; only other exceptions are wrapped below.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged in full and becomes a Fatal ServiceAppException with
                // ErrorCode.Login, keeping the original as its inner exception.
                string message = "Login error";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Login, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// フォトブックオーダーのXML作成
        /// </summary>
        protected void CreateXMLForPhotobookOrder()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // 商品情報がnullの場合、原寸画像データ集合体の作成を行い、「BookInformation.xml」を作成する
                if (_bookInformation == null)
                {
                    // CreatePhotobookOrderDataAsync builds the book information before composing,
                    // so normally this branch is skipped and the XML carries the image paths that
                    // ComposePhotobookData rewrote to full paths; it only builds here when the
                    // method runs on its own.
                    _bookInformation = this.CreateBookInfomation(null, _photoBook, CommonData.GetInstance().Config.InstallPath, null);
                }
                //中間持ち物情報がnullの場合、作成用の情報を取得する
                if (_intermediateInformation == null)
                {
                    // The intermediate information is likewise fetched once and kept until
                    // ClearDataInstance clears it.
                    _intermediateInformation = ControllerContainer.Instance().IntermediateController.GetInformation();
                }

                // The edit-complete flag is set to true before serializing, so the written
                // IntermediateInformation.xml records the edit as finished.
                ControllerContainer.Instance().IntermediateController.UpdateIsCompleteEditProperity(_intermediateInformation, true);

                // 保存ファイルパス
                ServiceApplication.SchemaClasses.Core.SchemaClassesSerializers.SerializeAsLegacyBookInformation(_bookInformation, this._orderDataFolderPath + "\\BookInformation.xml");
                // Both files go into _orderDataFolderPath, which must already be set; they are
                // written after composition and before compression so the zip includes them.
                ServiceApplication.SchemaClasses.Core.SchemaClassesSerializers.Serialize(_intermediateInformation, this._orderDataFolderPath + "\\IntermediateInformation.xml", typeof(IntermediateInformation));
            }
            catch (ServiceAppException) // ServiceAppExceptionは移送する
            {
                throw;
            }
            catch (IOException ex)
            {
                // I/O failures while writing map to ErrorCode.IO, argument errors such as a bad
                // path to ErrorCode.Argument, and anything else to ErrorCode.Unknown, each Fatal
                // with the original exception inside.
                string message = "CreateXMLForPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, message, ex);
            }
            catch (ArgumentException ex)
            {
                string message = "CreateXMLForPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            catch (Exception ex)
            {
                string message = "CreateXMLForPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// 送信情報(BookInformation.xml、IntermediateInformation.xml、加工後ファイル)を圧縮する
        /// </summary>
        protected void CompressPhotobookOrder()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                int resultCode;
                // The zip library instance is held in the field for the whole compression;
                // OrderCancel does not act while it is non-null, so a cancel request during
                // compression is only seen by the worker's check after it.
                using (_pocoZip = new POCOZip.POCOZip())
                {
                    resultCode = 0;

                    // 圧縮対象のファイルを指定します
                    resultCode = _pocoZip.AddFolder(_orderDataFolderPath, true);
                    //処理結果が0以外はエラー
                    if (resultCode != 0)
                    {
                        // 処理結果の判断処理
                        string message = "Compress folder exsist error";
                        // Any non-zero result from AddFolder counts as failure; it is reported as
                        // ErrorCode.FileNotFound and, being a ServiceAppException, passes through
                        // the outer handler unchanged.
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message.ToString());
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, message);
                    }

                    // 圧縮ファイル名「送信情報(BookInformation.xml、IntermediateInformation.xml、加工後ファイル)」+「.zip」
                    // _orderDataFolderPathは「送信情報(BookInformation.xml、IntermediateInformation.xml、加工後ファイル)」
                    resultCode = _pocoZip.Compress(this._orderDataFolderPath + ".zip");
                    //処理結果が0以外はエラー
                    if (resultCode != 0)
                    {
                        //処理結果の判断処理
                        string message = "Compress error";
                        // The archive is written beside the folder, not inside it: a folder ending
                        // in "\Order\123" gives "\Order\123.zip", the same path
                        // UploadPhotobookOrder and DeletePhotobookOrder use. A non-zero result
                        // raises ErrorCode.Compress.
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message.ToString());
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Compress, message);
                    }
                }
            }
            catch (ServiceAppException) // ServiceAppExceptionは移送する
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including an exception thrown by the zip library itself,
                // becomes ErrorCode.Unknown.
                string message = "CompressPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                // Clearing the field after the using block has disposed the instance tells
                // OrderCancel that compression is over.
                _pocoZip = null;
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// Hサーバに対して、作成されたフォトブック商品を送信
        /// </summary>
        /// <returns>CancellationPending</returns>
        bool UploadPhotobookOrder()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            bool isCancelled = false;
            try
            {
                // Uploads the zip made by CompressPhotobookOrder together with the album summary;
                // the returned flag is passed back, and the caller treats true as a cancellation.
                isCancelled = this._OrderIFController.Upload(_albumSummary, this._orderDataFolderPath + ".zip");
            }
            catch (ServiceAppException) // ServiceAppExceptionは移送する
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures other than ServiceAppException from the upload are wrapped as
                // ErrorCode.Unknown.
                string message = "UploadPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
            return isCancelled;
        }

        /// <summary>
        /// Composeを行う
        /// </summary>
        protected void ComposePhotobookData()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // Composes without a per-page callback; the overload already wraps its exceptions,
                // so only entry and exit logging is added here.
                this.ComposePhotobookData(null);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// Composeを行う
        /// </summary>
        /// <param name="composePageComplete">compose page complete</param>
        protected void ComposePhotobookData(Action<int, string> composePageComplete)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            LogWriterCS logWriter = LogWriterCS.Instance;

            try
            {
                // The engine lives in a field while composing so OrderCancel can call Cancel on
                // it; the using block disposes it, and the finally block below disposes it again
                // and clears the field.
                using (_composeEngine = new ComposeEngine())
                {
                    // Two native library paths under "<InstallPath>\SDK-C" are handed to
                    // Initialize together with the shared log writer, before any other engine
                    // call.
                    var dllPath = System.IO.Path.Combine(CommonData.GetInstance().Config.InstallPath, "SDK-C");
                    var aipPath = System.IO.Path.Combine(dllPath, "ffaipbp.dll");
                    var aipiPath = System.IO.Path.Combine(dllPath, "ffaipii.dll");
                    var paths = new string[] { aipPath, aipiPath };

                    _composeEngine.Initialize(logWriter, paths);

                    // The text controller in the container must be a TextController4NetGlobal; any
                    // other type makes this cast throw, which is wrapped below as
                    // ErrorCode.ComposeForOrder.
                    _composeEngine.AddPrivateFonts(((TextController4NetGlobal)ControllerContainer.Instance().TextController).PrivateFontDirPath);
                    // The order folder is the only entry in the dataset list handed to ComposeBook
                    // by reference.
                    var datasetList = new List<string>();
                    datasetList.Add(_orderDataFolderPath);
                    if (_bookInformation == null)
                    {
                        // Built here only if no earlier step built it; this call passes "" as the
                        // first argument where CreateXMLForPhotobookOrder passes null.
                        _bookInformation = this.CreateBookInfomation("", _photoBook, CommonData.GetInstance().Config.InstallPath, null);
                    }
                    // Every page must be a compose Page and every layer a compose Layer; any other
                    // type makes the cast throw and surfaces as ErrorCode.ComposeForOrder.
                    foreach (PageBase page in _bookInformation.Pages)
                    {
                        Page comPage = (Page)page;

                        // テンプレート地絵柄をComposeデータと同じ場所に配置
                        if (comPage.TemplateImage != null)
                        {
                            // Relative template paths become full paths under the install folder.
                            // Path.Combine returns its second argument unchanged when that
                            // argument is rooted, so with InstallPath "C:\App" the value
                            // "tmpl\a.png" becomes "C:\App\tmpl\a.png" and stays so if the same
                            // book information is composed again.
                            comPage.TemplateImage = System.IO.Path.Combine(CommonData.GetInstance().Config.InstallPath, comPage.TemplateImage);
                        }

                        foreach (LayerBase layer in comPage.Layers)
                        {
                            Layer comLayer = (Layer)layer;
                            if (comLayer.ImageProperties != null)
                            {
                                // Null or empty image and mask names are left as they are; only
                                // non-empty values are combined with the install path, in the same
                                // way as the template image.
                                if (!string.IsNullOrEmpty(comLayer.ImageProperties.Image))
                                {
                                    comLayer.ImageProperties.Image = System.IO.Path.Combine(CommonData.GetInstance().Config.InstallPath, comLayer.ImageProperties.Image);
                                }
                                if (!string.IsNullOrEmpty(comLayer.ImageProperties.MaskImage))
                                {
                                    comLayer.ImageProperties.MaskImage = System.IO.Path.Combine(CommonData.GetInstance().Config.InstallPath, comLayer.ImageProperties.MaskImage);
                                }
                            }
                        }
                    }
                    // Set just before ComposeBook so OrderCancel sends a cancel to the engine only
                    // while pages are being composed; the finally block resets it whatever the
                    // outcome.
                    _isCompose = true;
                    // The MEASURE lines around the call time only ComposeBook itself, not engine
                    // setup or the path rewriting above.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "<MEASURE>ComposeBook START");
                    _composeEngine.ComposeBook(this._bookInformation, ref datasetList, composePageComplete);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "<MEASURE>ComposeBook END");
                }

            }
            catch (ServiceAppException) // ServiceAppExceptionは移送する
            {
                throw;
            }
            catch (OutOfMemoryException ex)
            {
                // Running out of memory while composing gets its own code,
                // ErrorCode.ComposeOutOfMemory, separate from the general
                // ErrorCode.ComposeForOrder below.
                string message = "ComposeOutOfMemory error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.ComposeOutOfMemory, message, ex);
            }
            catch (Exception ex)
            {
                string message = "ComposePhotobookData error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.ComposeForOrder, message, ex);
            }
            finally
            {
                _isCompose = false;
                _composeEngine.Dispose();
                // A null engine field together with _isCompose being false is what makes
                // OrderCancel send a later cancel to the upload instead.
                _composeEngine = null;
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// 暗号化された変更を加えない画像に対する画像の取得(印刷)
        /// </summary>
        /// <param name="unmodifiableImageData">画像データ</param>
        /// <returns>画像が保存されたパス</returns>
        protected override string GetUnmodifiableImagePath4Print(UnmodifiableImageData unmodifiableImageData)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // Encrypted images are printed from their decrypted copy, unencrypted ones from
                // their normal print path.
                if (unmodifiableImageData.Encryption)
                {
                    return unmodifiableImageData.DecryptedImageFilePath4Print;
                }
                else
                {
                    return unmodifiableImageData.FilePath4Print;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// 暗号化された変更を加えない画像を保存する(印刷)
        /// </summary>
        /// <param name="unmodifiableImageData">保存する画像データ</param>
        protected override void SaveUnmodifiableImage4Print(UnmodifiableImageData unmodifiableImageData)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);

            try
            {
                // Only encrypted images are handled: the image is saved for print through the
                // crypted image controller, then Delete is called for the same image and the Print
                // output type; unencrypted images are left untouched.
                if (unmodifiableImageData.Encryption)
                {
                    // 保存
                    ControllerContainer.Instance().CryptedImageController.Save(unmodifiableImageData, CryptedImageController.OutputType.Print);

                    // 削除
                    ControllerContainer.Instance().CryptedImageController.Delete(unmodifiableImageData, CryptedImageController.OutputType.Print);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// フォトブックオーダデータを削除
        /// </summary>
        public virtual void DeletePhotobookOrder()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // A null or empty folder path means no order folder was set up, or
                // ClearDataInstance already ran, so nothing is deleted.
                if (!string.IsNullOrEmpty(this._orderDataFolderPath))
                {
                    // 読み取り専用が残っていると削除できないため、読み取り専用を解除する
                    if (System.IO.Directory.Exists(this._orderDataFolderPath))
                    {
                        // すべての対象ファイルに対して属性を変更
                        string[] lstFile = System.IO.Directory.GetFiles(this._orderDataFolderPath, "*", System.IO.SearchOption.AllDirectories);
                        // A recursive Directory.Delete fails on read-only files, so each file in
                        // every subfolder first loses its read-only bit.
                        foreach (var strFile in lstFile)
                        {
                            // 属性を取得 : そのままの属性を再設定すると、読み取りに戻った
                            System.IO.FileAttributes atr = System.IO.File.GetAttributes(strFile);

                            // 読み取り専用？
                            if ((atr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                            {
                                // Only the read-only bit is cleared and the other bits kept:
                                // ReadOnly | Archive becomes Archive.
                                atr &= ~System.IO.FileAttributes.ReadOnly;
                            }

                            // Attributes are written back for every file, whether or not the
                            // read-only bit was set.
                            System.IO.File.SetAttributes(strFile, atr);
                        }

                        //作成したオーダデータフォルダと圧縮したファイルを端末ユーザーから削除しなければならないフォルダが存在する場合は削除
                        System.IO.Directory.Delete(this._orderDataFolderPath, true);
                    }

                    // ZIP
                    if (System.IO.File.Exists(this._orderDataFolderPath + ".zip"))
                    {
                        // The zip is checked on its own because it sits beside the folder, not
                        // inside it, and may exist even when the folder does not.
                        System.IO.File.Delete(this._orderDataFolderPath + ".zip");
                    }

                }
            }
            catch (ArgumentException ex)
            {
                // ArgumentException maps to ErrorCode.Argument and IOException to ErrorCode.IO;
                // UnauthorizedAccessException derives from neither and falls to ErrorCode.Unknown.
                string message = "DeletePhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            catch (IOException ex)
            {
                string message = "DeletePhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, message, ex);
            }
            catch (Exception ex)
            {
                string message = "DeletePhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// インスタンスデータをクリア
        /// </summary>
        public virtual void ClearDataInstance()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // Resetting BookID to "0" changes the summary object held here; a later order
                // would then use a folder ending in "\Order\0" unless SetBookID or Initialize
                // supplies another summary.
                if (_albumSummary != null)
                {
                    _albumSummary.BookID = "0";
                }
                _isBackGroundProcess = false;
                _isCompose = false;
                // With the folder path cleared, DeletePhotobookOrder no longer deletes anything,
                // so remove the order's files before calling this.
                _orderDataFolderPath = null;
                // Clearing the cached book and intermediate information makes the next order
                // rebuild both from the current photobook.
                if (_bookInformation != null)
                {
                    _bookInformation = null;
                }
                if (_intermediateInformation != null)
                {
                    _intermediateInformation = null;
                }
            }
            catch (Exception ex)
            {
                string message = "ClearDataInstance error";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        #endregion

        #region backgroundメソッド

        /// <summary>
        /// 商品オーダデータ作成、送信
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        public void CreatePhotobookOrderDataAsync(object sender, DoWorkEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
             bool isCancelled = false;
            // The sender must be the BackgroundWorker running this handler; otherwise worker is
            // null and the first cancellation check throws, which is wrapped as ErrorCode.Unknown.
            BackgroundWorker worker = sender as BackgroundWorker;
            // Marks the run as active for GetOrderResult; the finally block clears it on success,
            // cancellation or failure.
            this._isBackGroundProcess = true;

            try
            {
                // 直近のMarketログをサーバに送信する
                ControllerContainer.Instance().MarketLogController.Upload();

                // 商品オーダ用一時フォルダ作成
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CreateOrderDataFolder:------ START ------");
                // Path.GetTempPath ends with a separator, so BookID "123" gives a folder ending in
                // "\YearAlbum\Order\123" under the user temp folder, and a zip ending in
                // "\Order\123.zip".
                this._orderDataFolderPath = Path.GetTempPath() + "DRAVONOR\\YearAlbum\\Order\\" + _albumSummary.BookID;

                // 同名のフォルダが存在する場合は削除を行わないが、商品情報の属性に関しては新たに生成したブックの情報に上書きする
                Directory.CreateDirectory(this._orderDataFolderPath);
                // CreateDirectory does nothing when the folder already exists, so files from an
                // earlier run with the same BookID stay; the Hidden attribute is added only when
                // it is missing.
                DirectoryInfo _dirInfo = new DirectoryInfo(this._orderDataFolderPath);
                if ((_dirInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    _dirInfo.Attributes |= FileAttributes.Hidden;
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CreateOrderDataFolder:------ END ------");

                // The one-point text data is adjusted on the photobook before the book information
                // is built, so the built information reflects the adjusted text.
                ControllerContainer.Instance().PhotoBookController.ModifyOnePointTextData(_photoBook);
                if (this._bookInformation == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CreateBookInfomationXML:------ START ------");
                    this._bookInformation = this.CreateBookInfomation("", this._photoBook, CommonData.GetInstance().Config.InstallPath, null);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CreateBookInfomationXML():------ END ------");
                }

                // プリント画像が利用不正画像だったかどうかのチェック
                if (CheckPrintImage(_photoBook))
                {
                    // CheckPrintImage returning true stops the order before composition with
                    // ErrorCode.CheckPrintImage; nothing has been composed or uploaded yet.
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.CheckPrintImage, "Found error images at CheckPrintImage().");
                }

                // Compose
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "ComposePhotobook:------ START ------");
                // Compose, write XML, compress and upload must run in this order: the XML
                // serializes the book information as composition left it, the zip must contain the
                // XML, and the upload sends the zip.
                this.ComposePhotobookData();
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "ComposePhotobook:------ END ------");

                // キャンセルチェック
                if (worker.CancellationPending)
                {
                    // Cancellation is checked only between stages, so a started stage runs to its
                    // end unless OrderCancel stops it; returning here leaves the folder and any
                    // zip on disk for DeletePhotobookOrder.
                    e.Cancel = true;
                    return;
                }

                // BookInformation.xmlを作成する
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CreateXMLForPhotobookOrder(BookInformation/IntermediateInformation):------ START ------");
                this.CreateXMLForPhotobookOrder();
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CreateXMLForPhotobookOrder(BookInformation/IntermediateInformation):------ END ------");

                // キャンセルチェック
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // 圧縮処理
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CompressPhotobookOrderData:------ START ------");
                this.CompressPhotobookOrder();
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "CompressPhotobookOrderData:------ END ------");

                // キャンセルチェック
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // フォトブックオーダー送信処理
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "UploadPhotobookOrderData:------ START ------");
                // A cancelled upload is reported through the return value, not through
                // CancellationPending, and is turned into e.Cancel in the same way.
                isCancelled = this.UploadPhotobookOrder();
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "UploadPhotobookOrderData:------ END ------");

                // キャンセルチェック
                if (isCancelled)
                {
                    e.Cancel = true;
                    return;
                }

            }
            catch (ServiceAppException ex)
            {
                // Logs the message, any inner message and the stack trace, then throws a new Fatal
                // exception that keeps only the error code and message; the inner exception and
                // the original level are not carried on.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                if (ex.InnerException != null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.InnerException.Message);
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.StackTrace);
                throw new ServiceAppException(Errorlevel.Fatal, ex.ErrorCode, ex.Message);
            }
            catch (IOException ex)
            {
                // Exceptions not already wrapped by a stage, for example from folder creation or
                // the market log upload, map to IO, Argument or Unknown. An exception that leaves
                // a DoWork handler reaches the RunWorkerCompleted handler as its Error.
                string message = "CreatePhotobookOrderDataAsync error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, message, ex);
            }
            catch (ArgumentException ex)
            {
                string message = "CreatePhotobookOrderDataAsync error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            catch (Exception ex)
            {
                string message = "CreatePhotobookOrderDataAsync error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                // Runs on every exit, including the early returns for cancellation.
                this._isBackGroundProcess = false;
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// Compose、サーバ送信のキャンセル指示
        /// </summary>
        public void OrderCancel()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            try
            {
                // The running stage is judged from fields: with book information present,
                // _isCompose true and no zip instance, composition is in progress and the engine
                // is told to cancel.
                if (this._bookInformation != null && this._isCompose && this._pocoZip == null)
                {
                    this._composeEngine.Cancel();
                }
                else if (this._bookInformation != null && this._composeEngine == null && !this._isCompose && this._pocoZip == null)
                {
                    // With book information present, no engine, no composition and no zip
                    // instance, the upload cancel is sent. In any other state, such as during
                    // compression or before book information exists, nothing happens here and only
                    // the worker's own checks can stop the run.
                    this._OrderIFController.UploadCancel();
                }
            }
            catch (ServiceAppException) // ServiceAppExceptionは移送する
            {
                throw;
            }
            catch (Exception ex)
            {
                string message = "OrderCancel error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                // コードラッピングして移送
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// CreatePhotobookOrderDataAsyncを抜ける判定状態を取得
        /// </summary>
        /// <returns>バックグラウンド処理中かどうか</returns>
        public bool GetOrderResult()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.StartFunction);
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EndFunction);
            // Returns true while CreatePhotobookOrderDataAsync is still running, so a caller can
            // poll until the handler has exited.
            return this._isBackGroundProcess;
        }

        /// <summary>
        ///BookIDをセットする
        /// </summary>
        /// <param name="albumSummary">アルバム基本情報</param>
        public void SetBookID(AlbumSummary albumSummary)
        {
            // Replaces the whole album summary, not only its BookID; the next
            // CreatePhotobookOrderDataAsync names its folder from it and UploadPhotobookOrder
            // sends it.
            this._albumSummary = albumSummary;
        }
        #endregion
    }
}
