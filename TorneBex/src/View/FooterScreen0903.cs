/*
 * Footer for screen 0903: it reports its ID and sets only the back flag, so no next button is
 * requested.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0903 のフッター（「戻る」でトップ(0112)へ）
    /// </summary>
    public class FooterScreen0903 : FooterScreenBase
    {
        public override string ScreenID
        {
            get { return "0903"; }
        }

        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.BtnBackVisible; }
        }
    }
}
