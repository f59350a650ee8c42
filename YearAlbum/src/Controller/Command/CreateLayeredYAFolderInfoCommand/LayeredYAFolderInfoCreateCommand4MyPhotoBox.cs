/*
 * Builds the single LayeredYAFolderInfo entry for MyPhotoBox by overriding the base command's
 * Create, with trace logs at method start and end. It sets a display name from the string table,
 * an empty physical path and the ABSOLUTE_CONTAIN_EXTENSION storage variation.
 */
using System;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// MY DE PHOTO BOX用のLayeredYAFolderInfo作成ｺﾏﾝﾄﾞ
    /// </summary>
    /// <remarks>作成するLayeredYAFolderInfoは、将来的にMyPhotoBoxがマルチデータを使うようになったら、マルチデータからリストを
    /// 作成するように変更する。現状はMy DE PhotoBoxで識別するIDは1つのみであるため、その識別IDで動かしている。</remarks>
    internal class LayeredYAFolderInfoCreateCommand4MyPhotoBox : BaseLayeredYAFolderInfoCreateCommand
    {
        /// <summary>
        /// LayeredYAFolderInfoの作成
        /// </summary>
        /// <returns>盛り込まれたインスタンス</returns>
        public override LayeredYAFolderInfo Create()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MTH_START);
            LayeredYAFolderInfo returnLayeredYAFolderInfo = null;
            try
            {
                returnLayeredYAFolderInfo = new LayeredYAFolderInfo();
                // The display name is read from the string table at each call, so it follows the
                // table's current contents.
                returnLayeredYAFolderInfo.DisplayName = StringTable.GetInstance().GetString(0x455);
                returnLayeredYAFolderInfo.PhysicalPathName = "";
                returnLayeredYAFolderInfo.StorageVariation = StorageVariationType.ABSOLUTE_CONTAIN_EXTENSION;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                // Any failure during building, including the string-table lookup, is logged at
                // FATAL and rethrown as a ServiceAppException wrapping the cause, so callers never
                // get a half-filled instance.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.CODE_ALL_TAG, "Failed to create LayeredYAFolderInfo for MyPhotoBox.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MTH_END);
            }
            return returnLayeredYAFolderInfo;
        }
    }
}
