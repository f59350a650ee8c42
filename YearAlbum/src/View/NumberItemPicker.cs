/*
 * Shows the chosen number item as a label and opens a NumberItemDropDown window beneath it when
 * the label is pressed. A selection in the dropdown updates the label text and is then raised
 * again through this control's own SelectChanged. When the dropdown loses focus while the mouse is
 * over the picker, a flag is set so the next press closes the list instead of reopening it at
 * once. Layout is suspended in InitializeComponent and resumed only in Load, after the label is
 * sized and added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View {
	internal class NumberItemPicker : ServiceCommonControlBase {
		private const int LABEL_HEIGHT_SHIFT = 32;		// ラベルの高さのシフト量
		private const int LABEL_WIDTH_SHIFT = 2;		// ラベルの幅のシフト量
		private const int LABEL_RIGHT_MARGIN = 15;		// ラベルの右の余白

		private IContainer components;
		private PixelSizeLabel _itemLabel;
		private NumberItemDropDown _itemDropDown;
		/// <summary>
		/// Set by DropDownLostFocus and cleared by the next MouseDown, so it covers exactly one
		/// press.
		/// </summary>
		private volatile bool _ignoreDropdownClick;
		/// <summary>
		/// Picker bounds in client coordinates; it stays empty until Load, so no press is ignored
		/// before then.
		/// </summary>
		private Rectangle _dropDownRect;

		private readonly Color STR_COLOR = PageScreen0301Setting.Default.NIP_Number_Color;		// ラベルのフォント色

		internal event EventHandler SelectChanged;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップする
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			// The dropdown is a separate window that is not held in components, so it needs its
			// own Dispose call.
			if (disposing && this._itemDropDown != null) {
				this._itemDropDown.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this._itemLabel = new PixelSizeLabel();
			this.SuspendLayout();
			// 
			// _itemLabel
			// 
			this._itemLabel.Anchor = AnchorStyles.None;
			this._itemLabel.BackColor = Color.Transparent;
			this._itemLabel.Font = PageScreen0301Setting.Default.box_0301Font;
			this._itemLabel.ForeColor = STR_COLOR;
			this._itemLabel.Location = PageScreen0301Setting.Default.NIP_ItemLabel_Location;
			this._itemLabel.Name = "_itemLabel";
			this._itemLabel.Size = PageScreen0301Setting.Default.NIP_ItemLabel_Size;
			this._itemLabel.TabIndex = 0;
			this._itemLabel.Text = "";
			this._itemLabel.TextAlign = ContentAlignment.MiddleCenter;
			this._itemLabel.MouseDown += new MouseEventHandler(this.NumberItemPicker_MouseDown);
			// 
			// NumberItemPicker
			// 
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Margin = new Padding(0);
			this.Load += new EventHandler(this.NumberItemPicker_Load);
			this.Name = "NumberItemPicker";
		}

		/// <summary>
		/// コンストラクタ
		/// <param name="pulldownBackImage">プルダウンの背景画像</param>
		/// <param name="pulldownAreaSize">プルダウンのサイズ</param>
		/// </summary>
		internal NumberItemPicker(string pulldownBackImage, Size pulldownAreaSize) {
			InitializeComponent();
			this._itemDropDown = new NumberItemDropDown(pulldownBackImage, pulldownAreaSize);
			this._itemDropDown.SelectChanged += ItemDropDown_SelectChanged;
			// Called by the dropdown when it loses focus, so the picker can check where the mouse
			// is.
			this._itemDropDown.LostFocusCallBack = DropDownLostFocus;
		}

		/// <summary>
		/// 選択されているアイテムを取得する
		/// </summary>
		internal NumberItem SelectedItem {
			get { return this._itemDropDown.SelectedItem; }
		}

		//----------------------------------------------
		// アイテムの追加
		//  引数
		//   items：アイテムリスト
		//----------------------------------------------
		internal void AddItems(List<NumberItem> items) {
			LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100001);
			try { this._itemDropDown.AddItems(items); }
			finally { LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100002); }
		}

		//----------------------------------------------
		// アイテムの選択
		//  引数
		//   value：選択するアイテムの値
		//----------------------------------------------
		internal void SetSelectItem(int value) {
			LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100001);
			try {
				// アイテムを選択状態にする
				NumberItem item = this._itemDropDown.GetItem(value);
				// An unknown value leaves both the selection and the label unchanged.
				if (item == null) return;
				// 選択アイテムとして設定
				this._itemDropDown.SelectedItem = item;
				// 選択状態のアイテム名を表示
				this._itemLabel.Text = item.DisplayLabel;
			}
			finally { LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100002); }
		}

		//----------------------------------------------------------
		// コントロールの上で押下されたら発生
		//----------------------------------------------------------
		private void NumberItemPicker_MouseDown(object sender, MouseEventArgs e) {
			LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100001);
			try {
				// ドロップダウン非表示の状態でのドロップダウンをクリックによる
				// 非表示後のクリック時は何もしない。
				if (_ignoreDropdownClick) {
					// The flag is reset here, so only the press that closed the list is ignored.
					_ignoreDropdownClick = false;
					return;
				}
				// ドロップダウン表示中の時は何もしない
				if (_itemDropDown.Visible) return;
				// 表示対象の項目が見える位置までスクロールさせる
				this._itemDropDown.SetTopIndex();
				// ドロップダウンの左上座標を求める
				Point posLabelLocation = this.ClientRectangle.Location;
				// Converts the client origin to screen coordinates because the dropdown is a
				// top-level window. For example, a picker at screen point (100, 200) places the
				// list at (102, 232).
				Point posParent = this.PointToScreen(posLabelLocation);
				// 求めたスクリーン座標にドロップダウンを配置
				this._itemDropDown.Left = posParent.X + LABEL_WIDTH_SHIFT;
				this._itemDropDown.Top = posParent.Y + LABEL_HEIGHT_SHIFT;
				// ドロップダウンを表示する
				this._itemDropDown.Show(this.ParentForm);
				// Mono leaves a list shown for the first time inactive; it closes on losing the focus
				// only once it has been activated.
				this._itemDropDown.Activate();
			}
			finally { LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100002); }
		}

		//----------------------------------------------------------
		// ロードしたら発生
		//  ラベル表示領域の調整と、ラベルの追加
		//----------------------------------------------------------
		private void NumberItemPicker_Load(object sender, EventArgs e) {
			LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100001);
			try {
				// 自身の幅から右の余白を引く。ラベルの高さは自身の高さをそのまま使用
				this._itemLabel.Size = new Size(Size.Width - LABEL_RIGHT_MARGIN, Size.Height);
				// ラベルをコントロールに追加
				this.Controls.Add(this._itemLabel);

				// Ends the suspension started in InitializeComponent, now that the label has been
				// added.
				this.ResumeLayout(false);

				// ドロップダウンのクリック判定用矩形
				_dropDownRect = new Rectangle(Point.Empty, base.Size);
			}
			finally { LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100002); }
		}

		//----------------------------------------------
		// ドロップダウンの選択変更時に発生
		//----------------------------------------------
		private void ItemDropDown_SelectChanged(object sender, EventArgs e) {
			LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100001);
			try {
				// 選択状態のアイテム名を表示
				this._itemLabel.Text = this._itemDropDown.SelectedItem.DisplayLabel;
				// 自身の選択変更イベント発行
				if (this.SelectChanged != null) this.SelectChanged(this, null);
			}
			finally { LogWriterCS.Instance.WriteLog(LogLevel.FINE, LogMessage.F0100002); }
		}

		/// <summary>
		/// ドロップダウンがフォーカスを失った
		/// </summary>
		private void DropDownLostFocus() {
			// クリック地点がドロップダウンの再表示のための
			// クリックかを判断するための矩形
			Point pos = PointToClient(MousePosition);
			// A focus loss caused by pressing on the picker itself would otherwise let that same
			// press reopen the list.
			if (_dropDownRect.Contains(pos)) {
				_ignoreDropdownClick = true;
			}
		}
	}
}
