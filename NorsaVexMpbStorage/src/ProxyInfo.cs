namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// プロキシ情報
    /// </summary>
    public class ProxyInfo
    {
        /// <summary>
        /// サーバアドレス
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// ログインアカウント
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// ログインパスワード
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProxyInfo()
        {
            // 処理なし.
        }
    }
}
