/*
 * Registers every font in the install folder's private font subfolder with the shared
 * FontCoctroller singleton during Initialize, then passes every font-name lookup to that same
 * singleton. Initialize must therefore run before GetFontFamily, or the private fonts are not
 * known to the lookup.
 */
using System.Drawing;
using System.IO;
using NorsaVex.Log;
using ServiceApp.Common.Data;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// テキストコントローラ（.NET海外版）。インストールフォルダの PrivateFont フォルダのフォントを
    /// FontCoctroller に登録し、フォント名の解決に使う。
    /// </summary>
    public class TextController4NetGlobal : Common.Controller.TextController
    {
        /// <summary>プライベートフォントのフォルダ名</summary>
        private const string PRIVATE_FONT_FOLDER = "PrivateFont";

        /// <summary>
        /// プライベートフォントのフォルダパス
        /// </summary>
        public string PrivateFontDirPath { get; private set; }

        /// <summary>
        /// 初期化（プライベートフォントを登録する）
        /// </summary>
        public override void Initialize(CommonData controllerInitializeData)
        {
            // Base setup runs first; the folder path then needs Config and its InstallPath to be
            // set.
            base.Initialize(controllerInitializeData);
            PrivateFontDirPath = Path.Combine(controllerInitializeData.Config.InstallPath, PRIVATE_FONT_FOLDER);
            // The logger is handed to the singleton before any fonts are added to it.
            FontCoctroller.Instance.Initialize(LogWriterCS.Instance);
            FontCoctroller.Instance.AddPrivateFonts(PrivateFontDirPath);
        }

        /// <summary>
        /// フォント名からフォントファミリを取得（プライベートフォント、インストール済みフォントの順）
        /// </summary>
        public override FontFamily GetFontFamily(string fontFamilyName)
        {
            // Names that cannot be resolved are handled entirely by FontCoctroller; this override
            // adds no fallback.
            return FontCoctroller.Instance.GetFontFamily(fontFamilyName);
        }
    }
}
