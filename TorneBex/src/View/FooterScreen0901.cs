/*
 * Footer for screen 0901: it reports its ID and combines the next and back flags with bitwise OR,
 * so both buttons are requested.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0901 のフッター（「次へ」「戻る」）
    /// </summary>
    public class FooterScreen0901 : FooterScreenBase
    {
        public override string ScreenID
        {
            get { return "0901"; }
        }

        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.BtnNextVisible | BtnVisibleEnum.BtnBackVisible; }
        }
    }
}
