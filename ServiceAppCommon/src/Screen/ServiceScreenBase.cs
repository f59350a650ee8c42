using ServiceApp.Common.CustomUserControl;

namespace ServiceApp.Common.Screen
{
    /// <summary>
    /// ヘッダ・ページ・フッタ・ポップアップ画面の基底クラス
    /// </summary>
    public class ServiceScreenBase : FixedAutoScaleControl
    {
        /// <summary>
        /// 画面ID（各画面が上書きする）
        /// </summary>
        public virtual string ScreenID
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// 画面が表示されたときに MainFormBase / PopupBase から呼ばれる
        /// </summary>
        public virtual void Activate()
        {
        }
    }
}
