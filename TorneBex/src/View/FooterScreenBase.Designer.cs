namespace TorneBex.View
{
    partial class FooterScreenBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pic_Recommend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Selection)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStopOrder
            // 
            this.btnStopOrder.FlatAppearance.BorderSize = 0;
            this.btnStopOrder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStopOrder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStopOrder.Anchor = FooterScreenBaseSetting.Default.btn_StopOrder_Anchor;
            this.btnStopOrder.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_StopOrder_GImagePath;
            this.btnStopOrder.Location = FooterScreenBaseSetting.Default.btn_StopOrder_Location;
            this.btnStopOrder.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_StopOrder_DImagePath;
            this.btnStopOrder.Size = FooterScreenBaseSetting.Default.btn_StopOrder_Size;
            this.btnStopOrder.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_StopOrder_UImagePath;
            // 
            // btnSuspend
            // 
            this.btnSuspend.FlatAppearance.BorderSize = 0;
            this.btnSuspend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSuspend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSuspend.Anchor = FooterScreenBaseSetting.Default.btn_Suspend_Anchor;
            this.btnSuspend.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_Suspend_GImagePath;
            this.btnSuspend.Location = FooterScreenBaseSetting.Default.btn_Suspend_Location;
            this.btnSuspend.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_Suspend_DImagePath;
            this.btnSuspend.Size = FooterScreenBaseSetting.Default.btn_Suspend_Size;
            this.btnSuspend.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_Suspend_UImagePath;
            // 
            // btnAddMedia
            // 
            this.btnAddMedia.FlatAppearance.BorderSize = 0;
            this.btnAddMedia.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddMedia.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddMedia.Anchor = FooterScreenBaseSetting.Default.btn_AddMedia_Anchor;
            this.btnAddMedia.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_AddMedia_GImagePath;
            this.btnAddMedia.Location = FooterScreenBaseSetting.Default.btn_AddMedia_Location;
            this.btnAddMedia.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_AddMedia_DImagePath;
            this.btnAddMedia.Size = FooterScreenBaseSetting.Default.btn_AddMedia_Size;
            this.btnAddMedia.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_AddMedia_UImagePath;
            // 
            // btnBack
            // 
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.Anchor = FooterScreenBaseSetting.Default.btn_Back_Anchor;
            this.btnBack.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_Back_GImagePath;
            this.btnBack.Location = FooterScreenBaseSetting.Default.btn_Back_Location;
            this.btnBack.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_Back_DImagePath;
            this.btnBack.Size = FooterScreenBaseSetting.Default.btn_Back_Size;
            this.btnBack.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_Back_UImagePath;
            // 
            // btnNext
            // 
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.Anchor = FooterScreenBaseSetting.Default.btn_Next_Anchor;
            this.btnNext.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_Next_GImagePath;
            this.btnNext.Location = FooterScreenBaseSetting.Default.btn_Next_Location;
            this.btnNext.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_Next_DImagePath;
            this.btnNext.Size = FooterScreenBaseSetting.Default.btn_Next_Size;
            this.btnNext.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_Next_UImagePath;
            // 
            // btnTempSave
            // 
            this.btnTempSave.FlatAppearance.BorderSize = 0;
            this.btnTempSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTempSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTempSave.Anchor = FooterScreenBaseSetting.Default.btn_TempSave_Anchor;
            this.btnTempSave.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_TempSave_DImagePath;
            this.btnTempSave.Location = FooterScreenBaseSetting.Default.btn_TempSave_Location;
            this.btnTempSave.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_TempSave_CImagePath;
            this.btnTempSave.Size = FooterScreenBaseSetting.Default.btn_TempSave_Size;
            this.btnTempSave.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_TempSave_NImagePath;
            // 
            // pic_Recommend
            // 
            this.pic_Recommend.Anchor = FooterScreenBaseSetting.Default.pic_Recommend_Anchor;
            this.pic_Recommend.Location = FooterScreenBaseSetting.Default.pic_Recommend_Location;
            this.pic_Recommend.Size = FooterScreenBaseSetting.Default.pic_Recommend_Size;
            // 
            // pic_Selection
            // 
            this.pic_Selection.Anchor = FooterScreenBaseSetting.Default.pic_Selection_Anchor;
            this.pic_Selection.Location = FooterScreenBaseSetting.Default.pic_Selection_Location;
            this.pic_Selection.Size = FooterScreenBaseSetting.Default.pic_Selection_Size;
            // 
            // FooterScreenBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "FooterScreenBase";
            this.Controls.SetChildIndex(this.btnStopOrder, 0);
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.Controls.SetChildIndex(this.btnSuspend, 0);
            this.Controls.SetChildIndex(this.btnAddMedia, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnTempSave, 0);
            this.Controls.SetChildIndex(this.pic_Recommend, 0);
            this.Controls.SetChildIndex(this.pic_Selection, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Recommend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Selection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
