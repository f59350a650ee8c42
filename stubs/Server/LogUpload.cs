// Stands in for the log upload service: takes the multipart form of 009's LogUploadController (fields
// key, tableNo, checkSum, retailerId, upTime and the file "uploadData"), checks the file's SHA-256
// against checkSum, stores the file under <data>/logs and answers <resultCode>OK</resultCode>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Server
{
    internal static class LogUpload
    {
        public static void Store(HttpListenerContext ctx, string folder)
        {
            byte[] body;
            using (MemoryStream stream = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(stream);
                body = stream.ToArray();
            }
            Dictionary<string, byte[]> fields = new Dictionary<string, byte[]>();
            string fileName = null;
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + ctx.Request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1]);
            int start = IndexOf(body, delimiter, 0);
            while (start >= 0)
            {
                int next = IndexOf(body, delimiter, start + delimiter.Length);
                if (next < 0)
                {
                    break;
                }
                // A part: headers, a blank line, the value, the line break before the next delimiter (CRLF or LF: the client uses Environment.NewLine).
                int headEnd = new[] { IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start), IndexOf(body, Encoding.ASCII.GetBytes("\n\n"), start) }
                    .Where(i => i >= 0 && i < next).DefaultIfEmpty(-1).Min();
                if (headEnd >= 0)
                {
                    string head = Encoding.UTF8.GetString(body, start, headEnd - start);
                    int valueStart = headEnd + (body[headEnd] == '\r' ? 4 : 2);
                    int valueEnd = next - (body[next - 2] == '\r' ? 2 : 1);
                    string name = Regex.Match(head, "name=\"([^\"]*)\"").Groups[1].Value;
                    byte[] value = new byte[valueEnd - valueStart];
                    Buffer.BlockCopy(body, valueStart, value, 0, value.Length);
                    fields[name] = value;
                    Match file = Regex.Match(head, "filename=\"([^\"]*)\"");
                    fileName = file.Success ? file.Groups[1].Value : fileName;
                }
                start = next;
            }

            byte[] data;
            string resultCode = "NG";
            if (fields.TryGetValue("uploadData", out data) && fileName != null && fields.ContainsKey("checkSum")
                && Encoding.ASCII.GetString(fields["checkSum"]) == string.Concat(SHA256.Create().ComputeHash(data).Select(b => b.ToString("X2"))))
            {
                Directory.CreateDirectory(folder);
                string stored = string.Join("_", Text(fields, "retailerId"), Text(fields, "upTime"), fileName.Split('\\', '/').Last());
                File.WriteAllBytes(Path.Combine(folder, string.Concat(stored.Split(Path.GetInvalidFileNameChars()))), data);
                resultCode = "OK";
            }
            StandInServer.Send(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><result><resultCode>" + resultCode + "</resultCode></result>"));
        }

        private static string Text(Dictionary<string, byte[]> fields, string name)
        {
            byte[] value;
            return fields.TryGetValue(name, out value) ? Encoding.UTF8.GetString(value) : "";
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (int i = start; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
