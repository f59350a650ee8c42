/*
 * Carries the six query values for the login request. Each setter stores its input already passed
 * through the UrlEncode extension, so the values can be put straight into the URL template. There
 * is no constructor, so any property never assigned stays null. GPBOHRestComm.Login then calls
 * string.Replace with null, which removes the placeholder and leaves an empty value such as
 * "tableNo=".
 */
#region using
#endregion

namespace RestComm.GPBOH.DataClass
{
    /// <summary>
    /// GPBOH ログインAPI URI部分パラメータ
    /// </summary>
    public class LoginParameters
    {
        #region メンバ変数
        private string m_mailAddress;
        private string m_password;
        private string m_tableNo;
        private string m_apiKey;
        private string m_clientName;
        private string m_clientVersion;
        #endregion

        #region プロパティ
        /// <summary>
        /// メールアドレス
        /// </summary>
        public string mailAddress
        {
            get
            {
                return m_mailAddress;
            }
            set
            {
                // The getter returns the encoded form, not what was assigned. Assigning a
                // read-back value again would pass it through UrlEncode a second time.
                m_mailAddress = value.UrlEncode();
            }
        }
        /// <summary>
        /// パスワード
        /// </summary>
        public string password
        {
            get
            {
                return m_password;
            }
            set
            {
                // The password is also stored encoded, and this encoded text is what ends up in
                // the login query string.
                m_password = value.UrlEncode();
            }
        }
        /// <summary>
        /// テーブル番号
        /// </summary>
        public string tableNo
        {
            get
            {
                return m_tableNo;
            }
            set
            {
                // The table number is a string here, so the caller formats any numeric value
                // before assigning it.
                m_tableNo = value.UrlEncode();
            }
        }
        /// <summary>
        /// APIキー
        /// </summary>
        public string apiKey
        {
            get
            {
                return m_apiKey;
            }
            set
            {
                m_apiKey = value.UrlEncode();
            }
        }
        /// <summary>
        /// クライアント名
        /// </summary>
        public string clientName
        {
            get
            {
                return m_clientName;
            }
            set
            {
                m_clientName = value.UrlEncode();
            }
        }
        /// <summary>
        /// クライアントバージョン
        /// </summary>
        public string clientVersion
        {
            get
            {
                return m_clientVersion;
            }
            set
            {
                m_clientVersion = value.UrlEncode();
            }
        }
        #endregion
    }
}
