/*
 * Rebuilds an image path so the file sits in a subfolder named after the step ID, directly under
 * its original folder, keeping the file name.
 */
using System;
using System.IO;

namespace YearAlbum.Utility {
    /// <summary>
    /// 画面ユーティリティ
    /// </summary>
    public class ScreenUtility {
        /// <summary>
        /// StepIDを反映し直す。
        /// </summary>
        /// <param name="filePath">最初の画像の完全パス</param>
        /// <param name="stepId">ステップID</param>
        /// <returns>反映後の画像の完全パス</returns>
        public static String ConvertFilePathByStepId(String filePath, String stepId) {
            // Null or empty input is returned unchanged.
            if (String.IsNullOrEmpty(filePath)) {
                return filePath;
            }

            String fileName = Path.GetFileName(filePath);
            String rootDirectoryPath = Path.GetDirectoryName(filePath);
            // For example, a file "dir\img.jpg" with step ID "s1" becomes "dir\s1\img.jpg".
            String tmpdDirectoryPath = Path.Combine(rootDirectoryPath, stepId);

            return Path.Combine(tmpdDirectoryPath, fileName);
        }
    }
}
