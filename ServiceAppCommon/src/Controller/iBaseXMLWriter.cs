/*
 * Writes an XML list of image files: a filelist root that holds empty guid, mypath, lang, color
 * and regid header elements, followed by one filename element for each entry of
 * imageDataList.List. Each filename element carries fixed zero-valued layout attributes, sel set
 * to 1 and a running number, and contains only the file-name part of the entry's FilePath. Entry
 * and exit are logged around the write.
 */
using System.Xml;
using System.IO;
using ServiceApp.Common.Data;
using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    internal class iBaseXMLWriter
    {
        #region コンストラクタ
        public iBaseXMLWriter()
        {
        }
        #endregion

        #region パブリックメソッド
        public void Write(string filepath, ImageDataList imageDataList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_IN, NorsaVex.Interfaces.LogMessage.PROC_IN);
            try
            {
                // Called with only a path, XmlWriter.Create uses default settings and creates or
                // overwrites the file at filepath.
                using (XmlWriter writer = XmlWriter.Create(filepath))
                {
                    writer.WriteStartElement("filelist");

                    // 写り込み防止シールに関する情報出力
                    writer.WriteStartElement("guid");
                    writer.WriteAttributeString("update", string.Empty);
                    writer.WriteAttributeString("type", string.Empty);
                    writer.WriteEndElement(); //guid

                    // バックアップ画像この出力をマイパスに変更
                    writer.WriteStartElement("mypath");
                    writer.WriteEndElement(); //mypath

                    writer.WriteStartElement("lang");
                    writer.WriteEndElement(); //lang

                    writer.WriteStartElement("color");
                    writer.WriteAttributeString("match", string.Empty);
                    writer.WriteAttributeString("engine", string.Empty);
                    writer.WriteEndElement(); //color

                    writer.WriteStartElement("regid");
                    writer.WriteEndElement(); //regid

                    // The loop runs once per list entry, so an empty list produces the header
                    // elements only.
                    for (int i = 0; i <= imageDataList.List.Count - 1; i++)
                    {
                        writer.WriteStartElement("filename");

                        // 画像編集クライアントのほうは相対位置なので。
                        writer.WriteAttributeString("hs", "0");
                        writer.WriteAttributeString("vs", "0");
                        writer.WriteAttributeString("w", "0");
                        writer.WriteAttributeString("h", "0");
                        writer.WriteAttributeString("rot", "0");
                        writer.WriteAttributeString("setup", "0");
                        writer.WriteAttributeString("current", "0");

                        writer.WriteAttributeString("m001", "0");
                        writer.WriteAttributeString("m002", "0");
                        writer.WriteAttributeString("m003", "0");
                        writer.WriteAttributeString("sel", "1");
                        // The number is one-based, so the first image gets 1 and the third gets 3.
                        writer.WriteAttributeString("no", (i + 1).ToString());
                        if (imageDataList.List[i].FilePath == null)
                        {
                            // An entry with no path is logged at INFO level with its text form
                            // before its file name is written.
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, string.Format("ImageData.FilePath is null. Detail ImageData = {0}", imageDataList.List[i].ToString()));
                        }
                        // Path.GetFileName keeps only the part after the last directory separator,
                        // so C:\img\a.jpg is written as a.jpg.
                        writer.WriteValue(Path.GetFileName(imageDataList.List[i].FilePath));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.PROC_OUT, NorsaVex.Interfaces.LogMessage.PROC_OUT);
            }
        }
        #endregion
    }
}
