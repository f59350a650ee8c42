namespace ServiceApp.Common.Screen
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using ServiceApp.Common.CustomUserControl;

    /// <summary>
    /// フッター部共通画面ベースクラス
    /// </summary>
    public partial class FooterScreenBase : ServiceScreenBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 注文中止ボタン
        /// </summary>
        protected SoundButton btnStopOrder;
        /// <summary>
        /// 戻るボタン
        /// </summary>
        protected SoundButton btnBack;
        /// <summary>
        /// 一時保存
        /// </summary>
        protected SoundButton btnSuspend;
        /// <summary>
        /// メディア追加ボタン
        /// </summary>
        protected SoundButton btnAddMedia;
        /// <summary>
        /// 次へボタン
        /// </summary>
        protected SoundButton btnNext;
        /// <summary>
        /// おすすめ用コントロール
        /// </summary>
        protected CustomPictureBox pic_Recommend;
        /// <summary>
        /// 上書き保存ボタン
        /// </summary>
        protected SoundButton btnTempSave;
        /// <summary>
        /// 上書き保存ボタンTooltip
        /// </summary>
        protected ToolTip toolTipTempSave;
        /// <summary>
        /// 有料ラベル用コントロール
        /// </summary>
        protected CustomPictureBox pic_Selection;
        /// <summary>
        /// 紫ボタンに関係するTooltip表示を制御するタイマー
        /// </summary>
        private Timer toolTipTimer;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、それ以外の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnNext = new SoundButton();
            this.btnAddMedia = new SoundButton();
            this.btnSuspend = new SoundButton();
            this.btnBack = new SoundButton();
            this.btnStopOrder = new SoundButton();
            this.pic_Recommend = new CustomPictureBox();
            this.pic_Selection = new CustomPictureBox();
            this.btnTempSave = new SoundButton();
            this.toolTipTempSave = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Recommend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pic_Selection).BeginInit();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.DisableBitmap = null;
            this.btnNext.DisableBitmapFilePath = null;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.IsRepeat = false;
            this.btnNext.Location = new System.Drawing.Point(821, 14);
            this.btnNext.Name = "btnNext";
            this.btnNext.PushedBitmap = null;
            this.btnNext.PushedBitmapFilePath = null;
            this.btnNext.RepeatEventHandler = null;
            this.btnNext.RepeatInterval = 0;
            this.btnNext.Size = new System.Drawing.Size(192, 64);
            this.btnNext.TabIndex = 9;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.WaitBitmap = null;
            this.btnNext.WaitBitmapFilePath = null;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnAddMedia
            // 
            this.btnAddMedia.Anchor = AnchorStyles.Right;
            this.btnAddMedia.BackColor = System.Drawing.Color.Transparent;
            this.btnAddMedia.DisableBitmap = null;
            this.btnAddMedia.DisableBitmapFilePath = null;
            this.btnAddMedia.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddMedia.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddMedia.IsRepeat = false;
            this.btnAddMedia.Location = new System.Drawing.Point(639, 22);
            this.btnAddMedia.Name = "btnAddMedia";
            this.btnAddMedia.PushedBitmap = null;
            this.btnAddMedia.PushedBitmapFilePath = null;
            this.btnAddMedia.RepeatEventHandler = null;
            this.btnAddMedia.RepeatInterval = 0;
            this.btnAddMedia.Size = new System.Drawing.Size(172, 48);
            this.btnAddMedia.TabIndex = 8;
            this.btnAddMedia.UseVisualStyleBackColor = true;
            this.btnAddMedia.WaitBitmap = null;
            this.btnAddMedia.WaitBitmapFilePath = null;
            this.btnAddMedia.Click += new System.EventHandler(this.btnAddMedia_Click);
            // 
            // btnSuspend
            // 
            this.btnSuspend.Anchor = AnchorStyles.Left;
            this.btnSuspend.BackColor = System.Drawing.Color.Transparent;
            this.btnSuspend.DisableBitmap = null;
            this.btnSuspend.DisableBitmapFilePath = "";
            this.btnSuspend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSuspend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSuspend.IsRepeat = false;
            this.btnSuspend.Location = new System.Drawing.Point(302, 23);
            this.btnSuspend.Name = "btnSuspend";
            this.btnSuspend.PushedBitmap = null;
            this.btnSuspend.PushedBitmapFilePath = "";
            this.btnSuspend.RepeatEventHandler = null;
            this.btnSuspend.RepeatInterval = 0;
            this.btnSuspend.Size = new System.Drawing.Size(136, 46);
            this.btnSuspend.TabIndex = 7;
            this.btnSuspend.UseVisualStyleBackColor = true;
            this.btnSuspend.WaitBitmap = null;
            this.btnSuspend.WaitBitmapFilePath = "";
            this.btnSuspend.Click += new System.EventHandler(this.btnSuspend_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Left;
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.DisableBitmap = null;
            this.btnBack.DisableBitmapFilePath = null;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.IsRepeat = false;
            this.btnBack.Location = new System.Drawing.Point(156, 23);
            this.btnBack.Name = "btnBack";
            this.btnBack.PushedBitmap = null;
            this.btnBack.PushedBitmapFilePath = null;
            this.btnBack.RepeatEventHandler = null;
            this.btnBack.RepeatInterval = 0;
            this.btnBack.Size = new System.Drawing.Size(136, 46);
            this.btnBack.TabIndex = 6;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.WaitBitmap = null;
            this.btnBack.WaitBitmapFilePath = null;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnStopOrder
            // 
            this.btnStopOrder.Anchor = AnchorStyles.Left;
            this.btnStopOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnStopOrder.DisableBitmap = null;
            this.btnStopOrder.DisableBitmapFilePath = null;
            this.btnStopOrder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStopOrder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStopOrder.IsRepeat = false;
            this.btnStopOrder.Location = new System.Drawing.Point(10, 23);
            this.btnStopOrder.Name = "btnStopOrder";
            this.btnStopOrder.PushedBitmap = null;
            this.btnStopOrder.PushedBitmapFilePath = null;
            this.btnStopOrder.RepeatEventHandler = null;
            this.btnStopOrder.RepeatInterval = 0;
            this.btnStopOrder.Size = new System.Drawing.Size(136, 46);
            this.btnStopOrder.TabIndex = 5;
            this.btnStopOrder.UseVisualStyleBackColor = true;
            this.btnStopOrder.WaitBitmap = null;
            this.btnStopOrder.WaitBitmapFilePath = null;
            this.btnStopOrder.Click += new System.EventHandler(this.btnStopOrder_Click);
            // 
            // pic_Recommend
            // 
            this.pic_Recommend.Anchor = AnchorStyles.None;
            this.pic_Recommend.Location = new System.Drawing.Point(656, 49);
            this.pic_Recommend.Name = "pic_Recommend";
            this.pic_Recommend.Size = new System.Drawing.Size(189, 21);
            this.pic_Recommend.TabIndex = 10;
            this.pic_Recommend.TabStop = false;
            this.pic_Recommend.Visible = false;
            // 
            // pic_Selection
            // 
            this.pic_Selection.Anchor = AnchorStyles.None;
            this.pic_Selection.Location = new System.Drawing.Point(656, 25);
            this.pic_Selection.Name = "pic_Recommend";
            this.pic_Selection.Size = new System.Drawing.Size(189, 21);
            this.pic_Selection.TabIndex = 10;
            this.pic_Selection.TabStop = false;
            this.pic_Selection.Visible = false;
            // 
            // btnTempSave
            // 
            this.btnTempSave.Anchor = AnchorStyles.Left;
            this.btnTempSave.BackColor = System.Drawing.Color.Transparent;
            this.btnTempSave.DisableBitmap = null;
            this.btnTempSave.DisableBitmapFilePath = null;
            this.btnTempSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTempSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTempSave.IsRepeat = false;
            this.btnTempSave.Location = new System.Drawing.Point(302, 23);
            this.btnTempSave.Name = "btnTempSave";
            this.btnTempSave.PushedBitmap = null;
            this.btnTempSave.PushedBitmapFilePath = null;
            this.btnTempSave.RepeatEventHandler = null;
            this.btnTempSave.RepeatInterval = 0;
            this.btnTempSave.Size = new System.Drawing.Size(124, 54);
            this.btnTempSave.TabIndex = 11;
            this.btnTempSave.UseVisualStyleBackColor = true;
            this.btnTempSave.WaitBitmap = null;
            this.btnTempSave.WaitBitmapFilePath = null;
            this.btnTempSave.Click += new System.EventHandler(this.btnTempSave_Click);
            // 
            // toolTipTempSave
            // 
            this.toolTipTempSave.IsBalloon = true;
            // 
            // FooterScreenBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTempSave);
            this.Controls.Add(this.pic_Recommend);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnAddMedia);
            this.Controls.Add(this.btnSuspend);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnStopOrder);
            this.Controls.Add(this.pic_Selection);
            this.Name = "FooterScreenBase";
            this.Size = new System.Drawing.Size(1024, 58);
            this.Load += new System.EventHandler(this.FooterScreenBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Recommend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Selection)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 紫ボタンに関係するTooltip表示を制御するタイマー
        /// </summary>
        internal Timer ToolTipTimer
        {
            get { return this.toolTipTimer; }
        }
            
        #endregion
    }
}
