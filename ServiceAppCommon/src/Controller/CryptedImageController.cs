/*
 * Decrypts encrypted images into Bitmaps and keeps decrypted copies as files in a cache folder
 * taken from the CommonData singleton. Initialize clears and recreates that folder and
 * Uninitialize removes it; Initialize must run before Save, which writes into that folder. Load
 * fills only the preview buffer of an UnmodifiableImageData, from a fresh decryption, a cached
 * file or an unencrypted file. Save writes the preview or print image to the cache and records its
 * path and buffer on the data object, and Delete releases a buffer again.
 */
using System;
using System.Drawing;
using System.IO;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Utility;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Helper;
using ServiceApp.Common.Wrapper;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 暗号化された画像の管理および復号処理を提供する。
    /// </summary>
    public class CryptedImageController
    {
        /// <summary>
        /// 提供先を表す型です。
        /// </summary>
        public enum OutputType
        {
            /// <summary>
            /// プレビュー向けの画像を示します。
            /// </summary>
            Preview = 0,

            /// <summary>
            /// 注文向けの画像を示します。
            /// </summary>
            Print = 1
        }

        #region Constants

        /// <summary>
        /// キャッシュファイルの拡張子
        /// </summary>
        private const string CACHE_FILE_EXTENSION = ".dpf";

        #endregion

        #region Properties

        /// <summary>
        /// 暗号化ファイルの鍵ファイルを取得したり、削除したりするためのコントローラを取得または設定します
        /// </summary>
        public IKeyFileController KeyFileController { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// 初期化処理を実施する。
        /// </summary>
        /// <param name="commonData">共通データ</param>
        public virtual void Initialize(CommonData commonData)
        {
            // Each method here logs entry at Trace level and logs leave in a finally block, so the
            // leave entry is written even when the method returns early or throws.
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // キャッシュが残っていた場合は削除する
                if (Directory.Exists(CommonData.GetInstance().CacheFolder))
                {
                    // Removes cache files left from an earlier run, since cache names depend only
                    // on the source file's write time and size and stale files could otherwise be
                    // reused. The folder is then created again empty.
                    IOController.DeleteFolder(CommonData.GetInstance().CacheFolder);
                }
                // キャッシュフォルダを作成しておく。
                Directory.CreateDirectory(CommonData.GetInstance().CacheFolder);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 終了処理を実施する。キャッシュを削除する。
        /// </summary>
        public void Uninitialize()
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // キャッシュフォルダが存在しないなら処理終了
                if (!Directory.Exists(CommonData.GetInstance().CacheFolder))
                {
                    return;
                }
                // Only the delete itself is guarded; the existence check above can still throw to
                // the caller.
                try
                {
                    // A failed delete is only logged; the next Initialize deletes the folder
                    // again.
                    IOController.DeleteFolder(CommonData.GetInstance().CacheFolder);
                }
                catch (System.Exception ex)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warning, ex.ToString());
                    // 初期化処理に行き、再度オシマイ処理が実行されるのを期待する
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 復号化済みの画像を破棄する
        /// </summary>
        /// <param name="unmodifiableImageData">画像情報</param>
        /// <param name="type">提供先を表す型</param>
        public void Delete(UnmodifiableImageData unmodifiableImageData, OutputType type)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            // Unlike the private helpers, which treat any value other than Preview as Print,
            // Delete tests both types explicitly, so any other value releases nothing.
            try
            {
                // Only the buffer for the given type is released; the cache file on disk stays
                // until Uninitialize or Initialize.
                if (type == OutputType.Preview && unmodifiableImageData.ImageData != null)
                {
                    // The Bitmap is disposed before the field is cleared, so no reference to a
                    // released Bitmap stays on the data object; a second Delete for the same type
                    // finds null and does nothing.
                    unmodifiableImageData.ImageData.Dispose();
                    unmodifiableImageData.ImageData = null;
                }
                else if (type == OutputType.Print && unmodifiableImageData.ImageData4Print != null)
                {
                    unmodifiableImageData.ImageData4Print.Dispose();
                    unmodifiableImageData.ImageData4Print = null;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 画像を読み込む
        /// </summary>
        /// <param name="unmodifiableImageData">画像情報</param>
        public void Load(UnmodifiableImageData unmodifiableImageData)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);

            // image collects the result of whichever branch runs and is attached to the data
            // object only at the end, so a failure in any branch leaves ImageData and ImageSize as
            // they were.
            Bitmap image = null;
            Size bitmapSize = Size.Empty;

            try
            {
                // 画像設定なしは読み込みスキップ
                if (string.IsNullOrEmpty(unmodifiableImageData.FilePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info,
                        "Skip load for file path not set.");
                    // ImageData keeps whatever it held before, so an earlier image is not cleared
                    // by this skip.
                    return;
                }
                if (unmodifiableImageData.Encryption)
                {
                    // 復号化する
                    string cacheFilePath = GetDecryptFilePath(unmodifiableImageData, OutputType.Preview);
                    // The cache name is the source file's last write time in UTC ticks followed by
                    // its byte length, e.g. ticks 638000000000000000 and 20480 bytes give
                    // "63800000000000000020480.dpf".
                    string changedPath = this.MakeCacheFilePath(unmodifiableImageData.FilePath);
                    // The check below uses cacheFilePath, read before this call, so it tests the
                    // previously recorded path, not the one just computed. On a first Load the
                    // recorded path is null, File.Exists returns false for null, and the image is
                    // decrypted; a later Load of the same object finds the file only if Save has
                    // written it in the meantime.
                    this.SetDecryptFilePath(unmodifiableImageData, OutputType.Preview, changedPath);

                    // On a cache miss this branch decrypts into memory only; nothing is written to
                    // the cache here, even though the cache path is already recorded. Only Save
                    // writes the file.
                    if (!File.Exists(cacheFilePath))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Info,
                            string.Format("Decrypt a file image. (File:{0})", unmodifiableImageData.FilePath));
                        // decryptedImage is only a temporary: its pixels are drawn onto a new
                        // Bitmap, which has the default 32bpp ARGB format, and the finally block
                        // disposes it whether or not the copy succeeds, so only the ARGB copy
                        // leaves this branch.
                        Bitmap decryptedImage = null;
                        try
                        {
                            // 復号化処理
                            this.DecryptImageFile(unmodifiableImageData.FilePath, ref decryptedImage);

                            // アルファ付き画像として読み込みなおす
                            image = new Bitmap(decryptedImage.Width, decryptedImage.Height);
                            bitmapSize = image.Size;
                            using ( Graphics g = Graphics.FromImage(image) )
                            {
                                g.DrawImage(decryptedImage, 0, 0);
                            }
                        }
                        finally
                        {
                            if (decryptedImage != null)
                            {
                                decryptedImage.Dispose();
                                decryptedImage = null;
                            }
                        }
                    }
                    else if (ImageHelper.ReadAlphaImage(ref image, cacheFilePath))
                    {
                        // ReadAlphaImage fills image through ref and reports success, and the size
                        // then comes from the cached pixels.
                        bitmapSize = image.Size;
                    }
                    else
                    {
                        // A cached file that exists but cannot be read is not decrypted again; it
                        // raises a Template error, which the catch below wraps once more.
                        LogWriterCS.Instance.WriteLog(LogLevel.Info,
                            string.Format("Failed to laod. (File:{0})", cacheFilePath));
                        throw new ServiceAppException(
                            Errorlevel.Fatal,
                            ErrorCode.Template);
                    }
                }
                else
                {
                    // 現在は元画像を画像変換プロセスでPNG出力しており、
                    // 元画像が復号化データでPrint用のデータは存在しない。
                    // そのため復号化もしてない画像も読込みにも対応している。
                    if (!(ImageHelper.ReadAlphaImage(ref image, unmodifiableImageData.FilePath)))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Info,
                            string.Format("Failed to laod. (File:{0})", unmodifiableImageData.FilePath));
                        throw new ServiceAppException(
                            Errorlevel.Fatal,
                            ErrorCode.Template);
                    }
                    // If a print file exists, the reported size comes from its metadata, not from
                    // the preview pixels, so ImageSize can differ from the loaded image.
                    if (string.IsNullOrEmpty(unmodifiableImageData.FilePath4Print))
                    {
                        bitmapSize = image.Size;
                    }
                    else
                    {
                        // ディテールを取得
                        MetaData genuineMetaData = new MetaData();
                        // Size.Empty is passed for both size arguments, and only Width and Height
                        // of the filled MetaData are used.
                        ImageHelper.GetMetaData(unmodifiableImageData.FilePath4Print, ref genuineMetaData, Size.Empty, Size.Empty);
                        bitmapSize = new Size(genuineMetaData.Width, genuineMetaData.Height);
                    }
                }

                unmodifiableImageData.ImageData = image;
                unmodifiableImageData.ImageSize = bitmapSize;
            }
            catch ( System.Exception ex )
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                // Every failure, including the ServiceAppExceptions thrown above, is wrapped again
                // in a new ServiceAppException.
                throw new ServiceAppException(
                   Errorlevel.Fatal,
                   ErrorCode.Template,
                   "Failed to load image.",
                   ex
                );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 復号化済み画像をキャッシュに保存・反映する
        /// </summary>
        /// <param name="unmodifiableImageData">画像情報</param>
        /// <param name="type">提供先を表す型</param>
        public void Save(UnmodifiableImageData unmodifiableImageData, OutputType type)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // Unencrypted images have no cache entry, so Save does nothing for them, for
                // either output type.
                if (unmodifiableImageData.Encryption == false)
                {
                    return;
                }
                // すでに復号化されているなら何もしない
                string decryptFilePath = GetDecryptFilePath(unmodifiableImageData, type);
                // A recorded path whose file has been deleted counts as not cached and is
                // decrypted again.
                if (!string.IsNullOrEmpty(decryptFilePath) && File.Exists(decryptFilePath))
                {
                    return;
                }

                // 読み込まれている場合はそれを利用する
                Bitmap decryptedImage = GetUnmodifiableImage(unmodifiableImageData, type);

                // 復号処理
                string filePath = GetFilePath(unmodifiableImageData, type);
                // Decryption runs only when no buffer is loaded for this type. Example: after
                // Load, Save(Preview) finds DecryptFilePath set but no file, takes the ARGB
                // ImageData from Load and writes it without decrypting again, while Save(Print)
                // with no ImageData4Print decrypts FilePath4Print.
                if (decryptedImage == null)
                {
                    DecryptImageFile(filePath, ref decryptedImage);
                }

                // The name comes from this type's source, FilePath for Preview and FilePath4Print
                // for Print; for Preview it equals the path Load recorded, since both derive from
                // FilePath. The file format written next follows the Bitmap, not the .dpf
                // extension.
                decryptFilePath = MakeCacheFilePath(filePath);

                // キャッシュファイルとして保存する
                decryptedImage.Save(decryptFilePath);

                // パスを保存しておく
                SetDecryptFilePath(unmodifiableImageData, type, decryptFilePath);
                // The image is attached to the data object, which then owns it and releases it
                // through Delete.
                SetDecryptImage(unmodifiableImageData, type, decryptedImage);
            }
            catch (ServiceAppException)
            {
                // ServiceAppExceptions, such as FileNotFound from DecryptImageFile, pass through
                // with their own code; every other failure becomes CacheDecryptedImage.
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                   Errorlevel.Fatal,
                   ErrorCode.CacheDecryptedImage,
                   "Failed to save.",
                   ex
                );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 指定された画像ファイルを復号化して、指定された Bitmap に結果を格納します。
        /// </summary>
        /// <param name="filePath">復号化を実施する画像ファイルを示すパス</param>
        /// <param name="image">復号化された画像を格納する場所</param>
        private void DecryptImageFile(string filePath, ref Bitmap image)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            // KeyFileController must be assigned before any decryption, since nothing in this
            // class sets it; it maps the image path to the path of its key file.
            try
            {
                // The key file must exist beside the encrypted image; a missing key is a fatal
                // FileNotFound error, not a fallback.
                string keyFilePath = KeyFileController.GetKeyFilePath(filePath);
                if (!File.Exists(keyFilePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error,
                        string.Format("File not found. (File:{0})", keyFilePath));
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound);
                }
                // The wrapper stores the decrypted Bitmap through ref, and the caller then owns
                // it: Load disposes it after copying, Save hands it to the data object.
                CopyrightEncryptionWrapper.Decrypt(filePath, keyFilePath, ref image);
            }
            catch (ServiceAppException)
            {
                // Only ServiceAppException is caught and rethrown unchanged; other exceptions
                // propagate as they are and Load or Save wraps them.
                throw;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 復号化後のファイルパスを取得する。
        /// </summary>
        /// <param name="unmodifiableImageData">変更不可能な画像データを示す参照</param>
        /// <param name="type">提供するイメージの種類</param>
        /// <returns>復号化後のファイルパス</returns>
        private string GetDecryptFilePath(UnmodifiableImageData unmodifiableImageData, OutputType type)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // Any value other than Preview selects the print field; GetFilePath,
                // SetDecryptFilePath, SetDecryptImage and GetUnmodifiableImage split the types the
                // same way.
                return type == OutputType.Preview
                   ? unmodifiableImageData.DecryptFilePath
                   : unmodifiableImageData.DecryptedImageFilePath4Print;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 指定した提供先に対する元画像のあるファイルパスを取得します。
        /// </summary>
        /// <param name="unmodifiableImageData">復号化されていない画像データ</param>
        /// <param name="type">提供先</param>
        /// <returns>元画像のあるファイルパス</returns>
        private string GetFilePath(UnmodifiableImageData unmodifiableImageData, OutputType type)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                return type == OutputType.Preview
                   ? unmodifiableImageData.FilePath
                   : unmodifiableImageData.FilePath4Print;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 指定したパスから変換後のパスを作成します。
        /// </summary>
        /// <param name="filePath">元画像のパス</param>
        /// <returns>変換後のパス</returns>
        private string MakeCacheFilePath(string filePath)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // A source whose write time or length changes gets a new name, and the old cache
                // file stays until the folder is cleared.
                string cacheFileName = File.GetLastWriteTimeUtc(filePath).Ticks.ToString();
                string cacheFolderPath = CommonData.GetInstance().CacheFolder;
                // FileInfo.Length throws FileNotFoundException for a missing file, so a missing
                // source fails here even though GetLastWriteTimeUtc does not throw for it.
                FileInfo fileInfo = new FileInfo(filePath);
                cacheFileName += fileInfo.Length;
                // Only write time and size enter the name; no part of the source path does.
                return Path.Combine(cacheFolderPath, cacheFileName + CACHE_FILE_EXTENSION);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 復号化後のファイルパスを設定する
        /// </summary>
        /// <param name="unmodifiableImageData">変更不可能な画像データ</param>
        /// <param name="type">提供先</param>
        /// <param name="path">設定するパス</param>
        private void SetDecryptFilePath(UnmodifiableImageData unmodifiableImageData, OutputType type, string path)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                if (type == OutputType.Preview)
                {
                    unmodifiableImageData.DecryptFilePath = path;
                }
                else
                {
                    unmodifiableImageData.DecryptedImageFilePath4Print = path;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 復号化後の画像を設定する。
        /// </summary>
        /// <param name="unmodifiableImageData">変更不可能な画像データ</param>
        /// <param name="type">提供先</param>
        /// <param name="image">設定する画像</param>
        private void SetDecryptImage(UnmodifiableImageData unmodifiableImageData, OutputType type, Bitmap image)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // The field is overwritten without disposing what it held; in Save the image is
                // either that same Bitmap or a new one stored when the field was null.
                if (type == OutputType.Preview)
                {
                    unmodifiableImageData.ImageData = image;
                }
                else
                {
                    unmodifiableImageData.ImageData4Print = image;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        /// <summary>
        /// 指定した提供先に対する復号化された画像を取得します。
        /// </summary>
        /// <param name="unmodifiableImageData">復号化されていない画像データ</param>
        /// <param name="type">提供先</param>
        /// <returns>復号化された画像</returns>
        private Bitmap GetUnmodifiableImage(UnmodifiableImageData unmodifiableImageData, OutputType type)
        {
            LogWriterCS.Instance.WriteLog(
                LogLevel.Trace, LogMessage.MethodEnter);
            try
            {
                // Returns the live buffer, not a copy, so Save writes and reattaches this same
                // object.
                return type == OutputType.Preview
                   ? unmodifiableImageData.ImageData
                   : unmodifiableImageData.ImageData4Print;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.Trace, LogMessage.MethodLeave);
            }
        }

        #endregion
    }
}
