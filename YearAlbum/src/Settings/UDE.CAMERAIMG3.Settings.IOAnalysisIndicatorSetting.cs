namespace UDE.CAMERAIMG3.Settings
{
    /// <summary>The settings of YearAlbum.IOAnalysisIndicatorSetting under the name this namespace's callers use.</summary>
    internal static class IOAnalysisIndicatorSetting
    {
        public static global::YearAlbum.IOAnalysisIndicatorSetting Default
        {
            get { return global::YearAlbum.IOAnalysisIndicatorSetting.Default; }
        }
    }
}
