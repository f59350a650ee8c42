/*
 * Adds three extension methods to PersonClusterFace. One copies its members, and two rewrite its
 * image path: one to a path relative to a base folder and one back to an absolute path, with UNC
 * base paths handled separately. All three share the same exception mapping. IOException and
 * UnauthorizedAccessException become ErrorCode.IO, OutOfMemoryException becomes
 * ErrorCode.OutOfMemory, and anything else becomes ErrorCode.System, each logged at Fatal and
 * rethrown as Fatal. An existing ServiceAppException passes through untouched. The start and end
 * of every call are logged at Debug level.
 */
using System;
using System.IO;
using System.Drawing.Imaging;

using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common.Helper;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

using ServiceApplication.SchemaClasses.General;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// The members are extension methods, so callers invoke them directly on a PersonClusterFace
    /// instance.
    /// </summary>
    internal static class PersonClusterFaceExtention
    {
        /// <summary>
        /// Personを複製する
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static PersonClusterFace Clone(this PersonClusterFace original)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            PersonClusterFace p = null;

            // A null original fails on the first read below with NullReferenceException, which
            // surfaces as ErrorCode.System.
            try
            {
                p = new PersonClusterFace();

                // プロパティを複製する
                p.importanceRank = original.importanceRank;
                p.mediaId = original.mediaId;
                p.serialNumber = original.serialNumber;
                // Only importanceRank, mediaId, serialNumber and image are copied. Because image
                // is a string, the copy and the original hold the same immutable text.
                p.image = original.image;

            }
            catch (IOException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException)
            {
                // Rethrown untouched so that an already wrapped error is not wrapped a second
                // time.
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }

            // Reached only on success, since every catch above throws.
            return p;
        }

        /// <summary>
        /// 相対パスを変更する
        /// </summary>
        /// <param name="face"></param>
        /// <param name="basePath"></param>
        /// <param name="imageDirPath"></param>
        public static void ChangeImageDirRelativePath(this PersonClusterFace face, string basePath, string imageDirPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // 相対パスがない時、スキップ
                if (string.IsNullOrEmpty(face.image))
                {
                    // A null or empty image returns before any PathConverter call.
                    return;
                }

                string fileName = Path.GetFileName(face.image);
                // Only the file name is kept and moved under imageDirPath. For example, image
                // "old\faces\a.jpg" with imageDirPath "D:\work\img" gives "D:\work\img\a.jpg",
                // which is then made relative to basePath.
                string imagePath = Path.Combine(imageDirPath, fileName);

                // 正規化し相対パスにする
                face.image = PathConverter.ConvertRelativePath(imagePath, basePath);
            }
            catch (IOException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 絶対パスを変更する
        /// </summary>
        /// <param name="face"></param>
        /// <param name="basePath"></param>
        public static void ChangeImageDirAbsolutePath(this PersonClusterFace face, string basePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // basePath must be an absolute path or URI; a relative or null value throws here
                // and is reported as ErrorCode.System.
                Uri unc = new Uri(basePath);
                // 共通パスがUNCの場合
                if (unc.IsUnc)
                {
                    // A share path such as \\server\share gives IsUnc true, while a drive path
                    // such as C:\data gives false.
                    face.image = PathConverter.ConvertUNCAbsolutePath(face.image, basePath);
                }
                else
                {
                    // Unlike the relative variant, this method has no empty check, so a null or
                    // empty image goes straight to PathConverter.
                    face.image = PathConverter.ConvertAbsolutePath(face.image, basePath);
                }

            }
            catch (IOException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }
    }
}
