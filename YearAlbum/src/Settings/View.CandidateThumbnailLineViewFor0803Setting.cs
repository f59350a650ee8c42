/*
 * Exposes one application-scoped image path through a shared, thread-safe Default instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class CandidateThumbnailLineViewFor0803Setting : ApplicationSettingsBase
    {
        private static CandidateThumbnailLineViewFor0803Setting defaultInstance = (CandidateThumbnailLineViewFor0803Setting)ApplicationSettingsBase.Synchronized(new CandidateThumbnailLineViewFor0803Setting());

        public static CandidateThumbnailLineViewFor0803Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Same default file as CandidateThumbnailSetting.bg_ThumbListR_ImagePath, but read from
        /// this class's own configuration section, so overriding one leaves the other unchanged.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbListR_ImagePath.png")]
        public string bg_ThumbListR_ImagePath { get { return (string)this["bg_ThumbListR_ImagePath"]; } }
    }
}
