namespace TorneBex.Model
{
    /// <summary>
    /// 起動情報（ServiceData が保持する。ランチャーでは項目を持たない）
    /// </summary>
    public class YABootInfo
    {
    }
}
