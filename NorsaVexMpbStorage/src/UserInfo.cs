using System;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// ユーザインフォ
    /// </summary>
    public class UserInfo : ICloneable
    {
        /// <summary>
        /// Starts as "" rather than null; the docs name null as the value for one-time password
        /// auth, so a default instance is not in that mode.
        /// </summary>
        string _account = string.Empty;

        /// <summary>
        /// キャリア認証アカウント
        /// 
        /// ワンタイムパスワード認証を使用する場合nullを指定する
        /// </summary>
        public string Account
        {
            get
            {
                return _account;
            }
            set
            {
                _account = value;
            }
        }

        string _password = string.Empty;

        /// <summary>
        /// キャリア認証パスワード
        /// 
        /// ワンタイムパスワード認証を使用する場合nullを指定する
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Also "" by default; callers using account auth must set null themselves to match the
        /// documented rule.
        /// </summary>
        string _oneTimePassword = string.Empty;

        /// <summary>
        /// キャリア認証アカウントに対してのワンタイムパスワード認証処理の際の一時パスワード
        /// 
        /// 通信用アカウント認証、ストレージ固有ID取得認証を使用する場合はnullを指定する
        /// </summary>
        public string OneTimePassword
        {
            get
            {
                return _oneTimePassword;
            }
            set
            {
                _oneTimePassword = value;
            }
        }

        string _operatorId = string.Empty;

        /// <summary>
        /// 通信を行っているキャリア・デバイスを一意に識別するID
        /// 「通信用アカウント認証：UI13」で取得する
        /// </summary>
        public string OperatorId
        {
            get
            {
                return _operatorId;
            }
            set
            {
                _operatorId = value;
            }
        }

        public UserInfo()
        {
            // 処理なし.
        }

        /// <summary>
        /// コンストラクタ.
        /// アカウント、パスワードを指定.
        /// </summary>
        /// <param name="account">キャリア認証アカウント.</param>
        /// <param name="password">キャリア認証パスワード.</param>
        public UserInfo(string account, string password)
            : this()
        {
            // Assigns through the properties, so a null account or password is stored as given.
            Account = account;
            Password = password;
        }

        /// <summary>
        /// UserInfo clone.
        /// </summary>
        /// <returns>UserInfo clone.</returns>
        public Object Clone()
        {
            // Copies every field and keeps the runtime type of the instance being cloned.
            return MemberwiseClone();
        }
    }
}
