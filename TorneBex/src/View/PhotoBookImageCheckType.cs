/*
 * A plain enum with two members: OnTempSave is 0 and OnFinalPreview is 1.
 */
namespace TorneBex.View
{
    /// <summary>
    /// 写真未設定フレームのチェックを行う時点（一時保存時、最終確認プレビュー時）
    /// </summary>
    public enum PhotoBookImageCheckType
    {
        OnTempSave, OnFinalPreview
    }
}
