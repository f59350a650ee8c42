using ServiceApp.Common.Data;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// 設定コントローラ（.NET専用）。店頭端末（iBase）の設定は持たないため読まず、
    /// 設定の読み込みは派生クラス（各アプリの YAConfigController）が行う。
    /// </summary>
    public class ConfigController4Net : Common.Controller.ConfigController
    {
        /// <summary>
        /// 初期化（iBase・受付サービスの設定は読まない）
        /// </summary>
        public override void Initialize(CommonData commonData)
        {
        }

        /// <summary>
        /// レジストリのルート（.NET版の設定は HKLM\SOFTWARE\(RetailerID)\... にある）
        /// </summary>
        public override string GetRegistryRoot
        {
            get { return "SOFTWARE"; }
        }
    }
}
