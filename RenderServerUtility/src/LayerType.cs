namespace RenderServer.Utility
{
    /// <summary>
    /// レイヤー種別を表す列挙体
    /// </summary>
    public enum LayerType
    {
        /// <summary>内観からアップロード(内観から配置)</summary>
        UserImage = 1,
        /// <summary>テキスト</summary>
        Text = 2,
        /// <summary>商品から選ぶ(商品から配置)</summary>
        PartsImage = 3,
    }
}
