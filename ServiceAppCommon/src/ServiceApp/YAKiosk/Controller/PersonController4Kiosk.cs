/*
 * Gives the kiosk build its own folder for clipped face images. The folder sits under the
 * configured order spool parent path, and everything else comes from PersonController.
 */
using System.IO;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using TalraLix.Wrapper;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Device.Location;
using ServiceApp.Common.Data;


using ServiceApp.Common.Controller;

namespace ServiceApp.YAKiosk.Controller
{
    /// <summary>
    /// 切り抜きコントローラークラス(Kiosk版)
    /// </summary>
    public class PersonController4Kiosk : PersonController
    {
        private const string SPOOL_PATH = @"ClippedFaceSpool";

        /// <summary>
        /// 切り抜き顔画像が格納されているフォルダのパスを取得
        /// </summary>
        public override string SpoolDirPath
        {
            // This is computed on each read from the CommonData config, so a later change to
            // OrderSpoolParentPath takes effect. For example, if OrderSpoolParentPath is D:\Spool,
            // the result is D:\Spool\ClippedFaceSpool.
            get
            {
                return Path.Combine(CommonData.GetInstance().Config.OrderSpoolParentPath, SPOOL_PATH);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PersonController4Kiosk(): base()
        {
        }
    }
}
