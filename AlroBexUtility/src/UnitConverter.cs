namespace AlroBex.Utility
{
    /// <summary>
    /// 長さの単位変換(mm・ポイント → ピクセル)
    /// </summary>
    public static class UnitConverter
    {
        private const double MM_PER_INCH = 25.4;
        private const double POINT_PER_INCH = 72.0;

        /// <summary>
        /// mm を解像度 resolution (dpi) のピクセル数に変換する
        /// </summary>
        public static double MM2Pixel(double mm, double resolution)
        {
            return mm * resolution / MM_PER_INCH;
        }

        /// <summary>
        /// フォントのポイント数を解像度 resolution (dpi) のピクセル数に変換する
        /// </summary>
        public static float Point2Pixel4Font(double point, double resolution)
        {
            return (float)(point * resolution / POINT_PER_INCH);
        }
    }
}
