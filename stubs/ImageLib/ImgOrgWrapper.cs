// Stand-in for ImgOrgWrapper, the wrapper of the native image-organizer library ffaipio.dll:
// per-handle image registration, analysis (scores from the pixels; no face is ever found; kept in
// an analysis file and read back from it), evaluation, person clusters as set by the caller, and
// automatic layout of the target images into the templates of the template folder.
//
// Template files (*.xml in the folder given to SetTemplateCondition):
//   <pageTemplate type="middle|cover|front|colophon">
//     <frames><frame id="1" level="1" levelOrder="1" width="400" height="300"/>...</frames>
//   </pageTemplate>
// ExportLayoutData writes:
//   <layout><page templateName="path"><frames><frame id level levelOrder>
//     <picture id="imageId" topMargin leftMargin ratio/></frame>...</frames></page>...</layout>
// where ratio scales the picture to cover the frame and the margins centre it (frame units).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace ServiceApplication.Wrapper.ImageLib
{
    public class ImgOrgWrapper : IDisposable
    {
        private readonly Dictionary<IntPtr, Session> _sessions = new Dictionary<IntPtr, Session>();
        private int _lastHandle;

        public ImgOrgWrapper(string dllPath) { }

        public void Dispose() { _sessions.Clear(); }

        /// <summary>The stand-in has no licensee list to check; it only requires an ID to be given.</summary>
        public int InitImgOrgLib(string licenseeID)
        {
            return string.IsNullOrEmpty(licenseeID) ? SDKCResultCode.LICENCE : SDKCResultCode.NO_ERROR;
        }

        public int Uninitalize()
        {
            _sessions.Clear();
            return SDKCResultCode.NO_ERROR;
        }

        public int OpenHandle(out IntPtr handle)
        {
            handle = new IntPtr(++_lastHandle);
            _sessions[handle] = new Session();
            return SDKCResultCode.NO_ERROR;
        }

        public int CloseHandle(IntPtr handle)
        {
            return _sessions.Remove(handle) ? SDKCResultCode.NO_ERROR : SDKCResultCode.PARAMETER;
        }

        public int SetAnalysisOption(IntPtr handle, ref AIPIO_SingleAnalysisOption option)
        {
            var opt = option;
            return Do(handle, s => s.Option = opt);
        }

        public int RegisterImage(IntPtr handle, string filePath, ref AIP_EXIF exif, ref uint imageId)
        {
            Session s;
            if (!_sessions.TryGetValue(handle, out s) || !File.Exists(filePath)) return SDKCResultCode.PARAMETER;
            lock (s.Images)   // the analysis threads register on one handle at once
            {
                imageId = (uint)s.Images.Count + 1;
                s.Images[imageId] = new Entry { File = filePath, Exif = exif };
            }
            return SDKCResultCode.NO_ERROR;
        }

        /// <summary>Scores exposure, saturation and sharpness from the pixels; the score is their mean (0-1).</summary>
        public int AnalyzeImage(IntPtr handle, uint imageId, ref AIP_Image image)
        {
            string file = image.type == AIP_ImageType.FILE ? image.file : null;
            return WithImage(handle, imageId, (s, e) => e.Imported ? SDKCResultCode.NO_ERROR : Gdi.Run(() => Gdi.Read(file ?? e.File, img =>
            {
                var stats = Gdi.Sample(img, 256);
                var hash = Gdi.Sample(img, 8);
                double mean = hash.Luma.Average();
                e.Hash = hash.Luma.Select((l, i) => l > mean ? 1UL << i : 0).Aggregate(0UL, (a, b) => a | b);
                e.Width = img.Width;
                e.Height = img.Height;
                var r = new AIPIO_SingleAnalysisResult();
                r.exposureScore = 1 - 2 * Math.Abs(stats.MeanLuma - 0.5);
                r.saturationScore = Math.Min(1, stats.MeanSaturation * 2);
                r.blurScore = Math.Min(1, stats.MeanGradient * 10);
                r.score = (r.exposureScore + r.saturationScore + r.blurScore) / 3;
                r.faces = new AIPIO_FaceDetectionResult[0];
                uint orientation = e.Exif.orientation.isValid ? e.Exif.orientation.value : 1;
                r.orientation = !s.Option.judgeOrientation ? AIPIO_RotationType.ORIGINAL
                    : orientation == 3 ? AIPIO_RotationType.ROTATE_180
                    : orientation == 6 ? AIPIO_RotationType.ROTATE_270
                    : orientation == 8 ? AIPIO_RotationType.ROTATE_90 : AIPIO_RotationType.ORIGINAL;
                e.Result = r;
                e.Analyzed = true;
                return true;
            })));
        }

        public int GetAnalysisResult(IntPtr handle, uint imageId, ref AIPIO_SingleAnalysisResult result)
        {
            var r = result;
            int ret = WithImage(handle, imageId, (s, e) =>
            {
                if (!e.Analyzed) return SDKCResultCode.NO_DATA;
                r = e.Result;
                return SDKCResultCode.NO_ERROR;
            });
            result = r;
            return ret;
        }

        /// <summary>Writes an analysed image's scores, orientation, size and look-alike hash to a file, one a line.</summary>
        public int ExportAnalysisResult(IntPtr handle, uint imageId, string filePath)
        {
            return WithImage(handle, imageId, (s, e) => !e.Analyzed ? SDKCResultCode.NO_DATA : Gdi.Run(() =>
            {
                var r = e.Result;
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllLines(filePath, new[] { r.score, r.blurScore, r.exposureScore, r.saturationScore, (int)r.orientation, e.Width, e.Height }
                    .Select(v => v.ToString("R", CultureInfo.InvariantCulture)).Concat(new[] { e.Hash.ToString(CultureInfo.InvariantCulture) }));
            }));
        }

        /// <summary>Reads a file written by ExportAnalysisResult as the image's analysis, which AnalyzeImage then keeps.</summary>
        public int ImportAnalysisResult(IntPtr handle, uint imageId, string filePath)
        {
            return WithImage(handle, imageId, (s, e) => Gdi.Run(() =>
            {
                string[] v = File.ReadAllLines(filePath);
                var x = new double[7];
                ulong hash = 0;
                if (v.Length != 8 || !ulong.TryParse(v[7], NumberStyles.None, CultureInfo.InvariantCulture, out hash)
                    || Enumerable.Range(0, 7).Any(i => !double.TryParse(v[i], NumberStyles.Float, CultureInfo.InvariantCulture, out x[i])))
                {
                    throw new ArgumentException("Not an analysis file: " + filePath);
                }
                e.Result = new AIPIO_SingleAnalysisResult { score = x[0], blurScore = x[1], exposureScore = x[2], saturationScore = x[3],
                    orientation = (AIPIO_RotationType)(int)x[4], faces = new AIPIO_FaceDetectionResult[0] };
                e.Width = (int)x[5];
                e.Height = (int)x[6];
                e.Hash = hash;
                e.Analyzed = e.Imported = true;
            }));
        }

        public int ClearTargetImages(IntPtr handle)
        {
            return Do(handle, s => s.Targets.Clear());
        }

        public int AddTargetImage(IntPtr handle, uint imageId)
        {
            return WithImage(handle, imageId, (s, e) =>
            {
                if (!s.Targets.Contains(imageId)) s.Targets.Add(imageId);
                return SDKCResultCode.NO_ERROR;
            });
        }

        public int SetImageRotation(IntPtr handle, uint imageId, AIPIO_RotationType rotation)
        {
            return WithImage(handle, imageId, (s, e) => { e.Rotation = rotation; return SDKCResultCode.NO_ERROR; });
        }

        public int SetImageLayoutOrientation(IntPtr handle, uint imageId, AIPIO_LayoutOrientationType orientation)
        {
            return WithImage(handle, imageId, (s, e) => { e.Orientation = orientation; return SDKCResultCode.NO_ERROR; });
        }

        public int SetImageUserRating(IntPtr handle, uint imageId, uint userRating)
        {
            return WithImage(handle, imageId, (s, e) => { e.Rating = userRating; return SDKCResultCode.NO_ERROR; });
        }

        public int EvaluateImagesWithNULL(IntPtr handle, ref AIPIO_EvaluationCondition condition)
        {
            var selection = new AIPIO_SelectionCondition();
            return EvaluateImages(handle, ref condition, ref selection);
        }

        /// <summary>Ranks the target images by score (plus user rating/100 when asked), groups look-alike
        /// pictures (8x8 average hash) and pictures taken on the same day.</summary>
        public int EvaluateImages(IntPtr handle, ref AIPIO_EvaluationCondition condition, ref AIPIO_SelectionCondition selection)
        {
            bool useRating = condition.userRating;
            return Do(handle, s =>
            {
                var entries = s.Targets.Select(id => s.Images[id]).ToList();
                var days = entries.Select(Day).Distinct().OrderBy(d => d).ToList();
                var groups = new List<ulong>();
                foreach (var e in entries)
                {
                    int group = groups.FindIndex(h => BitCount(h ^ e.Hash) <= 6);
                    if (group < 0) { groups.Add(e.Hash); group = groups.Count - 1; }
                    e.Eval = new AIPIO_EvaluationResult
                    {
                        score = e.Result.score + (useRating ? e.Rating / 100.0 : 0),
                        similarGroupId = group + 1,
                        eventGroupId = days.IndexOf(Day(e)) + 1
                    };
                }
                uint order = 1;
                foreach (var e in entries.OrderByDescending(e => e.Eval.score))
                {
                    e.Eval.order = order++;
                }
            });
        }

        public int GetEvaluationResult(IntPtr handle, uint imageId, ref AIPIO_EvaluationResult result)
        {
            var r = result;
            int ret = WithImage(handle, imageId, (s, e) => { r = e.Eval; return SDKCResultCode.NO_ERROR; });
            result = r;
            return ret;
        }

        public int SetTemplateCondition(IntPtr handle, string templateDir, ref AIPIO_TemplateCondition condition)
        {
            if (!Directory.Exists(templateDir)) return SDKCResultCode.FILE_OPEN;
            var cond = condition;
            return Do(handle, s => { s.TemplateDir = templateDir; s.Condition = cond; });
        }

        public int EnumTemplateFilesWithNULL(IntPtr handle, ref AIPIO_TemplateCriteria criteria, ref uint fileCount)
        {
            return EnumTemplateFiles(handle, ref criteria, null, ref fileCount);
        }

        /// <summary>Templates of the criteria's type with exactly its numbers of landscape and portrait frames.</summary>
        public int EnumTemplateFiles(IntPtr handle, ref AIPIO_TemplateCriteria criteria, AIPIO_TemplateFile[] templateFiles, ref uint fileCount)
        {
            var c = criteria;
            uint count = fileCount;
            int ret = Do(handle, s =>
            {
                var found = Templates(s, c.type).Where(t =>
                    t.Frames.Count(f => f.IsHorizontal) == c.horizontalFrame && t.Frames.Count(f => !f.IsHorizontal) == c.verticalFrame).ToList();
                if (templateFiles == null)
                {
                    count = (uint)found.Count;
                    return;
                }
                count = (uint)Math.Min(Math.Min(count, templateFiles.Length), found.Count);
                for (int i = 0; i < count; i++)
                {
                    templateFiles[i].file = found[i].File;
                }
            });
            fileCount = count;
            return ret;
        }

        public int CheckLayoutPossibility(IntPtr handle, ref AIPIO_LayoutOption option)
        {
            uint sheets = option.sheetCount;
            return With(handle, s => Plan(s, sheets));
        }

        public int LayoutImages(IntPtr handle, ref AIPIO_LayoutOption option, ref uint sheetCount)
        {
            uint sheets = option.sheetCount;
            return With(handle, s =>
            {
                s.Sheets.Clear();
                int ret = Plan(s, sheets);
                if (ret == SDKCResultCode.NO_ERROR) s.Sheets.AddRange(s.Planned);
                return ret;
            });
        }

        public int LayoutImagesWithTemplate(IntPtr handle, string templateFilePath, ref AIPIO_LayoutOption option)
        {
            return With(handle, s =>
            {
                var template = Template.Load(templateFilePath);
                if (template == null || s.Targets.Count == 0) return SDKCResultCode.NO_DATA;
                s.Sheets.Clear();
                s.Sheets.Add(Place(s, template, s.Targets.Take(template.Frames.Count).ToList()));
                return SDKCResultCode.NO_ERROR;
            });
        }

        public int GetSheetImagesWithNULL(IntPtr handle, uint groupIndex, AIPIO_ImageLayoutStatus status, ref uint imageCount)
        {
            return GetSheetImages(handle, groupIndex, status, null, ref imageCount);
        }

        public int GetSheetImages(IntPtr handle, uint groupIndex, AIPIO_ImageLayoutStatus status, uint[] imageIds, ref uint imageCount)
        {
            uint count = imageCount;
            int ret = Do(handle, s =>
            {
                var ids = groupIndex < s.Sheets.Count ? s.Sheets[(int)groupIndex].Pictures.Select(p => p.ImageId).ToList() : new List<uint>();
                count = imageIds == null ? (uint)ids.Count : (uint)Math.Min(Math.Min(count, imageIds.Length), ids.Count);
                for (int i = 0; imageIds != null && i < count; i++)
                {
                    imageIds[i] = ids[i];
                }
            });
            imageCount = count;
            return ret;
        }

        public int ExportLayoutData(IntPtr handle, string filePath)
        {
            return With(handle, s =>
            {
                if (s.Sheets.Count == 0) return SDKCResultCode.NO_DATA;
                return Gdi.Run(() =>
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    using (var w = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true }))
                    {
                        w.WriteStartElement("layout");
                        foreach (var sheet in s.Sheets)
                        {
                            w.WriteStartElement("page");
                            w.WriteAttributeString("templateName", sheet.Template.File);
                            w.WriteStartElement("frames");
                            foreach (var p in sheet.Pictures)
                            {
                                w.WriteStartElement("frame");
                                w.WriteAttributeString("id", p.Frame.Id);
                                w.WriteAttributeString("level", p.Frame.Level);
                                w.WriteAttributeString("levelOrder", p.Frame.LevelOrder);
                                w.WriteStartElement("picture");
                                w.WriteAttributeString("id", p.ImageId.ToString(CultureInfo.InvariantCulture));
                                w.WriteAttributeString("topMargin", p.TopMargin.ToString(CultureInfo.InvariantCulture));
                                w.WriteAttributeString("leftMargin", p.LeftMargin.ToString(CultureInfo.InvariantCulture));
                                w.WriteAttributeString("ratio", p.Ratio.ToString("R", CultureInfo.InvariantCulture));
                                w.WriteEndElement();
                                w.WriteEndElement();
                            }
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                });
            });
        }

        public int SetPersonClass(IntPtr handle, uint clusterId, Enum personClass)
        {
            return Do(handle, s => s.ClusterClass[clusterId] = Convert.ToInt32(personClass));
        }

        public int SetPersonCluster(IntPtr handle, uint imageId, uint serialNumber, int importanceRank, uint clusterId)
        {
            return WithImage(handle, imageId, (s, e) =>
            {
                // A face is in one cluster: setting it again moves it rather than adding it twice.
                foreach (var faces in s.Clusters.Values) faces.RemoveAll(f => f.imageId == imageId && f.serialNumber == serialNumber);
                if (!s.Clusters.ContainsKey(clusterId)) s.Clusters[clusterId] = new List<AIPIO_PersonClusterFace>();
                s.Clusters[clusterId].Add(new AIPIO_PersonClusterFace { imageId = imageId, serialNumber = serialNumber, importanceRank = importanceRank });
                return SDKCResultCode.NO_ERROR;
            });
        }

        public int GetPersonClusterIDsWithNULL(IntPtr handle, AIPIO_PersonClass personClass, ref uint clusterCount)
        {
            return GetPersonClusterIDs(handle, personClass, null, ref clusterCount);
        }

        public int GetPersonClusterIDs(IntPtr handle, AIPIO_PersonClass personClass, uint[] clusterIds, ref uint clusterCount)
        {
            uint count = clusterCount;
            int ret = Do(handle, s =>
            {
                var ids = s.ClusterClass.Where(c => c.Value == (int)personClass).Select(c => c.Key).OrderBy(id => id).ToList();
                count = clusterIds == null ? (uint)ids.Count : (uint)Math.Min(Math.Min(count, clusterIds.Length), ids.Count);
                for (int i = 0; clusterIds != null && i < count; i++)
                {
                    clusterIds[i] = ids[i];
                }
            });
            clusterCount = count;
            return ret;
        }

        public int GetPersonClusterFacesWithNULL(IntPtr handle, uint clusterId, ref uint faceCount)
        {
            return GetPersonClusterFaces(handle, clusterId, null, ref faceCount);
        }

        public int GetPersonClusterFaces(IntPtr handle, uint clusterId, AIPIO_PersonClusterFace[] faces, ref uint faceCount)
        {
            uint count = faceCount;
            int ret = Do(handle, s =>
            {
                List<AIPIO_PersonClusterFace> list;
                if (!s.Clusters.TryGetValue(clusterId, out list)) list = new List<AIPIO_PersonClusterFace>();
                count = faces == null ? (uint)list.Count : (uint)Math.Min(Math.Min(count, faces.Length), list.Count);
                for (int i = 0; faces != null && i < count; i++)
                {
                    faces[i] = list[i];
                }
            });
            faceCount = count;
            return ret;
        }

        #region layout

        /// <summary>Plans s.Planned: splits the target images, in their order, over the sheets so that each
        /// sheet's count is the frame count of a template within the condition's range, leaving out the
        /// lowest-scored images that fit nowhere.</summary>
        private static int Plan(Session s, uint sheetCount)
        {
            s.Planned.Clear();
            var templates = Templates(s, AIPIO_TemplateType.MIDDLE)
                .Where(t => t.Frames.Count >= s.Condition.minFrame && t.Frames.Count <= s.Condition.maxFrame && t.Frames.Count > 0).ToList();
            int pages = (int)sheetCount;
            if (templates.Count == 0 || pages == 0) return SDKCResultCode.NO_DATA;
            var sizes = templates.Select(t => t.Frames.Count).Distinct().ToList();
            int n = s.Targets.Count;
            // reach[q][k]: k images can fill q sheets exactly
            var reach = new bool[pages + 1][];
            reach[0] = new bool[n + 1];
            reach[0][0] = true;
            for (int q = 1; q <= pages; q++)
            {
                reach[q] = new bool[n + 1];
                for (int k = 0; k <= n; k++)
                {
                    reach[q][k] = sizes.Any(c => c <= k && reach[q - 1][k - c]);
                }
            }
            int used = Enumerable.Range(0, n + 1).Reverse().FirstOrDefault(k => reach[pages][k]);
            if (!reach[pages][used]) return SDKCResultCode.FEW_IMAGES;

            var dropped = new HashSet<uint>(s.Targets.OrderBy(id => Score(s.Images[id])).Take(n - used));
            var images = s.Targets.Where(id => !dropped.Contains(id)).ToList();
            int start = 0;
            for (int q = pages; q > 0; q--)
            {
                int left = images.Count - start;
                int count = sizes.Where(c => c <= left && reach[q - 1][left - c]).OrderBy(c => Math.Abs(c - (double)left / q)).First();
                var sheetImages = images.GetRange(start, count);
                int landscape = sheetImages.Count(id => IsLandscape(s.Images[id]));
                var template = templates.Where(t => t.Frames.Count == count)
                    .OrderBy(t => Math.Abs(t.Frames.Count(f => f.IsHorizontal) - landscape)).First();
                s.Planned.Add(Place(s, template, sheetImages));
                start += count;
            }
            return SDKCResultCode.NO_ERROR;
        }

        /// <summary>Puts the best-scored images into the frames of the first levels, each into a frame of its own orientation where one is left.</summary>
        private static Sheet Place(Session s, Template template, List<uint> imageIds)
        {
            var sheet = new Sheet { Template = template };
            var left = imageIds.OrderByDescending(id => Score(s.Images[id])).ToList();
            foreach (var frame in template.Frames.OrderBy(f => f.LevelValue).ThenBy(f => f.LevelOrderValue))
            {
                if (left.Count == 0) break;
                uint id = left.FirstOrDefault(i => IsLandscape(s.Images[i]) == frame.IsHorizontal);
                if (id == 0) id = left[0];
                left.Remove(id);
                var e = s.Images[id];
                bool turned = IsTurned(e);
                double w = turned ? e.Height : e.Width, h = turned ? e.Width : e.Height;
                var p = new Picture { Frame = frame, ImageId = id };
                if (w > 0 && h > 0 && frame.Width > 0 && frame.Height > 0)
                {
                    p.Ratio = Math.Max(frame.Width / w, frame.Height / h);
                    p.LeftMargin = -(int)Math.Round((w * p.Ratio - frame.Width) / 2);
                    p.TopMargin = -(int)Math.Round((h * p.Ratio - frame.Height) / 2);
                }
                sheet.Pictures.Add(p);
            }
            return sheet;
        }

        private static double Score(Entry e)
        {
            return e.Eval.order > 0 ? e.Eval.score : e.Result.score;
        }

        private static bool IsTurned(Entry e)
        {
            var r = e.Rotation == AIPIO_RotationType.NON_RESET ? e.Result.orientation : e.Rotation;
            return r == AIPIO_RotationType.ROTATE_90 || r == AIPIO_RotationType.ROTATE_270;
        }

        private static bool IsLandscape(Entry e)
        {
            if (e.Orientation != AIPIO_LayoutOrientationType.NON_RESET) return e.Orientation == AIPIO_LayoutOrientationType.HORIZONTAL;
            return IsTurned(e) ? e.Height >= e.Width : e.Width >= e.Height;
        }

        private static List<Template> Templates(Session s, AIPIO_TemplateType type)
        {
            if (s.TemplateDir == null) return new List<Template>();
            return Directory.GetFiles(s.TemplateDir, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(Template.Load).Where(t => t != null && (t.Type == null || t.Type.Equals(type.ToString(), StringComparison.OrdinalIgnoreCase))).ToList();
        }

        private static string Day(Entry e)
        {
            string date = e.Exif.dateTimeOriginal.isValid ? e.Exif.dateTimeOriginal.value : null;
            return date != null && date.Length >= 10 ? date.Substring(0, 10) : File.GetLastWriteTime(e.File).ToString("yyyy:MM:dd");
        }

        private static int BitCount(ulong v)
        {
            int count = 0;
            for (; v != 0; v &= v - 1) count++;
            return count;
        }

        #endregion

        private int Do(IntPtr handle, Action<Session> action)
        {
            return With(handle, s => { action(s); return SDKCResultCode.NO_ERROR; });
        }

        private int With(IntPtr handle, Func<Session, int> action)
        {
            Session s;
            return _sessions.TryGetValue(handle, out s) ? action(s) : SDKCResultCode.PARAMETER;
        }

        private int WithImage(IntPtr handle, uint imageId, Func<Session, Entry, int> action)
        {
            return With(handle, s =>
            {
                Entry e;
                lock (s.Images) { if (!s.Images.TryGetValue(imageId, out e)) return SDKCResultCode.PARAMETER; }
                return action(s, e);
            });
        }

        private class Session
        {
            public readonly Dictionary<uint, Entry> Images = new Dictionary<uint, Entry>();
            public readonly List<uint> Targets = new List<uint>();
            public readonly List<Sheet> Sheets = new List<Sheet>();
            public readonly List<Sheet> Planned = new List<Sheet>();
            public readonly Dictionary<uint, int> ClusterClass = new Dictionary<uint, int>();
            public readonly Dictionary<uint, List<AIPIO_PersonClusterFace>> Clusters = new Dictionary<uint, List<AIPIO_PersonClusterFace>>();
            public AIPIO_SingleAnalysisOption Option;
            public AIPIO_TemplateCondition Condition;
            public string TemplateDir;
        }

        private class Entry
        {
            public string File;
            public AIP_EXIF Exif;
            public bool Analyzed, Imported;
            public AIPIO_SingleAnalysisResult Result;
            public AIPIO_EvaluationResult Eval;
            public ulong Hash;
            public int Width, Height;
            public uint Rating;
            public AIPIO_RotationType Rotation = AIPIO_RotationType.NON_RESET;
            public AIPIO_LayoutOrientationType Orientation = AIPIO_LayoutOrientationType.NON_RESET;
        }

        private class Sheet
        {
            public Template Template;
            public readonly List<Picture> Pictures = new List<Picture>();
        }

        private class Picture
        {
            public Frame Frame;
            public uint ImageId;
            public int TopMargin, LeftMargin;
            public double Ratio;
        }

        private class Frame
        {
            public string Id, Level, LevelOrder;
            public double Width, Height;
            public bool IsHorizontal { get { return Width >= Height; } }
            public int LevelValue { get { return int.Parse(Level, CultureInfo.InvariantCulture); } }
            public int LevelOrderValue { get { return int.Parse(LevelOrder, CultureInfo.InvariantCulture); } }
        }

        private class Template
        {
            public string File, Type;
            public List<Frame> Frames;

            /// <summary>Reads a template file; null when it is no page template.</summary>
            public static Template Load(string file)
            {
                var doc = new XmlDocument { XmlResolver = null };
                try { doc.Load(file); } catch (XmlException) { return null; } catch (IOException) { return null; }
                if (doc.DocumentElement == null || doc.DocumentElement.Name != "pageTemplate") return null;
                Func<XmlNode, string, string, string> attr = (n, name, def) => n.Attributes[name] != null ? n.Attributes[name].Value : def;
                Func<XmlNode, string, double> num = (n, name) => double.Parse(attr(n, name, "0"), CultureInfo.InvariantCulture);
                return new Template
                {
                    File = file,
                    Type = attr(doc.DocumentElement, "type", null),
                    Frames = doc.SelectNodes("/pageTemplate/frames/frame").Cast<XmlNode>().Select(f => new Frame
                    {
                        Id = attr(f, "id", "0"),
                        Level = attr(f, "level", "0"),
                        LevelOrder = attr(f, "levelOrder", "0"),
                        Width = num(f, "width"),
                        Height = num(f, "height")
                    }).ToList()
                };
            }
        }
    }
}
