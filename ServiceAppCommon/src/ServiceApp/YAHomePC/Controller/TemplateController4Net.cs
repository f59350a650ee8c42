/*
 * Overrides the base template controller's layout folder property to return a fixed relative path
 * built from two constants.
 */
using ServiceApp.Common.Controller;
using System.IO;


namespace ServiceApp.YAHomePC.Controller
{
    public class TemplateController4Net : TemplateController
    {

        public override string GetAppLayoutFolderName
        {
            get
            {
                // Path.Combine inserts the platform's separator, giving PhotoBookLayout\YearAlbum
                // on Windows.
                return Path.Combine(_photoBookLayout, _gtkLayoutFolderName);
            }
        }

        private const string _gtkLayoutFolderName = "YearAlbum";
        private const string _photoBookLayout = "PhotoBookLayout";
    }
}
