/*
 * Header for screen 0901; it overrides only the screen ID and keeps all HeaderScreenBase
 * behaviour.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0901 のヘッダー（共通ヘッダーのまま）
    /// </summary>
    public class HeaderScreen0901 : HeaderScreenBase
    {
        public override string ScreenID
        {
            get { return "0901"; }
        }
    }
}
