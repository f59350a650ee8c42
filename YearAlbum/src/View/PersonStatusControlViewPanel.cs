/*
 * Wraps a PersonStatusControlView in the matrix panel base and keeps a custom scroll bar in step
 * with it. The constructor hands the view to the base, and the methods here cast matrixView back
 * to that type to add items, look items up by index and toggle the priority-recheck box. After an
 * item is added or the box is enabled, the scroll range is recomputed from the view's row counts
 * and grid height. On Load the view is laid out from the shared panel settings, and its
 * setting-change event is forwarded as this panel's own event.
 */
using System;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>
    /// 対象者リストパネルクラス
    /// </summary>
    public partial class PersonStatusControlViewPanel : MatrixViewPanel
    {

        #region IMPLEMENT

        /// <summary>
        /// 対象者クラス設定変更デリゲート
        /// </summary>
        public delegate void CheckedChangeEventHandler(object sender, int personClass, bool changeFlag, bool changeNumFlag);

        // 対象者クラス設定変更イベント
        public event CheckedChangeEventHandler OnPersonSettingChanged;

        #endregion // IMPLEMENT


        #region public method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PersonStatusControlViewPanel()
            : base(new PersonStatusControlView())
        {
            // コンポーネント初期化
            InitializeComponent();
        }

        /// <summary>
        /// 対象者状況項目を追加する。
        /// </summary>
        /// <param name="item"></param>
        public virtual void AddItem(PersonStatusControlItem item)
        {
            // Adds through the view created in the constructor, then recomputes the scroll range
            // because the new row can make scrolling necessary.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.Begin);

            // 追加
            (this.matrixView as PersonStatusControlView).AddItem(item);

            // スクロールバーの更新
            this.updateScrollBar();

            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.End);
        }

        /// <summary>
        /// 「優先度再チェック」チェックボックスの利用可能／不可を切り替える
        /// ※利用可能にするとスクロールバー表示の可能性があるため、
        /// 切替呼出後はスクロールバーは表示・非表示どちらに遷移してもおかしくない。
        /// </summary>
        /// <param name="enableFlag">true：使用可能、false：使用しない</param>
        public void UpdatePriorityCheckEnable(Boolean enableFlag)
        {
            (this.matrixView as PersonStatusControlView).UpdatePriorityCheckEnable(enableFlag);

            // 表示
            if (enableFlag)
            {
                // スクロールバーの更新
                scrollBar.Maximum = (matrixView.Rows - matrixView.ViewRows + 1) * matrixView.GridSize.Height;

                // Uses the same range rule as updateScrollBar but leaves LargeChange as it was.
                // Example: Rows 10, ViewRows 4 and grid height 50 give a maximum of (10 - 4 + 1) *
                // 50 = 350, which enables the bar since 350 > 50.
                if (scrollBar.Maximum > matrixView.Height || scrollBar.Maximum > matrixView.GridSize.Height)
                {
                    scrollBar.Enabled = true;
                }
                else
                {
                    scrollBar.Enabled = false;
                }
            }
            // 非表示
            else
            {
                // Disabling the box always disables the bar, whatever the row count.
                scrollBar.Enabled = false;
            }
        }

        /// <summary>
        /// 対象者クラス番号を指定し、対象者状況項目を取得する。
        /// </summary>
        public PersonStatusControlItem GetPersonStatusItem(int personItemlistIndex)
        {
            return (this.matrixView as PersonStatusControlView).GetPersonStatusItem(personItemlistIndex);
        }

        #endregion // public method

        #region REGION protected method

        /// <summary>
        /// スクロールバーの更新
        /// </summary>
        protected override void updateScrollBar()
        {
            // There is nothing to measure until a view is attached.
            if (matrixView == null)
                return;

            // When Rows equals ViewRows the maximum is exactly one grid height, so the bar is
            // enabled only if that height exceeds the view's Height.
            scrollBar.Maximum = (matrixView.Rows - matrixView.ViewRows + 1) * matrixView.GridSize.Height;

            // スクロールが必要な場合、ホイールスクロールバーを表示する。
            if (scrollBar.Maximum > matrixView.Height || scrollBar.Maximum > matrixView.GridSize.Height)
            {
                // A page step of one grid height moves the view by one row.
                scrollBar.LargeChange = matrixView.GridSize.Height;
                scrollBar.Enabled = true;
            }
            // スクロールが不要な場合、ホイールスクロールバーを非表示する。
            else
            {
                scrollBar.Enabled = false;
            }
        }

        #endregion // REGION protected method

        #region private method

        /// <summary>
        /// ロード時の初期処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PersonStatusControlViewPanel_Load(object sender, EventArgs e)
        {
            // レイアウトを停止する
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.Begin);
            // The view takes the same anchor, location and size settings as this panel, plus a
            // 4-pixel bottom margin.
            matrixView.SuspendLayout();

           // 本文の背景色
           this.matrixView.BackColor = System.Drawing.Color.White;
            this.matrixView.Anchor = PersonStatusControlViewPanelSetting.Default.PersonStatusControlViewPanel_Anchor;
            this.matrixView.Location = PersonStatusControlViewPanelSetting.Default.PersonStatusControlViewPanel_Location;
            this.matrixView.Size = PersonStatusControlViewPanelSetting.Default.PersonStatusControlViewPanel_Size;
            this.matrixView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            // レイアウト再開
            this.matrixView.ResumeLayout(false);

            // イベントハンドラを登録
            (this.matrixView as PersonStatusControlView).OnPersonSettingChanged += (s, personClass, changeFlag, changeNumFlag) =>
            {
                // Forwards the view's setting change as this panel's event with the view as
                // sender. The local copy keeps the null check and the call on one delegate. Only
                // changes made after Load are forwarded, because the subscription is made here.
                CheckedChangeEventHandler handler = this.OnPersonSettingChanged;
                if (handler != null)
                {
                    handler(s, personClass, changeFlag, changeNumFlag);
                }
            };
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.End);
        }
        #endregion // privete method

    }
}
