/*
 * Converts one face entry of an analysis result into a PersonClusterFace schema object. The
 * importance rank and serial number are copied, and image is left null. mediaId comes from the
 * ImageData whose AnalysisId equals the entry's imageId. Any failure other than a
 * ServiceAppException is logged and rethrown as a Fatal ServiceAppException, with an error code
 * chosen by exception type. Trace lines mark the start and end of every call.
 */
using System;
using ServiceApplication.SchemaClasses.General;
using ServiceApplication.Wrapper.ImageLib;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using System.Collections.Generic;
using System.IO;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// AIPIO_PersonClusterFaceの拡張メソッドクラス
    /// </summary>
    internal static class AIPIO_PersonClusterFaceExtention
    {
        /// <summary>
        /// AIPIO_PersonClusterFaceをPersonClusterFaceに変換する
        /// </summary>
        /// <param name="personClusterFace">AIPIO_PersonClusterFace</param>
        /// <param name="imageDataList">ImageDataのリスト</param>
        /// <returns>変換結果</returns>
        /// <exception cref="ServiceAppException">例外が発生した場合</exception>
        public static PersonClusterFace Convert2Schema(this AIPIO_PersonClusterFace personClusterFace, List<ImageData> imageDataList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.SEND_INFO);
            PersonClusterFace schemaPersonClusterFace = null;
            try
            {
                schemaPersonClusterFace = new PersonClusterFace();

                schemaPersonClusterFace.importanceRank = personClusterFace.importanceRank;
                // 画像データリストからAnalysisIDに一致する画像データを取得する
                ImageData imageData = imageDataList.Find(i => i.AnalysisId == personClusterFace.imageId);
                // AnalysisIDに一致する画像データがある場合
                if (imageData != null)
                {
                    // The first match found by List.Find supplies the id, which is cast to uint
                    // for the schema field.
                    schemaPersonClusterFace.mediaId = (uint)imageData.ImageID();
                }
                else
                {
                    // A face with no matching image is not an error. It is logged as a warning and
                    // gets mediaId 0, so the conversion still returns an object.
                    LogWriterCS.Instance.WriteLog(LogLevel.WARNING, string.Format("AnalysisID({0}) is not found in imageDataList.", personClusterFace.imageId));
                    schemaPersonClusterFace.mediaId = 0;
                }
                schemaPersonClusterFace.serialNumber = personClusterFace.serialNumber;
                schemaPersonClusterFace.image = null;
            }
            catch (IOException e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (UnauthorizedAccessException e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                // Access-denied errors get the same IO code as IOException.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, e.Message, e);
            }
            catch (OutOfMemoryException e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, e.Message, e);
            }
            catch (ServiceAppException)
            {
                // Exceptions that are already wrapped pass through unchanged, so they are not
                // logged or wrapped a second time.
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                // Anything else arrives here, including the NullReferenceException from a null
                // imageDataList. It is passed on with ErrorCode.System, which the
                // ServiceAppException constructor replaces with a code based on the exception's
                // type.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                // Runs on success and on every failure path, so each SEND_INFO trace has a
                // matching completion entry.
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.SEND_COMPLETE);
            }
            return schemaPersonClusterFace;
        }
    }
}
