/*
 * A side panel for a photo book view: it holds a check button, six picture buttons and four
 * separator bars, and lets a host form control them without reaching the child controls directly.
 * The host shows, hides or disables parts of the panel through the Visible_ and Enabled_
 * properties, and each property reads or writes the matching child control. Each child's Click or
 * CheckedChanged handler re-raises one public event. The event is passed the child's own sender
 * and event data, so a subscriber sees the child control as the sender, not the panel. The
 * constructor must run InitializeComponent before anything else, because the child fields are
 * created there.
 */
using System;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View 
{
    /// <summary>
    /// フォトブック制御パネルコントロール（フォトブック制御パネルクラス）
    /// </summary>
    public partial class PhotoBookControlPanel : ServiceCommonControlBase 
    {
        #region 定数

        #endregion

        #region プロパティ
        /// <summary>
        /// 表示する日付・コメント画像ファイルの取得・設定
        /// </summary>
        protected string ExposeDateNotesImage
        {
            // Auto-implemented and starts as null; unlike the other properties it is not tied to
            // any child control.
            get;
            set;
        }
        /// <summary>
        /// 日付·コメント表示 可否の取得・設定
        /// </summary>
        public bool Visible_ShowDateCheckButton
        {
            get
            {
                // In WinForms, reading Visible also takes the parent chain into account. This can
                // return false while the panel itself is hidden, even right after true was set.
                return this.dataNotes_ckb.Visible;
            }
            set
            {
                // Hiding a button does not move the others, because every child has a fixed
                // Location. A hidden button leaves an empty 46-pixel-high gap.
                this.dataNotes_ckb.Visible = value;
            }
        }
        /// <summary>
        /// ページ切り替え 可否の取得・設定
        /// </summary>
        public bool Visible_ChangeLayoutButton
        {
            get
            {
                return this.changeLayout_sBtn.Visible;
            }
            set
            {
                this.changeLayout_sBtn.Visible = value;
            }
        }
        /// <summary>
        /// 背景色変更 可否の取得・設定
        /// </summary>
        public bool Visible_ChangeBgcolorButton
        {
            get
            {
                return this.changeBgColor_sBtn.Visible;
            }
            set
            {
                this.changeBgColor_sBtn.Visible = value;
            }
        }
        /// <summary>
        /// 自動色調整 可否の取得・設定
        /// </summary>
        public bool Visible_AutoAdjustColorButton
        {
            get
            {
                return this.autoAdjustColor_sBtn.Visible;
            }
            set
            {
                this.autoAdjustColor_sBtn.Visible = value;
            }
        }
        /// <summary>
        /// コメント入力 可否の取得・設定
        /// </summary>
        public bool Visible_AddCommentButton
        {
            get
            {
                return this.addComment_sBtn.Visible;
            }
            set
            {
                this.addComment_sBtn.Visible = value;
            }
        }
        /// <summary>
        /// スタンプ作成 可否の取得・設定
        /// </summary>
        public bool Visible_AddStampButton
        {
            get
            {
                return this.addStamp_sBtn.Visible;
            }
            set
            {
                this.addStamp_sBtn.Visible = value;
            }
        }
        /// <summary>
        /// 操作を戻す 可否の取得・設定
        /// </summary>
        public bool Visible_UndoButton
        {
            get
            {
                return this.btnUndo.Visible;
            }
            set
            {
                this.btnUndo.Visible = value;
            }
        }

        /// <summary>
        /// 日付の表示・非表示チェックボタンのチェック状態を取得・設定します。
        /// </summary>
        public bool ShowDateChecked
        {
            get
            {
                // Setting this changes the check box state, and dataNotes_ckb_CheckedChanged
                // forwards that state change through OnShowDateClick.
                return this.dataNotes_ckb.Checked;
            }
            set
            {
                this.dataNotes_ckb.Checked = value;
            }
        }
        /// <summary>
        /// 中央セパレータ 可否の取得・設定
        /// </summary>
        public bool Visible_MiddleSeparater
        {
            get
            {
                // This bar sits at y=204. That is between the auto-adjust button, which ends at
                // 152+46=198, and the comment button, which starts at 218.
                return this.middleSeparater_picBox.Visible;
            }
            set
            {
                this.middleSeparater_picBox.Visible = value;
            }
        }
        /// <summary>
        /// 中央1セパレータ 可否の取得・設定
        /// </summary>
        public bool Visible_Middle1Separater
        {
            get
            {
                // This bar sits at y=316. That is between the stamp button, which ends at
                // 264+46=310, and the undo button, which starts at 330.
                return this.middle1Separater_picBox.Visible;
            }
            set
            {
                this.middle1Separater_picBox.Visible = value;
            }
        }
        /// <summary>
        /// 下部セパレータ 可否の取得・設定
        /// </summary>
        public bool Visible_BottomSeparater
        {
            get
            {
                // This bar sits at y=382, just below the undo button, which ends at 330+46=376.
                // The panel itself is 402 high. The top bar at y=0 has no matching property and
                // stays visible.
                return this.bottomSeparater_picBox.Visible;
            }
            set
            {
                this.bottomSeparater_picBox.Visible = value;
            }
        }
        /// <summary>
        /// ページ切り替え 有効状態の取得・設定
        /// </summary>
        public bool Enabled_ChangeLayoutButton
        {
            get
            {
                // Like Visible, reading Enabled in WinForms also reflects the parent. It reports
                // false when the whole panel is disabled, whatever was set here.
                return this.changeLayout_sBtn.Enabled;
            }
            set
            {
                this.changeLayout_sBtn.Enabled = value;
            }
        }
        /// <summary>
        /// 自動色調整 有効状態の取得・設定
        /// </summary>
        public bool Enabled_AutoAdjustColorButton
        {
            get
            {
                return this.autoAdjustColor_sBtn.Enabled;
            }
            set
            {
                this.autoAdjustColor_sBtn.Enabled = value;
            }
        }
        /// <summary>
        /// 操作を戻す 有効状態の取得・設定
        /// </summary>
        public bool Enabled_UndoButton
        {
            get
            {
                // Only three buttons expose an Enabled property. The check button and the
                // background, comment and stamp buttons can only be shown or hidden from outside.
                return this.btnUndo.Enabled;
            }
            set
            {
                this.btnUndo.Enabled = value;
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// 日付·コメント表示ボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnShowDateClick;
        /// <summary>
        /// ページ切り替えボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnChangeLayoutClick;
        /// <summary>
        /// 背景色切り替えボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnChangeBgcolorClick;
        /// <summary>
        /// 自動色調整ボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnAutoAdjustColorClick;
        /// <summary>
        /// コメントボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnAddCommentClick;
        /// <summary>
        /// スタンプボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnAddStampClick;
        /// <summary>
        /// 操作を戻すボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler OnUndoClick;
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// 既定のコンストラクタ
        /// </summary>
        public PhotoBookControlPanel() 
        {
            //初期化
            InitializeComponent();

            // These calls must follow InitializeComponent. Before it runs, every button field is
            // still null.
            ViewController.InitializeSoundButton(this.addStamp_sBtn);
            ViewController.InitializeSoundButton(this.addComment_sBtn);
            ViewController.InitializeSoundButton(this.autoAdjustColor_sBtn);
            ViewController.InitializeSoundButton(this.changeBgColor_sBtn);
            ViewController.InitializeSoundButton(this.changeLayout_sBtn);
            // The date check button is a SoundCheckBox, not a SoundButton, so it goes through the
            // check-box variant of the initializer.
            ViewController.InitializeSoundCheckBox(this.dataNotes_ckb);
            ViewController.InitializeSoundButton(this.btnUndo);
        }
        #endregion

        #region 公開メソッド

        #endregion

        #region 非公開メソッド
        #endregion

        #region イベントリスナ
        /// <summary>
        /// チェックボックスのチェック状態が変更された時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void dataNotes_ckb_CheckedChanged(object sender, EventArgs e) 
        {
            // This is wired to CheckedChanged, not Click. It therefore reports every change of the
            // check state, including changes made through ShowDateChecked.
            if (this.OnShowDateClick != null) 
            {
                // The check box is passed on as the sender, so a handler can read its new state
                // from the sender. It can also read ShowDateChecked.
                this.OnShowDateClick(sender, e);
            }
        }
        /// <summary>
        /// ページ切り替えボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void changeLayout_sBtn_Click(object sender, EventArgs e) 
        {
            // When nothing has subscribed, the click is dropped here, and the panel does nothing
            // else in response to it.
            if (this.OnChangeLayoutClick != null) 
            {
                this.OnChangeLayoutClick(sender, e);
            }
        }
        /// <summary>
        /// 背景色切り替えボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void changeBgColor_sBtn_Click(object sender, EventArgs e) 
        {
            // The same pattern as the other buttons: the child button, not the panel, becomes the
            // sender seen by OnChangeBgcolorClick subscribers.
            if (this.OnChangeBgcolorClick != null) 
            {
                this.OnChangeBgcolorClick(sender, e);
            }
        }
        /// <summary>
        /// 自動色調整ボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void autoAdjustColor_sBtn_Click(object sender, EventArgs e) 
        {
            if (this.OnAutoAdjustColorClick != null) 
            {
                // The click reaches subscribers whether or not the host has disabled other
                // buttons. Only this button's own Enabled state controls whether it can be
                // clicked.
                this.OnAutoAdjustColorClick(sender, e);
            }
        }
        /// <summary>
        /// コメントボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void addComment_sBtn_Click(object sender, EventArgs e) 
        {
            if (this.OnAddCommentClick != null) 
            {
                // The comment button's click is passed on unchanged. Any input dialog or editing
                // is left to the subscriber.
                this.OnAddCommentClick(sender, e);
            }
        }
        /// <summary>
        /// スタンプボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void addStamp_sBtn_Click(object sender, EventArgs e) 
        {
            if (this.OnAddStampClick != null) 
            {
                // The stamp button's click is passed on unchanged to OnAddStampClick subscribers.
                this.OnAddStampClick(sender, e);
            }
        }
        /// <summary>
        /// 操作を戻すボタンが押された時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            if (this.OnUndoClick != null)
            {
                // Undo clicks are passed on as they are. Keeping Enabled_UndoButton in step with
                // whether anything can be undone is left to the host.
                this.OnUndoClick(sender, e);
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// このコントロールが使用しているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false</param>
        protected override void Dispose(Boolean disposing) 
        {
            // components is the container given to the SoundCheckBox constructor in
            // InitializeComponent. It is released only on an explicit Dispose, not during
            // finalization.
            if ( disposing && (components != null) ) 
            {
                components.Dispose();
            }
            // The base Control.Dispose disposes the child controls in Controls, so the buttons and
            // separator picture boxes need no separate cleanup here.
            base.Dispose(disposing);
        }
        #endregion

    }
}
