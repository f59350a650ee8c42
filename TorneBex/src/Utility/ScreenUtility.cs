/*
 * Builds an image path that has a step-id directory inserted between the original directory and
 * the file name.
 */
using System.Windows.Forms;
using System.IO;

using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using ServiceApp.Common.CustomUserControl;

using TorneBex.Model;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Template;

using ServiceApp.Common;

namespace TorneBex.Utility
{
    public class ScreenUtility
    {
        /// <summary>
        /// 画像ファイル名をStepIdのディレクトリ付きに変更する.
        /// </summary>
        /// <param name="filePath">変更前のパス＋ファイル名.</param>
        /// <param name="stepId">StepId.</param>
        /// <returns>変更後のパス＋ファイル名.</returns>
        public static string ConvertFilePathByStepId(string filePath, string stepId)
        {
            // Null or empty input is returned as it is, without combining.
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;

            }
            //FileNameの取得
            string fileName = Path.GetFileName(filePath);

            //ファイルパスのディレクトリ部分を取得する
            string parentPath = Path.GetDirectoryName(filePath);
            string stepIdPath = Path.Combine(parentPath, stepId);

            // For example, "img\a.png" with step id "S1" becomes "img\S1\a.png".
            return Path.Combine(stepIdPath, fileName);
        }
    }
}
