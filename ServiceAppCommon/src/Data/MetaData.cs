/*
 * Holds metadata for one image. Most values are read-only views onto a wrapped AIP_EXIF record,
 * while the capture date, the JPEG and EXIF flags and the original file name are plain fields set
 * by other code. The capture date falls back from DateTimeOriginal to DateTime when the first was
 * never set. Rational EXIF values are exposed as separate numerator and denominator properties, so
 * callers do the division. Replacing AipExif or calling SetImageSize changes what the EXIF getters
 * return.
 */
using System;
using ServiceApplication.Wrapper.ImageLib;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers that honour it process instances of this
    /// class.
    /// </summary>
    [Serializable]
    public class MetaData
    {
        /// <summary>
        /// GNV fopB^¶¬
        /// </summary>
        private DateTime? _dateTimeOriginal = null;

        /// <summary>
        /// DateTime 
        /// </summary>
        private DateTime? _dateTime = null;

        /// <summary>
        /// DateTimeOriginal ðèccèww©
        /// </summary>
        private bool _hasDateTimeOriginal = false;

        /// <summary>
        /// JPEGbõÌÉØèÖ¦
        /// </summary>
        private bool _isJPEGImage = false;

        /// <summary>
        /// tH_\t@CºEgq
        /// </summary>
        private string _originalFileName;

        /// <summary>
        /// EXIFîñæ
        /// </summary>
        private AIP_EXIF _aipExif = new AIP_EXIF();

        /// <summary>
        /// æèEªf[^ÌæÉïêñæ
        /// ãLïêðióÈ¢æ
        /// éÍvÛÏX
        /// </summary>
        public DateTime? DateTimeOriginal
        {
            // The original capture time wins when set; otherwise the value given through the
            // set-only DateTime property is returned. For example, with only DateTime set, this
            // getter returns that date, and with neither set it returns null.
            get
            {
                if (_dateTimeOriginal != null)
                {
                    return _dateTimeOriginal;
                }
                else
                {
                    return _dateTime;
                }
            }
            // Stores only the original time and leaves HasDateTimeOriginal untouched, so that flag
            // is kept in step separately.
            set
            {
                _dateTimeOriginal = value;
            }

        }

        /// <summary>
        /// ß½è«ßèÍèæèon«üćËæŠ³¹e
        /// </summary>
        public uint Orientation
        {
            // Each EXIF getter reads _aipExif on every call, so it reflects whatever record
            // AipExif holds at that moment.
            get { return _aipExif.orientation.value; }
        }

        /// <summary>
        /// æÌđ
        /// æ éŒŒè0’
        /// </summary>
        public int Width
        {
            // Width and Height convert the unsigned EXIF values to int; Height reads the entry
            // EXIF calls image length.
            get { return (int)_aipExif.imageWidth.value; }
        }

        /// <summary>
        /// æïą
        /// æ éŒŒè0’
        /// </summary>
        public int Height
        {
            get { return (int)_aipExif.imageLength.value; }
        }

        /// <summary>
        /// ÊĐ
        /// </summary>
        public string Make
        {
            // Make and Model return the strings stored in the EXIF record without change.
            get { return _aipExif.make.value; }
        }

        /// <summary>
        /// ŹęŒĂčâđĐ
        /// </summary>
        public string Model
        {
            get { return _aipExif.model.value; }
        }

        /// <summary>
        /// ê
        /// </summary>
        public uint MeteringMode
        {
            // Metering mode, light source, flash, white balance, contrast and the other unsigned
            // codes are the raw EXIF numbers, not translated into names.
            get { return _aipExif.meteringMode.value; }
        }

        /// <summary>
        /// ø
        /// </summary>
        public uint LightSource
        {
            get { return _aipExif.lightSource.value; }
        }

        /// <summary>
        /// t
        /// </summary>
        public uint Flash
        {
            get { return _aipExif.flash.value; }
        }

        /// <summary>
        /// 35mmÏąf[^’
        /// </summary>
        public uint FocalPlaneResolutionUnit
        {
            get { return _aipExif.focalPlaneResolutionUnit.value; }
        }

        /// <summary>
        /// zíœs
        /// </summary>
        public uint WhiteBalance
        {
            get { return _aipExif.whiteBalance.value; }
        }

        /// <summary>
        /// 35mmÏąð
        /// </summary>
        public uint FocalLengthIn35mmFilm
        {
            get { return _aipExif.focalLengthIn35mmFilm.value; }
        }

        /// <summary>
        /// RgXg
        /// </summary>
        public uint Contrast
        {
            get { return _aipExif.contrast.value; }
        }

        /// <summary>
        /// \[Ê»­ÈäŽ¬
        /// </summary>
        public bool IsFcd
        {
            // Passed through from the isFcd field of the record.
            get { return _aipExif.isFcd; }
        }

        /// <summary>
        /// DateTime 
        /// </summary>
        public DateTime? DateTime
        {
            // Write-only: the value can be read back only through DateTimeOriginal, and only while
            // no original time is set.
            set
            {
                _dateTime = value;
            }
        }

        /// <summary>
        /// ÆÉĐèŒĂč
        /// </summary>
        public uint CustomRendered
        {
            // Reads the field spelled customoRendered in the wrapped record.
            get { return _aipExif.customoRendered.value; }
        }

        /// <summary>
        /// DateTimeOriginal ðèccèww~
        /// </summary>
        public bool HasDateTimeOriginal
        {
            // A plain flag set by callers; nothing in this class derives it from the EXIF data or
            // from the date setters.
            get { return _hasDateTimeOriginal; }
            set { _hasDateTimeOriginal = value; }
        }

        /// <summary>
        /// JPEGbõÌÉØèÖ¦
        /// </summary>
        public bool IsJPEGImage
        {
            // Also a plain flag, not derived from the record.
            get { return _isJPEGImage; }
            set { _isJPEGImage = value; }
        }

        /// <summary>
        /// íÌRgXgðKp·假pâEgR[hÝèÍKvèéêPrintControllerÀ
        /// </summary>
        public bool IsExifImage { get; set; }

        /// <summary>
        /// tH_\t@CºEgq
        /// </summary>
        public string OriginalFileName
        {
            // The original file name is stored as given.
            get { return _originalFileName; }
            set { _originalFileName = value; }
        }

        /// <summary>
        ///“I[vl
        ///</summary>
        public uint ApertureValueNumerator
        {
            // Rational pairs give the real value as numerator divided by denominator; the
            // denominator is returned separately and not checked here.
            get { return _aipExif.apertureValue.numerator; }
        }

        /// <summary>
        ///“I[vl
        ///</summary>
        public uint ApertureValueDenominator
        {
            get { return _aipExif.apertureValue.denominator; }
        }

        /// <summary>
        ///‚·l
        ///</summary>
        public int BrightnessValueNumerator
        {
            // Brightness is a signed rational, so both parts are int, and a negative numerator
            // means a negative value.
            get { return _aipExif.brightnessValue.numerator; }
        }

        /// <summary>
        ///‚·l
        ///</summary>
        public int BrightnessValueDenominator
        {
            get { return _aipExif.brightnessValue.denominator; }
        }

        /// <summary>
        ///fW^Êlzs
        ///</summary>
        public uint DigitalZoomRatioNumerator
        {
            get { return _aipExif.digitalZoomRatio.numerator; }
        }

        /// <summary>
        ///fW^Êlzs
        ///</summary>
        public uint DigitalZoomRatioDenominator
        {
            get { return _aipExif.digitalZoomRatio.denominator; }
        }

        /// <summary>
        ///î¯úèlzs
        ///</summary>
        public int ExposureBiasValueNumerator
        {
            // Exposure bias is signed as well, e.g. -1 over 3 means one third of a step darker.
            get { return _aipExif.exposureBiasValue.numerator; }
        }

        /// <summary>
        ///î¯úèlzs
        ///</summary>
        public int ExposureBiasValueDenominator
        {
            get { return _aipExif.exposureBiasValue.denominator; }
        }

        /// <summary>
        ///ŽžÔzs
        ///</summary>
        public uint ExposureTimeNumerator
        {
            // For example, an exposure time stored as 1 and 250 means 1/250 of a second.
            get { return _aipExif.exposureTime.numerator; }
        }

        /// <summary>
        ///ŽžÔzs
        ///</summary>
        public uint ExposureTimeDenominator
        {
            get { return _aipExif.exposureTime.denominator; }
        }

        /// <summary>
        ///FiÔzs
        ///</summary>
        public uint FnumberNumerator
        {
            // For example, an F-number stored as 28 and 10 means f/2.8.
            get { return _aipExif.fNumber.numerator; }
        }

        /// <summary>
        ///FiÔzs
        ///</summary>
        public uint FnumberDenominator
        {
            get { return _aipExif.fNumber.denominator; }
        }

        /// <summary>
        ///ÆÅè©zs
        ///</summary>
        public uint FocalLengthNumerator
        {
            get { return _aipExif.focalLength.numerator; }
        }

        /// <summary>
        ///ÆÅè©zs
        ///</summary>
        public uint FocalLengthDenominator
        {
            get { return _aipExif.focalLength.denominator; }
        }

        /// <summary>
        ///ÏąÊÌ_ìx®zs
        ///</summary>
        public uint FocalPlaneXResolutionNumerator
        {
            get { return _aipExif.focalPlaneXResolution.numerator; }
        }

        /// <summary>
        ///ÏąÊÌ_ìx®zs
        ///</summary>
        public uint FocalPlaneXResolutionDenominator
        {
            get { return _aipExif.focalPlaneXResolution.denominator; }
        }

        /// <summary>
        ///ÏąÊÌ_ìx®zs
        ///</summary>
        public uint FocalPlaneYResolutionNumerator
        {
            get { return _aipExif.focalPlaneYResolution.numerator; }
        }

        /// <summary>
        ///ÏąÊÌ_ìx®zs
        ///</summary>
        public uint FocalPlaneYResolutionDenominator
        {
            get { return _aipExif.focalPlaneYResolution.denominator; }
        }

        /// <summary>
        ///[[Ó“I[vl
        ///</summary>
        public uint MaxApertureValueNumerator
        {
            get { return _aipExif.maxApertureValue.numerator; }
        }

        /// <summary>
        ///[[Ó“I[vl
        ///</summary>
        public uint MaxApertureValueDenominator
        {
            get { return _aipExif.maxApertureValue.denominator; }
        }

        /// <summary>
        ///ºhlB[^l
        ///</summary>
        public int ShutterSpeedValueNumerator
        {
            // The shutter speed value is signed, like brightness and exposure bias.
            get { return _aipExif.shutterSpeedValue.numerator; }
        }

        /// <summary>
        ///ºhlB[^l
        ///</summary>
        public int ShutterSpeedValueDenominator
        {
            get { return _aipExif.shutterSpeedValue.denominator; }
        }

        /// <summary>
        ///Bèô£zs
        ///</summary>
        public uint SubjectDistanceNumerator
        {
            get { return _aipExif.subjectDistance.numerator; }
        }

        /// <summary>
        ///Bèô£zs
        ///</summary>
        public uint SubjectDistanceDenominator
        {
            get { return _aipExif.subjectDistance.denominator; }
        }
        /// <summary>
        /// RXgN^
        /// </summary>
        public MetaData()
        {
        }

        /// <summary>
        /// EXIFîñ
        /// </summary>
        public AIP_EXIF AipExif
        {
            // Replacing the record changes every EXIF getter at once, and later SetImageSize calls
            // write into the new record.
            get { return _aipExif; }
            set { _aipExif = value; }
        }

        /// <summary>
        /// æïðæŸ
        /// </summary>
        public void SetImageSize(int w, int h)
        {
            // The int overload casts both values to uint and forwards them.
            SetImageSize((uint)w, (uint)h);
        }

        /// <summary>
        /// æïðæŸ
        /// </summary>
        public void SetImageSize(uint w, uint h)
        {
            // Creates fresh width and length entries marked valid with the given values, replacing
            // any earlier entries in the record; the length entry is what Height reads.
            _aipExif.imageWidth = new AIP_ExifUnsignedInt();
            _aipExif.imageWidth.isValid = true;
            _aipExif.imageWidth.value = w;
            _aipExif.imageLength = new AIP_ExifUnsignedInt();
            _aipExif.imageLength.isValid = true;
            _aipExif.imageLength.value = h;
        }
    }
}
