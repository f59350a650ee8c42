/*
 * Builds the LayeredYAFolderInfo for the Win8 case by returning the result of
 * LibraryUtility.GetLibraries, with method start and end logged around the call.
 */
using System;

using ServiceApp.Common.Exception;
using YearAlbum.Model;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    class LayeredYAFolderInfoCreateCommand4Win8 : BaseLayeredYAFolderInfoCreateCommand
    {
        /// <exception cref="ServiceApp.Common.Exception.ServiceAppException">LayeredYAFolderInfo作成に失敗</exception>
        public override LayeredYAFolderInfo Create()
        {
            Singlton.Log.LogMethodStart();

            try
            {
                //ライブラリ一覧を作成する
                var libraries = YearAlbum.Utility.LibraryUtility.GetLibraries();

                return libraries;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Singlton.Log.LogError(exception.Message);
                // A ServiceAppException passes through unchanged, while any other exception is
                // logged and wrapped, so callers only ever catch ServiceAppException.
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ASERRORCODE, "Failed to create LayeredYAFolderInfo for Win8.", exception);
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }
    }
}
