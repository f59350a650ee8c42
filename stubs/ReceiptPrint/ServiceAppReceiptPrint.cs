// Stand-in for the receipt printer library (ServiceApplication.ReceiptPrint). There is no receipt
// printer here: Print writes the receipt as XML to a file in %TEMP%\ReceiptPrint instead.
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NorsaVex.Interfaces;
using ServiceApplication.SchemaClasses.Legacy;

namespace ServiceApplication.ReceiptPrint
{
    public enum ReceiptErrorCode
    {
        NONE,
        TEMPLATE,
        UNMATCHPRTHARDWARE,
        PRINTERPAPERISEMPTY
    }

    public class ServiceAppReceiptPrint
    {
        private readonly ILogWriterCS _log;

        public ServiceAppReceiptPrint(ILogWriterCS log)
        {
            _log = log;
        }

        public Receipt ReceiptData { get; set; }

        /// <summary>The first format file in the folder whose name contains the printer type (e.g. "58mm"), or "".</summary>
        public string GetReceiptFormatFilename(string printerType, string formatFolder)
        {
            if (!Directory.Exists(formatFolder)) return string.Empty;
            string file = Directory.GetFiles(formatFolder).OrderBy(f => f)
                .FirstOrDefault(f => Path.GetFileName(f).IndexOf(printerType ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0);
            return file == null ? string.Empty : Path.GetFileName(file);
        }

        public ReceiptErrorCode Print()
        {
            if (ReceiptData == null) return ReceiptErrorCode.TEMPLATE;
            string dir = Path.Combine(Path.GetTempPath(), "ReceiptPrint");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "receipt_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xml");
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(Receipt)).Serialize(stream, ReceiptData);
            }
            if (_log != null) _log.WriteLog(LogLevel.Info, "Receipt written to " + path);
            return ReceiptErrorCode.NONE;
        }
    }
}
