/*
 * Takes a finished YearAlbum order from the spool folder and exposes it through
 * ServiceData.YAResultInfo. Initialize reads the newest .complete file as an XML SelectOrderInfo,
 * but only when a .zip of the same name exists beside it. ClearInfo deletes that order's files and
 * resets YAResultInfo. CleanUp removes the spool folder once it is empty. _completeFilePath links
 * Initialize to ClearInfo: the notice file is deleted only if Initialize accepted it.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using TorneBex.Model;

namespace TorneBex.Controller
{
    /// <summary>
    /// YearAlbum との受け渡し（スプールフォルダの完成通知 id.complete、注文ZIP id.zip、thumbnail.jpg）
    /// </summary>
    public class YACoordinateController
    {
        private const string COMPLETE_EXTENSION = ".complete";
        private const string ZIP_EXTENSION = ".zip";
        private const string THUMBNAIL_FILENAME = "thumbnail.jpg";

        private static readonly YACoordinateController _instance = new YACoordinateController();

        /// <summary>スプールフォルダ（Initialize 前は null）</summary>
        private string _spoolPath;

        /// <summary>取り込んだ完成通知（なければ null）</summary>
        private string _completeFilePath;

        public static YACoordinateController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// スプールフォルダを用意し、YearAlbum が残した最新の完成通知を YAResultInfo に取り込む
        /// </summary>
        public void Initialize()
        {
            _spoolPath = CommonData.GetInstance().Config.OrderSpoolPath;
            // CreateDirectory does nothing when the folder already exists, so the file search
            // below always has a folder to read.
            Directory.CreateDirectory(_spoolPath);
            // The file with the latest write time wins. For example, with a.complete written
            // before b.complete, only b.complete is read and a.complete stays in the folder.
            string complete = Directory.GetFiles(_spoolPath, "*" + COMPLETE_EXTENSION).OrderBy(File.GetLastWriteTimeUtc).LastOrDefault();
            string zip = complete == null ? null : Path.ChangeExtension(complete, ZIP_EXTENSION);
            // A notice without its zip is ignored, leaving YAResultInfo and _completeFilePath
            // unchanged.
            if (zip == null || !File.Exists(zip))
            {
                return;
            }
            SelectOrderInfo info;
            using (FileStream stream = File.OpenRead(complete))
            {
                info = (SelectOrderInfo)new XmlSerializer(typeof(SelectOrderInfo)).Deserialize(stream);
            }
            string thumbnail = Path.Combine(_spoolPath, THUMBNAIL_FILENAME);
            YAResultInfo result = ServiceData.GetInstance().YAResultInfo;
            result.ZipFilePath = zip;
            result.ThumbFilePath = File.Exists(thumbnail) ? thumbnail : null;
            result.ProductID = info.SelectOrder.ProductID;
            result.Title = info.SelectOrder.Title;
            _completeFilePath = complete;
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("YearAlbum order found. zip:{0} product:{1}", zip, result.ProductID));
        }

        /// <summary>
        /// 取り込んだ注文の受け渡しファイルを削除し、YAResultInfo を空にする
        /// </summary>
        public void ClearInfo()
        {
            YAResultInfo result = ServiceData.GetInstance().YAResultInfo;
            // Null, empty or missing paths are skipped, so calling this with no order loaded only
            // resets the data.
            foreach (string path in new[] { result.ZipFilePath, result.ThumbFilePath, _completeFilePath })
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            // The old object is replaced rather than cleared, so code still holding the previous
            // instance keeps seeing its paths.
            ServiceData.GetInstance().YAResultInfo = new YAResultInfo();
            _completeFilePath = null;
        }

        /// <summary>
        /// 終了時：受け渡し待ちのものがなければスプールフォルダを削除する
        /// </summary>
        public void CleanUp()
        {
            // The folder is deleted only when it holds no files or subfolders at all. _spoolPath
            // is cleared either way, so a second call does nothing.
            if (_spoolPath != null && Directory.Exists(_spoolPath) && !Directory.EnumerateFileSystemEntries(_spoolPath).Any())
            {
                Directory.Delete(_spoolPath);
            }
            _spoolPath = null;
        }
    }
}
