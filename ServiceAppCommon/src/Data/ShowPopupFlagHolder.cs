/*
 * Holds two first-display flags, for screens 0312 and 0801, and both are true when created.
 * ScreenData owns one instance and exposes it through its ShowPopupFlagHolder property.
 */
namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ポップアップ表示処理フラグを保持する
    /// </summary> 
    public class ShowPopupFlagHolder
    {
        /// <summary>
        /// 0312画面を初回表示か
        /// </summary>
        public bool IsFirstPageScreen0312
        {
            get
            {
                return _isFirstPageScreen0312;
            }
            set
            {
                _isFirstPageScreen0312 = value;
            }
        }
        /// <summary>
        /// Stays true until a caller marks the screen as already shown.
        /// </summary>
        private bool _isFirstPageScreen0312 = true;
        /// <summary>
        /// 0801画面を初回表示か
        /// </summary>
        public bool IsFirstPageScreen0801
        {
            get
            {
                return _isFirstPageScreen0801;
            }
            set
            {
                _isFirstPageScreen0801 = value;
            }
        }
        private bool _isFirstPageScreen0801 = true;
    }
}
