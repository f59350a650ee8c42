namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// 外部ストレージ種別 (値を使う呼び出し元はない)
    /// </summary>
    public enum StorageType
    {
    }
}
