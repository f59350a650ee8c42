/*
 * Holds application settings as plain get/set properties with no validation: page URLs, a window
 * title, a temp folder, web installer identifiers, a bridge app path and a zip password.
 */
using System.Windows.Forms;

namespace TorneBex.Model {
    public class YAConfig {

        /// <summary>
        /// The four URL fields start as empty strings, so reading one before it is set gives an
        /// empty string, not null.
        /// </summary>
        private string _urlAbout = string.Empty;
        public string UrlAbout {
            get { return _urlAbout; }
            set { _urlAbout = value; }
        }

        private string _urlAnnouncement = string.Empty;
        public string UrlAnnouncement {
            get { return _urlAnnouncement; }
            set { _urlAnnouncement = value; }
        }

        private string _urlIPSForgetPassword = string.Empty;
        public string UrlIPSForgetPassword {
            get { return _urlIPSForgetPassword; }
            set { _urlIPSForgetPassword = value; }
        }

        private string _urlIPSRegistorUser = string.Empty;
        public string UrlIPSRegistorUser {
            get { return _urlIPSRegistorUser; }
            set { _urlIPSRegistorUser = value; }
        }

        /// <summary>
        /// These auto-properties have no initializer, so each is null until assigned.
        /// </summary>
        public string WindowTitle { get; set; }        
        public string TempFoldr { get; set; }
        public string Web_Installer_SoftwareId { get; set; }
        public string Web_Installer_Version { get; set; }
        public string Web_Installer_ClientId { get; set; }
        /// <summary>
        /// CADアプリのパス
        /// </summary>
        public string BridgeAppPath { get; set; }

        public string DecryptionZipPassword { get; set; } 


    }
}
