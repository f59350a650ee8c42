/*
 * Obtains the layered folder info from LibraryUtility.GetLibraries, wraps the call in debug start
 * and end logging, and turns unexpected failures into ServiceAppException.
 */
using System;
using NorsaVex.Log;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using YearAlbum.Utility;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand {
    /// <summary>
    /// Windows 7用LayeredYAFolderInfoCreateCommand
    /// </summary>
    internal class LayeredYAFolderInfoCreateCommand4Win7
        : BaseLayeredYAFolderInfoCreateCommand {
        /// <summary>
        /// Returns the result of GetLibraries as it is, with no checks here.
        /// </summary>
        public override LayeredYAFolderInfo Create() {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.StartWithArg);

            try {
                LayeredYAFolderInfo tLYAFolderInfo = LibraryUtility.GetLibraries();
                return tLYAFolderInfo;

            } catch (ServiceAppException) {
                // A bare rethrow keeps an already classified error from being wrapped twice and
                // keeps its stack trace.
                throw;

            } catch (System.Exception e) {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, e.Message);
                // Other failures are logged, then wrapped with the original exception kept as the
                // inner exception.
                throw new ServiceAppException(Errorlevel.error, ErrorCode.CommonError, "Failed to create LayeredYAFolderInfo for Win7.", e);

            } finally {
                // Runs after a return and after every throw.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.EndWithArg);
            }
        }
    }

}
