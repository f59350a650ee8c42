namespace RenderServer.Utility
{
    /// <summary>
    /// APIの終了ステータスを表す列挙体です。
    /// </summary>
    public enum FinishedStatusEnum
    {
        /// <summary>正常終了</summary>
        OK = 0,
        /// <summary>異常終了</summary>
        NG = 1,
    }
}
