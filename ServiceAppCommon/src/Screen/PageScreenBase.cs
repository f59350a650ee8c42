/*
 * Page screens move to another screen by casting ParentForm to MainFormBase and passing a
 * direction or a screen ID to its ControlScreenFlow. A page therefore has to sit inside a
 * MainFormBase form, or these calls throw. Derived pages override the empty hooks to respond to
 * header and footer buttons.
 */
namespace ServiceApp.Common.Screen
{
    /// <summary>
    /// ページ領域画面の基底クラス。画面遷移は親の MainFormBase に依頼する。
    /// </summary>
    public class PageScreenBase : ServiceScreenBase
    {
        /// <summary>
        /// 次の画面へ進む
        /// </summary>
        public virtual void GotoNext()
        {
            ((MainFormBase)this.ParentForm).ControlScreenFlow(ScreenFlowDirection.Next);
        }

        /// <summary>
        /// 前の画面へ戻る
        /// </summary>
        public virtual void GotoBack()
        {
            ((MainFormBase)this.ParentForm).ControlScreenFlow(ScreenFlowDirection.Previous);
        }

        /// <summary>
        /// 指定した画面IDの画面へ遷移する
        /// </summary>
        public virtual void GotoScreen(string screenID)
        {
            ((MainFormBase)this.ParentForm).ControlScreenFlow(screenID);
        }

        /// <summary>
        /// 以下はフッタ・ヘッダのボタン押下時に MainFormBase から呼ばれる（既定は何もしない）
        /// </summary>
        public virtual void Help()
        {
        }

        /// <summary>
        /// The base body is empty, so an override does not need to call it.
        /// </summary>
        public virtual void Suspend()
        {
        }

        public virtual void StopOrder()
        {
        }

        public virtual void AddMedia()
        {
        }

        public virtual void TempSave()
        {
        }
    }
}
