// Stand-in for NorsaVex.ServiceFramework.Wrapper.EjectRemovableMediaWrapper, the wrapper of the
// kiosk's native removable-media / media-reader LED library. Drives are the ready removable drives
// that have a drive letter (none under Mono on Linux); there is no LED and nothing is ejected.
using System.IO;
using System.Linq;

namespace NorsaVex.ServiceFramework.Wrapper
{
    public static class EjectRemovableMediaWrapper
    {
        /// <summary>The letters of the removable drives, one character each, e.g. "FG".</summary>
        public static string ERM_GetRemovableDriveList()
        {
            return new string(DriveInfo.GetDrives()
                .Where(d => d.DriveType == DriveType.Removable && d.IsReady && d.Name.Length > 1 && d.Name[1] == ':' && char.IsLetter(d.Name[0]))
                .Select(d => char.ToUpperInvariant(d.Name[0])).ToArray());
        }

        public static int ERM_GetRemovableDriveCount()
        {
            return ERM_GetRemovableDriveList().Length;
        }

        public static int ERM_EjectRemovableMedia()
        {
            return 0;
        }

        public static int FYPC_LED_Blink(string driveLetters, ref int errCode)
        {
            errCode = 0;
            return 0;
        }

        public static int FYPC_LED_MountMode(ref int errCode)
        {
            errCode = 0;
            return 0;
        }
    }
}
