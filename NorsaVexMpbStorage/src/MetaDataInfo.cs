using System;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// メタデータ情報.
    /// </summary>
    public class MetaDataInfo
    {
        #region プロパティ.
        
        /// <summary>
        ///  Exif情報の「ImageWidth」.
        /// </summary>
        public uint ImageWidth { get; set; }

        /// <summary>
        ///  Exif情報の「ImageLength」.
        /// </summary>
        public uint ImageLength { get; set; }

        /// <summary>
        ///  Exif情報の「ImageDescription」.
        /// </summary>
        public String ImageDescription { get; set; }

        /// <summary>
        ///  Exif情報の「Make」.
        /// </summary>
        public String Make { get; set; }
        
        /// <summary>
        ///  Exif情報の「Model」.
        /// </summary>
        public String Model { get; set; }

        /// <summary>
        ///  Exif情報の「Orientation」.
        /// </summary>
        public uint Orientation { get; set; }

        /// <summary>
        ///  Exif情報の「DateTime」.
        /// </summary>
        public DateTime? DateTime { get; set; }

        /// <summary>
        ///  Exif情報の「ExposureTime」.
        /// </summary>
        public ExifRational ExposureTime { get; set; }

        /// <summary>
        ///  Exif情報の「FNumber」.
        /// </summary>
        public ExifRational FNumber { get; set; }

        /// <summary>
        ///  Exif情報の「PhotographicSensitivity」.
        /// </summary>
        public uint PhotographicSensitivity { get; set; }

        /// <summary>
        ///  Exif情報の「DateTimeOriginal」.
        /// </summary>
        public DateTime? DateTimeOriginal { get; set; }

        /// <summary>
        ///  Exif情報の「DateTimeDigitized」.
        /// </summary>
        public DateTime? DateTimeDigitized { get; set; }

        /// <summary>
        ///  Exif情報の「ShutterSpeedValue」.
        /// </summary>
        public ExifSRational ShutterSpeedValue { get; set; }

        /// <summary>
        ///  Exif情報の「ApertureValue」.
        /// </summary>
        public ExifRational ApertureValue { get; set; }

        /// <summary>
        ///  Exif情報の「BrightnessValue」.
        /// </summary>
        public ExifSRational BrightnessValue { get; set; }

        /// <summary>
        ///  Exif情報の「ExposureBiasValue」.
        /// </summary>
        public ExifSRational ExposureBiasValue { get; set; }

        /// <summary>
        ///  Exif情報の「MaxApertureValue」.
        /// </summary>
        public ExifRational MaxApertureValue { get; set; }

        /// <summary>
        ///  Exif情報の「SubjectDistance」.
        /// </summary>
        public ExifRational SubjectDistance { get; set; }

        /// <summary>
        ///  Exif情報の「MeteringMode」.
        /// </summary>
        public uint MeteringMode { get; set; }

        /// <summary>
        ///  Exif情報の「LightSource」.
        /// </summary>
        public uint LightSource { get; set; }

        /// <summary>
        ///  Exif情報の「Flash」.
        /// </summary>
        public uint Flash { get; set; }

        /// <summary>
        ///  Exif情報の「FocalLength」.
        /// </summary>
        public ExifRational FocalLength { get; set; }

        /// <summary>
        ///  Exif情報の「SubjectAreaNum」.
        /// </summary>
        public uint SubjectAreaNum { get; set; }

        /// <summary>
        ///  Exif情報の「SubjectArea」.
        /// </summary>
        public uint SubjectArea { get; set; }

        /// <summary>
        ///  Exif情報の「SubSecTime」.
        /// </summary>
        public DateTime? SubSecTime { get; set; }

        /// <summary>
        ///  Exif情報の「SubSecTimeOriginal」.
        /// </summary>
        public DateTime? SubSecTimeOriginal { get; set; }

        /// <summary>
        ///  Exif情報の「SubSecTimeDigitized」.
        /// </summary>
        public DateTime? SubSecTimeDigitized { get; set; }

        /// <summary>
        ///  Exif情報の「FocalPlaneXResolution」.
        /// </summary>
        public ExifRational FocalPlaneXResolution { get; set; }

        /// <summary>
        ///  Exif情報の「FocalPlaneYResolution」.
        /// </summary>
        public ExifRational FocalPlaneYResolution { get; set; }

        /// <summary>
        ///  Exif情報の「FocalPlaneResolutionUnit」.
        /// </summary>
        public uint FocalPlaneResolutionUnit { get; set; }

        /// <summary>
        ///  Exif情報の「CustomRendered」.
        /// </summary>
        public uint CustomRendered { get; set; }

        /// <summary>
        ///  Exif情報の「ExposureMode」.
        /// </summary>
        public uint ExposureMode { get; set; }

        /// <summary>
        ///  Exif情報の「WhiteBalance」.
        /// </summary>
        public uint WhiteBalance { get; set; }

        /// <summary>
        ///  Exif情報の「DigitalZoomRatio」.
        /// </summary>
        public ExifRational DigitalZoomRatio { get; set; }

        /// <summary>
        ///  Exif情報の「FocalLengthIn35mmFilm」.
        /// </summary>
        public uint FocalLengthIn35mmFilm { get; set; }

        /// <summary>
        ///  Exif情報の「SceneCaptureType」.
        /// </summary>
        public uint SceneCaptureType { get; set; }

        /// <summary>
        ///  Exif情報の「Contrast」.
        /// </summary>
        public uint Contrast { get; set; }

        /// <summary>
        /// カメラ連携機能判定.
        /// </summary>
        public bool IsFcd { get; set; }

        #endregion

        #region コンストラクタ.

        /// <summary>
        ///  Exif情報を持たないインスタンスを生成.
        /// </summary>
        public MetaDataInfo()
        {
            // 処理なし.
        }

        #endregion
    }
}
