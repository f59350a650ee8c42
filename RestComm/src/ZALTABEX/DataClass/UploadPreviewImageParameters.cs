/*
 * Six string values for the preview-image upload, each kept in URL-encoded form. The setters pass
 * input through UrlEncode, the getters return the stored encoded text, and the constructor starts
 * every field as an empty string. Numeric and flag values such as LineNumber, Offset, ExpireInDays
 * and MakeFilePrivate are carried as text, so the caller formats them before assigning.
 */
#region using
#endregion

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// UploadPreviewImage API body宣言
    /// </summary>
    public class UploadPreviewImageParameters
    {
        #region メンバ変数
        private string m_orderID;
        private string m_lineNumber;
        private string m_offset;
        private string m_makeFilePrivate;
        private string m_expireInDays;
        private string m_fileID;
        #endregion

        #region プロパティ
        /// <summary>
        /// 注文ＩＤ
        /// </summary>
        public string OrderID
        {
            get { return m_orderID; }
            set { m_orderID = value.UrlEncode(); }
        }
        /// <summary>
        /// ライン番号
        /// </summary>
        public string LineNumber
        {
            get { return m_lineNumber; }
            set { m_lineNumber = value.UrlEncode(); }
        }
        /// <summary>
        /// URIプレフィックスからオフセット数
        /// </summary>
        public string Offset
        {
            get { return m_offset; }
            set { m_offset = value.UrlEncode(); }
        }
        /// <summary>
        /// 外部からアクセスできないようにする場合は”TRUE”を設定する
        /// </summary>
        public string MakeFilePrivate
        {
            get { return m_makeFilePrivate; }
            set { m_makeFilePrivate = value.UrlEncode(); }
        }
        /// <summary>
        /// ファイルの有効期間を設定する場合は日数を指定する
        /// </summary>
        public string ExpireInDays
        {
            get { return m_expireInDays; }
            set { m_expireInDays = value.UrlEncode(); }
        }
        /// <summary>
        /// ファイルID
        /// </summary>
        public string FileID
        {
            get { return m_fileID; }
            // The response type reads FileID as a long, so it has to be turned into a string
            // before it is set here.
            set { m_fileID = value.UrlEncode(); }
        }
        #endregion

        #region コンストラクタ
        public UploadPreviewImageParameters()
        {
            m_orderID = string.Empty;
            m_lineNumber = string.Empty;
            m_offset = string.Empty;
            m_makeFilePrivate = string.Empty;
            m_expireInDays = string.Empty;
            m_fileID = string.Empty;
        }
        #endregion
    }
}
