/*
 * Links screen 0141 to 0901 going forward and to 0112 going back, each through GotoScreen with a
 * fixed screen ID.
 */
namespace TorneBex.View
{
    /// <summary>
    /// アルバム作成画面（次へ: 確認画面 0901、戻る: メニュー 0112）
    /// </summary>
    public class PageScreen0141 : PageScreenBase
    {
        public override string ScreenID
        {
            get { return "0141"; }
        }

        public override void GotoNext()
        {
            this.GotoScreen("0901");
        }

        public override void GotoBack()
        {
            this.GotoScreen("0112");
        }
    }
}
