/*
 * Footer for screen 1215: it reports its screen ID and returns BtnAllUnvisible as the button flags
 * read by FooterScreenBase.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面1215 のフッター（MainForm がフッター領域を隠すためボタンなし）
    /// </summary>
    public class FooterScreen1215 : FooterScreenBase
    {
        public override string ScreenID
        {
            get { return "1215"; }
        }

        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.BtnAllUnvisible; }
        }
    }
}
