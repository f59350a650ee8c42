namespace ServiceApp.Common.CustomUserControl
{
    /// <summary>
    /// サービス共通ユーザーコントロールの基底クラス
    /// </summary>
    public class ServiceCommonControlBase : FixedAutoScaleControl
    {
    }
}
