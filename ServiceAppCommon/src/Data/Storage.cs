namespace ServiceApp.Common.Data
{
    using Microsoft.Win32;

    /// <summary>
    /// 格納先のインターフェイスクラス
    /// </summary>
    public class Storage : IStorageInfo
    {
        /// <summary>
        /// ユーザID
        /// </summary>
        private string _userId = null;

        /// <summary>
        /// パスワード
        /// </summary>
        private string _passWord = null;

        /// <summary>
        /// 自動ログインフラグ
        /// </summary>
        private bool _isAutoLogin = false;

        /// <summary>
        /// ユーザID
        /// </summary>
        public string UserId
        {
            // The ID, password and auto-login flag are kept as plain fields. All three start as
            // null, null and false.
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }

        /// <summary>
        /// 自動ログインフラグ
        /// </summary>
        public bool IsAutoLogin
        {
            get { return _isAutoLogin; }
            set { _isAutoLogin = value; }
        }
    }
}
