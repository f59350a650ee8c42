/*
 * Writes an order's details as an INI-style text file with an [OrderInfo] section and an [Image]
 * section listing each image path under a numbered key. The file is replaced on every write.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NorsaVex.Ixvono.print
{
    /// <summary>
    /// オーダー情報ファイル(INI形式)の書き込み
    /// </summary>
    public class OrderInfoINIController
    {
        /// <summary>オーダーの状態</summary>
        public enum OrderInfoINIStatus
        {
            Suspend,
            Complete,
        }

        /// <summary>オーダー情報ファイルの内容</summary>
        public class OrderInfoINI
        {
            /// <summary>
            /// Public fields; a null string is written as an empty value (for example "Name=").
            /// </summary>
            public string ServiceName;
            public int PrintCnt;
            public OrderInfoINIStatus Status;
            public string LastAccessDate;
            public string PrinterName;
            public string Serialize;
            public int ImageCnt;
            public List<string> ImagePath;
            public string Name;
            public string Tel;
        }

        /// <summary>
        /// オーダー情報を [OrderInfo] と [Image] の2セクションで書き込む
        /// </summary>
        public void Write(string filePath, OrderInfoINI info)
        {
            var sb = new StringBuilder();
            sb.AppendLine("[OrderInfo]");
            sb.AppendLine("ServiceName=" + info.ServiceName);
            sb.AppendLine("PrintCnt=" + info.PrintCnt);
            // Enum values are written by name: "Suspend" or "Complete".
            sb.AppendLine("Status=" + info.Status);
            sb.AppendLine("LastAccessDate=" + info.LastAccessDate);
            sb.AppendLine("PrinterName=" + info.PrinterName);
            sb.AppendLine("Serialize=" + info.Serialize);
            sb.AppendLine("Name=" + info.Name);
            sb.AppendLine("Tel=" + info.Tel);
            sb.AppendLine("[Image]");
            // Written exactly as set; it is not derived from ImagePath, so the two can disagree.
            sb.AppendLine("ImageCnt=" + info.ImageCnt);
            for (int i = 0; info.ImagePath != null && i < info.ImagePath.Count; i++)
            {
                // Keys are 1-based: two paths give ImagePath1 and ImagePath2. A null list writes
                // no path keys.
                sb.AppendLine("ImagePath" + (i + 1) + "=" + info.ImagePath[i]);
            }
            // Overwrites any existing file as UTF-16 little-endian with a byte-order mark.
            File.WriteAllText(filePath, sb.ToString(), Encoding.Unicode);
        }
    }
}
