/*
 * Rewrites the image paths inside a BookInformation in place, converting them either from paths
 * relative to an image root to absolute paths or back again. Both public replace methods hand one
 * of the two converters to ReplacePathCore. ReplacePathCore walks every page and layer and applies
 * that converter to Image and DispImage on image layers. The converters resolve paths with
 * System.Uri, and a path already in the target form, null or empty, is returned unchanged.
 */
using System;
using System.IO;
using System.Text;
using ServiceApplication.SchemaClasses.Compose;

namespace RenderServer.Utility
{
    /// <summary>
    /// BookInfo.xmlの画像パスを変換するクラス
    /// </summary>
    public static class BookInfoPathConverter
    {
        /// <summary>
        /// Shared signature of ConvertAbsolutePath and ConvertRelativePath, so ReplacePathCore can
        /// apply either one without knowing the direction.
        /// </summary>
        private delegate string PathConvertDelegate(string path, string basePath);

        /// <summary>
        /// 指定したBookInfoの画像パスを相対パスから絶対パスに変換する
        /// </summary>
        /// <param name="bookInfo">パスを変換するBookInfo</param>
        /// <param name="imageRootPath">画像のルートパス</param>
        public static void ReplaceRelative2AbsolutePath(ref BookInformation bookInfo, string imageRootPath)
        {
            ReplacePathCore(ref bookInfo, imageRootPath, ConvertAbsolutePath);
        }

        /// <summary>
        /// 指定したBookInfoの画像パスを絶対パスから相対パスに変換する
        /// </summary>
        /// <param name="bookInfo">パスを変換するBookInfo</param>
        /// <param name="imageRootPath">画像のルートパス</param>
        public static void ReplaceAbsolute2RelativePath(ref BookInformation bookInfo, string imageRootPath)
        {
            ReplacePathCore(ref bookInfo, imageRootPath, ConvertRelativePath);
        }

        /// <summary>
        /// 指定したBookInfoの画像パスを変換する
        /// </summary>
        /// <param name="bookInfo">パスを変換するBookInfo</param>
        /// <param name="imageRootPath">画像のルートパス</param>
        /// <param name="convert">変換に使用する関数</param>
        private static void ReplacePathCore(ref BookInformation bookInfo, string imageRootPath, PathConvertDelegate convert)
        {
            // A null book is left as it is and raises no exception.
            if (bookInfo == null)
            {
                return;
            }

            foreach (Page p in bookInfo.Pages)
            {
                foreach (Layer l in p.Layers)
                {
                    // Layer.Type holds an int, so each enum value is cast before comparing, and
                    // text layers are passed over.
                    if (l.Type == (Int32)LayerType.UserImage || l.Type == (Int32)LayerType.PartsImage)
                    {
                        if (l.ImageProperties != null)
                        {
                            // Both the image path and the display image path get the same
                            // conversion against the same root.
                            l.ImageProperties.Image = convert(l.ImageProperties.Image, imageRootPath);
                            l.ImageProperties.DispImage = convert(l.ImageProperties.DispImage, imageRootPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定したベースパスから指定した相対パスの絶対パスを作る。
        /// </summary>
        /// <param name="relativerPath">相対パス</param>
        /// <param name="basePath">ベースパス</param>
        /// <returns>指定したパスから作った絶対パス</returns>
        public static string ConvertAbsolutePath(string relativerPath, string basePath)
        {
            string result = relativerPath;

            // 相対パスの場合
            if (!string.IsNullOrEmpty(result) && !Path.IsPathRooted(relativerPath))
            {
                // The base must end in a separator so that Uri treats it as a directory: resolving
                // against "C:\img" drops "img", while "C:\img\" keeps it. An empty base has
                // LastIndexOf -1 equal to Length-1, so nothing is appended, and the Uri
                // constructor then throws.
                if (basePath.LastIndexOf(Path.DirectorySeparatorChar) != basePath.Length - 1)
                {
                    basePath = new StringBuilder(basePath).Append(Path.DirectorySeparatorChar).ToString();
                }

                Uri current = new Uri(basePath);
                Uri target = new Uri(current, relativerPath);
                // AbsolutePath comes back escaped, for example with a space as "%20", and with
                // forward slashes. Unescaping and swapping the slashes gives a plain file system
                // path.
                result = Uri.UnescapeDataString(target.AbsolutePath);
                result = result.Replace('/', Path.DirectorySeparatorChar);
            }

            return result;
        }

        /// <summary>
        /// 指定したベースパスから指定した絶対パスの相対パスを作る。
        /// </summary>
        /// <param name="absolutePath">絶対パス</param>
        /// <param name="basePath">ベースパス</param>
        /// <returns>指定したパスから作った相対パス</returns>
        public static string ConvertRelativePath(string absolutePath, string basePath)
        {
            string result = absolutePath;

            // 絶対パスの場合
            if (!string.IsNullOrEmpty(absolutePath) && Path.IsPathRooted(absolutePath))
            {
                if (basePath.LastIndexOf(Path.DirectorySeparatorChar) != basePath.Length - 1)
                {
                    basePath = new StringBuilder(basePath).Append(Path.DirectorySeparatorChar).ToString();
                }

                Uri current = new Uri(basePath);
                // Because absolutePath is rooted, the base does not change the result of this
                // step; it only turns the path into a Uri for MakeRelativeUri.
                Uri target = new Uri(current, absolutePath);
                // Base "C:\img\" and target "C:\img\a\b.jpg" give "a/b.jpg", which the next line
                // turns into "a\b.jpg". A target outside the base comes out with "../" segments.
                result = Uri.UnescapeDataString(current.MakeRelativeUri(target).ToString());
                result = result.Replace('/', Path.DirectorySeparatorChar);
            }

            return result;
        }
    }
}
