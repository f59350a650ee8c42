/*
 * Reads this assembly's own settings through AssemblySettings into a new ConfigData. It parses the
 * numeric and boolean values and splits the list values through Split. A malformed number or
 * boolean makes int.Parse or bool.Parse throw.
 */
using System.Collections.Generic;
using System.Linq;
using NorsaVex.MpbStorage.Model;

namespace NorsaVex.MpbStorage.Controller
{
    /// <summary>
    /// 設定情報を構成ファイル (NorsaVexMpbStorage.dll.config の assemblySettings) から読む
    /// </summary>
    public static class ConfigController
    {
        /// <summary>
        /// 設定読込。一覧は ',' 区切り、OperatorIds は "店舗コード=オペレーターID" の ';' 区切り
        /// </summary>
        public static void Read(out ConfigData configData)
        {
            AssemblySettings settings = new AssemblySettings(typeof(ConfigController).Assembly);
            configData = new ConfigData();
            configData.StorageName = settings["StorageName"];
            // Entries are trimmed before the '=' split, so " A = 1 " gives key "A " and value "
            // 1". An entry without '=' throws on x[1], and a repeated store code makes
            // ToDictionary throw.
            configData.OperatorIds = Split(settings["OperatorIds"], ';').Select(x => x.Split('=')).ToDictionary(x => x[0], x => x[1]);
            configData.AppServerUrl = settings["AppServerUrl"];
            configData.ClientId = int.Parse(settings["ClientId"]);
            configData.ClientName = settings["ClientName"];
            configData.ClientVersion = settings["ClientVersion"];
            configData.LocalId = settings["LocalId"];
            configData.TimeoutTime = int.Parse(settings["TimeoutTime"]);
            configData.SendTimeoutTime = int.Parse(settings["SendTimeoutTime"]);
            configData.WipeVersion = settings["WipeVersion"];
            configData.EndpoindAddress = settings["EndpoindAddress"];
            configData.RetryCount = int.Parse(settings["RetryCount"]);
            configData.RetryInterval = int.Parse(settings["RetryInterval"]);
            configData.IgnoreCertification = bool.Parse(settings["IgnoreCertification"]);
            configData.StorageType = settings["StorageType"];
            configData.ConnectionCheckURLs = Split(settings["ConnectionCheckURLs"], ',');
            configData.ThumbnailPostfix = settings["ThumbnailPostfix"];
            configData.DownloadImageExtension = settings["DownloadImageExtension"];
            configData.ClientInfo = settings["ClientInfo"];
            configData.ExtensionCheck = Split(settings["ExtensionCheck"], ',');
        }

        private static List<string> Split(string value, char separator)
        {
            // Empty entries are dropped before trimming, so whitespace-only entries remain as
            // empty strings. For example, "a, ,b," gives "a", "", "b".
            return value.Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
        }
    }
}
