/*
 * Places screen 0901 between 0141 and 1215: GotoNext opens 1215 and GotoBack returns to 0141, both
 * through GotoScreen.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 注文前確認画面（次へ: 注文画面 1215、戻る: 0141。1215 の前画面はここ）
    /// </summary>
    public class PageScreen0901 : PageScreenBase
    {
        public override string ScreenID
        {
            get { return "0901"; }
        }

        public override void GotoNext()
        {
            this.GotoScreen("1215");
        }

        public override void GotoBack()
        {
            this.GotoScreen("0141");
        }
    }
}
