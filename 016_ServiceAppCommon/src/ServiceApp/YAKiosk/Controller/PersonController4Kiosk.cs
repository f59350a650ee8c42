using System.IO;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using NorsaVex.AppServ;
using NorsaVex.Image.Common;
using NorsaVex.KeyGen;
using TalraLix.PhotoBook.Common;
using TalraLix.Wrapper;
using TalraLix.Util;
using TalraLix.Print.Common;
using TalraLix.DataStore;
using System.Web;
using ImageLibWrapper;
using System.Runtime.Serialization.Json;
using TalraLix.Util.Impl;
using TalraLix.YAService.Common;
using System.Device.Location;
using TalraLix.PreferenceStore;
using TalraLix.CustomContent.Common;
using TalraLix.Localize.Common;
using ServiceApp.Common.Data;
using ServiceApp.Common.OutputObject.PhotoBook;
using ComposeEngine;
using ServiceApp.Common.OutputObject;
using ServiceApp.Common.DataGenerator;
using ServiceApp.Common.View;

using ServiceApp.Common.Utility;
using NorsaVex.Device.WpdZipStorage;
using NorsaVex.FileUtils;
using TalraLix.ExternalService;
using TalraLix.Wrapper.ComposeEngineWrapper;
using TalraLix.Service;
using TalraLix.Service.Common;

using ServiceApp.Common.Serializer;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Facade;
using ServiceApp.Common.Logic;

namespace ServiceApp.YAKiosk.Controller
{
    /// <summary>
    /// 切り抜きコントローラークラス(Kiosk版)
    /// </summary>
    public class PersonController4Kiosk : PersonController
    {
        /// <summary>
        /// Relative folder name, joined under the configured order spool parent path rather than
        /// used on its own.
        /// </summary>
        private const string SPOOL_PATH = @"ClippedFaceSpool";

        /// <summary>
        /// 切り抜き顔画像が格納されているフォルダのパスを取得
        /// </summary>
        public override string SpoolDirPath
        {
            // Recomputed on every read from the current config, so a change to
            // OrderSpoolParentPath takes effect on the next access; for a parent path of D:\Spool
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
