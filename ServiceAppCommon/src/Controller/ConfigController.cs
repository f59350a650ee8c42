/*
 * Loads the program's startup settings into a shared Config object from two sources: the local
 * machine registry and an INI file in the install folder. Initialize runs three readers in a fixed
 * order. The first reads registry values for the install path, version, spool paths, terminal ID
 * and an optional check count. The second reads the INI file for animation programs, which device
 * buttons to show, the pickup confirmation screen and the media button list. The third reads
 * numbered input-media names from the registry. Missing required registry values and read failures
 * are logged and raised as a fatal ServiceAppException, so startup stops instead of running on
 * partial settings.
 */
using System;
using System.Collections.Generic;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using System.IO;
using AlroBex.Core;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// Members marked virtual let a subclass replace the startup loading, the later Update step or
    /// the registry root; the base Update does nothing.
    /// </summary>
    public class ConfigController
    {
        /// <summary>
        /// iBase ÌóÌpX
        /// </summary>
        protected const string IBASE_ROOT = @"Software\DRAVONOR\SI-PC\";

        /// <summary>
        /// ªÍ·éQ[ÌtH_p\
        /// </summary>
        private static string E15_CONFIG_FILE = "SelfReceptionService.ini";

        /// <summary>
        /// tH_pX(fBNg)
        /// </summary>
        private const string IBASE_INSTALL_PATH = @"InstallPath";

        /// <summary>
        /// IröÌ½pX
        /// </summary>
        private const string IBASE_ORDER_SPOOL = @"Software\DRAVONOR\SI-PC\ReceptionManager\SI-PCReceptionSpool";

        /// <summary>
        /// pύXMf BNg¦ªâèÉ
        /// e.g.) "Software\\DRAVONOR\\SI-PC\\Common\\InputMedia"
        /// </summary>
        private const string INPUT_MEDIA = @"Software\DRAVONOR\SI-PC\Common\InputMedia";

        /// <summary>
        /// IröÌp¹ÌL[
        /// </summary>
        private const string IBASE_ORDER_SPOOL_PATH = @"Path";

        /// <summary>
        /// îñÌpX
        /// </summary>
        private const string IBASE_ORDER_INFO = @"Software\DRAVONOR\SI-PC\ReceptionManager\ReceptionInfo";

        /// <summary>
        /// o[W
        /// </summary>
        private const string IBASE_VERSION = @"Version";

        /// <summary>
        /// RóÆÉêRfÌÇ«Ý]Ý
        /// </summary>
        public virtual void Initialize(Data.CommonData commonData)
        {
            //g¤bPÌÝ©EõÌå¦Ì ÅpIÉ§¹·éÉÍCVXeÝèÉ±ÌãªI¹­¹ê½ö
            //³OÌ±ÆÍâÅÆè
            ReadiBaseData(commonData.Config);
            // Must run after ReadiBaseData, because it builds the INI path and every program path
            // from config.InstallPath, which is set there.
            ReadE15Data(commonData.Config);
            // Fills config.InputMedia from the registry and does not depend on the INI file.
            ReadInputMediaData(commonData.Config);
        }

        /// <summary>
        /// ÝèîñÌXV
        /// </summary>
        /// <param name="commonData"></param>
        public virtual void Update(Data.CommonData commonData)
        {
        }

        /// <summary>
        /// iBase
        /// </summary>
        /// <param name="config"></param>
        private void ReadiBaseData(Data.Config config)
        {
            // One variable receives every registry read in turn; each result is copied into config
            // right after its read, before the next read reuses the variable.
            object value = null;

            // InstallPath and Version are read under GetRegistryRoot, so a subclass that overrides
            // the root changes where they come from; a missing value is logged and thrown as fatal
            // with ErrorCode.Registry.
            if (!RegistryController.ReadData(RegHKEY.Local_Machine, GetRegistryRoot, IBASE_INSTALL_PATH, Microsoft.Win32.RegistryValueKind.String, ref value))
            {
                //InstallPath Not Found.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "InstallPath Not Found.");
                //ÎÛÌAvP[V³êĢÜ¹ñ
                throw new Exception.ServiceAppException(Errorlevel.Fatal, ErrorCode.Registry, "InstallPath Not Found");
            }
            // The stored install path goes through AddYenSign first; later code appends file names
            // straight onto it, as in InstallPath + "SelfReceptionService.ini".
            config.InstallPath = AlroBex.Utility.StringController.AddYenSign(value as string);

            // Same missing-value rule as InstallPath; the version string is stored unchanged.
            if (!RegistryController.ReadData(RegHKEY.Local_Machine, GetRegistryRoot, IBASE_VERSION, Microsoft.Win32.RegistryValueKind.String, ref value))
            {
                //iBasVersion Not Found.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "IBaseVersion Not Found.");
                //ÎÛÌAvP[V³êĢÜ¹ñ
                throw new Exception.ServiceAppException(Errorlevel.Fatal, ErrorCode.Registry, "IBaseVersion Not Found");
            }
            config.IBaseVersion = value as string;

            // The spool key is a fixed full path, not built from GetRegistryRoot, so overriding
            // the root does not move it.
            if (!RegistryController.ReadData(RegHKEY.Local_Machine, IBASE_ORDER_SPOOL, IBASE_ORDER_SPOOL_PATH, Microsoft.Win32.RegistryValueKind.String, ref value))
            {
                //iBasOrderSpool Not Found.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "OrderSpoolPath Not Found.");
                //ÎÛÌAvP[V³êĢÜ¹ñ
                throw new Exception.ServiceAppException(Errorlevel.Fatal, ErrorCode.Registry, "OrderSpoolPath Not Found");
            }
            config.OrderSpoolPath = AlroBex.Utility.StringController.AddYenSign(value as string);
            // The preview spool is a sibling of the order spool folder. Backslashes are trimmed
            // from both ends so that GetParent returns the folder above it, e.g. "C:\Spool\Order\"
            // becomes "C:\Spool\Order", whose parent is "C:\Spool", giving
            // "C:\Spool\PreviewSpool".
            config.PreviewSpoolPath = Path.Combine(Directory.GetParent(config.OrderSpoolPath.Trim('\\')).FullName, "PreviewSpool");

            // MachineID is required like the values above, and its absence is fatal; the terminal
            // ID is then the machine ID with "SI_" in front, e.g. "0123" gives "SI_0123".
            if (!RegistryController.ReadData(RegHKEY.Local_Machine, IBASE_ORDER_INFO, "MachineID", Microsoft.Win32.RegistryValueKind.String, ref value))
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "MachineID Not Found.");
                //ÎÛÌAvP[V³êĢÜ¹ñ
                throw new Exception.ServiceAppException(Errorlevel.Fatal, ErrorCode.Registry, "MachineID Not Found");
            }
            //ES}VID"SI_"ÆEFAID"FJ"Æªñ\¦³êÉÝèè
            config.TerminalID = "SI_" + (value as string);

            // CheckTime is optional and read as a DWORD; when it is absent, no error is raised and
            // ReceiptCheckCount keeps whatever value config already had.
            if (RegistryController.ReadData(RegHKEY.Local_Machine, GetRegistryRoot, "CheckTime", Microsoft.Win32.RegistryValueKind.DWord, ref value))
            {
                // The boxed registry number goes through its string form to become an int.
                config.ReceiptCheckCount = int.Parse(value.ToString());
            }
        }

        /// <summary>
        /// Reads the INI file named by E15_CONFIG_FILE in the install folder. Unlike the registry
        /// readers it is public and virtual, so it can be called or replaced on its own, but it
        /// relies on config.InstallPath being set first.
        /// </summary>
        public virtual void ReadE15Data(Data.Config config)
        {
            // The debug end marker is written in finally, so each start marker is paired with an
            // end marker on every exit path.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00011_Process_Start);

            // Declared outside try so the finally block can store it into config on every path,
            // including the early return and exceptions.
            Data.AnimationData animationData = null;
            try
            {
                #region AjmVÌÝèªÇÝÝ
                animationData = new Data.AnimationData();
                string iniFilePath = config.InstallPath + E15_CONFIG_FILE;
                // Without the INI file the method returns at once: finally still stores the new,
                // empty AnimationData, while MediaList, the button flags and the
                // confirmation-screen flag keep their earlier values.
                if (!File.Exists(iniFilePath))
                {
                    return;
                }
                int iPhoneCableMode = 0;
                int iPhoneWifiMode = 0;
                string iPhoneFilePath1 = "";
                string iPhoneFilePath2 = "";
                int androidMode = 0;
                string androidFilePath1 = "";
                string androidFilePath2 = "";
                string buff = string.Empty;
                int animationType = 0;

                // buff is reused for every string read, and each result is copied out before the
                // next read; the program and Flash paths are all built as InstallPath +
                // "SelfReceptionService\" + the INI value.
                AlroBex.Core.IniFileController.ReadPrivateProfileString("FlashAnimation", "ApplicationName", String.Empty, ref buff, iniFilePath);
                animationData.MediaCheckExeFilePath = config.InstallPath + "SelfReceptionService\\" + buff;
                AlroBex.Core.IniFileController.ReadPrivateProfileString("FlashAnimation", "FlashModuleName", String.Empty, ref buff, iniFilePath);
                animationData.MediaCheckSwfFilePath = config.InstallPath + "SelfReceptionService\\" + buff;

                AlroBex.Core.IniFileController.ReadPrivateProfileString("FlashAnimation", "ImageApplicationName", String.Empty, ref buff, iniFilePath);
                animationData.MediaCopyHiPerformanceExePath = config.InstallPath + "SelfReceptionService\\" + buff;
                AlroBex.Core.IniFileController.ReadPrivateProfileString("FlashAnimation", "ImageFadeApplicationName", String.Empty, ref buff, iniFilePath);
                animationData.MediaCopyNormalPerformanceExePath = config.InstallPath + "SelfReceptionService\\" + buff;
                // AnimationType is read as an integer and turned into the enum by
                // ConvertMediaCopyAnimationType below.
                AlroBex.Core.IniFileController.ReadPrivateProfileInt("FlashAnimation", "AnimationType", ref animationType, iniFilePath);
                animationData.MediaCopyAnimType = ConvertMediaCopyAnimationType(animationType);

                //×¬@\p[^Ç]Ý
                animationType = 0;
                // Each mode variable is reset to 0 before its read; a nonzero mode turns the
                // matching button on, and the raw mode is also kept for the media list built
                // below.
                AlroBex.Core.IniFileController.ReadPrivateProfileInt("WIADevice", "ModeCable", ref animationType, iniFilePath);
                //×¬@\p[^Ç]Ý
                config.IsShowiPhoneCableButton = (animationType == 0 ? false : true);
                iPhoneCableMode = animationType;
                animationType = 0;
                AlroBex.Core.IniFileController.ReadPrivateProfileInt("WIADevice", "ModeWifi", ref animationType, iniFilePath);
                //×¬@\p[^Ç]Ý
                config.IsShowiPhoneWifiButton = (animationType == 0 ? false : true);
                iPhoneWifiMode = animationType;
                // iPhone cable and Wi-Fi share one pair of WIADevice file paths.
                AlroBex.Core.IniFileController.ReadPrivateProfileString("WIADevice", "FilePath1", String.Empty, ref buff, iniFilePath);
                iPhoneFilePath1 = buff;
                AlroBex.Core.IniFileController.ReadPrivateProfileString("WIADevice", "FilePath2", String.Empty, ref buff, iniFilePath);
                iPhoneFilePath2 = buff;

                animationType = 0;
                AlroBex.Core.IniFileController.ReadPrivateProfileInt("Android", "Mode", ref animationType, iniFilePath);
                //×¬@\p[^Ç]Ý
                config.IsShowAndroidButton = (animationType == 0 ? false : true);
                androidMode = animationType;
                AlroBex.Core.IniFileController.ReadPrivateProfileString("Android", "FilePath1", String.Empty, ref buff, iniFilePath);
                androidFilePath1 = buff;
                AlroBex.Core.IniFileController.ReadPrivateProfileString("Android", "FilePath2", String.Empty, ref buff, iniFilePath);
                androidFilePath2 = buff;

                // This read starts from 1 instead of 0, and only a mode of exactly 1 shows the
                // pickup confirmation screen; e.g. 0 or 2 hides it.
                animationType = 1;
                AlroBex.Core.IniFileController.ReadPrivateProfileInt("ReceiptWay", "Mode", ref animationType, iniFilePath);
                config.VisiblePicupConfirmScreen = (animationType == 1 ? true : false);

                //JbgHÉÝè³êÄ¢éìdAÄÞðæ¾·é
                //¬ØCVXeÝèîñÌ "MediaList"O[v    Õ¢R[hyÅz
                config.MediaList = new List<Data.MediaSettingData>();
                // config.MediaList has just been replaced with an empty list, so entries from an
                // earlier load are dropped; Count gives how many numbered entries follow, and a
                // zero or negative count leaves the list empty.
                int mediaListCount = 0;
                //¬ØÝèîñÌ "MediaList" ÛÞOÌîñð«üµÂÂÌðÎÛÉUÄéAéÍ·éîñðæ¾·é
                AlroBex.Core.IniFileController.ReadPrivateProfileInt("MediaList", "Count", ref mediaListCount, iniFilePath);
                //æ¾µ½´Ûéîñ½¿ÙÇÜèÝèæªmF·é
                if (mediaListCount > 0)
                {
                    // Entries are read by the keys "1" to Count, e.g. Count 2 reads keys "1" and
                    // "2" of [MediaList]; each entry gets Id i + 1, so Ids start at 1 and follow
                    // file order.
                    for (int i = 0; i < mediaListCount; i++)
                    {
                        //©ÈCX^Xðì¬µÄÝè
                        Data.MediaSettingData mediaSetting = new Data.MediaSettingData();
                        mediaSetting.Id = i + 1;

                        //FlashAnimation.MediaListÌðæÁÄCÇîñÌæ¾tÌ
                        AlroBex.Core.IniFileController.ReadPrivateProfileString("MediaList", (i + 1).ToString(), String.Empty, ref buff, iniFilePath);
                        mediaSetting.Name = buff;
                        // The entry's value serves as its Name and as the name of another INI
                        // section holding its three button images.
                        string strMedia = buff;
                        //´pÌÝ

                        AlroBex.Core.IniFileController.ReadPrivateProfileString(strMedia, "ButtonImageE", String.Empty, ref buff, iniFilePath);
                        mediaSetting.ButtonImageE = buff;
                        AlroBex.Core.IniFileController.ReadPrivateProfileString(strMedia, "ButtonImageS", String.Empty, ref buff, iniFilePath);
                        mediaSetting.ButtonImageS = buff;
                        AlroBex.Core.IniFileController.ReadPrivateProfileString(strMedia, "ButtonImageD", String.Empty, ref buff, iniFilePath);
                        mediaSetting.ButtonImageD = buff;

                        // The section name is compared with the label of each media type, and a
                        // match copies in the mode and file paths captured above; a name that
                        // matches no label leaves Mode and the paths as MediaSettingData sets
                        // them.
                        if (ServiceApplication.SchemaClasses.Compose.LabeledEnumAttribute.GetLabel(Data.MediaSettingType.iPhoneCable).Equals(strMedia))
                        {
                            mediaSetting.Mode = iPhoneCableMode;
                            mediaSetting.FilePath1 = iPhoneFilePath1;
                            mediaSetting.FilePath2 = iPhoneFilePath2;
                        }
                        else if (ServiceApplication.SchemaClasses.Compose.LabeledEnumAttribute.GetLabel(Data.MediaSettingType.iPhoneWifi).Equals(strMedia))
                        {
                            mediaSetting.Mode = iPhoneWifiMode;
                            mediaSetting.FilePath1 = iPhoneFilePath1;
                            mediaSetting.FilePath2 = iPhoneFilePath2;
                        }
                        else if (ServiceApplication.SchemaClasses.Compose.LabeledEnumAttribute.GetLabel(Data.MediaSettingType.Android).Equals(strMedia))
                        {
                            mediaSetting.Mode = androidMode;
                            mediaSetting.FilePath1 = androidFilePath1;
                            mediaSetting.FilePath2 = androidFilePath2;
                        }

                        // Every entry is added, whether it matched a media type or not.
                        config.MediaList.Add(mediaSetting);
                    }
                }
                #endregion AjmVÌÝèªÇÝÝ
            }
            catch (ServiceAppException)
            {
                // Errors that are already ServiceAppException are logged and rethrown unchanged,
                // keeping their level and code.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Failed to read config.");
                throw;
            }
            catch (System.Exception e)
            {
                // Any other failure, INI reads included, is wrapped as a fatal ServiceAppException
                // with ErrorCode.Registry, and the original is kept as the inner exception.
                string message = "Failed to read config.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Registry, message, e);
            }
            finally
            {
                // Runs on success, on the early return and on exceptions alike, so after a failure
                // config.AnimationData may hold a partly filled object.
                config.AnimationData = animationData;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00012_Process_End);
            }
        }

        /// <summary>
        /// Maps the INI AnimationType: 0 gives Low, 1 gives Normal, and every other value, negative
        /// ones included, gives Hi.
        /// </summary>
        private Data.AnimationData.MediaCopyAnimationType ConvertMediaCopyAnimationType(int value)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00011_Process_Start);
            try
            {
                // The initial Hi is overwritten by whichever switch branch runs.
                Data.AnimationData.MediaCopyAnimationType rv = Data.AnimationData.MediaCopyAnimationType.Hi;
                switch (value)
                {
                    case 0:
                        rv = Data.AnimationData.MediaCopyAnimationType.Low;
                        break;
                    case 1:
                        rv = Data.AnimationData.MediaCopyAnimationType.Normal;
                        break;
                    default:
                        rv = Data.AnimationData.MediaCopyAnimationType.Hi;
                        break;
                }
                return rv;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00012_Process_End);
            }
        }

        /// <summary>
        /// pÚ×xå¦pÌÇ^ÔÉÏ
        /// </summary>
        /// <param name="config"></param>
        private void ReadInputMediaData(Data.Config config)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00011_Process_Start);
            try
            {
                // Each value name under the InputMedia key is a number that becomes the dictionary
                // key, and its string data becomes the media name.
                string[] medias = RegistryController.ReadValueNames(RegHKEY.Local_Machine, INPUT_MEDIA);
                // An existing dictionary is kept and added to, not replaced, so a key that is
                // already present makes Add throw, and the catch below turns that into a fatal
                // error.
                if (config.InputMedia == null)
                {
                    config.InputMedia = new Dictionary<int, string>();
                }
                foreach (string media in medias)
                {
                    object value = string.Empty;
                    // value is preset to an empty string and the result of ReadData is not
                    // checked; only the value left afterward decides whether the entry is kept.
                    RegistryController.ReadData(RegHKEY.Local_Machine, INPUT_MEDIA, media, Microsoft.Win32.RegistryValueKind.String, ref value);
                    if (value as string != string.Empty)
                    {
                        // A value name that is not a whole number makes int.Parse throw, which
                        // ends the whole read as a fatal error.
                        config.InputMedia.Add(int.Parse(media), (string)value);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure here is logged and wrapped as fatal with ErrorCode.Registry, with
                // the original kept as the inner exception.
                string message = "Failed to read config.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Registry, message, e);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00012_Process_End);
            }
        }

        /// <summary>
        /// レジストリのルート
        /// </summary>
        public virtual string GetRegistryRoot
        {
            // Base key under HKEY_LOCAL_MACHINE for InstallPath, Version and CheckTime; a subclass
            // overrides it to read those three from another root.
            get { return IBASE_ROOT; }
        }
    }
}
