/*
 * Holds the paths of the executables and the swf file used for media checks and media copies, and
 * picks the copy executable from the selected animation type. MediaCopyAnimationExePath reads
 * MediaCopyAnimType on each get, so changing the type changes the returned path at once; no path
 * is checked here.
 */
namespace ServiceApp.Common.Data
{
    /// <summary>
    /// アニメーション情報を持つクラス
    /// </summary>
    public class AnimationData
    {
        private string _mediaCheckExeFilePath;
        private string _mediaCheckSwfFilePath;
        private string _mediaCopyHiPerformanceExePath;
        private string _mediaCopyNormalPerformanceExePath;
        private string _mediaCopyLowPerformanceExePath;

        /// <summary>
        /// Low is the first enum member, with value 0, so a new AnimationData starts with Low and
        /// returns MediaCopyLowPerformanceExePath until the type is set.
        /// </summary>
        private MediaCopyAnimationType _mediaCopyAnimType;
        public MediaCopyAnimationType MediaCopyAnimType
        {
            get
            {
                return _mediaCopyAnimType;
            }
            set
            {
                _mediaCopyAnimType = value;
            }
        }

        /// <summary>
        /// Declaration order gives Low 0, Normal 1, Hi 2 and None 3; these are the values a cast
        /// from int produces.
        /// </summary>
        public enum MediaCopyAnimationType
        {
            Low,
            Normal,
            Hi,
            None,
        }

        /// <summary>
        /// メディアチェックに使うexeファイル
        /// </summary>
        public string MediaCheckExeFilePath
        {
            get
            {
                return _mediaCheckExeFilePath;
            }
            set
            {
                _mediaCheckExeFilePath = value;
            }
        }
        /// <summary>
        /// メディアチェックに使うswfファイル
        /// </summary>
        public string MediaCheckSwfFilePath
        {
            get
            {
                return _mediaCheckSwfFilePath;
            }
            set
            {
                _mediaCheckSwfFilePath = value;
            }
        }

        /// <summary>
        /// メディアコピーに使うexeファイル(データ量 高)
        /// </summary>
        public string MediaCopyHiPerformanceExePath
        {
            get
            {
                return _mediaCopyHiPerformanceExePath;
            }
            set
            {
                _mediaCopyHiPerformanceExePath = value;
            }
        }

        /// <summary>
        /// メディアコピーに使うexeファイル(データ量 普通)
        /// </summary>
        public string MediaCopyNormalPerformanceExePath
        {
            get
            {
                return _mediaCopyNormalPerformanceExePath;
            }
            set
            {
                _mediaCopyNormalPerformanceExePath = value;
            }
        }

        /// <summary>
        /// メディアコピーに使うexeファイル(データ量 低)
        /// </summary>
        public string MediaCopyLowPerformanceExePath
        {
            get
            {
                return _mediaCopyLowPerformanceExePath;
            }
            set
            {
                _mediaCopyLowPerformanceExePath = value;
            }
        }

        /// <summary>
        /// コピー実行時に使用すべきexe
        /// </summary>
        public string MediaCopyAnimationExePath
        {
            get
            {
                // Hi is also the fallback for any value outside the enum.
                switch (this.MediaCopyAnimType)
                {
                    // None has no case of its own and falls to default, so it also returns
                    // MediaCopyHiPerformanceExePath rather than a null or empty path.
                    case MediaCopyAnimationType.Low:
                        return this.MediaCopyLowPerformanceExePath;
                    case MediaCopyAnimationType.Normal:
                        return this.MediaCopyNormalPerformanceExePath;
                    // A path that was never set is returned as null; the getter does not fall back
                    // to another performance level.
                    case MediaCopyAnimationType.Hi:
                    default:
                        return this.MediaCopyHiPerformanceExePath;
                }
            }
        }
    }
}
