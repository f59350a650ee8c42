/*
 * Holds the single Checkout value for a URI in URL-encoded form. It starts as an empty string, and
 * the setter stores the UrlEncode result.
 */
#region using
#endregion

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// 注文作成 URI部分パラメータクラス
    /// </summary>
    public class CreateOrderParameters
    {
        #region メンバ変数
        private string m_checkout;
        #endregion

        #region プロパティ
        /// <summary>
        /// 判別キー
        /// </summary>
        public string Checkout
        {
            get { return m_checkout; }
            set { m_checkout = value.UrlEncode(); }
        }
        #endregion

        #region コンストラクタ
        public CreateOrderParameters()
        {
            m_checkout = string.Empty;
        }
        #endregion
    }
}
