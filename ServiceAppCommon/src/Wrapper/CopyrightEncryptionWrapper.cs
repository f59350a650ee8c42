/*
 * Wraps a native decryption library: Decrypt turns an encrypted image file and a key file into a
 * managed Bitmap. It calls the native function twice, first for the output size and then to fill
 * an unmanaged buffer of that size. It then copies the bytes into a managed array and decodes them
 * as an image. Every failure surfaces as a ServiceAppException whose error code marks the stage,
 * and the unmanaged buffer is freed on every path.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using System.IO;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;


namespace ServiceApp.Common.Wrapper
{
    using Exception = System.Exception;
    /// <summary>
    /// CopyrightEncryptionD7クラスラッパー
    /// </summary>
    public class CopyrightEncryptionWrapper
    {

        #region DLLImport
        /// <summary>
        /// ファイル読み込み（グラフィックストリーム出力）
        /// </summary>
        /// <param name="pInputFilename">入力ファイル名</param>
        /// <param name="pKeyFilename">鍵ファイル名</param>
        /// <returns>グラフィックストリーム</returns>
        [DllImport("CopyrightEncryptionD7.dll")]
        static extern private IntPtr MTD_FileRead(string pInputFilename, string pKeyFilename);

        /// <summary>
        /// ファイル読み込み（グラフィックストリーム出力）
        /// </summary>
        /// <param name="pOutputGraphStream">出力バッファ</param>
        /// <param name="pInputFilename">入力ファイル名</param>
        /// <param name="pKeyFilename">鍵ファイル名</param>
        /// <returns>グラフィックストリームのサイズ</returns>
        [DllImport("CopyrightEncryptionD7Func.dll")]
        static extern private Int32 MTD_FileReadFunc(IntPtr pOutputGraphStream, string pInputFilename, string pKeyFilename);
        #endregion

        #region Function
        /// <summary>
        /// 暗号化された画像ファイルをデコードする
        /// </summary>
        /// <param name="mtdFilePath">画像ファイルパス</param>
        /// <param name="cecFilePath">鍵ファイルパス</param>
        public static void Decrypt(string mtdFilePath, string cecFilePath, ref Bitmap decriptImage)
        {
            // Zero and null act as markers, so the finally block frees only what was actually
            // created.
            IntPtr outputGraphStream = IntPtr.Zero;
            MemoryStream imageStream = null;
            
            try
            {
                // Checked before any native call; a null or empty path is reported as
                // FileNotFound.
                if (string.IsNullOrEmpty(mtdFilePath) || string.IsNullOrEmpty(cecFilePath))
                {
                    string message = "Decrypt error.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, message);
                }

                // 画像ファイルバッファサイズ取得
                int imageBufferSize = MTD_FileReadFunc(IntPtr.Zero, mtdFilePath, cecFilePath);
                // The call just above passes a zero pointer, so it only yields the byte count;
                // zero or less is reported as a decryption error, which also keeps AllocHGlobal
                // from getting an unusable size.
                if (imageBufferSize <= 0)
                {
                    string message = "Decrypt error.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Decryption, message);
                }

                // Unmanaged memory outside the garbage collector, released in the finally block.
                outputGraphStream = Marshal.AllocHGlobal(imageBufferSize);
                MTD_FileReadFunc(outputGraphStream, mtdFilePath, cecFilePath);
                byte[] buffer = new byte[imageBufferSize];
                Marshal.Copy(outputGraphStream, buffer, 0, imageBufferSize);

                imageStream = new MemoryStream(buffer);
                // GDI+ needs the source stream for the life of a Bitmap built from a stream, so
                // the copy made here gives the caller an image independent of imageStream; the
                // caller owns decriptImage and must dispose it.
                using (Bitmap image = new Bitmap(imageStream))
                {
                    decriptImage = new Bitmap(image);
                }
                
            }
            catch (ServiceAppException)
            {
                // Rethrown as is so the codes set above aren't rewrapped by the general catch;
                // this catch must stay before it.
                throw;
            }
            catch (OutOfMemoryException oex)
            {
                string message = "Decrypt error.";
                // ログ出力
                LogWriterCS.Instance.WriteLog(LogLevel.Error, oex.ToString());
                // Out-of-memory failures get their own error code and keep the original exception
                // as the inner one.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, message, oex);
            }
            catch (Exception ex)
            {
                string message = "Decrypt error.";
                // ログ出力
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.DecryptImage, message, ex);
            }
            finally
            {
                if (outputGraphStream != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(outputGraphStream);
                    outputGraphStream = IntPtr.Zero;
                }

                if (imageStream != null)
                {
                    imageStream.Close();
                    imageStream.Dispose();
                }   
            }
        }
        #endregion
    }
}
