/*
 * Header for screen 1215; it overrides only the screen ID and keeps all HeaderScreenBase
 * behaviour.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 画面1215 のヘッダー（共通ヘッダーのまま）
    /// </summary>
    public class HeaderScreen1215 : HeaderScreenBase
    {
        public override string ScreenID
        {
            get { return "1215"; }
        }
    }
}
