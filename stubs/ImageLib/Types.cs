// Stand-in for the structures, enums and result codes of the native image SDK (ffaipbp.dll,
// ffaipii.dll, ffaipio.dll) as its managed wrapper exposes them. Only the members the callers use.
using System;

namespace ServiceApplication.Wrapper.ImageLib
{
    /// <summary>SDK result codes (0 = success).</summary>
    public static class SDKCResultCode
    {
        /// <summary>
        /// Result codes, option enums and field-only structs that the image SDK calls take and give
        /// back; no type here has a method, and the enums carry only the members listed.
        /// </summary>
        public const int NO_ERROR = 0;
        internal const int PARAMETER = 10003;
        internal const int FILE_OPEN = 12002;
        internal const int FILE_WRITE = 12004;
        internal const int NO_EXIF_THUMBNAIL = 13003;
        internal const int INVALID_FORMAT = 22001;
        internal const int NO_DATA = 23002;
        internal const int FEW_IMAGES = 23262;
        internal const int LICENCE = 30001;
    }

    public enum AIP_ImageType { FILE, MEMORY }
    public enum AIP_MemFormat { RGB, RGBA }
    public enum AIP_FileFormat { FORMAT_OTHER, FORMAT_JFIF, FORMAT_JFIF2 }
    public enum AIP_ResizeType { VERTICAL_HORIZONTAL }
    /// <summary>Counter-clockwise quarter turns.</summary>
    public enum AIP_RotationType { ORIGINAL, ROTATE_90, ROTATE_180, ROTATE_270 }
    public enum AIP_CompositionType { PREMULTIPLIED_ALPHA }
    public enum AIPII_OutputType { CORRECTION_PARAM }
    public enum AIPII_Monotone { OFF }
    public enum AIPII_TextureEnhanceMode { OFF }
    public enum AIPIO_RotationType { ORIGINAL, ROTATE_90, ROTATE_180, ROTATE_270, AUTO, BACKSIDE, NON_RESET }
    public enum AIPIO_LayoutOrientationType { NON_RESET, HORIZONTAL, VERTICAL }
    public enum AIPIO_SelectionMode { NONE, DUMMY, LONG_TERM }
    public enum AIPIO_PositioningMode { PPC }
    public enum AIPIO_EvaluationMode { SMART_PHOTO }
    public enum AIPIO_ThemeType { NONE }
    public enum AIPIO_SimilarityMode { MODE_1 }
    public enum AIPIO_ImageLayoutStatus { SELECTED }
    public enum AIPIO_TemplateCategory { PICTURE }
    public enum AIPIO_TemplateType { COVER, FRONT, MIDDLE, COLOPHON }
    public enum AIPIO_BlurAnalysisMode { WITHOUT_BLUR }
    public enum AIPIO_ExposureAnalysisMode { CENTER }
    public enum AIPIO_SaturationAnalysisMode { WITHOUT_SATURATION }
    public enum AIPIO_FaceDetectionMode { WITH_FACE }
    public enum AIPIO_PetDetectionMode { NONE }
    /// <summary>Person class number as the caller's own enum gives it.</summary>
    public enum AIPIO_PersonClass { }

    [Serializable] public struct AIP_ExifUnsignedInt { public bool isValid; public uint value; }
    [Serializable] public struct AIP_ExifString { public bool isValid; public string value; }
    [Serializable] public struct AIP_ExifURational { public bool isValid; public uint numerator; public uint denominator; }
    [Serializable] public struct AIP_ExifSRational { public bool isValid; public int numerator; public int denominator; }

    [Serializable]
    public struct AIP_EXIF
    {
        public AIP_ExifString dateTime, dateTimeOriginal, make, model;
        public AIP_ExifUnsignedInt imageWidth, imageLength, orientation, meteringMode, lightSource, flash,
            focalPlaneResolutionUnit, whiteBalance, focalLengthIn35mmFilm, contrast, customoRendered;
        public AIP_ExifURational apertureValue, digitalZoomRatio, exposureTime, fNumber, focalLength,
            focalPlaneXResolution, focalPlaneYResolution, maxApertureValue, subjectDistance;
        public AIP_ExifSRational brightnessValue, exposureBiasValue, shutterSpeedValue;
        public bool isFcd;
    }

    /// <summary>An image given as a file, or as a pixel buffer laid out like a GDI+ bitmap (rows padded to 4 bytes).</summary>
    public struct AIP_Image
    {
        public AIP_ImageType type;
        public string file;
        public AIP_FileFormat fileFormat;
        public AIP_MemFormat memFormat;
        public IntPtr buf;
        public uint width;
        public uint height;
    }

    public struct AIP_ImageInfo
    {
        public AIP_FileFormat fileFormat;
        public uint width;
        public uint height;
        public bool hasExif;
        public AIP_EXIF exif;
    }

    public struct AIP_Resize { public AIP_ResizeType type; public uint width; public uint height; }
    public struct AIP_Trim { public uint x; public uint y; public uint width; public uint height; }
    public struct AIP_EditParam { public AIP_Trim trim; public AIP_RotationType rotate; public AIP_Resize resize; }

    public struct AIPII_CmyKey { public int c; public int m; public int y; }
    public struct AIPII_DcmyKey { public AIPII_CmyKey balance; public AIPII_CmyKey cmy; public AIPII_CmyKey density; }
    public struct AIPII_AnalysisData { public string signature; }

    public struct AIPII_EnhanceParam
    {
        public AIPII_OutputType outputType;
        public bool autoColor, autoRedEye, beautifulSkin, noiseReduction, sharpness;
        public int beautifulSkinPower, noiseReductionPower, sharpnessPower, textureEnhancePower;
        public AIPII_DcmyKey dcmy;
        public AIPII_Monotone monotoneLevel;
        public AIPII_TextureEnhanceMode textureEnhance;
    }

    [Serializable] public struct AIP_Point { public int x; public int y; }

    [Serializable]
    public struct AIPIO_FaceDetectionResult
    {
        public uint serialNumber;
        public AIP_Point faceCenter;
        public int faceSize;
        public int angleInplane;
        public int angleOutplane;
    }

    public struct AIPIO_SingleAnalysisResult
    {
        public double score, blurScore, exposureScore, saturationScore, faceScore, smileScore, openEyesScore;
        public uint faceCount;
        public AIPIO_FaceDetectionResult[] faces;
        public AIPIO_RotationType orientation;
    }

    public struct AIPIO_SingleAnalysisOption
    {
        public AIPIO_BlurAnalysisMode blurMode;
        public AIPIO_ExposureAnalysisMode exposureMode;
        public AIPIO_SaturationAnalysisMode saturationMode;
        public AIPIO_FaceDetectionMode faceDetectionMode;
        public AIPIO_PetDetectionMode petDetectionMode;
        public bool preImageComparison, preFaceRecognition, preAutoTagging, judgeOrientation, execFaceDetectedImageOnly;
    }

    public struct AIPIO_EvaluationCondition
    {
        public AIPIO_EvaluationMode evaluationMode;
        public AIPIO_ThemeType theme;
        public bool userRating;
        public AIPIO_SimilarityMode similarityMode;
    }

    public struct AIPIO_SelectionCondition { public AIPIO_SelectionMode selectionMode; public uint sheetCount; }

    public struct AIPIO_EvaluationResult { public uint order; public double score; public int similarGroupId; public int eventGroupId; }

    public struct AIPIO_LayoutOption
    {
        public AIPIO_SelectionMode selectionMode;
        public AIPIO_PositioningMode positioningMode;
        public uint sheetCount;
        public uint resolution;
        public bool random, allowCenter, autoTagging, useKeyPerson;
    }

    public struct AIPIO_TemplateGenerateOption
    {
        public double templateWidth, templateHeight, minFrameRate, margin, faceProhibitionWidth;
    }

    public struct AIPIO_TemplateCondition
    {
        public uint type;
        public uint mode;
        public uint minFrame;
        public uint maxFrame;
        public AIPIO_TemplateGenerateOption autoGenerateOption;
    }

    public struct AIPIO_TemplateCriteria
    {
        public AIPIO_TemplateCategory category;
        public AIPIO_TemplateType type;
        public uint horizontalFrame;
        public uint verticalFrame;
    }

    public struct AIPIO_TemplateFile { public string file; }

    public struct AIPIO_PersonClusterFace { public uint imageId; public uint serialNumber; public int importanceRank; }
}
