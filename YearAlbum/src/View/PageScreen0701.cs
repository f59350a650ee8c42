using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using NorsaVex.Log;
using AlroBex.Core;


using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Template;
using YearAlbum.Controller;
using YearAlbum.Controller.Command;
using YearAlbum.Model;

#pragma warning disable 612 // Disable "this method is obsolete" warning
namespace YearAlbum.View
{
	public class PageScreen0701 : EditPageScreenBase
	{
		private System.ComponentModel.IContainer components = null;
		private TextEditControlPanel textEditControlPanel;
		private OnePointEditControlPanel onePointEditControlPanel;

		private COVER_EDIT_TYPE _coverEditType; //!< Status depending on what kind of frame that the cursor currently on the page select. (title, subtitle, spine, onePoint or none)

		private const int TextDirectionDefault = 0;     //!< Text direction value without explicit orientation (handled as horizontal).
		private const int TextDirectionHorizontal = 1;  //!< Text direction value for horizontal text.
		private const int TextDirectionVertical = 2;    //!< Text direction value for vertical text.

		/// <summary>
		/// Dispose used resources.
		/// </summary>
		/// <param name="disposing">true if managed resource should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.textEditControlPanel = new TextEditControlPanel();
			this.onePointEditControlPanel = new OnePointEditControlPanel();

			this.SuspendLayout();

			//
			// textEditControlPanel
			//
			this.textEditControlPanel.Anchor = PageScreen0701Setting.Default.EditControlPanel_Anchor;
			this.textEditControlPanel.Name = "textEditControlPanel";
			this.textEditControlPanel.Location = new System.Drawing.Point(0, 486);
			this.textEditControlPanel.Size = new System.Drawing.Size(1024, 142);
			
			//
			// onePointEditControlPanel
			//
			this.onePointEditControlPanel.Anchor = PageScreen0701Setting.Default.EditControlPanel_Anchor;
			this.onePointEditControlPanel.Name = "onePointEditControlPanel";
			this.onePointEditControlPanel.Location = new System.Drawing.Point(0, 486);
			this.onePointEditControlPanel.Size = new System.Drawing.Size(1024, 142);
			
			//
			// this Screen
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "PageScreen0701";
			this.Controls.Add(this.textEditControlPanel);
			this.Controls.Add(this.onePointEditControlPanel);

			this.ResumeLayout(false);
		}

		#region Screen common properties

		/// <summary>
		/// The screen ID (titling).
		/// </summary>
		public override string ScreenID
		{
			get { return "0701"; }
		}

		/// <summary>
		/// File path of the background image appearing on the most backside of the screen. Overriding for cover edit screen.
		/// </summary>
		protected override string BgPhotoBook_ImagePath { get { return PhotoBookViewSetting.Default.pageImageCover; } }

		/// <summary>
		/// Whether to draw left page number or not. Overriding for cover edit screen.
		/// </summary>
		protected override bool IsDrawLeftPageNum { get { return false; } }

		/// <summary>
		/// Whether to draw right page number or not. Overriding for cover edit screen.
		/// </summary>
		protected override bool IsDrawRightPageNum { get { return false; } }
		#endregion

		#region Frame retrieval properties

		/// <summary>
		/// The title frame of current cover page.
		/// </summary>
		private Frame TitleFrame { get { return PageSeeker.Instance.CurrenrtPage.FrameList.Find(frame => frame.Type == FrameType.TEXT && frame.TextData.Type == TextType.TITLE); } }

		/// <summary>
		/// The subtitle frame of current cover page.
		/// </summary>
		private Frame SubTitleFrame { get { return PageSeeker.Instance.CurrenrtPage.FrameList.Find(frame => frame.Type == FrameType.TEXT && frame.TextData.Type == TextType.SUB_TITLE); } }

		/// <summary>
		/// The spine frame of current cover page.
		/// </summary>
		private Frame SpineFrame { get { return PageSeeker.Instance.CurrenrtPage.FrameList.Find(frame => frame.Type == FrameType.TEXT && frame.TextData.Type == TextType.SPINE); } }

		/// <summary>
		/// The one point frame of current cover page.
		/// </summary>
		private Frame OnePointFrame { get { return PageSeeker.Instance.CurrenrtPage.FrameList.Find(frame => frame.Type == FrameType.TEXT && frame.TextData != null && frame.TextData.Type == TextType.ONE_POINT); } }

		/// <summary>
		/// The edit text data of the one point frame of current cover page.
		/// </summary>
		private EditTextData OnePointEditTextData { get { return OnePointFrame.TextData.EditData; } }

		/// <summary>
		/// The edit one point data of the one point frame of current cover page.
		/// </summary>
		private EditOnePointData OnePointData { get { return OnePointFrame.TextData.EditData as EditOnePointData; } set { OnePointFrame.TextData.EditData = value; } }
		
		/// <summary>
		/// The one point design frame of current cover page.
		/// </summary>
		private Frame OnePointDesignFrame { get { return PageSeeker.Instance.CurrenrtPage.FrameList.Find(f => f.Type == FrameType.UNMODIFIABLE_IMAGE && f.IsOnePointDesignFrame); } }
		#endregion

		#region Command pattern properties

		/// <summary>
		/// Create CreateChangeLayoutCommand for ChangeLayoutCommand on cover edit screen.
		/// Overridden for cover edit screen.
		/// </summary>
		protected override CreateChangeLayoutCommand CreateChangeLayoutCommand
		{
			get { return new CreateChangeLayoutCommand(ChangeLayout4CoverPageCommand.Create); }
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public PageScreen0701() :
			base(new PhotoBookViewer4CoverEdit())
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				InitializeComponent();

				// The page seeker must point at the cover before the base screen loads its page
				// data.
				PageSeeker.Instance.GotoCoverPage();
				txt_LeftPage.Visible = true;
				txt_LeftPage.ImageLocation = EditPageScreenBaseSetting.Default.txt_EndCover_ImagePath;
				txt_RightPage.Visible = true;
				txt_RightPage.ImageLocation = EditPageScreenBaseSetting.Default.txt_Cover_ImagePath;
				(_photoBookViewer as PhotoBookViewer4CoverEdit).SetCoverButtonVisible(true);
			}
			catch (Exception e)
			{
				// Any construction failure is wrapped as a ServiceAppException, with the original
				// as the inner exception.
				throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, e.Message, e);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Sets up the cover radio buttons, PhotoBookViewer, page view control panel and edit control panels.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">EventArgs object</param>
		protected override void EditPageScreenBase_Load(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				base.EditPageScreenBase_Load(sender, e);
				(_photoBookViewer as PhotoBookViewer4CoverEdit).RegisterCoverRadioBtnCheckedChangedHandler(OnCoverRadioBtnCheckedChanged);
				// Both edit panels share one position. Their Visible flags, set in
				// ShowEditControlPanel, decide which one shows.
				textEditControlPanel.BringToFront();
				onePointEditControlPanel.BringToFront();
				// Auto check is turned off so the overview button goes through OnOverViewClick
				// validation before the view changes.
				_pageViewControlPanel.SetViewItemAutoCheck(false);
				_pageViewControlPanel.OnOverViewClick += OnOverViewClick;
				// Margins are fractions of the viewer height.
				_photoBookViewer.TopMargin = 0.095;
				_photoBookViewer.BottomMargin = 0.055;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		///<summary>
		///Draws the background image of the cover below the clipped paper area.
		///</summary>
		///<param name="e">Arguments received through the paint event.</param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				base.OnPaintBackground(e);
				// No background image loaded, so nothing extra is drawn.
				if (_bgPhotoBook == null) return;
				Rectangle clippedArea = _photoBookViewer.ClipedPaperRect;
				// The cover background image is drawn right below the bottom edge of the clipped
				// paper area, with the same left edge and width.
				e.Graphics.DrawImage(_bgPhotoBook, _panelPBView.Location.X + clippedArea.Left, _panelPBView.Location.Y + clippedArea.Bottom, clippedArea.Width, PhotoBookViewSetting.Default.pageImageCoverSize.Height);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Process when next screen button is clicked.
		/// </summary>
		/// <param name="sender">Sender object which is normally contains Sender Object.</param>
		/// <param name="e">Event Argument.</param>
		protected override void btnNextPage_Click(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// Overflowing text blocks navigation; ValidateTextFrame has already shown the
				// warning.
				if (false == ValidateTextFrame()) { return; }

				GotoScreen(ScreenIDConstants.SCREEN_ID_0704);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Process when going back to the previous screen.
		/// </summary>
		public override void GotoBack()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// Going back is blocked the same way while any cover text overflows.
				if (false == ValidateTextFrame()) { return; }

				base.GotoBack();
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Process when the overview button is clicked while at the edit screen.
		/// Validates that the texts of the text frames fit in their frames
		/// before going back to overview.
		/// </summary>
		/// <param name="sender">Sender object (overview button).</param>
		/// <param name="e">Event argument.</param>
		private void OnOverViewClick(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				PageViewItem item = _pageViewControlPanel.GetSelectedPageView();
				// Validation runs only when leaving the edit view. Other views switch without
				// checks.
				if (item == PageViewItem.Edit)
				{
					if (false == ValidateTextFrame()) { return; }

					_pageViewControlPanel.SelectPageView(PageViewItem.Overview);
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Process when layout change button is clicked.
		/// Overrides the method of EditPageScreenBase.
		/// </summary>
		protected override void photoBookControlPanel_OnChangeLayoutClick(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				// Compare the page file path before and after. Only a real layout change resets
				// the edit state and the cover buttons.
				string lastFilePath = PageSeeker.Instance.CurrenrtPage.FilePath;

				base.photoBookControlPanel_OnChangeLayoutClick(sender, e);

				// If the layout has changed, update screen.
				if (PageSeeker.Instance.CurrenrtPage.FilePath != lastFilePath)
				{
					_coverEditType = COVER_EDIT_TYPE.NONE;
					updatePageRelativeData(_coverEditType, null);
					(_photoBookViewer as PhotoBookViewer4CoverEdit).ResetCoverButtons();
				}

			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Process when chang back ground color button is clicked.
		/// Overrides the method of EditPageScreenBase.
		/// </summary>
		protected override void photoBookControlPanel_OnChangeBgcolorClick(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				// Same as the layout change: only a different design file resets the edit state.
				string lastFilePath = PageSeeker.Instance.CurrenrtPage.SelectDesign.FilePath;

				base.photoBookControlPanel_OnChangeBgcolorClick(sender, e);

				// If background color has changed, update screen.
				if (PageSeeker.Instance.CurrenrtPage.SelectDesign.FilePath != lastFilePath)
				{
					_coverEditType = COVER_EDIT_TYPE.NONE;
					updatePageRelativeData(_coverEditType, null);
					(_photoBookViewer as PhotoBookViewer4CoverEdit).ResetCoverButtons();
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Process to display the text input popup, when a title or subtitle frame with empty text is clicked.
		/// Overridden for cover edit screen.
		/// </summary>
		/// <param name="obj">Clicked frame with info about position on the screen.</param>
		protected override void _photoBookViewer_FrameMouseDown(FrameWithDispalyRect obj)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// Only empty title or subtitle frames open the popup on click. Filled frames keep
				// normal selection.
				if (obj.FrameData.Type == FrameType.TEXT && string.IsNullOrEmpty(obj.FrameData.TextData.EditData.Text))
				{
					switch (obj.FrameData.TextData.Type)
					{
						case TextType.TITLE:    // fall trough
						case TextType.SUB_TITLE:
							ShowPopup1521(obj.FrameData.TextData.Type, obj.FrameData);
							break;
					}
				}
			}
			finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END); }
		}

		/// <summary>
		/// Process to display 1521 popup again for a title or subtitle frame.
		/// Overridden for cover edit screen.
		/// </summary>
		/// <param name="frame">Frame to input text again.</param>
		protected override void _photoBookViewer_OnInputAgain(Frame frame)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				if (frame.Type == FrameType.TEXT)
				{
					switch (frame.TextData.Type)
					{
						case TextType.TITLE:    // Fall Through
						case TextType.SUB_TITLE:
							ShowPopup1521(frame.TextData.Type, frame);
							break;
					}
				}
			}
			finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END); }
		}

		/// <summary>
		/// Process when current target frame is changed. 
		/// </summary>
		/// <param name="sender">Source object.</param>
		/// <param name="e">Event parameters.</param>
		protected override void OnChangeCurrentFrame(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				if (this.IsDisposed) { return; }
				Frame currentSelectedFrame = _photoBookViewer.CurrentSelectedFrame;

				// to be able to set up each control panels after a short wait sec after constructor is called, do the following if.
				if (currentSelectedFrame == null)
				{
					if (_coverEditType == COVER_EDIT_TYPE.NONE)
					{
						updatePageRelativeData(_coverEditType, currentSelectedFrame);
					}
				}
				else if (currentSelectedFrame != null && currentSelectedFrame.Type == FrameType.TEXT)
				{
					// The size control is bound to the selected text data. Undo is turned off on
					// it while this screen uses it.
					textEditControlPanel.SizeNumericUpDown.FontTextData = currentSelectedFrame.TextData;
					textEditControlPanel.SizeNumericUpDown.IsUndoEnable = false;

					switch (currentSelectedFrame.TextData.Type)
					{
						case TextType.TITLE:
							_coverEditType = COVER_EDIT_TYPE.TITLE;
							break;
						case TextType.SUB_TITLE:
							_coverEditType = COVER_EDIT_TYPE.SUB_TITLE;
							break;
						case TextType.SPINE:
							_coverEditType = COVER_EDIT_TYPE.SPINE;
							break;
						case TextType.ONE_POINT:
							_coverEditType = COVER_EDIT_TYPE.ONE_POINT;
							break;
						// Unknown text types drop back to NONE, so the panels are reset and not
						// left showing stale data.
						default:
							LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, "Invalid frame text type.");
							_coverEditType = COVER_EDIT_TYPE.NONE;
							break;
					}
					updatePageRelativeData(_coverEditType, currentSelectedFrame);
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}
		
		#region Designer objects event handlers

		/// <summary>
		/// Change cover edit type on click of front cover radio button.
		/// </summary>
		/// <param name="sender">Event argument.</param>
		/// <param name="e">Event handler.</param>
		private void OnCoverRadioBtnCheckedChanged(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// Returns if program bransed since radio button is generate programatically.
				SoundRadioButton radioBtn = sender as SoundRadioButton;
				// The radio buttons are created in code with AutoCheck false while they are being
				// set up programmatically. Those check changes are ignored here.
				if (radioBtn.AutoCheck == false) { return; }

				if (radioBtn.Checked)
				{
					// The button Tag holds the COVER_EDIT_TYPE that the button stands for.
					_coverEditType = (COVER_EDIT_TYPE)radioBtn.Tag;
					
					switch (_coverEditType)
					{
						case COVER_EDIT_TYPE.TITLE:
							if (TitleFrame != null)
							{
								// An empty title or subtitle opens the input popup straight away,
								// before the frame is focused.
								if (string.IsNullOrEmpty(TitleFrame.TextData.EditData.Text))
								{
									ShowPopup1521(TextType.TITLE, TitleFrame);
								}
								_photoBookViewer.RefreshPage(TitleFrame);
								return;
							}
							else
							{
								// A missing frame is a broken layout. The exception is logged in
								// the catch below and rethrown.
								throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, "Title frame not found.");
							}
						case COVER_EDIT_TYPE.SUB_TITLE:
							if (SubTitleFrame != null)
							{
								if (string.IsNullOrEmpty(SubTitleFrame.TextData.EditData.Text))
								{
									ShowPopup1521(TextType.SUB_TITLE, SubTitleFrame);
								}
								_photoBookViewer.RefreshPage(SubTitleFrame);
								return;
							}
							else
							{
								throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, "Subtitle frame not found.");
							}
						case COVER_EDIT_TYPE.SPINE:
							if (SpineFrame != null)
							{
								_photoBookViewer.RefreshPage(SpineFrame);
								return;
							}
							else
							{
								throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, "Spine frame not found.");
							}
						case COVER_EDIT_TYPE.ONE_POINT:
							if (OnePointFrame != null)
							{
								_photoBookViewer.RefreshPage(OnePointFrame);
								return;
							}
							else
							{
								throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, "OnePoint frame not found.");
							}
						default:
							LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, "An invalid radio button on front page was pushed.");
							break;
					}
				}
			}
			catch (ServiceAppException e1)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e1.Message);
				throw;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Changes alignment of title and subtitle.
		/// </summary>
		/// <param name="sender">Selected StringAlignment value.</param>
		/// <param name="e">Event Argument.</param>
		private void ChangeAlignment(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				Frame currentSelectedFrame = _photoBookViewer.CurrentSelectedFrame;
				if (currentSelectedFrame == null || currentSelectedFrame.Type != FrameType.TEXT) { return; }

				TextData textDT = currentSelectedFrame.TextData;
				if (textDT == null || (textDT.Type != TextType.TITLE && textDT.Type != TextType.SUB_TITLE)) { return; }

				// The sender carries the chosen StringAlignment value, not a control.
				StringAlignment selectedItem = (StringAlignment)sender;
				ControllerContainer controller = ControllerContainer.Instance();
				// Redraw only when the controller reports that the alignment changed.
				bool ret = controller.TextController.ChangeAlignment(textDT, selectedItem, null, false);
				if (ret)
				{
					_photoBookViewer.Invalidate(true);
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Changes text format of spine vertically.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event Argument.</param>
		private void ChangeVerticalStyle(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				Frame currentSelectedFrame = _photoBookViewer.CurrentSelectedFrame;
				if (currentSelectedFrame == null || currentSelectedFrame.Type != FrameType.TEXT) { return; }

				TextData textDT = currentSelectedFrame.TextData;
				if (textDT == null || textDT.Type != TextType.SPINE) { return; }

				// The sender carries the chosen vertical style. Any style other than
				// SYSTEM_VERTICAL is treated as horizontal.
				VERTICALSTYLE_TYPE selectedItem = (VERTICALSTYLE_TYPE)sender;
				if (selectedItem == VERTICALSTYLE_TYPE.SYSTEM_VERTICAL)
				{
					exchangeAlignmentFormat(textDT, TextDirectionVertical);
				}
				else
				{
					exchangeAlignmentFormat(textDT, TextDirectionHorizontal);
				}

				_photoBookViewer.Invalidate(true);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Changes the type of one point text.
		/// </summary>
		/// <param name="sender">OnePointEditInfo object which contains selected one point type, text of start year, ens year and number.</param>
		/// <param name="e">Event Argument.</param>
		private void ChangeOnePointData(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				OnePointEditInfo onePointEditInfo = sender as OnePointEditInfo;

				// Each badge type enables only the inputs it uses: year range for periods, number
				// for volumes, none for EMPTY.
				switch (onePointEditInfo.selectedOnePointStyle)
				{
					case OnePointType.EMPTY:
						onePointEditControlPanel.GetStartYearUpDown.Enabled = false;
						onePointEditControlPanel.GetEndYearUpDown.Enabled = false;
						onePointEditControlPanel.GetNumberUpDown.Enabled = false;
						break;
					case OnePointType.IN_PERIOD1:
					case OnePointType.IN_PERIOD2:
					case OnePointType.IN_PERIOD3:
					case OnePointType.IN_PERIOD4:
						onePointEditControlPanel.GetStartYearUpDown.Enabled = true;
						onePointEditControlPanel.GetEndYearUpDown.Enabled = true;
						onePointEditControlPanel.GetNumberUpDown.Enabled = false;
						break;
					case OnePointType.IN_NUMBER4:
					case OnePointType.IN_NUMBER5:
					case OnePointType.IN_NUMBER6:
						onePointEditControlPanel.GetStartYearUpDown.Enabled = false;
						onePointEditControlPanel.GetEndYearUpDown.Enabled = false;
						onePointEditControlPanel.GetNumberUpDown.Enabled = true;
						break;
					default:
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, "Invalid one point type.");
						// An unknown type returns before any data is changed.
						return;
				}

				// Updates color and data of the data before displaying.
				setOnePointEditTextDataColor(onePointEditInfo.selectedOnePointStyle);
				updateOnePointData(onePointEditInfo.selectedOnePointStyle, onePointEditInfo);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}
		#endregion

		/// <summary>
		/// Sets visibility of the buttons on the photobook control panel.
		/// Hides all buttons, then shows the change layout button and the change background color button.
		/// Overrides the method of EditPageScreenBase.
		/// </summary>
		protected internal override void InitializePhotobookControlPanelVisible()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				SetPhotobookControlPanelVisible(false);

				// Display change layout button
				_photoBookControlPanel.Visible_ChangeLayoutButton = true;

				// Display change background color button
				_photoBookControlPanel.Visible_ChangeBgcolorButton = true;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Display the Popup1521 screen as dialog.
		/// <para>Pops up edit text box for input.</para>
		/// </summary>
		/// <param name="textType">Type of text to input.</param>
		/// <param name="txtFrame">Frame which contains the text data to edit.</param>
		private void ShowPopup1521(TextType textType, Frame txtFrame)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				ControllerContainer controller = ControllerContainer.Instance();

				if (txtFrame == null) // throw exception if frame is null
				{
					String message = textType + " frame not found in front page.";
					throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_NOT_FOUND, message);
				}

				// The title warning is shown only while the title is empty and the shared flag is
				// still set. ShowPopupI047 clears that flag, so the warning appears at most once
				// per session state.
				if (textType == TextType.TITLE 
					&& string.IsNullOrEmpty(txtFrame.TextData.EditData.Text) 
					&& ServiceData.GetInstance().CommonData.ScreenData.IsShowTitleTextWarning)
				{
					ShowPopupI047();
				}

				TextData dtFrameText = txtFrame.TextData;
				EditTextData editTextdt = dtFrameText.EditData;
				// A null text is normalised to empty, so an unchanged empty input is not treated
				// as an edit.
				string prevTitleText = string.IsNullOrEmpty(editTextdt.Text) ? string.Empty : editTextdt.Text;

				using (Popup popup1521 = new Popup(ScreenIDConstants.SCREEN_ID_1521))
				{
					Popup1521 screen = popup1521.CurrentScreen as Popup1521;
					Popup1521.InputMode inputMode;
					switch (textType)
					{
						case TextType.TITLE:
							inputMode = Popup1521.InputMode.Title;
							break;
						case TextType.SUB_TITLE:
							inputMode = Popup1521.InputMode.SubTitle;
							break;
						// Spine text is never typed in directly. It follows the title, as set
						// below.
						case TextType.SPINE:
							// Do not display popup1521 for spine text data updating.
							return;
						default:
							return;
					}
					
					screen.InPutString = prevTitleText;
					// The input length is capped by the frame's MaxCount.
					screen.MaxInputTextLength = dtFrameText.MaxCount;
					screen.Input = inputMode;
					if (popup1521.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
					{
						string inputStr = screen.InPutString;
						// Text and font-size updates run only when the text actually changed. The
						// page refresh below runs on every OK.
						if (!string.Equals(prevTitleText, inputStr)) // update text if input text is changed
						{
							editTextdt.Text = inputStr;
							controller.TextController.SetAppropriateFontSize(dtFrameText);

							if (textType == TextType.TITLE)
							{
								// The spine always mirrors the title text, and its size is
								// re-fitted to the new text.
								SpineFrame.TextData.EditData.Text = inputStr;
								controller.TextController.SetAppropriateFontSize(SpineFrame.TextData);
							}

							// Update the equivalent text frame on the front cover page.
							var page = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.GetTitlePage();
							// The same text type on the title page and the colophon page is kept
							// in step with the cover. Find returns null if that page has no such
							// frame.
							var titlePageFrame = page.FrameList.Find(frame => frame.Type == FrameType.TEXT && frame.TextData.Type == textType);
							titlePageFrame.TextData.EditData.Text = inputStr;
							controller.TextController.SetAppropriateFontSize(titlePageFrame.TextData);
							page.RequiredCompose();

							// Update the equivalent text frame on the back cover page.
							var page2 = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.GetColophonPage();
							var colophonFrame = page2.FrameList.Find(frame => frame.Type == FrameType.TEXT && frame.TextData.Type == textType);
							colophonFrame.TextData.EditData.Text = inputStr;
							controller.TextController.SetAppropriateFontSize(colophonFrame.TextData);
							page2.RequiredCompose();
						}
						// Refresh page regardless of updated or not.
						_photoBookViewer.RefreshPage();
					}
				}
			}
			catch (ServiceAppException e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e.ToString());
				throw;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Displays the PopupI047 screen as dialog.
		/// <para>Pops up notice for bad blank of letters in a title text box.</para>
		/// </summary>
		private void ShowPopupI047()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				using (Popup popup001 = new Popup(ScreenIDConstants.SCREEN_ID_POPUP_I001))
				{
					PopupI001 screen = popup001.CurrentScreen as PopupI001;
					screen.Information = PopupI001.InformationType.Info047;
					screen.Button = PopupI001.ButtonType.Ok;
					popup001.ShowDialog(this.ParentForm);
					ServiceData.GetInstance().CommonData.ScreenData.IsShowTitleTextWarning = false;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		#region Edit methods

		/// <summary>
		/// Update relative data to depends on what you select frame is. (title, subtitle, spine, one-point or empty)
		/// </summary>
		/// <param name="coverEditType">Cover edit type of edit target frame by "title, subtitle, spine, one point or none".</param>
		/// <param name="currentSelectedFrame">Current selected frame on edit screen.</param>
		private void updatePageRelativeData(COVER_EDIT_TYPE coverEditType, Frame currentSelectedFrame)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				switch (coverEditType)
				{
					case COVER_EDIT_TYPE.NONE:
						ShowEditControlPanel(coverEditType);
						InitializeEditControlPanel();
						textEditControlPanel.DisplayRefresh();
						break;
					case COVER_EDIT_TYPE.TITLE:
					case COVER_EDIT_TYPE.SUB_TITLE:
					case COVER_EDIT_TYPE.SPINE:
						setTextEditControlPanel(coverEditType, currentSelectedFrame);
						ShowEditControlPanel(coverEditType);
						textEditControlPanel.DisplayRefresh();
						break;
					case COVER_EDIT_TYPE.ONE_POINT:
						// The badge values come from the frame's EditOnePointData.
						onePointEditControlPanel.GetStartYearUpDown.DisplayValue = OnePointData.YearFrom;
						onePointEditControlPanel.GetEndYearUpDown.DisplayValue = OnePointData.YearTo;
						onePointEditControlPanel.GetNumberUpDown.DisplayValue = OnePointData.Number;
						onePointEditControlPanel.SelectedOnePointType = OnePointData.OnePointType;
						ShowEditControlPanel(coverEditType);
						onePointEditControlPanel.DisplayRefresh();
						break;
					default:
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, "Invalid cover editing status.");
						break;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Displays edit control panel depended on what type of frame is selected; title, subtitle, spine, one point or empty.
		/// </summary>
		/// <param name="coverEditType">Cover edit type to be displayed.</param>
		private void ShowEditControlPanel(COVER_EDIT_TYPE coverEditType)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// With no selection (NONE), the text panel stays visible but is disabled, and the
				// badge panel is hidden.
				bool isShowTextEdit = (coverEditType == COVER_EDIT_TYPE.NONE || coverEditType == COVER_EDIT_TYPE.TITLE || coverEditType == COVER_EDIT_TYPE.SUB_TITLE || coverEditType == COVER_EDIT_TYPE.SPINE);
				bool isTextEditEnable = (coverEditType != COVER_EDIT_TYPE.NONE);
				bool isshowOnePointEdit = (coverEditType == COVER_EDIT_TYPE.ONE_POINT);

				// Properties are written only when they change, to avoid extra layout and
				// visibility events.
				if (textEditControlPanel.Visible != isShowTextEdit)
				{
					textEditControlPanel.Visible = isShowTextEdit;
				}

				if (textEditControlPanel.Enabled != isTextEditEnable)
				{
					textEditControlPanel.Enabled = isTextEditEnable;
				}

				if (onePointEditControlPanel.Visible != isshowOnePointEdit)
				{
					onePointEditControlPanel.Visible = isshowOnePointEdit;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Initializes values of every control objects on both edit control panels.
		/// </summary>
		private void InitializeEditControlPanel()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				PageDesign commonPageDesign = ControllerContainer.Instance().PhotoBookController.GetPageDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageSeeker.Instance.CurrenrtPage);
				// Single throws unless the page design has exactly one cover title font entry.
				FontDesign titlefont = commonPageDesign.FontDesignList.Single(x => x.PageType == PageType.COVER && x.TextType == TextType.TITLE);

				// Color related initialization.
				textEditControlPanel.DefaultColor = titlefont.TextColor;
				// The config maps each color to a string table ID stored as text. The indexer
				// throws if the color has no entry.
				textEditControlPanel.DefaultColorText = StringTable.GetInstance().GetString(int.Parse(ServiceData.GetInstance().Config.FontColorEdit[titlefont.TextColor]));
				List<SelectItem> cList = new List<SelectItem>();
				foreach (System.Drawing.Color key in ServiceData.GetInstance().Config.FontColorEdit.Keys)
				{
					SelectItem item = new SelectItem();
					item.ItemColor = key;
					item.ItemName = StringTable.GetInstance().GetString(int.Parse(ServiceData.GetInstance().Config.FontColorEdit[key]));
					cList.Add(item);
				}
				textEditControlPanel.SelectColorItemList = cList;

				// Font related initialization.
				textEditControlPanel.DefaultFontValue = ServiceData.GetInstance().Config.GetDisplayFontName(titlefont.FontName);
				List<SelectItem> fList = new List<SelectItem>();
				foreach (string key in ServiceData.GetInstance().Config.FontNameEditFont)
				{
					SelectItem item = new SelectItem();
					item.ItemName = ServiceData.GetInstance().Config.GetDisplayFontName(key);
					item.FontFamilyName = key;
					fList.Add(item);
				}
				textEditControlPanel.FontList = fList;

				// Font size related initialization.
				textEditControlPanel.SizeMaxValue = 0;
				textEditControlPanel.SizeMinValue = 0;
				textEditControlPanel.SizeCurrentValue = 0;

				// Style related initialization.
				textEditControlPanel.TextStyleType = STYLE_TYPE.HORIZONTAL;

				YAConfig config = ServiceData.GetInstance().Config;

				// Setups UpdDown of year.
				onePointEditControlPanel.GetStartYearUpDown.MaxValue = config.AvailabilityPeriodMaxDate.Value.Year;
				onePointEditControlPanel.GetStartYearUpDown.MinValue = config.AvailabilityPeriodMinDate.Value.Year;
				onePointEditControlPanel.GetEndYearUpDown.MaxValue = config.AvailabilityPeriodMaxDate.Value.Year;
				onePointEditControlPanel.GetEndYearUpDown.MinValue = config.AvailabilityPeriodMinDate.Value.Year;
				var configCategory = ServiceData.GetInstance().CommonData.SelectedConfigCategory;

				// Setups UpdDown of number.
				onePointEditControlPanel.GetNumberUpDown.MaxValue = configCategory.MaxVolume;
				onePointEditControlPanel.GetNumberUpDown.MinValue = configCategory.MinVolume;

				// Removes all events and add event handlers.
				textEditControlPanel.SelectedColorChanged -= UpdateSelectedColor;
				textEditControlPanel.SelectedColorChanged += UpdateSelectedColor;
				textEditControlPanel.SelectedFontChanged -= UpdateSelectedFont;
				textEditControlPanel.SelectedFontChanged += UpdateSelectedFont;
				textEditControlPanel.FontBoldChange -= btnBold_CheckedChanged;
				textEditControlPanel.FontBoldChange += btnBold_CheckedChanged;
				textEditControlPanel.FontItalicChange -= btnItalic_CheckedChanged;
				textEditControlPanel.FontItalicChange += btnItalic_CheckedChanged;
				textEditControlPanel.OnSizeValueChange -= ChangeFontSize;
				textEditControlPanel.OnSizeValueChange += ChangeFontSize;

				textEditControlPanel.FontStyleChange -= ChangeAlignment;
				textEditControlPanel.FontStyleChange += ChangeAlignment;
				textEditControlPanel.FontVerticalStyleChange -= ChangeVerticalStyle;
				textEditControlPanel.FontVerticalStyleChange += ChangeVerticalStyle;

				// Setups event and radio buttons.
				onePointEditControlPanel.changeOnePointData -= ChangeOnePointData;
				onePointEditControlPanel.changeOnePointData += ChangeOnePointData;
				onePointEditControlPanel.clearCheckedStatusAll();

				// Because this screen supports both process in cover creation and cover editing, 
				// one point type might be undefined if one point type is not defined when cover was created.
				OnePointType onePointType = (OnePointData == null || OnePointData.OnePointType == OnePointType.UNDEFINED) 
					? ServiceApp.Common.Data.OnePointType.IN_PERIOD1 
					: OnePointData.OnePointType;

				// Initial setting of color of one point edit text data.
				setOnePointEditTextDataColor(onePointType);

				// When one point number is stored in edit data, values are retrieved from there.
				if (OnePointData != null && OnePointData.OnePointType != ServiceApp.Common.Data.OnePointType.UNDEFINED)
				{
					onePointEditControlPanel.GetStartYearUpDown.DisplayValue = OnePointData.YearFrom;
					onePointEditControlPanel.GetEndYearUpDown.DisplayValue = OnePointData.YearTo;
					onePointEditControlPanel.GetNumberUpDown.DisplayValue = OnePointData.Number;
				}

				// Setup one point type radio buttons.
				onePointEditControlPanel.SelectedOnePointType = onePointType;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Initializes values of controls on text edit control panel.
		/// </summary>
		/// <param name="coverEditType">Cover edit type of the selected frame.</param>
		/// <param name="currentSelectedFrame">Current selected frame on the page.</param>
		private void setTextEditControlPanel(COVER_EDIT_TYPE coverEditType, Frame currentSelectedFrame)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// Only title, subtitle and spine reach this method. The one point badge has its
				// own panel.
				bool isTitleOrSubtitle = (coverEditType == COVER_EDIT_TYPE.TITLE || coverEditType == COVER_EDIT_TYPE.SUB_TITLE);
				bool isSpine = (coverEditType == COVER_EDIT_TYPE.SPINE);

				textEditControlPanel.FontEnable = true;
				textEditControlPanel.BoldEnable = true;
				textEditControlPanel.ItalicEnable = true;
				textEditControlPanel.ColorEnable = true;

				string fontName = currentSelectedFrame.TextData.EditData.FontName;
				textEditControlPanel.DefaultFontValue = ServiceData.GetInstance().Config.GetDisplayFontName(fontName);

				FontStyle fontStyle = currentSelectedFrame.TextData.EditData.FontStyle;
				if ((fontStyle & FontStyle.Bold) != 0)
				{
					textEditControlPanel.BoldChecked = true;
				}
				else
				{
					textEditControlPanel.BoldChecked = false;
				}
				if ((fontStyle & FontStyle.Italic) != 0)
				{
					textEditControlPanel.ItalicChecked = true;
				}
				else
				{
					textEditControlPanel.ItalicChecked = false;
				}

				Color color = currentSelectedFrame.TextData.EditData.Color;
				textEditControlPanel.DefaultColor = color;
				// The indexer throws if the frame's color is not in the configured edit color
				// list.
				textEditControlPanel.DefaultColorText = StringTable.GetInstance().GetString(int.Parse(ServiceData.GetInstance().Config.FontColorEdit[color]));

				textEditControlPanel.SizeMaxValue = currentSelectedFrame.TextData.FontLimitLargeSize;
				textEditControlPanel.SizeMinValue = currentSelectedFrame.TextData.FontLimitSmallSize;
				textEditControlPanel.SizeCurrentValue = currentSelectedFrame.TextData.EditData.FontSize;

				// Size and size buttons are available only for title and subtitle. The spine size
				// is left to automatic fitting.
				if (isTitleOrSubtitle)
				{
					textEditControlPanel.SizeEnable = true;
					UpdateButtonEnable();
				}
				else if (isSpine)
				{
					textEditControlPanel.SizeEnable = false;
				}

				if (isTitleOrSubtitle)
				{
					textEditControlPanel.TextStyleType = STYLE_TYPE.HORIZONTAL;
					textEditControlPanel.SetStyleRadioButton(currentSelectedFrame.TextData.EditData.Format.Alignment);
				}
				else if (isSpine)
				{
					textEditControlPanel.TextStyleType = STYLE_TYPE.VERTICAL;
					textEditControlPanel.SetVerticalStyleRadioButton(currentSelectedFrame.TextData.EditData.Format.FormatFlags);
				}

				// Moving text is disabled on every cover frame.
				textEditControlPanel.MoveDirectionAllDisable();
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Performs overflow check for all edit text data of this screen (title, subtitle and spine).
		/// <para>In case of overflow, displays warning popup and returns false.</para>
		/// </summary>
		/// <returns>True if all texts are in the frames.</returns>
		public bool ValidateTextFrame()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				bool overTitle = false;
				bool overSubTitle = false;
				bool overSpine = false;
				Frame firstOverFrame = null;
				var commonDt = ControllerContainer.Instance();

				// The Graphics object from this window is used only to measure text, and it is
				// disposed after the loop.
				using (Graphics g = Graphics.FromHwnd(this.Handle))
				{
					foreach (Frame frame in PageSeeker.Instance.CurrenrtPage.FrameList)
					{
						if (frame.Type == FrameType.TEXT)
						{
							TextData textData = frame.TextData;
							if (textData != null
								&& (textData.Type == TextType.TITLE || textData.Type == TextType.SUB_TITLE || textData.Type == TextType.SPINE))
							{
								EditTextData editTextData = textData.EditData;
								// Frames with null edit data are not measured and count as
								// fitting.
								if (editTextData != null && !commonDt.TextController.IsContaintsText(frame, g))
								{
									if (textData.Type == TextType.TITLE)
									{
										overTitle = true;
									}
									else if (textData.Type == TextType.SUB_TITLE)
									{
										overSubTitle = true;
									}
									else if (textData.Type == TextType.SPINE)
									{
										overSpine = true;
									}
									// Keep the first overflowing frame in FrameList order, so the
									// preview jumps to that frame after the warning.
									if (firstOverFrame == null)
									{
										firstOverFrame = frame;
									}
								}
							}
						}
					}
				}

				// When nothing overflows, font settings are pushed to the front and back cover
				// pages as a side effect. Callers that pass validation therefore also synchronise
				// those pages.
				if (!overTitle && !overSubTitle && !overSpine)
				{
					ApplyFontSettingsToOtherPages();
					return true;
				}

				using (Popup popup = new Popup(ScreenIDConstants.SCREEN_ID_POPUP_I001))
				{
					PopupI001 screen = popup.CurrentScreen as PopupI001;
					screen.Button = PopupI001.ButtonType.Ok;
					// One message exists for each combination of overflowing frames. The checks go
					// from three, to pairs, to single frames, so the most specific combination
					// wins.
					if (overTitle && overSubTitle && overSpine)
					{
						screen.Information = PopupI001.InformationType.Info011;
					}
					else if (overTitle && overSubTitle)
					{
						screen.Information = PopupI001.InformationType.Info012;
					}
					else if (overTitle && overSpine)
					{
						screen.Information = PopupI001.InformationType.Info013;
					}
					else if (overSubTitle && overSpine)
					{
						screen.Information = PopupI001.InformationType.Info014;
					}
					else if (overTitle)
					{
						screen.Information = PopupI001.InformationType.Info015;
					}
					else if (overSubTitle)
					{
						screen.Information = PopupI001.InformationType.Info016;
					}
					else if (overSpine)
					{
						screen.Information = PopupI001.InformationType.Info017;
					}
					popup.ShowDialog(this.ParentForm);

					// Move to the first frame in the preview.
					if (firstOverFrame != null)
					{
						_photoBookViewer.RefreshPage(firstOverFrame);
					}
					return false;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Updates text of one point edi data and displays result on the preview.
		/// </summary>
		/// <param name="onePointType">Selected type of one point text.</param>
		/// <param name="onePointEditInfo">OnePointEditInfo object which contains information of selected one point type, text of start year, ens year and number.</param>
		private void updateOnePointData(OnePointType onePointType, OnePointEditInfo onePointEditInfo)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				// When one point edit data is null, creates new edit one point data of the edit text data and sets display direction vertical.
				if (OnePointData == null)
				{
					// Edit data for the badge is created on first use, wrapping the frame's
					// existing edit text data. The badge is always shown vertical from then on.
					OnePointData = new EditOnePointData(OnePointEditTextData);
					OnePointFrame.TextData.Direction = TextDirectionVertical;
				}
				
				// The edit data is filled in before the design frame is checked, so the values are
				// already stored if the exception below is thrown.
				OnePointData.OnePointType = onePointType;
				OnePointData.YearFrom = onePointEditInfo.Start_Year;
				OnePointData.YearTo = onePointEditInfo.End_Year;
				OnePointData.Number = onePointEditInfo.Number;

				if (OnePointDesignFrame == null)
				{
					throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, "OnePointDesignFrame is null.");
				}

				ControllerContainer.Instance().PhotoBookController.ModifyOnePointTextDataByOnePointType(OnePointFrame, onePointType);

				// EMPTY clears the text and every image path of the design frame. The loaded image
				// is disposed only if one exists.
				if (onePointType == OnePointType.EMPTY)
				{
					OnePointData.Text = string.Empty;

					OnePointDesignFrame.DesignPartsData.FilePath = null;
					OnePointDesignFrame.DesignPartsData.FilePath4Print = null;
					OnePointDesignFrame.UnmodifiablePreviewImageFilePath = null;
					OnePointDesignFrame.UnmodifiableImageFilePath = null;

					if (OnePointDesignFrame.DesignPartsData != null && OnePointDesignFrame.DesignPartsData.ImageData != null)
					{
						OnePointDesignFrame.DesignPartsData.Dispose();
					}
					_photoBookViewer.Invalidate(true);
					return;
				}

				OnePointData.Text = OnePointData.OnePointText;

				// Performs text appropriate size.
				ControllerContainer.Instance().TextController.SetAppropriateFontSize(OnePointFrame.TextData);

				// This range check depends on IN_NUMBER4 to IN_NUMBER6 being consecutive enum
				// values.
				if (onePointType >= ServiceApp.Common.Data.OnePointType.IN_NUMBER4 && onePointType <= ServiceApp.Common.Data.OnePointType.IN_NUMBER6)
				{
					Design pageDesign = ServiceData.GetInstance().CommonData.PhotoBook.Design;
					List<KeyValuePair<string, string>> iconStyleList = pageDesign.OnePointDesignList.Find(design => design.Type == OnePointDesignType.NUMBER).IconStyleList;
					// The icon is looked up by the enum name of NumberType as the key. If no key
					// matches, Find returns a default pair with a null Value.
					Predicate<KeyValuePair<string, string>> predicate = icon => icon.Key == Enum.GetName(typeof(NumberType), OnePointData.NumberType);
					string imageFileName = iconStyleList.Find(predicate).Value;
					// The icon file name is resolved relative to the design file's location, under
					// its OnePointDesign folder. The same local path is used for preview and for
					// print.
					Uri path = new Uri(new Uri(ServiceData.GetInstance().CommonData.PhotoBook.Design.FilePath), ".\\OnePointDesign\\" + imageFileName);
					OnePointDesignFrame.DesignPartsData.FilePath = path.LocalPath;
					OnePointDesignFrame.DesignPartsData.FilePath4Print = path.LocalPath;
					OnePointDesignFrame.UnmodifiablePreviewImageFilePath = path.LocalPath;
					OnePointDesignFrame.UnmodifiableImageFilePath = path.LocalPath;
					
					ControllerContainer.Instance().DesignPartsController.LoadDesignPartsImage(OnePointDesignFrame.DesignPartsData);
				}
				else
				{
					OnePointDesignFrame.DesignPartsData.FilePath = null;
					OnePointDesignFrame.DesignPartsData.FilePath4Print = null;
					OnePointDesignFrame.UnmodifiablePreviewImageFilePath = null;
					OnePointDesignFrame.UnmodifiableImageFilePath = null;
					if (OnePointDesignFrame.DesignPartsData != null && OnePointDesignFrame.DesignPartsData.ImageData != null)
					{
						OnePointDesignFrame.DesignPartsData.Dispose();
					}
				}
				_photoBookViewer.Invalidate(true);
			}
			catch (ServiceAppException e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e.Message);
				throw;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
		/// Exchanges text orientation of spine text data between horizontal and vertical.
		/// </summary>
		/// <param name="textData">Text data to change text orientation.</param>
		/// <param name="textDirection">Text orientation to be changed.</param>
		private void exchangeAlignmentFormat(TextData textData, int textDirection)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				switch (textDirection)
				{
					// The flag is changed only when needed, so repeated calls keep the format the
					// same.
					case TextDirectionVertical:
						// Sets vertical text orientation if horizontal orientation setting.
						if ((textData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) == 0)
						{
							textData.EditData.Format.FormatFlags |= StringFormatFlags.DirectionVertical;
						}
						break;
					// Direction 0 carries no explicit orientation and is handled as horizontal.
					case TextDirectionDefault:
					case TextDirectionHorizontal:
						// Sets horizontal text orientation if vertical orientation setting.
						if ((textData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) != 0)
						{
							textData.EditData.Format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
						}
						break;
					// An unknown direction returns before Direction is written, so the text data
					// is left unchanged.
					default:
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, "Invalid TextDirection type for exchanging alignment format.");
						return;
				}
				// Direction is stored only after the format flags agree with it.
				textData.Direction = textDirection;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		/// <summary>
        /// Updates enabling status of font size changing(up and/or down) buttons.
		/// </summary>
		private void UpdateButtonEnable()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				if (_photoBookViewer == null) { return; }
				Frame currentSelectedFrame = _photoBookViewer.CurrentSelectedFrame;
				if (currentSelectedFrame == null || currentSelectedFrame.Type != FrameType.TEXT)
				{
					textEditControlPanel.UpButtonEnable = false;
					textEditControlPanel.DownButtonEnable = false;
					return;
				}

				// Necessary resource for checking text overflow.
				TextController textController = ControllerContainer.Instance().TextController;

				bool up = true;
				bool down = true;
				double prevFontSize = currentSelectedFrame.TextData.EditData.FontSize;
				double getFontSize;

				// Probe whether one step up is possible: ChangeFontSize runs in check mode, and
				// the enlarged size is then written to the edit data so IsContaintsText can
				// measure whether the text still fits. Up is enabled only if both checks pass.
				up = textController.ChangeFontSize(currentSelectedFrame.TextData, 1, null, true, out getFontSize);
				if (up)
				{
					currentSelectedFrame.TextData.EditData.FontSize = getFontSize;
					using (Graphics g = Graphics.FromHwnd(this.Handle))
					{
						up = textController.IsContaintsText(currentSelectedFrame, g);
					}
				}
				// Restore the real size before the down probe, so the down step is measured from
				// the user's size and not from the enlarged one.
				currentSelectedFrame.TextData.EditData.FontSize = prevFontSize;
				down = textController.ChangeFontSize(currentSelectedFrame.TextData, -1, null, true, out getFontSize);
				// Restore again so this method never leaves a probed size behind. Down is enabled
				// only from ChangeFontSize; no fit check is needed because smaller text takes less
				// room.
				currentSelectedFrame.TextData.EditData.FontSize = prevFontSize;

				textEditControlPanel.UpButtonEnable = up;
				textEditControlPanel.DownButtonEnable = down;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}
		
		/// <summary>
		/// Initial setting of color of one point edit text data.
		/// </summary>
		/// <param name="onePointType">Selected one point type to display text.</param>
		private void setOnePointEditTextDataColor(OnePointType onePointType)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);
			try
			{
				// Colors are chosen by enum range. EMPTY and UNDEFINED fall in neither range and
				// leave the color as it is.
				if (onePointType >= ServiceApp.Common.Data.OnePointType.IN_NUMBER4 && onePointType <= ServiceApp.Common.Data.OnePointType.IN_NUMBER6)
				{
					switch (onePointType)
					{
						case ServiceApp.Common.Data.OnePointType.IN_NUMBER4: // fall through
						case ServiceApp.Common.Data.OnePointType.IN_NUMBER6:
							OnePointEditTextData.Color = PageScreen0701Setting.Default.color_OnePointNumberDotPot; break;
						case ServiceApp.Common.Data.OnePointType.IN_NUMBER5:
							OnePointEditTextData.Color = PageScreen0701Setting.Default.color_OnePointNumberBear; break;
					}
				}
				// IN_PERIOD1 〜 4
				else if (onePointType >= ServiceApp.Common.Data.OnePointType.IN_PERIOD1 && onePointType <= ServiceApp.Common.Data.OnePointType.IN_PERIOD4)
				{
					OnePointEditTextData.Color = PageScreen0701Setting.Default.color_OnePointPeriod;
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}
		#endregion

		#region Other dependence methods

		/// <summary>
		/// Refreshes preview and applies changes on edit data to the other pages.
		/// </summary>
		public override void TempSave()
		{
			// The current cover is recomposed and the other pages are synchronised before the base
			// save, so the saved state includes both.
			PageSeeker.Instance.CurrenrtPage.RequiredCompose();
			ApplyFontSettingsToOtherPages();
			// Must not display Loading page for cover edit page.
			base.TempSave();
		}

		/// <summary>
		/// Applies font settings to other pages.
		/// </summary>
		private void ApplyFontSettingsToOtherPages()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_START);

			try
			{
				Page coverPage = PageSeeker.Instance.CurrenrtPage;

				// Text data of the title and the subtitle on the preview must have the same attributes as frames of the front cover page and the back cover page.
				List<PageType> pageTypeList = new List<PageType>() { PageType.COVER_FRONT, PageType.COVER_BACK };
				foreach (PageType pageType in pageTypeList)
				{
					// Single throws unless the photobook has exactly one page of this type. The
					// exception is wrapped and rethrown below as a ServiceAppException.
					var opponentPage = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Single(x => x.Type == pageType);
					var textTypeList = new List<TextType>() { TextType.TITLE, TextType.SUB_TITLE };
					foreach (var type in textTypeList)
					{
						// Single also requires exactly one title and one subtitle text frame on
						// both the cover and the target page.
						var frame = coverPage.FrameList.Single(x => x.Type == FrameType.TEXT && x.TextData.Type == type);
						var opFrame = opponentPage.FrameList.Single(x => x.Type == FrameType.TEXT && x.TextData.Type == type);

						// The front cover page takes the font size of both title and subtitle. The
						// back cover page takes only the title size, so its subtitle keeps its own
						// size. The font name is copied in every case.
						if (pageType == PageType.COVER_FRONT || type == TextType.TITLE)
						{
							opFrame.TextData.EditData.FontSize = frame.TextData.EditData.FontSize;
						}

						opFrame.TextData.EditData.FontName = frame.TextData.EditData.FontName;
					}
					// Mark the target page for recomposition so its preview shows the copied
					// settings.
					opponentPage.RequiredCompose();
				}
			}
			catch (ServiceAppException e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e.Message);
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e.ToString());
				throw new ServiceAppException(e.ErrorLevel, e.ErrorCode, "Failed to apply font settings.", e);
			}
			catch (Exception e)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e.Message);
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_WARN, e.ToString());
				throw new ServiceAppException(Errorlevel.UNKNWN, ErrorCode.ERR_CODE_OTHER, "Failed to font settings.", e);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.LOG_LEVEL_INFO, NorsaVex.Interfaces.LogMessage.METHOD_END);
			}
		}

		#endregion
	}
}
#pragma warning restore 612
