/*
 * Writes an order-completion notice as an XML file named after the order id, holding the product
 * id and title. Create serializes to a .processing file first and only then renames it to
 * .complete, so a reader watching for .complete files never sees a half-written one. Exceptions
 * reach the caller after the end trace is logged.
 */
using System;
using ServiceApp.Common.Data;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace ServiceApp.YAHomePC.Controller
{
    public class OrderCompleteNoticeCreator
    {
        private const String PROCESSING_EXTENSION = ".processing";
        private const String COMPLETE_EXTENSION = ".complete";

        public static void Create(String outDirPath,String id,String productID,String titleText)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                SelectOrderInfo info = new SelectOrderInfo();
                info.SelectOrder = new SelectOrder();
                info.SelectOrder.ProductID = productID;
                info.SelectOrder.Title = titleText;

                String processingFilePath = Path.Combine(outDirPath, id + PROCESSING_EXTENSION);
                String completeFilePath = Path.Combine(outDirPath, id + COMPLETE_EXTENSION);

                // If serialization throws, the method stops here and no .complete file is
                // produced.
                Serialize(info, processingFilePath, typeof(SelectOrderInfo));

                // 出力しようとした時点で補完ファイルが存在することはありえないが、念のため削除してからリネームする。

                if (File.Exists(completeFilePath))
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, String.Format("CompleteFile({0}) is already exists.",completeFilePath));
                    File.Delete(completeFilePath);
                }
                // File.Move throws when the destination already exists, which is why any earlier
                // .complete file is deleted first.
                File.Move(processingFilePath, completeFilePath);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,NorsaVex.Interfaces.LogMessage.End);
            }
        }
        /// <summary>
        /// Writes obj as indented XML using an XmlSerializer for the given type, overwriting any
        /// existing file of that name.
        /// </summary>
        private static void Serialize(Object obj, String fileName, Type type)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                XmlSerializer serializer = new XmlSerializer(type);
                serializer.Serialize(w, obj);
            }
        }
    }
}
