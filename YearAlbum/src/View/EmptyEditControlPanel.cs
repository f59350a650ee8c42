namespace YearAlbum.View
{
    /// <summary>
    /// 操作部品のない編集コントロールパネル（背景のみ）
    /// </summary>
    public class EmptyEditControlPanel : BaseEditControlPanel
    {
    }
}
