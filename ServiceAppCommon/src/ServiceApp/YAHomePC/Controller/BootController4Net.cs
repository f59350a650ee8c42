/*
 * Overrides the base boot controller's argument parsing so that neither commandLineArgs nor
 * bootData is read.
 */
using ServiceApp.Common.Data;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// 起動コントローラ（.NET専用）。起動引数（価格表XML・ZIP保存先・注文ファイル名・パスワード）は
    /// SetStartUpParam が読むため、店頭端末の起動引数の解析は行わない。
    /// </summary>
    public class BootController4Net : Common.Controller.BootController
    {
        /// <summary>
        /// コマンドライン解析（商品ID・カテゴリIDは引数に含まれないため空）
        /// </summary>
        public override void AnalizeCommandLineArgs(string[] commandLineArgs, BootData bootData, out string productID, out string categoryID)
        {
            // Both IDs come back as empty strings, never null.
            productID = string.Empty;
            categoryID = string.Empty;
        }
    }
}
