/*
 * Footer for screen 0112: it reports its screen ID and returns BtnAllUnvisible as the button flags
 * read by FooterScreenBase.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0112 のフッター（MainForm がフッター領域を隠すためボタンなし）
    /// </summary>
    public class FooterScreen0112 : FooterScreenBase
    {
        public override string ScreenID
        {
            get { return "0112"; }
        }

        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.BtnAllUnvisible; }
        }
    }
}
