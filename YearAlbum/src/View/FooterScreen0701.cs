/*
 * Footer for screen 0701 that shows the back-to-top, next/previous page, favorite print and
 * anytime order buttons. Preview only opens when the current page's text frames pass validation.
 */
using System;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    public partial class FooterScreen0701 : EditFooterScreenBase
    {
        public FooterScreen0701()
        {
            InitializeComponent();

            IsShowBack2Top = true;
        }

        #region Protected
        /// <summary>
        /// フッターボタン表示設定
        /// </summary>
        protected override BtnVisibleEnum ButtonVisibleSetting
		{
			get
			{
                // The flags are ORed together, so the base footer shows exactly these three button
                // groups.
                return (BtnVisibleEnum.NextPreviousPage | 
                        BtnVisibleEnum.FavoritePrint | 
                        BtnVisibleEnum.AnytimeOrder);
			}
		}

        /// <summary>
        /// プレビューボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected override void btnPreview_Click(object sender, EventArgs e)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);

			try
			{
				// This only works when the footer sits in a MainForm whose current page is a
				// PageScreen0701. Either `as` cast yields null otherwise.
				if (!((ParentForm as MainForm).CurPageScreen as PageScreen0701).ValidateTextFrame())
				{
					// Returning here skips base.btnPreview_Click, so no preview opens on failed
					// validation. The finally block still logs.
					return;
				}
				base.btnPreview_Click(sender, e);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
			}
		}
        #endregion

    }
}
