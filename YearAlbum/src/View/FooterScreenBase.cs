/*
 * Extends the shared footer screen with a fee indicator that shows page count, paper size and, for
 * priced categories, the total book price. The constructor builds the footer controls from
 * FooterScreenBaseSetting, sets the footer images and marks the fee as disabled when the selected
 * category is free. UpdateFeeIndicator then reads the current order and photo book from the
 * service data singleton, asks the price controller for the price and repaints the indicator. The
 * indicator starts hidden, and subclasses show it through VisibleFeeIndicator.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AlroBex.Core;
using ServiceApp.Common.Controller;
using NorsaVex.Log;

namespace YearAlbum.View
{
    public class FooterScreenBase : ServiceApp.Common.Screen.FooterScreenBase
	{
	    private bool _isShowBack2Top = false;

		private System.ComponentModel.IContainer components;

		protected FeeIndicator feeIndicator;

		public FooterScreenBase()
			: base()
		{
			// Log Write
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FROM_METHOD);

			try
			{
				
				// This must run first, because it creates feeIndicator and places the inherited
				// buttons and pictures that the later calls use.
				InitializeComponent();

				// 背景の設定
				SetBackgroundImage(FooterScreenBaseSetting.Default.foot_backImage);

				// おすすめの設定
				SetRecommendImage(FooterScreenBaseSetting.Default.pic_Recommend_ImagePath);

				// セレクションBOXの設定
				SetSelectionImage(FooterScreenBaseSetting.Default.pic_Selection_ImagePath);
				//「有料の場合はPriceShowValueを1にする」ので
				//FeeDisableはtrueの場合は無料の意となる
				feeIndicator.FeeDisable = !(ServiceApp.Common.Data.CommonData.GetInstance().SelectedConfigCategory.PriceShowValue == 1);
			}
			finally
			{
				// Log Write
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.TO_METHOD);

			}
		}

        /// <summary>
        /// 料金インジケータ表示切替
        /// </summary>
        protected bool VisibleFeeIndicator
        {
            set { feeIndicator.Visible = value; }
        }

	    public bool IsShowBack2Top
	    {
	        get { return this._isShowBack2Top; }
	        set { this._isShowBack2Top = value; }
	    }

        /// <summary>
        /// 料金インジケータ計算
        /// </summary>
        internal void UpdateFeeIndicator()
        {

			// Log Write
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FROM_METHOD);

			try
			{

				int pageNumber = YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo.PageNumber;

				// PageCount is set for every category, but Fee is only written when the category
				// is priced. In a free category Fee keeps its earlier value, which starts at 0.
				feeIndicator.PageCount = pageNumber;

				//「有料の場合はPriceShowValueを1にする」ので
				//有料の場合は合計金額を計算
				if (ServiceApp.Common.Data.CommonData.GetInstance().SelectedConfigCategory.PriceShowValue == 1)
				{
					ServiceApp.Common.Data.PhotoBook photoBook = YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook;

					// The fee stays at -1 when the unit price for this page count is zero or less,
					// so no total is calculated.
					decimal totalPrice = -1;

					if (ControllerContainer.Instance().PriceController.CalcUnitPrice(pageNumber) > 0)
					{
						// The total depends on the page count, the photo book's page base and its
						// cover design.
						totalPrice = ControllerContainer.Instance().PriceController.CalcTotalBookPrice(pageNumber, photoBook.PageBase, photoBook.CoverDesign);
					}

					feeIndicator.Fee = totalPrice;

				}

				string Value_ProductID = YearAlbum.Model.ServiceData.GetInstance().ProductID;
				string Value_Size = StringTable.GetInstance().GetString((int)YsaapStringID.YSAAP_PAPERSIZE_227X181);                       //用紙サイズ(227×181mm)用
				string Conf_Huge = StringTable.GetInstance().GetString((int)YsaapStringID.YSAAP_PAPERSIZE_LIST_CONST_HUGE);               // 特大用文字。(Huge)となるので。。。
				string Value_PaperSize_Huge = StringTable.GetInstance().GetString((int)YsaapStringID.YSAAP_PAPERSIZE_LIST_CONST_HUGESIZE); // 特大サイズ(292×243mm

				// This match is a case-sensitive substring test. Any product ID without the huge
				// marker gets the standard size label.
				if (Value_ProductID.Contains(Conf_Huge) == true) //特大サイズの場合には
				{
					feeIndicator.PaperSize = Value_PaperSize_Huge;
				}
				else
				{
					feeIndicator.PaperSize = Value_Size;  //通常のサイズ
				}
				//項目更新
				feeIndicator.Invalidate();
			}
			finally
			{
				// Log Write
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.TO_METHOD);

			}
            
        }

        /// <summary>
        /// コンポーネントの消去処理
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true</param>
        protected override void Dispose( bool disposing )
        {
            // コンポーネントにより使用されているすべてのリソースをクリーンアップします。
            if( disposing && (components != null) )
            {
                // Only the designer container is released here. The base class then disposes the
                // controls.
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		/// <summary>
		/// Each SetChildIndex(…, 0) moves that control to the front, so the last one called,
		/// pic_Selection, ends on top.
		/// </summary>
		private void InitializeComponent()
		{
			this.feeIndicator = new YearAlbum.View.FeeIndicator();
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
			// feeIndicator
			// 
			this.feeIndicator.BackColor = System.Drawing.Color.Transparent;
			this.feeIndicator.Fee = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.feeIndicator.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.feeIndicator.Location = FooterScreenBaseSetting.Default.feeIndicator_Location;
			this.feeIndicator.Name = "feeIndicator";
			this.feeIndicator.PageCount = 0;
			this.feeIndicator.Size = FooterScreenBaseSetting.Default.feeIndicator_Size;
			this.feeIndicator.TabIndex = 11;
			this.feeIndicator.Visible = false;
			// 
			// FooterScreenBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Controls.Add(this.feeIndicator);
			this.Name = "FooterScreenBase";
			this.Controls.SetChildIndex(this.feeIndicator, 0);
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
	}
}
