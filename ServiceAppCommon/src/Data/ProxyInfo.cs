namespace ServiceApp.Common.Data
{
    /// <summary>
    /// プロキシ情報
    /// </summary>
    public class ProxyInfo
    {
        /// <summary>
        /// プロキシを使用するか
        /// </summary>
        public bool Use { get; set; }

        /// <summary>
        /// アドレス
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// アカウント
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; set; }
    }
}
