/*
 * Header for screen 0141; it overrides only the screen ID and keeps all HeaderScreenBase
 * behaviour.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0141 のヘッダー（共通ヘッダーのまま）
    /// </summary>
    public class HeaderScreen0141 : HeaderScreenBase
    {
        public override string ScreenID
        {
            get { return "0141"; }
        }
    }
}
