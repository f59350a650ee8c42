/*
 * Header for screen 0903; it overrides only the screen ID and keeps all HeaderScreenBase
 * behaviour.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面0903 のヘッダー（共通ヘッダーのまま）
    /// </summary>
    public class HeaderScreen0903 : HeaderScreenBase
    {
        public override string ScreenID
        {
            get { return "0903"; }
        }
    }
}
