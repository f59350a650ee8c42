/*
 * Shows a full-screen picker of candidate images for the page spread being edited. The images come
 * from the shared image list, grouped by page index, by group 999 (images added from disk), or by
 * group uint.MaxValue. The list can be narrowed by main-person and recommended flags, and the
 * spread's two page numbers are painted over a bitmap. Thumbnail clicks and the insert button are
 * passed to subscribers of AddImageHandler, ClickImage and ClickInsert; afterwards the insert
 * button is enabled from the images' reserve types. Load snapshots every image's reserve type and
 * the back button restores that snapshot, so Load must run before the back button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.IO;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using YearAlbum.Controller;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
	/// <summary>
	/// Reuses the base popup's title pictures, footer and footer buttons: InitializeComponent
	/// repositions them, and the constructor and the click overrides change how they look and act.
	/// </summary>
	public class Popup0809
		: AlroBexPopupFullScreenBase
	{
		/// <summary>
		/// Keys into StringTable for the file dialog. The first gives the title. The second is a
		/// format that takes the combined pattern for two or more extensions as {0}. The third is a
		/// format that takes the single extension when exactly one is configured.
		/// </summary>
		private const int OFD_KEY_NUMBER = 5006;
		private const int EXTENSION_KEY_NUMBER = 5007;
		private const int ONE_EXTENSION_KEY_NUMBER = 5008;

		private System.ComponentModel.IContainer components;
		private ServiceApp.Common.CustomUserControl.SoundCheckBox ckbMainCharacter;
		private ServiceApp.Common.CustomUserControl.SoundCheckBox ckbRecommend;
		private CandidateThumbnailViewPanel thumbnailView;
		private CandidateThumbnailCategorySelector candidateThumbnailCategorySelector;
		private ServiceApp.Common.CustomUserControl.SoundButton btnAddMedia;
		private ServiceApp.Common.CustomUserControl.SoundRadioButton noDateRadioButton;

		/// <summary>
		/// 推薦表示を表す画像
		/// </summary>
		protected ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Recommend;

		/// <summary>
		/// 選別表示を表す画像
		/// </summary>
		protected ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Selection;

		/// <summary>
		/// These drawing resources are created in Initialize during Load, used by
		/// PaintEditPageImage, and disposed and nulled in Popup0809_Disposed.
		/// </summary>
		private System.Drawing.Bitmap _editPageImage;
		/// <summary>
		/// Page numbers of the edited spread as text: InnerPageIndex 0 gives "2" and "3", and 2
		/// gives "6" and "7".
		/// </summary>
		private string _pageFirstIndexString;
		private string _pageSecondIndexString;
		private System.Drawing.Font _font;
		private System.Drawing.SolidBrush _solidBrush;

		/// <summary>
		/// The list currently shown after filtering, also passed to the zoom popup as its
		/// navigation list; with no filter it becomes the very list returned by the lookup.
		/// </summary>
		private List<ImageData> totalCandidateImgList;
		/// <summary>
		/// Copied to the thumbnail view only in Initialize, so it must be set before the Load event
		/// to have an effect.
		/// </summary>
		private bool _isShowDate;
		/// <summary>
		/// The category shown: 999, 9999, or a page index from CreateCategoryList; the checkbox
		/// handlers rebuild the view from it.
		/// </summary>
		private int _selectCategoryID;
		/// <summary>
		/// Collects files accepted by CheckValidImageData; AnalyzeThreadComplete filters it,
		/// appends the survivors to the shared list and clears it.
		/// </summary>
		private List<ImageData> _addImageList;
		/// <summary>
		/// Number of files picked in the dialog, counting the rejected ones; AnalyzeThreadComplete
		/// compares it with the surviving count.
		/// </summary>
		private int _selectedAddImageCount;
		/// <summary>
		/// Set only by AnalizeSingleImageData; Popup0809_Disposed unsubscribes from it when it is
		/// non-null.
		/// </summary>
		private ThreadIOAnalyzeController _analyzeCtrl;
		/// <summary>
		/// Maps each image's ImageID to the reserve type it had when the popup loaded, so the back
		/// button can undo inserts made here.
		/// </summary>
		private Dictionary<ulong, ImageEditReserveType> _latestImageEditReserveTypeHolder;

		#region | Override |

		/// <summary>
		/// Disposeメソッド
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Disposes only the designer container when called from Dispose(); the GDI objects are
			// released separately in the Disposed handler.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// InitializeComponentメソッド
		/// </summary>
        private void InitializeComponent()
        {
            // スクロールバー背景情報
            ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowDisableBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBarUpArrow_Disible;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowPushedBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBarUpArrow_Pushed;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowWaitBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBarUpArrow_Wait;

            ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowDisableBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBarDownArrow_Disible;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowPushedBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBarDownArrow_Pushed;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowWaitBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBarDownArrow_Wait;

            ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImageDisableBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBar_Disible;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImagePushedBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBar_Pushed;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImageWaitBitmapFilePath = CandidateThumbnailSetting.Default.ViewPanelScrollBar_Wait;

            ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundDisableBitmapFilePath = CandidateThumbnailSetting.Default.ViewPaneScrollBar_BackImage;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundPushedBitmapFilePath = CandidateThumbnailSetting.Default.ViewPaneScrollBar_BackImage;
            ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundWaitBitmapFilePath = CandidateThumbnailSetting.Default.ViewPaneScrollBar_BackImage;

            // コントロールの初期化
            this.thumbnailView = new YearAlbum.View.CandidateThumbnailViewPanel();
            this.candidateThumbnailCategorySelector = new YearAlbum.View.CandidateThumbnailCategorySelector();
            this.ckbRecommend = new ServiceApp.Common.CustomUserControl.SoundCheckBox();
            this.ckbMainCharacter = new ServiceApp.Common.CustomUserControl.SoundCheckBox();
            this.btnAddMedia = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.noDateRadioButton = new ServiceApp.Common.CustomUserControl.SoundRadioButton();
            // 推薦表示を表すピクチャーボックス
            this.pic_Recommend = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            // 選別表示を表すピクチャーボックス
            this.pic_Selection = new ServiceApp.Common.CustomUserControl.CustomPictureBox();

            ((System.ComponentModel.ISupportInitialize)(this.pic_Recommend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Selection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            //
            // picPopupTitleName
            //
            this.picPopupTitleName.Location = new System.Drawing.Point(0, 0);
            this.picPopupTitleName.Size = new System.Drawing.Size(1008, 42);
            //
            // picPopupTitleLine
            //
            this.picPopupTitleLine.Location = new System.Drawing.Point(0, 42);
            this.picPopupTitleLine.Size = new System.Drawing.Size(1008, 10);
            //
            // picPopupFooter
            //
            this.picPopupFooter.Location = new System.Drawing.Point(0, 628);
            this.picPopupFooter.Size = new System.Drawing.Size(1008, 58);
            //
            // btnDoubleLeft
            //
            this.btnDoubleLeft.Location = new System.Drawing.Point(353, 4);
            this.btnDoubleLeft.Size = new System.Drawing.Size(152, 48);
            //
            // btnSingleMiddle
            //
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.Location = new System.Drawing.Point(436, 3);
            //
            // btnDoubleRight
            //
            this.btnDoubleRight.Location = new System.Drawing.Point(519, 2);
            this.btnDoubleRight.Size = new System.Drawing.Size(148, 54);
            //
            // btnAddImage
            //
            this.btnAddImage.Location = new System.Drawing.Point(519, 3);
            //
            // thumbnailView
            //
            this.thumbnailView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
							| AnchorStyles.Left)
							| AnchorStyles.Right)));
            this.thumbnailView.BackColor = System.Drawing.Color.FromArgb(250, 248, 236);
            this.thumbnailView.IsShowDate = false;
            this.thumbnailView.Margin = new Padding(0);
            this.thumbnailView.Name = "thumbnailView";
            this.thumbnailView.TabIndex = 3;
            this.thumbnailView.ClickRotation += new ImageEventHandler(thumbnailView_ClickRotation);
            this.thumbnailView.ClickAddImage += new ImageEventHandler(thumbnailView_ClickAddImage);
            this.thumbnailView.ClickZoom += new ImageEventHandler(thumbnailView_ClickZoom);
            thumbnailView.ClickImage += new ClickImageEventHandler(thumbnailView_ClickImage);
            //
            // candidateThumbnailCategorySelector
            //
            this.candidateThumbnailCategorySelector.Anchor = CandidateThumbnailCategorySelectorSetting.Default.Anchor;
            this.candidateThumbnailCategorySelector.AutoSize = true;
            this.candidateThumbnailCategorySelector.TabIndex = 1;
            this.candidateThumbnailCategorySelector.Name = "candidateThumbnailCategorySelector";
            this.candidateThumbnailCategorySelector.BackColor = System.Drawing.Color.Transparent;
            this.candidateThumbnailCategorySelector.Size = CandidateThumbnailCategorySelectorSetting.Default.Size;
            this.candidateThumbnailCategorySelector.Location = CandidateThumbnailCategorySelectorSetting.Default.Location;
            //
            // ckbRecommend
            //
			this.ckbRecommend.Anchor = Popup0809Setting.Default.ckbRecommend_Anchor;
            this.ckbRecommend.Location = Popup0809Setting.Default.ckbRecommend_Location;
            this.ckbRecommend.Size = Popup0809Setting.Default.ckbRecommend_Size;
            this.ckbRecommend.CheckedDisableBitmapFile = Popup0809Setting.Default.RecommendCheckDisableBitmapFilePath;
            this.ckbRecommend.CheckedPushBitmapFilePath = Popup0809Setting.Default.RecommendCheckPushBitmapFilePath;
            this.ckbRecommend.CheckedWaitBitmapFilePath = Popup0809Setting.Default.RecommendCheckWaitBitmapFilePath;
            this.ckbRecommend.UnCheckedDisableBitmapFilePath = Popup0809Setting.Default.RecommendUnCheckDisableBitmapFilePath;
            this.ckbRecommend.UnCheckedPushBitmapFilePath = Popup0809Setting.Default.RecommendUnCheckPushBitmapFilePath;
            this.ckbRecommend.UnCheckedWaitBitmapFilePath = Popup0809Setting.Default.RecommendUnCheckWaitBitmapFilePath;
            this.ckbRecommend.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
			this.ckbRecommend.Name = "ckbRecommend";
            this.ckbRecommend.BackColor = System.Drawing.Color.Transparent;
            this.ckbRecommend.TabIndex = 3;
            this.ckbRecommend.CheckedChanged += new System.EventHandler(this.ckbRecommend_CheckedChanged);
            //
            // ckbMainCharacter
            //
			this.ckbMainCharacter.Anchor = Popup0809Setting.Default.ckbMainCharacter_Anchor;
            this.ckbMainCharacter.Location = Popup0809Setting.Default.ckbMainCharacter_Location;
            this.ckbMainCharacter.Size = Popup0809Setting.Default.ckbMainCharacter_Size;
            this.ckbMainCharacter.CheckedDisableBitmapFile = Popup0809Setting.Default.HeroCheckDisableBitmapFilePath;
            this.ckbMainCharacter.CheckedPushBitmapFilePath = Popup0809Setting.Default.HeroCheckPushBitmapFilePath;
            this.ckbMainCharacter.CheckedWaitBitmapFilePath = Popup0809Setting.Default.HeroCheckWaitBitmapFilePath;
            this.ckbMainCharacter.UnCheckedDisableBitmapFilePath = Popup0809Setting.Default.HeroUnCheckedDisableBitmapFilePath;
            this.ckbMainCharacter.UnCheckedPushBitmapFilePath = Popup0809Setting.Default.HeroUnCheckedPushBitmapFilePath;
            this.ckbMainCharacter.UnCheckedWaitBitmapFilePath = Popup0809Setting.Default.HeroUnCheckedWaitBitmapFilePath;
            this.ckbMainCharacter.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
			this.ckbMainCharacter.Name = "ckbMainCharacter";
            this.ckbMainCharacter.BackColor = System.Drawing.Color.Transparent;
            this.ckbMainCharacter.TabIndex = 3;
            this.ckbMainCharacter.CheckedChanged += new System.EventHandler(this.ckbMainCharacter_CheckedChanged);
            this.ckbMainCharacter.BackColor = Color.Transparent;
            //
            // btnAddMedia
            //
            this.btnAddMedia.Anchor = Popup0809Setting.Default.addImageBtn_Anchor;
            this.btnAddMedia.Location = Popup0809Setting.Default.addImageBtn_Location;
            this.btnAddMedia.Size = Popup0809Setting.Default.addImageBtn_Size;
            this.btnAddMedia.DisableBitmapFilePath = Popup0809Setting.Default.DisableBitmapFilePath;
            this.btnAddMedia.PushedBitmapFilePath = Popup0809Setting.Default.PushedBitmapFilePath;
            this.btnAddMedia.WaitBitmapFilePath = Popup0809Setting.Default.WaitBitmapFilePath;
            this.btnAddMedia.Name = "btnAddMedia";
            this.btnAddMedia.TabIndex = 4;
            this.btnAddMedia.Click += new System.EventHandler(this.btnAddMedia_Click);
            //
            // noDateRadioButton
            //
            this.noDateRadioButton.Anchor = Popup0809Setting.Default.noDateRadioButton_Anchor;
            this.noDateRadioButton.Location = Popup0809Setting.Default.noDateRadioButton_Location;
            this.noDateRadioButton.Size = Popup0809Setting.Default.noDateRadioButton_Size;
            this.noDateRadioButton.Name = "noDateRadioButton";
            this.noDateRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.noDateRadioButton.SelectedBitmapFilePath = Popup0809Setting.Default.noDateRadioButton_SelectivePath;
            this.noDateRadioButton.SelectedDisableBitmapFilePath = Popup0809Setting.Default.noDateRadioButton_SelectivePath;
            this.noDateRadioButton.SelectedPushBitmapFilePath = Popup0809Setting.Default.noDateRadioButton_SelectivePath;
            this.noDateRadioButton.NonSelectiveBitmapFilePath = Popup0809Setting.Default.noDateRadioButton_NonSelectivePath;
            this.noDateRadioButton.NonSelectiveDisableBitmapFilePath = Popup0809Setting.Default.noDateRadioButton_NonSelectivePath;
            this.noDateRadioButton.NonSelectivePushBitmapFilePath = Popup0809Setting.Default.noDateRadioButton_NonSelectivePath;
            this.noDateRadioButton.CheckedChanged += new System.EventHandler(this.noDateRadioButton_CheckedChanged);
            // 
            // pic_Recommend
            // 
			this.pic_Recommend.Anchor = AnchorStyles.None;
			this.pic_Recommend.Location = new System.Drawing.Point(677, 29);
            this.pic_Recommend.Name = "pic_Recommend";
			this.pic_Recommend.Size = new System.Drawing.Size(189, 21);
            this.pic_Recommend.TabStop = false;
			this.pic_Recommend.Visible = false;
			this.pic_Recommend.BackgroundImage = Bitmap.FromFile(FooterScreenBaseSetting.Default.pic_Recommend_ImagePath);
			// 
			// pic_Selection
			// 
			this.pic_Selection.Anchor = AnchorStyles.None;
			this.pic_Selection.Location = new System.Drawing.Point(677, 5);
            this.pic_Selection.Name = "pic_Recommend";
			this.pic_Selection.Size = new System.Drawing.Size(189, 21);
            this.pic_Selection.TabStop = false;
			this.pic_Selection.Visible = true;
			this.pic_Selection.BackgroundImage = Bitmap.FromFile(FooterScreenBaseSetting.Default.pic_Selection_ImagePath);
			
			//
			// Popup0809
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			int red = Popup0802Setting.Default.backColorR;
			int green = Popup0802Setting.Default.backColorG;
			int blue = Popup0802Setting.Default.backColorB;
			this.picPopupFooter.BackColor = Color.FromArgb(red,green,blue);
			this.BackColor = Color.FromArgb(red, green, blue);
            this.Controls.Add(this.thumbnailView);
            this.Controls.Add(this.candidateThumbnailCategorySelector);
            this.Controls.Add(this.btnAddMedia);
            this.Controls.Add(this.ckbMainCharacter);
            this.Controls.Add(this.ckbRecommend);
            this.Controls.Add(this.noDateRadioButton);
            this.picPopupFooter.Controls.Add(this.pic_Recommend);
            this.picPopupFooter.Controls.Add(this.pic_Selection);
            this.Controls.SetChildIndex(this.btnAddMedia, 11);
            this.Controls.SetChildIndex(this.ckbMainCharacter, 12);
            this.Controls.SetChildIndex(this.ckbRecommend, 13);
            this.Controls.SetChildIndex(this.noDateRadioButton, 21);
            this.Controls.SetChildIndex(this.candidateThumbnailCategorySelector, 22);
            this.Controls.SetChildIndex(this.thumbnailView, 31);
            this.Location = Popup0809Setting.Default.this_Location;
            this.Name = "Popup0809";
            this.Size = Popup0809Setting.Default.this_Size;
            this.Load += new System.EventHandler(this.Popup0809_Load);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
			
			// 推薦表示を表す画像読み込み完全終了
            ((System.ComponentModel.ISupportInitialize)(this.pic_Recommend)).EndInit();
            // 選別表示を表す画像読み込み完全終了
            ((System.ComponentModel.ISupportInitialize)(this.pic_Selection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

		#region | Event |

		/// <summary>
		/// 画像追加Popupの挿入ボタン押下イベント（外部ハンドラ）
		/// </summary>
		public event AddImageEventHandler AddImageHandler = null;

		/// <summary>
		/// サムネイル画像クリック押下イベント（外部ハンドラ）
		/// </summary>
		public event ClickImageEventHandler ClickImage = null;

		/// <summary>
		/// 挿入ボタン押下イベント（外部ハンドラ）
		/// </summary>
		public event Func<bool> ClickInsert = null;

		#endregion

		#region | Method |

		#region | Constructor |

		/// <summary>
		/// constracter
		/// </summary>
		public Popup0809()
		{
			// Must come first: the picture boxes, checkboxes and media button used below are
			// created there.
			InitializeComponent();

			this.Button = ButtonType.DOUBLE_RIGHT;

			this.btnDoubleRight.WaitBitmapFilePath = Popup0809Setting.Default.btn_Insert_NImagePath;
			this.btnDoubleRight.PushedBitmapFilePath = Popup0809Setting.Default.btn_Insert_CImagePath;
			this.btnDoubleRight.DisableBitmapFilePath = Popup0809Setting.Default.btn_Insert_DImagePath;

			
			// Runs after the three bitmap paths are set, so the sound button starts from the
			// insert images.
			ViewController.InitializeSoundButton(btnDoubleRight);
			// 推薦表示
			if (ServiceData.GetInstance().Config.RecommendMarkVisible == 1) {
				// The recommend mark is shown only when the setting is exactly 1;
				// InitializeComponent leaves it hidden.
				this.pic_Recommend.Visible = true;
			}

			// Sets the insert button from the shared list before anything is inserted: it starts
			// enabled if any image already has a reserve type other than None.
			UpdateInsertButton();

			// Hides the base title pictures, which this full-screen layout does not use.
			picPopupTitleLine.Visible = false;
			picPopupTitleName.Visible = false;

			ViewController.InitializeSoundCheckBox(this.ckbRecommend);
			ViewController.InitializeSoundCheckBox(this.ckbMainCharacter);
			ViewController.InitializeSoundButton(this.btnAddMedia);

			// Allocated here so the filter and add paths never see null, even before Load.
			totalCandidateImgList = new List<ImageData>();
			
			_addImageList = new List<ImageData>();

			// Category clicks in the selector land in OnSelectedCategory, which switches the shown
			// list.
			this.candidateThumbnailCategorySelector.OnSelectedCategory += new CandidateThumbnailCategorySelector.CategorySelectEventHandler(OnSelectedCategory);

			// The handler clears the static scrollbar paths that InitializeComponent set and frees
			// the drawing objects made in Initialize.
			this.Disposed += new EventHandler(Popup0809_Disposed);

			// 推薦ボタンの表示設定
			if(ServiceData.GetInstance().Config.RecommendMarkVisible == 0){
				// Only the value 0 hides the recommend checkbox, so any value other than 0 or 1
				// shows the checkbox but not the mark.
				this.ckbRecommend.Visible = false;
			}

			// 主役チェックボタン表示可否
			if (!CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout)
			{
				// The main-character checkbox is hidden when personalized layout is not allowed.
				// When it is allowed, the checkbox is still disabled if no displayed person is
				// MAIN or if the screen data turns personalized layout off.
				this.ckbMainCharacter.Visible = false;
			} else {
				// 主役ボタン有効・無効設定
				if (!ExistsMainPerson() || !CommonData.GetInstance().ScreenData.EnablePersonalizedLayout) {
					this.ckbMainCharacter.Enabled = false;
				}
			}

			// The radio button is set up last, after its bitmap paths were assigned in
			// InitializeComponent.
			ViewController.InitializeSoundRadioButton(noDateRadioButton);
		}

		#endregion

		#region | Property |

		/// <summary>
		/// 画面ID
		/// </summary>
		public override string ScreenID
		{
			// Fixed identifier of this screen; the market log entries below use "809".
			get { return "0809"; }
		}

		/// <summary>
		/// IsShowDateプロパティ
		/// スクリーンからサムネイル左下に日付を表示するか否かのフラグのSet
		/// </summary>
		public bool IsShowDate
		{
			get { return _isShowDate; }
			// Only stores the flag; Initialize pushes it to the thumbnail view on Load.
			set { _isShowDate = value; }
		}

		#endregion

		#region | EventHandler |

		/// <summary>
		/// Layuout Event Handler Method
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event param</param>
		private void Popup0809_Load(object sender, EventArgs e)
		{
			((EditPageScreenBase)((MainForm)this.ParentForm.Owner).CurPageScreen).BeginControlUpdateInPageScreen();

			// Runs after BeginControlUpdateInPageScreen; the matching EndControlUpdateInPageScreen
			// call is in both the back and the insert handlers.
			Initialize();

            //Logging Operation Info
            MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
            // Single throws InvalidOperationException, a SystemException, both when no entry's
            // screen contains "809" and when more than one does. In either case a new "809" entry
            // is appended.
            try
            {
                OperationExtension ope = marketLog.OperationList.Single(x => x.screen.Contains("809"));
            }
            catch (SystemException)
            {
                OperationExtension ope = new OperationExtension();
                ope.screen = "809";
                marketLog.OperationList.Add(ope);
            }
		}

		/// <summary>
		/// CandidateThumbnailCategorySelectorの選択状態が変更された際に呼び出されるイベントハンドラー
		/// </summary>
		/// <param name="categoryID">カテゴリID</param>
		public void OnSelectedCategory(int categoryID)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// Rebuilds the thumbnail view for the chosen category and clears its current
				// image.
				UpdateCategoryID(categoryID);

				// Unchecking the radio button does nothing in its handler, so this step does not
				// reload the list a second time.
				this.noDateRadioButton.Checked = false;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 「大画面表示」クリック時のイベントハンドラー
		/// </summary>
		/// <param name="imageData">表示する画像情報</param>
		private void thumbnailView_ClickZoom(ImageData imageData)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				// The zoom popup receives the whole filtered list, so it can step through the same
				// images, with single selection on and rotation hidden.
				using (Popup popupScreen = new Popup("0802"))
				{
					((Popup0802)popupScreen.CurrentScreen).SetImage(imageData, this.totalCandidateImgList);
					((Popup0802)popupScreen.CurrentScreen).IsSingleSelectMode = true;
					((Popup0802)popupScreen.CurrentScreen).BtnRotateVisible = false;

					popupScreen.ShowDialog(this.ParentForm);

					// After the dialog closes, the image that was current in the zoom popup
					// becomes the selected thumbnail here.
					ImageData image = ((Popup0802)popupScreen.CurrentScreen).GetCurrentImageData();
					thumbnailView.SetSelectedItemByImg(image);
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 「回転」クリック時のイベントハンドラー
		/// </summary>
		/// <param name="imageData">画像データ</param>
		private void thumbnailView_ClickRotation(ImageData imageData)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// 右回りに90度回転
				ControllerContainer.Instance().ImageController.RotateWithoutResetTrim(imageData, 90);
				// Invalidate(true) repaints the child controls too, so the rotated thumbnail is
				// redrawn at once.
				this.thumbnailView.Invalidate(true);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 「挿入」クリック時のイベントハンドラー
		/// </summary>
		/// <param name="imageData">画像データ</param>
		private void thumbnailView_ClickAddImage(ImageData imageData)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				// 画像挿入
				if (AddImageHandler != null)
				{
					// Passes false, so per the delegate's contract the subscriber does not push
					// onto the undo stack.
					AddImageHandler.Invoke(imageData, false);
				}

				// Deselects the inserted image so it is not left highlighted.
				this.thumbnailView.ReleaseSelectedItemByImg(imageData);

				// 右上ノンブルを更新する
				this.thumbnailView.Invalidate(true);

				// The insert may have changed a reserve type, which decides whether the insert
				// button is enabled.
				UpdateInsertButton();
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		/// <summary>
		/// 『クリック画像を表示』センドを送る
		/// </summary>
		/// <param name="imageData">画像データ</param>
		private bool thumbnailView_ClickImage(ImageData imageData)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				// 画像挿入
				if(ClickImage != null)
				{
					// A false result from the subscriber makes this method refresh the insert
					// button and repaint, then report false to the thumbnail view. With no
					// subscriber the click is accepted as true.
					bool flag = ClickImage(imageData);
					if (!flag)
					{
						UpdateInsertButton();
						this.thumbnailView.Invalidate(true);
						return false;
					}
				}
				return true;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}


		/// <summary>
		/// 「noDateRadioButton_CheckedChanged」押下イベントハンドラー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void noDateRadioButton_CheckedChanged(Object sender, EventArgs e)
		{
            // Acts only when the button becomes checked; the uncheck caused by OnSelectedCategory
            // is ignored.
            if (noDateRadioButton.Checked)
            {
                // 9999 is the radio button's own category; UpdateCandidateThumbnailView maps it to
                // images whose GroupIndex is uint.MaxValue.
                UpdateCategoryID(9999);
				// Clears the selector so no page category appears chosen while this pool is shown.
				candidateThumbnailCategorySelector.UnSelectCategory();
            }
		}

		/// <summary>
		/// 「戻る」ボタンの押下イベント
		/// </summary>
		/// <param name="sender">The object which sent the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void btnDoubleLeft_Click(object sender, EventArgs e)
		{
			// Puts back the reserve types captured on Load; images with no entry in the snapshot,
			// such as files added from disk here, get None.
			RestoreBackupImageEditReserveType(CommonData.GetInstance().ImageDataList, _latestImageEditReserveTypeHolder);

			((EditPageScreenBase)((MainForm)this.ParentForm.Owner).CurPageScreen).EndControlUpdateInPageScreen();

			base.btnDoubleLeft_Click(sender, e);
		}

		/// <summary>
		/// 「OK」ボタンの押下イベント
		/// </summary>
		/// <param name="sender">The object which sent the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void btnDoubleRight_Click(object sender, System.EventArgs e)
		{
			if(ClickInsert != null)
			{
				// A false result keeps the popup open and skips EndControlUpdateInPageScreen, so
				// the page screen stays in update mode until a later close.
				bool resultFlag = ClickInsert();
				if (!resultFlag)
				{
					return;
				}
			}

			((EditPageScreenBase)((MainForm)this.ParentForm.Owner).CurPageScreen).EndControlUpdateInPageScreen();

			base.btnDoubleRight_Click(sender, e);
		}

		#endregion

		#region | Assistance Pradi |

		/// <summary>
		/// 初期化を行い
		/// Y / M / D / 追加写真数の有効/無効のチェック
		/// カテゴリー生成
		/// カテゴリー選択
		/// ノンブル設定
		/// </summary>
		private void Initialize()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				// This is where the IsShowDate value set by the caller reaches the view.
				thumbnailView.IsShowDate = _isShowDate;

				// カテゴリ生成
				List<CandidateThumbnailCategory> categoryList = CreateCategoryList();

				// The selector receives the 999 category first, then one category per spread.
				this.candidateThumbnailCategorySelector.AddRange(categoryList);

				// カテゴリ選択
				this.candidateThumbnailCategorySelector.SelectCategory(PageSeeker.Instance.InnerPageIndex);
				
				// Turns the spread index into its right-hand page number: index 3 gives (3 + 1) *
				// 2 = 8, so the labels are "8" and "9".
				int rightPageIndex = PageSeeker.Instance.InnerPageIndex;
				rightPageIndex = (rightPageIndex + 1) * 2;
				this._pageFirstIndexString = rightPageIndex.ToString();
				this._pageSecondIndexString = (rightPageIndex + 1).ToString();

				// The 12-point font is converted to a pixel size before it is stored in _font.
				this._font = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 12, FontStyle.Regular));
				this._solidBrush = new SolidBrush(Popup0809Setting.Default.fontColor);
				this._editPageImage = new Bitmap(Popup0809Setting.Default.editImage);
				// Subscribed only after the font, brush and bitmap exist, because
				// PaintEditPageImage uses all three.
				this.Paint += new PaintEventHandler(PaintEditPageImage);

				// The snapshot is taken on Load, before any insert from this popup, so it holds
				// the state the back button should return to.
				this._latestImageEditReserveTypeHolder = CreateBackupImageEditReserveType(CommonData.GetInstance().ImageDataList);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		/// <summary>
		/// カテゴリを作成
		/// </summary>
		/// <returns>カテゴリリスト</returns>
		private List<CandidateThumbnailCategory> CreateCategoryList()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				List<CandidateThumbnailCategory> categoryList = new List<CandidateThumbnailCategory>();
				// テンプレート処理中、未割り当て
				CandidateThumbnailCategory utyuiCategory = new CandidateThumbnailCategory();
				// The first category has ID 999, matching the GroupIndex given to files added from
				// disk.
				utyuiCategory.CategoryID = 999;
				categoryList.Add(utyuiCategory);

				// One category is created per spread; a count of zero leaves only the 999
				// category.
				int number = PageSeeker.Instance.TotalInnerPageCounts();
			
				for (int index = 0; index < number; index++)
				{
					CandidateThumbnailCategory category = new CandidateThumbnailCategory();
					// The ID equals the spread index, which GetPageCandidateImageList compares
					// with each image's GroupIndex.
					category.CategoryID = (int)((index));
				
					int rightPageIndex = (index + 1) * 2;
					// Label of two page numbers: index 0 gives "2-3", index 4 gives "10-11".
					category.CategoryDisplayName = string.Format("{0}-{1}", rightPageIndex, rightPageIndex + 1);
										
					if (category.CategoryID == PageSeeker.Instance.InnerPageIndex)
					{
						// Marks the spread being edited so the selector can tell it apart from the
						// others.
						category.IsEditPage = true;
					}

					categoryList.Add(category);
				}

				return categoryList;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Disposedイベントハンドラー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Popup0809_Disposed(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				// スクロールバーの背景情報のクリア
				ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowDisableBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowPushedBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowWaitBitmapFilePath = null;

				ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowDisableBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowPushedBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowWaitBitmapFilePath = null;

				ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImageDisableBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImagePushedBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImageWaitBitmapFilePath = null;

				ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundDisableBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundPushedBitmapFilePath = null;
				ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundWaitBitmapFilePath = null;

				// Each object is nulled after disposal so a second Disposed call skips it.
				if (_font != null)
				{
					_font.Dispose();
					_font = null;
				}

				if (_solidBrush != null)
				{
					_solidBrush.Dispose();
					_solidBrush = null;
				}

				if (_editPageImage != null)
				{
					_editPageImage.Dispose();
					_editPageImage = null;
				}
				// Removal works with a new delegate instance because delegates with the same
				// target and method compare equal.
				this.Paint -= new PaintEventHandler(PaintEditPageImage);

				// Only set after files were added from disk; unsubscribing keeps a late completion
				// from calling into a disposed control.
				if (this._analyzeCtrl != null)
				{
					this._analyzeCtrl.ThreadComplete -= new EventHandler(AnalyzeThreadComplete);
					this._analyzeCtrl = null;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 選択中のカテゴリに合致する画像でサムネイルビューを更新
		/// </summary>
		/// <param name="categoryID">カテゴリID</param>
		private void UpdateCandidateThumbnailView(int categoryID)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);

			try
			{
				List<ImageData> imageList = new List<ImageData>();
				
				// 999 and 9999 choose the two pools of ungrouped images; any other value is
				// treated as a page index.
				if(categoryID == 999){
					// Each lookup returns a new list, so clearing totalCandidateImgList later
					// never empties the shared image data.
					imageList = GetUnGroupedCandidateImageList(999);
				} else if (categoryID == 9999) {
					imageList = GetUnGroupedCandidateImageList(uint.MaxValue);
				} else {
					imageList = GetPageCandidateImageList(categoryID);
				}

				//サムネイルの一覧をカラにする
                totalCandidateImgList.Clear();

                //ステータスの複合チェック
                bool bolMainChar = ckbMainCharacter.Checked;
                bool bolRecommend = ckbRecommend.Checked;

                bool bolChkMidImage = false;
                bool bolChkRecImage = false;

                // With both checkboxes on, an image must be both a main-person image and a
                // recommended image to stay.
                if (bolMainChar && bolRecommend)
                {
                    foreach (ImageData element in imageList)
                    {
                        bolChkMidImage = element.MainPersonImage;
                        bolChkRecImage = element.RecommendedImage;
                        if (bolChkMidImage && bolChkRecImage)
                        {
                            totalCandidateImgList.Add(element);
                        }
                    }
                }
                else if (bolMainChar)
                {
                    // Main-person filter alone: the recommended flag is not checked.
                    foreach (ImageData element in imageList)
                    {
                        bolChkMidImage = element.MainPersonImage;
                        if (bolChkMidImage)
                        {
                            totalCandidateImgList.Add(element);
                        }
                    }
                }
                else if (bolRecommend)
                {
                    // Recommended filter alone: the main-person flag is not checked.
                    foreach (ImageData element in imageList)
                    {
                        bolChkRecImage = element.RecommendedImage;
                        if (bolChkRecImage)
                        {
                            totalCandidateImgList.Add(element);
                        }
                    }
                }
                else
                {
                    // With no filter the fetched list itself is shown, with no copy.
                    totalCandidateImgList = imageList;
                }

                // Scrolls back to the first row before the items are replaced.
                this.thumbnailView.ResetTopRow();
                // The remove and add calls are enclosed between BeginUpdate and EndUpdate.
                this.thumbnailView.BeginUpdate();
                this.thumbnailView.RemoveAll();
                this.thumbnailView.AddRange(totalCandidateImgList);
                // UpdateCategoryID clears CurrentImage first, while the checkbox handlers do not.
                // A filter change therefore tries to reselect the image that was current before.
                this.thumbnailView.SetSelectedItemByImg(this.thumbnailView.CurrentImage);
                this.thumbnailView.EndUpdate();
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// ckbRecommended_CheckedChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void ckbRecommend_CheckedChanged(object sender, EventArgs e)
        {
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
                //Logging Operation Info
                MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
                // Counts one recommend-filter action in the market log on every toggle, on or off.
                marketLog.IncrementActionList("809", "RecommendFiltering", "");

				// 選択中のカテゴリに合致する候補画像サムネイルビューを更新
				UpdateCandidateThumbnailView(this._selectCategoryID);
				// Repaints so the rebuilt list is shown at once.
				this.thumbnailView.Invalidate(true);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
        }
        
		/// <summary>
		/// ckbMainCharacter_CheckedChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void ckbMainCharacter_CheckedChanged(object sender, EventArgs e)
        {
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
                //Logging Operation Info
                MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
                // Counts one main-person-filter action in the market log on every toggle.
                marketLog.IncrementActionList("809", "MainPersonFiltering", "");

				// 選択中のカテゴリに合致する候補画像サムネイルビューを更新
				UpdateCandidateThumbnailView(this._selectCategoryID);
				// Repaints the rebuilt view including its child controls.
				this.thumbnailView.Invalidate(true);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
        }
        

		/// <summary>
		/// 「画像を追加」ボタン押下時のイベントハンドラー
		/// </summary>
		/// <param name="sender">The object which sent the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void btnAddMedia_Click(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
			// Empty entries in the configured extension list are skipped; if none remain, an
			// exception is thrown before any dialog opens.
			string[] extensions = ServiceData.GetInstance().CommonData.Config.ExtensionsImage;
			List<string> exList = new List<string>();
			foreach (string item in extensions)
			{
				if (!string.IsNullOrEmpty(item))
				{
					exList.Add(item);
				}
			}

			if (exList.Count == 0)
			{
				string message = "Not found Extensions ";
				throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_RESERVE_TYPE, message);
			}

			// Filter starts null and string concatenation treats null as empty, so the first
			// extension starts the pattern.
			string Filter = null;
			string FilterBlock2 = ")|";
			string filterLast = null;

			using (OpenFileDialog ofd = new OpenFileDialog())
			{
			    // ファイルの種類を複数設定する時は '|' で繋ぐ。

				if (exList.Count >= 2)
				{
					// Builds the pattern from every extension: "*a;*b;" is
					// followed by ")|" and the same list. For three extensions a, b, c this gives
					// "*a;*b;*c;)|*a;*b;*c;", which is the argument passed to Format.
					for (int i = 0; i < exList.Count; i++)
					{
						filterLast = string.Format("*{0};", exList[i]);

						Filter = Filter + filterLast;
						FilterBlock2 = FilterBlock2 + filterLast;
					}
					Filter = Filter + FilterBlock2;
					// The string-table entry must contain a {0} placeholder for the combined
					// pattern.
					ofd.Filter = string.Format(StringTable.GetInstance().GetString(EXTENSION_KEY_NUMBER), Filter);
				}

				// Exactly one extension uses the other string-table format with the bare extension
				// as {0}; the two branches exclude each other.
				if (exList.Count == 1)
				{
					ofd.Filter = string.Format(StringTable.GetInstance().GetString(ONE_EXTENSION_KEY_NUMBER), exList[0]);
				}

                // 保存するフォルダの初期フォルダはマイピクチャとする
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                // restoreDirectoryプロパティをfalseに設定する
                // (ダイアログ終了時にフォルダを復元させない状態にする)
                ofd.RestoreDirectory = false;

			    ofd.Title = StringTable.GetInstance().GetString(OFD_KEY_NUMBER);
			    // 複数のファイル選択を許可する
			    ofd.Multiselect = true;

				// カレントフォルダを記憶
				string currentDir = Directory.GetCurrentDirectory();
			    // Blocks until the user closes the dialog; several files may be chosen.
			    DialogResult result = ofd.ShowDialog();
				
				// Restores the working directory saved just before, because with RestoreDirectory
				// false the dialog may leave it changed.
				Directory.SetCurrentDirectory(currentDir);
			    if (result == DialogResult.OK)
			    {
			        // The checks and the analysis run inside WaitCircle while its wait indicator
			        // is shown over the parent form.
			        WaitCircle waitCircle = new WaitCircle(() =>
			        {
			            CheckValidImageData(ofd.FileNames, exList);
			            AnalizeSingleImageData();
			        });
			        waitCircle.WaitCircleFormTopMost = true;
			        waitCircle.Execute(this.ParentForm);

                    //Logging Operation Info
                    MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
                    // Records the count of images in _addImageList for the "AddImages" action.
                    marketLog.UpdateActionList("809", "AddImages", "", (uint)_addImageList.Count);
			    }
			}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		
		/// <summary>
		/// CheckValidImageData
		/// </summary>
		/// <param name="fileNames"></param>
		/// <param name="exList">List<string></param>
		private void CheckValidImageData(string[] fileNames, List<string> exList)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// Counts every picked file, so rejected files later show up in the failure count.
				_selectedAddImageCount = fileNames.Length;
	
				foreach (string path in fileNames)
				{
					ImageData addImage = new ImageData();
					addImage.OriginalFilePath = path;

					// 拡張子のチェック
					bool resultFlag = CheckExtensions(addImage, exList);
					if (resultFlag)
					{
						// Group 999 puts the new image into the pool the 999 category lists.
						addImage.GroupIndex = 999;
						addImage.IsTargetImage = false; // CurrentPageが無い場合、クリックしても追加できないようにする
						// Appends to what is left in the list; it is cleared only at the end of
						// AnalyzeThreadComplete.
						_addImageList.Add(addImage);
					}
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		
		/// <summary>
		/// CheckExtensions
		/// </summary>
		/// <param name="addImage"></param>
		/// <param name="exList">List<string></param>
		/// <returns></returns>
		private bool CheckExtensions(ImageData addImage, List<string> exList)
		{
			// An empty path throws ArgumentNullException instead of returning false.
			if (string.IsNullOrEmpty(addImage.OriginalFilePath))
			{
				throw new ArgumentNullException("addImage FilePath is null error or empty.");
			}

			// Path.GetExtension keeps the leading dot, e.g. ".JPG" for "a.JPG".
			string ex = Path.GetExtension(addImage.OriginalFilePath);

			foreach (String str in exList)
			{
				// A case-insensitive substring test: ".JPG" matches the entry ".jpg". A path with
				// no extension gives an empty string, which IndexOf finds at 0, so it matches the
				// first entry.
				if (-1 != str.IndexOf(ex, StringComparison.OrdinalIgnoreCase))
				{
					//メタデータの読み込み
					ControllerContainer.Instance().ImageController.ReadMetaData(addImage);
					// The first matching entry decides: metadata is read and the controller's
					// availability check is the result.
					return ControllerContainer.Instance().ImageController.IsAvailableAddImage(addImage);
				}
			}
			return false;
		}
		
		/// <summary>
		/// 追加写真チェックスレッドを作成して処理実行。
		/// 処理実行中はプログレスを表示
		/// </summary>
		private void AnalizeSingleImageData()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				//NG画像削除、読み込みOK画像の保存
				this._analyzeCtrl = new ThreadIOAnalyzeController();
				// The handler is attached before the work is queued and started, so a completion
				// cannot be missed.
				this._analyzeCtrl.ThreadComplete += new EventHandler(AnalyzeThreadComplete);
				this._analyzeCtrl.AddImageAnalyzeTaskList(this._addImageList, true);
				this._analyzeCtrl.AddImageFlag = true;
				// The analysis of the queued images is started here, after AddImageFlag is set.
				this._analyzeCtrl.OpenProcess(true);
				this._analyzeCtrl.WaitOneProcess();

				// The error stored by the worker is rethrown on the calling thread.
				if (this._analyzeCtrl.ThreadError != null)
				{
					throw this._analyzeCtrl.ThreadError;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 追加写真チェックスレッドの完了ハンドラー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AnalyzeThreadComplete(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// When called off the UI thread, the same handler is queued with BeginInvoke and
				// this call returns; the queued call does the work.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new EventHandler(AnalyzeThreadComplete), sender, e);
					LogWriterCS.Instance.WriteLog(LogLevel.Debug, "Event Invoked");
					return;
				}

				// Shows the no-image notice when nothing passed the extension check.
				if (_addImageList.Count == 0)
				{
					ShowPopupI059();
				}
				else
				{
					// 画像情報の追加
					ServiceData serviceData = ServiceData.GetInstance();
				
					// Images the analysis marked as broken or missing are dropped before they are
					// added.
					_addImageList = _addImageList.Where(x => !x.BrokenImage && !x.NoImage).ToList();

					if (_addImageList.Count == 0)
					{
						ShowPopupI059();
					}
					else
					{
						for (int index = 0; index < _addImageList.Count; index++)
						{
							// Appends each survivor to the shared list, where group-999 lookups
							// will find it.
							serviceData.CommonData.ImageDataList.Add(_addImageList[index]);
						}			

						// This lookup only feeds the log line below.
						List<ImageData> candidateImageDataList = GetUnGroupedCandidateImageList(999);
					
						// 総画像枚数（サムネイル追加後）
						LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("Total additional number of images is {0} images", candidateImageDataList.Count));

						// 判定失敗画像がある場合、失敗ポップアップ表示
						int unsuccsesfulAddImage = _selectedAddImageCount-_addImageList.Count;
						// Example: 5 files picked and 3 survive give 2, so the failure popup
						// reports 2.
						if (1 <= unsuccsesfulAddImage)
						{
						    ShowPopupI058(unsuccsesfulAddImage);
						}
					}

					// Emptied so the next add starts fresh; images already in the shared list are
					// unaffected.
					_addImageList.Clear();

					// 未割当のサムネイルに画像が追加されたので主役と推薦のチェックはクリアする
					ckbMainCharacter.Checked = false;
					// Both filters are cleared so every newly added image can be listed.
					ckbRecommend.Checked = false;

					// テンプレート未割当を選択中にする
					this._selectCategoryID = 999;
					// Switches to the 999 category, where the new images are; this also runs when
					// every image was dropped.
					this.candidateThumbnailCategorySelector.SelectCategory(this._selectCategoryID);
					this.candidateThumbnailCategorySelector.Invalidate();
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 追加写真チェックで失敗した枚数がある場合は失敗ポップアップを表示
		/// </summary>
		/// <param name="unsuccsesfulAddImage"></param>
		private void ShowPopupI058(int unsuccsesfulAddImage)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				using (Popup popupScreen = new Popup("I001"))
				{
				    // The I001 screen receives the fail message type, an OK button and the number
				    // of failed files.
				    PopupI001 screen = popupScreen.CurrentScreen as PopupI001;
				    screen.Information = PopupI001.InformationType.Info058;
				    screen.Button = PopupI001.ButtonType.Ok;
				    screen.Info058Sheets = unsuccsesfulAddImage;
				    popupScreen.ShowDialog(this.ParentForm);
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		
		/// <summary>
		/// 追加写真が存在しない場合は失敗ポップアップを表示
		/// </summary>
		private void ShowPopupI059()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				using (Popup popupScreen = new Popup("I001"))
				{
				    // Same screen as ShowPopupI058 but with the other message type and no count.
				    PopupI001 screen = popupScreen.CurrentScreen as PopupI001;
				    screen.Information = PopupI001.InformationType.Info059;
				    screen.Button = PopupI001.ButtonType.Ok;
				    popupScreen.ShowDialog(this.ParentForm);
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// CandidateのImageListからページでグルーピングされた画像リストを返す
		/// </summary>
		/// <param name="pageIndex">pageIndex</param>
		private List<ImageData> GetPageCandidateImageList(int pageIndex)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// Any current page type other than EDIT yields an empty list, whatever index is
				// asked for.
				if (PageSeeker.Instance.CurrenrtPage.Type != PageType.EDIT)
				{
					return new List<ImageData>(0);
				}

				List<ImageData> candidateImageDataList = CommonData.GetInstance().ImageDataList.List.FindAll(i => i.GroupIndex == pageIndex);
				// The sort compares the nullable dates, as the unassigned list below does, so images
				// without a date sort first.
				candidateImageDataList.Sort((a, b) => Nullable.Compare(a.MetaData.DateTimeOriginal, b.MetaData.DateTimeOriginal));
				
				return candidateImageDataList;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		
		/// <summary>
		/// CandidateのImageListからグルーピングされていない画像リストを返す
		/// </summary>
		/// <param name="groupIndex">pageIndex</param>
		private List<ImageData> GetUnGroupedCandidateImageList(uint groupIndex)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				if (PageSeeker.Instance.CurrenrtPage.Type != PageType.EDIT)
				{
					return new List<ImageData>(0);
				}
				
				// Selects by exact GroupIndex, so 999 and uint.MaxValue give separate pools.
				List<ImageData> candidateImageDataList = CommonData.GetInstance().ImageDataList.List.FindAll(i => i.GroupIndex == groupIndex);
				// List.Sort is not stable, so images with equal or missing dates may appear in any
				// order among themselves.
				candidateImageDataList.Sort((a, b) => Nullable.Compare(a.MetaData.DateTimeOriginal, b.MetaData.DateTimeOriginal));
				
				return candidateImageDataList;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		
		/// <summary>
		/// 配置済み画像データが主役設定対象に含まれているかチェックする
		/// </summary>
		private bool ExistsMainPerson()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				List<Person> displayPersonList = ControllerContainer.Instance().PersonController.GetDisplayPersonList(CommonData.GetInstance().PersonSummary);
				// Returns true at the first displayed person of class MAIN; an empty list gives
				// false.
				foreach (Person person in displayPersonList)
				{
					if (person.Class == PersonClass.MAIN) {
						return true;
					}
				}
				return false;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}


		/// <summary>
		/// PaintEditPageImageイベントハンドラー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PaintEditPageImage(object sender, PaintEventArgs e)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// A null sender skips all drawing.
				if (sender != null)
				{
					e.Graphics.DrawImage(_editPageImage, Popup0809Setting.Default.drawImagePoint);

					// The hint is saved and restored in the finally block, so later painting on
					// the same Graphics keeps its own setting.
					TextRenderingHint hint = e.Graphics.TextRenderingHint;
					e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

					try
					{
						DrawPageIndex(_pageFirstIndexString, Popup0809Setting.Default.firstTxtPoint, e);
						DrawPageIndex(_pageSecondIndexString, Popup0809Setting.Default.secondTxtPoint, e);
					}
					finally
					{
						e.Graphics.TextRenderingHint = hint;
					}
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// ノンブル書き込み
		/// </summary>
		/// <param name="pageIndex"></param>
		/// <param name="point"></param>
		/// <param name="e"></param>
		private void DrawPageIndex(string pageIndex, Point point, PaintEventArgs e)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				SizeF sizeF = new SizeF(0,0);
				sizeF = e.Graphics.MeasureString(pageIndex, _font);
				float x;
				float y;
				// Centers the text in the draw area: a width of 40 and text 14 wide give x = 13,
				// which is then shifted by the point.
				x = (Popup0809Setting.Default.drawArea.Width - sizeF.Width) / 2;
				y = (Popup0809Setting.Default.drawArea.Height - sizeF.Height) / 2;

				e.Graphics.DrawString(pageIndex, _font, _solidBrush, x + point.X, y + point.Y);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 選択中のカテゴリアイテムをCategoryIDで更新
		/// </summary>
		/// <param name="categoryID"></param>
		private void UpdateCategoryID(int categoryID)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				this._selectCategoryID = categoryID;

				// Cleared so the rebuilt view does not try to reselect an image from the previous
				// category.
				this.thumbnailView.CurrentImage = null;
				
				// 選択中のカテゴリに合致する候補画像サムネイルビューを更新
				UpdateCandidateThumbnailView(this._selectCategoryID);
				//再描画
				this.thumbnailView.Invalidate(true);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		/// <summary>
		/// 配置済み画像が存在するか
		/// </summary>
		private void UpdateInsertButton()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// Marshals itself to the UI thread with BeginInvoke and returns at once, as the
				// button may only be changed there.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(
						new Action(() =>
						{
							UpdateInsertButton();
						}
					));
					return;
				}
			
				// Any single image with a reserve type other than None enables the button; an
				// empty list disables it.
				bool isEnabled =  CommonData.GetInstance().ImageDataList.List.Exists(i => i.ReserveType != ImageEditReserveType.None);

				this.btnDoubleRight.Enabled = isEnabled;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 画像情報リストをバックアップにコピーする
		/// </summary>
		/// <param name="imageDataList"></param>
		/// <returns></returns>
		private Dictionary<ulong, ImageEditReserveType> CreateBackupImageEditReserveType(ImageDataList imageDataList)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				// Capacity is the image count, as one entry is stored per image.
				Dictionary<ulong, ImageEditReserveType> dic = new Dictionary<ulong, ImageEditReserveType>(imageDataList.List.Count);
				imageDataList.List.ForEach(
					i =>
					{
						// Dictionary.Add throws ArgumentException if two images return the same
						// ImageID.
						dic.Add(i.ImageID(), i.ReserveType);
					}
				);
				return dic;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// 画像情報リストをバックアップから復元する
		/// </summary>
		/// <param name="imageDataList"></param>
		private void RestoreBackupImageEditReserveType(ImageDataList imageDataList, Dictionary<ulong, ImageEditReserveType> dic)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_START);
			
			try
			{
				ImageEditReserveType reservetype;
				imageDataList.List.ForEach(
					i =>
					{
						// An image found in the snapshot gets its saved type back; one added after
						// Load is reset to None.
						bool isExist = dic.TryGetValue(i.ImageID(), out reservetype);
						if (isExist)
						{
							i.ReserveType = reservetype;
						}
						else
						{
							// この候補が追加されていない場合は、追加前の状態に戻す
							i.ReserveType = ImageEditReserveType.None;
						}
					}
				);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.METHOD_END);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// 画像追加を行うデリゲート
		/// </summary>
		/// <param name="imageData">追加する画像</param>
		/// <param name="doUndoStackPush">呼び出し元でUndoスタックにPushするか(true：Pushする、false：Pushしない)</param>
		public delegate void AddImageEventHandler(ImageData imageData, bool doUndoStackPush);
	}
}
