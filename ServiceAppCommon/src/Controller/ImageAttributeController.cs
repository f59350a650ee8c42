/*
 * Stores per-image correction settings (auto setup and C, M, Y, D values) in a text file whose
 * path is derived from the image path. Write keeps only the fields that have values, one Key=value
 * line each. Read parses them back into a fresh ImageAttr and leaves absent keys null. Create, by
 * contrast, takes the attribute path directly and writes an empty file there.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 画像属性（補正データ）ファイルコントローラ。属性は画像と同じフォルダの隠しフォルダ
    /// ImageAttribute に画像と同名のファイルで「名前=値」の行として置く。
    /// </summary>
    internal class ImageAttributeController
    {
        /// <summary>属性フォルダ名</summary>
        private const string ATTR_DIR_NAME = "ImageAttribute";

        /// <summary>画像属性（未設定の項目は null）</summary>
        public class ImageAttr
        {
            public bool? AutoSetup;
            public int? SaveC;
            public int? SaveM;
            public int? SaveY;
            public int? SaveD;
        }

        /// <summary>空の属性ファイルを作成する</summary>
        public void Create(string attrFilePath)
        {
            // Overwrites any existing file at that path. Unlike Write, it does not create the
            // folder first.
            File.WriteAllText(attrFilePath, string.Empty, Encoding.UTF8);
        }

        /// <summary>画像の属性を書き込む</summary>
        public void Write(string imageFilePath, ImageAttr attr)
        {
            string path = GetAttrFilePath(imageFilePath);
            // The attribute folder is created on demand. CreateDirectory does nothing when the
            // folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var lines = new List<string>();
            // A bool is written as True or False, which bool.Parse in Read accepts.
            if (attr.AutoSetup.HasValue) lines.Add("AutoSetup=" + attr.AutoSetup.Value);
            if (attr.SaveC.HasValue) lines.Add("C=" + attr.SaveC.Value);
            if (attr.SaveM.HasValue) lines.Add("M=" + attr.SaveM.Value);
            if (attr.SaveY.HasValue) lines.Add("Y=" + attr.SaveY.Value);
            if (attr.SaveD.HasValue) lines.Add("D=" + attr.SaveD.Value);
            // The file is written even when every field is null; it is then empty, and Read
            // returns all nulls for it.
            File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
        }

        /// <summary>画像の属性を読み込む（属性ファイルがなければ全項目 null）</summary>
        public ImageAttr Read(string imageFilePath)
        {
            ImageAttr attr = new ImageAttr();
            string path = GetAttrFilePath(imageFilePath);
            if (!File.Exists(path))
            {
                return attr;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // Splitting with a limit of two keeps any further equals signs inside the value.
                // Lines without an equals sign are skipped, and unknown keys are ignored.
                string[] kv = line.Split(new[] { '=' }, 2);
                if (kv.Length != 2) continue;
                switch (kv[0])
                {
                    // A malformed value such as C=abc makes Parse throw, so a single bad line
                    // fails the whole Read.
                    case "AutoSetup": attr.AutoSetup = bool.Parse(kv[1]); break;
                    case "C": attr.SaveC = int.Parse(kv[1]); break;
                    case "M": attr.SaveM = int.Parse(kv[1]); break;
                    case "Y": attr.SaveY = int.Parse(kv[1]); break;
                    case "D": attr.SaveD = int.Parse(kv[1]); break;
                }
            }
            return attr;
        }

        private static string GetAttrFilePath(string imageFilePath)
        {
            return Path.Combine(Path.Combine(Path.GetDirectoryName(imageFilePath), ATTR_DIR_NAME), Path.GetFileName(imageFilePath));
        }
    }
}
