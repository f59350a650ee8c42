namespace TorneBex.View
{
    /// <summary>
    /// アルバム終了画面（戻るで MainForm の遷移表どおりメニュー 0112 へ）
    /// </summary>
    public class PageScreen0903 : PageScreenBase
    {
        public override string ScreenID
        {
            get { return "0903"; }
        }
    }
}
