/*
 * Footer for screen 0141: it reports its ID and combines the next and back flags with bitwise OR,
 * so both buttons are requested.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0141 のフッター（「次へ」「戻る」）
    /// </summary>
    public class FooterScreen0141 : FooterScreenBase
    {
        public override string ScreenID
        {
            get { return "0141"; }
        }

        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.BtnNextVisible | BtnVisibleEnum.BtnBackVisible; }
        }
    }
}
