/*
 * Header for screen 0112; it overrides only the screen ID and keeps all HeaderScreenBase
 * behaviour.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0112 のヘッダー（共通ヘッダーのまま）
    /// </summary>
    public class HeaderScreen0112 : HeaderScreenBase
    {
        public override string ScreenID
        {
            get { return "0112"; }
        }
    }
}
