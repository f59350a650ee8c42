/*
 * Extension methods on PersonCluster: wrapping one in a Person with a class, copying it, and
 * switching each face's image folder path between relative and absolute. All four methods share
 * one error pattern. IO and access errors become a Fatal ServiceAppException with ErrorCode.IO,
 * and OutOfMemoryException maps to ErrorCode.OutOfMemory. An existing ServiceAppException passes
 * through unchanged, and any other exception becomes ErrorCode.System. Each mapped error is logged
 * first. Code inside the try therefore reaches callers only as a ServiceAppException, and entry
 * and exit are traced on every call.
 */
using System;
using NorsaVex.Log;
using ServiceApplication.SchemaClasses.General;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Data
{
    using Exception = System.Exception;
    /// <summary>
    /// Internal, so these extensions are visible only inside this assembly.
    /// </summary>
    internal static class PersonClusterExtention
    {

        /// <summary>
        /// PersonClusterをPersonクラスに変換
        /// </summary>
        /// <param name="personCluster">Person拡張クラス</param>
        /// <param name="personClass">Personクラスの分類</param>
        /// <returns>拡張Person構造体</returns>
        public static Person Convert2Person(this ServiceApplication.SchemaClasses.General.PersonCluster personCluster, PersonClass personClass)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);

            // Declared outside the try so it can be returned after the finally block runs.
            Person person = null;

            try
            {
                // メイン処理
                person = new Person();
                // The cluster is stored by reference, not copied, so later changes to it show
                // through the Person. A null cluster is stored as is because nothing here
                // dereferences it.
                person.PersonCluster = personCluster;
                person.Class = personClass;
            }
            catch (System.IO.IOException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException )
            {
                // Rethrown untouched so an error already classified is not logged again or
                // rewrapped as ErrorCode.System. It must stay ahead of catch (Exception), since C#
                // rejects a specific catch placed after a general one.
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }

            return person;
        }


        /// <summary>
        /// PersonCluster構造体のコピーを返す
        /// </summary>
        /// <param name="original">コピー元</param>
        /// <returns></returns>
        public static PersonCluster Clone(this PersonCluster original)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);

            PersonCluster clone = null;

            try
            {
                // Cloneの作成
                clone = new PersonCluster();
                // Only clusterId, displayOrder and the face array are carried into the copy.
                clone.clusterId = original.clusterId;
                clone.displayOrder = original.displayOrder;

                int i = 0;
                // A null original or null face array throws here, and that surfaces as a
                // ServiceAppException with ErrorCode.System.
                clone.PersonClusterFace = new PersonClusterFace[original.PersonClusterFace.Length];
                // Array.ForEach walks in index order, so the captured counter i matches each
                // position. For example, three faces fill slots 0, 1 and 2 with each face's own
                // Clone result. A null face element ends up as ErrorCode.System.
                Array.ForEach<PersonClusterFace>(original.PersonClusterFace, f => clone.PersonClusterFace[i++] = f.Clone());
            }
            catch (System.IO.IOException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException )
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }

            // Reached only when the copy succeeded; every failure has already thrown.
            return clone;
        }

        /// <summary>
        /// PersonClusterFace構造体の画像フォルダパスを相対パスに変更する
        /// </summary>
        /// <param name="personCluster">適用されるカラム</param>
        /// <param name="basePath">上位のパス</param>
        /// <param name="imageDirPath">変更するパス</param>
        public static void ChangeImageDirRelativePath(this PersonCluster personCluster, string basePath, string imageDirPath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);

            try
            {
                // Each face converts its own path. If one face throws, the faces before it stay
                // converted and the later ones do not, because nothing is rolled back. A null
                // array makes Array.ForEach throw, which becomes ErrorCode.System.
                Array.ForEach<PersonClusterFace>(
                    personCluster.PersonClusterFace,
                    f => f.ChangeImageDirRelativePath(basePath, imageDirPath));
            }
            catch (System.IO.IOException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException )
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }
        }

        /// <summary>
        /// PersonClusterFace構造体の画像フォルダパスを絶対パスに変更する
        /// </summary>
        /// <param name="personCluster">適用されるカラム</param>
        /// <param name="basePath">上位のパス</param>
        public static void ChangeImageDirAbsolutePath(this PersonCluster personCluster, string basePath)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);

            try
            {
                // The same per-face walk as the relative version, with the same partial-change
                // behaviour when a face throws midway.
                Array.ForEach<PersonClusterFace>(
                    personCluster.PersonClusterFace,
                    f => f.ChangeImageDirAbsolutePath(basePath));
            }
            catch (System.IO.IOException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);
            }
            catch (ServiceAppException )
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }
        }
    }
}
