/*
 * Holds one album folder's on-screen name, its storage directory name and its storage variation,
 * each in a plain property with no checks.
 */
namespace YearAlbum.Model
{
    public class YAFolderInfo
    {
        /// <summary>
        /// 画面表示名
        /// (ご家庭用（番組）、学校イベント（番組）、など)
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// 格納先ディレクトリ名
        /// (Family_SePrgSet、Pnl_Y_Sports_Fes、など)
        /// </summary>
        public string PhysicalPathName
        {
            get
            {
                return _physicalPathName;
            }
            set
            {
                _physicalPathName = value;
            }
        }

        /// <summary>
        /// New instances start at the None member of this type until it is set.
        /// </summary>
        public ServiceApp.Common.Data.StorageVariationType StorageVariation
        {
            get
            {
                return _storageVariation;
            }
            set
            {
                _storageVariation = value;
            }
        }

        public YAFolderInfo()
        { }

        /// <summary>
        /// The name fields start as empty strings rather than null, so readers get empty text until
        /// they are set; they are protected, so subclasses can use them directly.
        /// </summary>
        protected string _displayName = string.Empty;
        protected string _physicalPathName = string.Empty;
        protected ServiceApp.Common.Data.StorageVariationType _storageVariation = ServiceApp.Common.Data.StorageVariationType.None;
    }
}
