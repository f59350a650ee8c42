/*
 * Shows a book preview as a page-turning Flash animation inside a WinForms control, with previous,
 * next and auto-flip buttons. The host sets the properties first (Log before Mode, because the
 * Mode setter writes to the log). It then calls Initialize, which checks the page list and
 * completes it with cover and back-side entries. Initialize also writes the XML settings file the
 * SWF reads and starts a background wait for the first page images. Start then loads the SWF and a
 * timer. From then on, Flash callbacks update the shared flags _isFlipping, _ready, _spineShown
 * and _isError, and the flip methods use those flags to send pageForward or pageBack and track
 * _currentPage against the spool files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Flash.External;
using NorsaVex.Interfaces;
using AlroBex.Utility;
using LogLevel = NorsaVex.Interfaces.LogLevel;
using YAPreviewControlSettings = YAPreviewControl.YAPreviewControlSettings;

namespace NorsaVex.Control
{
  /// <summary>
  /// Owns one Flash ActiveX host and one ExternalInterfaceProxy at a time; ReloadFlashObject
  /// replaces both.
  /// </summary>
  public class YAPreviewControl : UserControl, IDisposable
  {
    /// <summary>
    /// Type names written into each PageData for the SWF; GetPageTypeString maps Title and Colophon
    /// pages to the Middle name.
    /// </summary>
    private const string PAGETYPE_COVER = "Cover";
    private const string PAGETYPE_MIDDLE = "Middle";
    private const string PAGETYPE_BACKCOVER = "BackCover";
    private const string PAGETYPE_SPINE = "Spine";
    private const string PAGETYPE_TITLE = "Title";
    private const string PAGETYPE_COLOPHON = "Colophon";
    private const string PAGESIZE_DEFAULT = "default";
    /// <summary>
    /// Names matching the SWF's callback and command vocabulary; the dispatch code compares against
    /// string literals with these values.
    /// </summary>
    private const string FLASH_STATE_TURNSTART = "turn_start";
    private const string FLASH_STATE_TURNCOMPLETE = "turn_complete";
    private const string FLASH_PARAM_PAGEBACK = "pageBack";
    private const string FLASH_PARAM_PAGEFORWARD = "pageForward";
    private const string FLASH_PARAM_PAGEDATAJUMPTO = "pageDataJumpTo";
    private const string FLASH_FUNC_BUTTONENABLEBYPAGETURN = "buttonEnableByPageTurn";
    private const string FLASH_FUNC_NOTIFYCURRENTPAGEINFO = "notifyCurrentPageInfo";
    private const string FLASH_FUNC_PAGETURNSTART = "pageTurnStart";
    private const string FLASH_FUNC_PAGETURNCOMPLETE = "pageTurnComplete";
    private const string FLASH_FUNC_PAGEMOVEENABLE = "pageMoveEnable";
    private const string FLASH_FUNC_PAGEMOVEDISABLE = "pageMoveDisable";
    private const string FLASH_FUNC_ERRORNOTIFICATION = "errorNotification";
    private const string FLASH_FUNC_SPINESHOWN = "spineShown";
    private const string FLASH_FUNC_SPINEHIDDEN = "spineHidden";
    private const string FLASH_ARG_FORWORD = "forward";
    private const string FLASH_ARG_BACK = "back";
    /// <summary>
    /// Error codes the SWF can send as the first argument of errorNotification; this control only
    /// logs whatever code arrives.
    /// </summary>
    private const string FLASH_ERROR_XML_NOT_FOUND = "XML_Not_Found";
    private const string FLASH_ERROR_XML_LOAD = "XML_Load_Error";
    private const string FLASH_ERROR_PAGEDATA_INDEX = "PageData_Index_Error";
    private const string FLASH_ERROR_COVERPAGE_COUNT = "CoverPage_Count_Error";
    private const string FLASH_ERROR_BACKCOVERPAGE_COUNT = "BackCoverPage_Count_Error";
    private const string FLASH_ERROR_COVERPAGE_INDEX = "CoverPage_Index_Error";
    private const string FLASH_ERROR_BACKCOVERPAGE_INDEX = "BackCoverPage_Index_Error";
    private const string FLASH_ERROR_STARTPAGEENDPAGE_VALUE = "StartPage_EndPage_Value_Error";
    private const string FLASH_ERROR_DEFAULTOPENEDPAGEDATAINDEX_VALUE = "DefaultOpenedPageDataIndex_Value_Error";
    private const string FLASH_ERROR_BOOKUNIT_IS_NULL = "BookUnit_Is_Null";
    /// <summary>
    /// Material codes where 0 turns on HardCover or HardPage in the settings file; the default of 1
    /// leaves both off.
    /// </summary>
    private int _coverMaterial = 1;
    private int _pageMaterial = 1;
    private IContainer components;
    private ImageButton _prevButton;
    private ImageButton _nextButton;
    private ImageButton _autoFlipButton;
    private Panel panel1;
    private PictureBox _prevButtonText;
    private PictureBox _nextButtonText;
    private SplitContainer _splitContainer;
    private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
    private Timer _timer;
    /// <summary>
    /// Folder of button images and sound, stored as a full path by its setter and joined with the
    /// resource names from settings.
    /// </summary>
    private string _resourcePath;
    /// <summary>
    /// Ordered page list whose indices become the PageData indices sent to the SWF; Initialize
    /// inserts covers and back sides into it.
    /// </summary>
    private List<PageInfo> _pageFileList;
    private PreviewMode _mode;
    private ILogWriterCS _log;
    /// <summary>
    /// Index range of flippable entries in _pageFileList: first to last Middle page in Auto mode,
    /// first FrontCover to last BackCover in Manual mode.
    /// </summary>
    private int _startPage;
    private int _endPage;
    /// <summary>
    /// Position of the book. For two-sided products it is a list index; for single-sided ones it
    /// counts page pairs, so pair n is followed by entries 2n+1 and 2n+2. The value -1 is handled
    /// as a separate case by the flip checks.
    /// </summary>
    private int _currentPage;
    private string _spoolPath;
    /// <summary>
    /// Written from Flash callbacks (pageTurnStart and pageTurnComplete) and read by the buttons
    /// and timer to avoid sending a turn while one is running.
    /// </summary>
    private volatile bool _isFlipping;
    private bool _isAutoFlipping;
    /// <summary>
    /// Set by the spineShown and spineHidden callbacks; while true, FlipNextPage sends a forward
    /// turn back to the start page.
    /// </summary>
    private volatile bool _spineShown;
    private string _settingFilePath;
    private ExternalInterfaceProxy _proxy;
    private string _coverColor;
    private bool _enableSound;
    private BindDirection _bindDirection;
    /// <summary>
    /// Images used as the reverse side of non-spread pages; they are filled field by field through
    /// the matching setters.
    /// </summary>
    private PageInfo _frontCoverBack;
    private PageInfo _middlePageBack;
    private PageInfo _backCoverBack;
    private PageInfo _spinePage;
    /// <summary>
    /// Becomes true only through the SpinePage setter. It enables the spine wait in the worker and
    /// the spine branches of the flip checks.
    /// </summary>
    private bool _hasSpine;
    private string _foregroundImage;
    /// <summary>
    /// Taken from the SpreadPage flag of the first Middle page. Spread images hold two pages side
    /// by side, so their widths are halved for the SWF and no back pages are inserted.
    /// </summary>
    private bool _isTwoSideProduct;
    /// <summary>
    /// Polled by the background worker so the host can stop its waiting loops.
    /// </summary>
    private bool _abort;
    /// <summary>
    /// Latched by an errorNotification callback; nothing in this control clears it again.
    /// </summary>
    private bool _isError;

    /// <summary>
    /// Marks the control disposed first, so Initialize and Start throw ObjectDisposedException
    /// afterwards. Managed parts are released only when disposing and when the designer container
    /// exists.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      this._disposed = true;
      if (disposing && this.components != null)
      {
        this.components.Dispose();
        this.axShockwaveFlash1.Dispose();
        this._proxy = null;
        if (this._pageFileList != null)
        {
          this._pageFileList.Clear();
          this._pageFileList = null;
        }
        if (this._timer != null)
        {
          // The timer is stopped before it is disposed so that no further Tick can call the flip
          // methods on a cleared page list.
          this._timer.Stop();
          this._timer.Dispose();
          this._timer = null;
        }
        if (this._proxy != null)
        {
          this._proxy.ExternalInterfaceCall -= new ExternalInterfaceCallEventHandler(this._proxy_ExternalInterfaceCall);
          this._proxy.Dispose();
          this._proxy = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a horizontal split whose top panel holds the Flash host and the previous
    /// and next buttons with their label images, and whose fixed bottom panel holds the auto-flip
    /// button. Positions and sizes come from the settings class, and the Flash state comes from the
    /// resources.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (YAPreviewControl));
      this._timer = new Timer(this.components);
      this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
      this.panel1 = new Panel();
      this._autoFlipButton = new ImageButton();
      this._nextButton = new ImageButton();
      this._prevButton = new ImageButton();
      this._nextButtonText = new PictureBox();
      this._prevButtonText = new PictureBox();
      this._splitContainer = new SplitContainer();
      this.axShockwaveFlash1.BeginInit();
      ((ISupportInitialize) this._nextButtonText).BeginInit();
      ((ISupportInitialize) this._prevButtonText).BeginInit();
      this.panel1.SuspendLayout();
      this._splitContainer.Panel1.SuspendLayout();
      this._splitContainer.Panel2.SuspendLayout();
      this._splitContainer.SuspendLayout();
      this.SuspendLayout();
      this._splitContainer.Dock = DockStyle.Fill;
      this._splitContainer.FixedPanel = FixedPanel.Panel2;
      this._splitContainer.IsSplitterFixed = true;
      this._splitContainer.Location = new Point(0, 0);
      this._splitContainer.Margin = new Padding(0);
      this._splitContainer.Name = "splitContainer";
      this._splitContainer.Orientation = Orientation.Horizontal;
      this._splitContainer.Size = new Size(866, 628);
      this._splitContainer.SplitterDistance = 540;
      this._splitContainer.SplitterWidth = 1;
      this._splitContainer.Panel2MinSize = 0;
      this._splitContainer.TabIndex = 0;
      this._splitContainer.Panel1.BackColor = Color.Transparent;
      this._splitContainer.Panel1.Controls.Add(this._prevButton);
      this._splitContainer.Panel1.Controls.Add(this._prevButtonText);
      this._splitContainer.Panel1.Controls.Add(this._nextButton);
      this._splitContainer.Panel1.Controls.Add(this._nextButtonText);
      this._splitContainer.Panel1.Controls.Add(this.axShockwaveFlash1);
      this._splitContainer.Panel1.Enabled = true;
      this._splitContainer.Panel2.BackColor = Color.Transparent;
      this._splitContainer.Panel2.Controls.Add(this.panel1);
      this._timer.Tick += new EventHandler(this._timer_Tick);
      this.axShockwaveFlash1.Dock = DockStyle.Fill;
      this.axShockwaveFlash1.Enabled = true;
      this.axShockwaveFlash1.Location = YAPreviewControlSettings.Default.flash_Location;
      this.axShockwaveFlash1.Margin = new Padding(0);
      this.axShockwaveFlash1.Name = "axShockwaveFlash1";
      this.axShockwaveFlash1.OcxState = (AxHost.State) componentResourceManager.GetObject("axShockwaveFlash1.OcxState");
      this.axShockwaveFlash1.Size = YAPreviewControlSettings.Default.flash_Size;
      this.axShockwaveFlash1.TabIndex = 0;
      this._autoFlipButton.Anchor = AnchorStyles.Bottom;
      this._autoFlipButton.Enabled = true;
      this._autoFlipButton.Location = YAPreviewControlSettings.Default.chk_autoFlip_Location;
      this._autoFlipButton.Margin = new Padding(0);
      this._autoFlipButton.Name = "_autoFlipButton";
      this._autoFlipButton.Size = YAPreviewControlSettings.Default.chk_autoFlip_Size;
      this._autoFlipButton.TabIndex = 2;
      this._autoFlipButton.Click += new EventHandler(this._autoFlipButton_Click);
      this._nextButton.Anchor = AnchorStyles.Right;
      this._nextButton.Location = YAPreviewControlSettings.Default.btn_Next_Location;
      this._nextButton.Margin = new Padding(0);
      this._nextButton.Name = "_nextButton";
      this._nextButton.Size = YAPreviewControlSettings.Default.btn_Next_Size;
      this._nextButton.TabIndex = 1;
      this._nextButton.UseVisualStyleBackColor = true;
      this._nextButton.Click += new EventHandler(this._nextButton_Click);
      this._prevButton.Anchor = AnchorStyles.Left;
      this._prevButton.Location = YAPreviewControlSettings.Default.btn_Prev_Location;
      this._prevButton.Margin = new Padding(0);
      this._prevButton.Name = "_prevButton";
      this._prevButton.Size = YAPreviewControlSettings.Default.btn_Prev_Size;
      this._prevButton.TabIndex = 0;
      this._prevButton.Text = "button1";
      this._prevButton.UseVisualStyleBackColor = true;
      this._prevButton.Click += new EventHandler(this._prevButton_Click);
      this._nextButtonText.Anchor = AnchorStyles.Right;
      this._nextButtonText.Location = YAPreviewControlSettings.Default.txt_Next_Location;
      this._nextButtonText.Margin = new Padding(0);
      this._nextButtonText.Name = "_nextButtonText";
      this._nextButtonText.Size = YAPreviewControlSettings.Default.txt_Next_Size;
      this._nextButtonText.TabIndex = 4;
      this._nextButtonText.TabStop = false;
      this._prevButtonText.Anchor = AnchorStyles.Left;
      this._prevButtonText.Location = YAPreviewControlSettings.Default.txt_Prev_Location;
      this._prevButtonText.Margin = new Padding(0);
      this._prevButtonText.Name = "_prevButtonText";
      this._prevButtonText.Size = YAPreviewControlSettings.Default.txt_Prev_Size;
      this._prevButtonText.TabIndex = 3;
      this._prevButtonText.TabStop = false;
      this.panel1.Anchor = AnchorStyles.None;
      this.panel1.BackColor = Color.Transparent;
      this.panel1.Controls.Add(this._autoFlipButton);
      this.panel1.Location = YAPreviewControlSettings.Default.pnl1_Location;
      this.panel1.Name = "panel1";
      this.panel1.Size = YAPreviewControlSettings.Default.pnl1_Size;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.TabIndex = 3;
      this.panel1.Visible = true;
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = Color.Transparent;
      this.Controls.Add(this._splitContainer);
      this.Cursor = Cursors.Arrow;
      this.Name = "YAPreviewControl";
      this.Size = new Size(866, 628);
      this.Load += new EventHandler(this.YAPreviewControl_Load);
      this._splitContainer.Panel1.ResumeLayout(false);
      this._splitContainer.Panel2.ResumeLayout(false);
      this._splitContainer.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.axShockwaveFlash1.EndInit();
      ((ISupportInitialize) this._nextButtonText).EndInit();
      ((ISupportInitialize) this._prevButtonText).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Buttons stay hidden until Start. Both the SWF and its settings XML are looked up under the
    /// common application data folder.
    /// </summary>
    public YAPreviewControl()
    {
      this.InitializeComponent();
      this.SetControlsVisibility(false);
      this.swfBaseDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
    }

    /// <summary>
    /// True after the SWF has reported an internal error through errorNotification.
    /// </summary>
    public bool IsError
    {
      get
      {
        return this._isError;
      }
    }

    /// <summary>
    /// Raised after the user toggles auto-flip, with the click's EventArgs.
    /// </summary>
    public event EventHandler AutoPreviewButtonCheckChanged;

    public event EventHandler FlippedToLastPage;

    /// <summary>
    /// Raised when the background wait for the first page images ends, which includes ending by
    /// abort.
    /// </summary>
    public event EventHandler RequiredImageReadied;

    /// <summary>
    /// Raised after every Flash callback, with null sender and arguments.
    /// </summary>
    public event EventHandler FlashExternalInterfaceCall;

    /// <summary>
    /// Also swaps the auto-flip button images, which are built from _resourcePath, so ResourcePath
    /// must be set first.
    /// </summary>
    public bool InitialAutoFlipping
    {
      set
      {
        this._isAutoFlipping = value;
        this.setAutoButtonImage();
      }
    }

    public string ResourcePath
    {
      set
      {
        this._resourcePath = Path.GetFullPath(value);
      }
    }

    /// <summary>
    /// Copies the entries into the control's own list, so the inserts made by Initialize never
    /// touch the caller's list. An existing list is cleared and reused, and a null value throws
    /// while it is enumerated.
    /// </summary>
    public IList<PageInfo> PageFileList
    {
      set
      {
        if (this._pageFileList != null)
        {
          this._pageFileList.Clear();
        }
        else
        {
            this._pageFileList = new List<PageInfo>();
        }
        foreach (PageInfo pageInfo in (IEnumerable<PageInfo>) value)
          this._pageFileList.Add(pageInfo);
      }
    }

    /// <summary>
    /// Copies the values into the stored back page; none of the setters for the back pages keeps
    /// the caller's object.
    /// </summary>
    public PageInfo FrontCoverBackPage
    {
      set
      {
        this._frontCoverBack.FileName = value.FileName;
        this._frontCoverBack.Type = value.Type;
        this._frontCoverBack.SpreadPage = value.SpreadPage;
        this._frontCoverBack.Width = value.Width;
        this._frontCoverBack.Height = value.Height;
      }
    }

    public PageInfo MiddleBackPage
    {
      set
      {
        this._middlePageBack.FileName = value.FileName;
        this._middlePageBack.Type = value.Type;
        this._middlePageBack.SpreadPage = value.SpreadPage;
        this._middlePageBack.Width = value.Width;
        this._middlePageBack.Height = value.Height;
      }
    }

    public PageInfo BackCoverBackPage
    {
      set
      {
        this._backCoverBack.FileName = value.FileName;
        this._backCoverBack.Type = value.Type;
        this._backCoverBack.SpreadPage = value.SpreadPage;
        this._backCoverBack.Width = value.Width;
        this._backCoverBack.Height = value.Height;
      }
    }

    /// <summary>
    /// Also sets _hasSpine. In Manual two-sided previews this makes the worker wait for the spine
    /// image, and it adds spine checks to the flip logic.
    /// </summary>
    public PageInfo SpinePage
    {
      set
      {
        this._spinePage.FileName = value.FileName;
        this._spinePage.Type = value.Type;
        this._spinePage.SpreadPage = value.SpreadPage;
        this._spinePage.Width = value.Width;
        this._spinePage.Height = value.Height;
        this._hasSpine = true;
      }
    }

    /// <summary>
    /// Stored as a full path; Initialize uses it only if the file exists.
    /// </summary>
    public string ForegroundImage
    {
      set
      {
        this._foregroundImage = Path.GetFullPath(value);
      }
    }

    public string SpoolPath
    {
      set
      {
        this._spoolPath = Path.GetFullPath(value);
      }
    }

    /// <summary>
    /// Reports false until Start has shown the buttons, even if auto-flip was already switched on.
    /// </summary>
    public bool IsAutoFlipping
    {
      get
      {
        return this._autoFlipButton.Visible && this._isAutoFlipping;
      }
    }

    /// <summary>
    /// Logs the new mode, which throws unless Log has been set first.
    /// </summary>
    public PreviewMode Mode
    {
      set
      {
        this._mode = value;
        this._log.WriteLog(LogLevel.INFO, string.Format("PreviewMode[{0}]", value));
      }
    }

    public ILogWriterCS Log
    {
      set
      {
        this._log = value;
      }
    }

    public string CoverColor
    {
      set
      {
        this._coverColor = value;
      }
    }

    public bool EnableSound
    {
      set
      {
        this._enableSound = value;
      }
    }

    public BindDirection Binding
    {
      set
      {
        this._bindDirection = value;
      }
    }

    public bool IsMultiImageLayout { get; set; }

    public int CoverMaterial
    {
      set
      {
        this._coverMaterial = value;
      }
    }

    public int PageMaterial
    {
      set
      {
        this._pageMaterial = value;
      }
    }

    /// <summary>
    /// Lets the host end the worker's waiting loops; RequiredImageReadied is still raised
    /// afterwards.
    /// </summary>
    public bool Abort
    {
      set
      {
        this._abort = value;
      }
    }

    /// <summary>
    /// Opens at the computed start page; the -1 tells the overload to use _startPage.
    /// </summary>
    public void Initialize()
    {
      if (this._disposed)
        throw new ObjectDisposedException(this.Name);
      try
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
        this.Initialize(-1);
      }
      finally
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      }
    }

    /// <summary>
    /// Checks the required properties and the page list, completes the list for the mode, fixes the
    /// start, end and current positions, and writes the settings XML. It then starts the background
    /// wait for the first images. Every failure reaches the caller as a YAPreviewControlException.
    /// </summary>
    public void Initialize(int defaultOpenedPageDataIndex)
    {
      if (this._disposed)
        throw new ObjectDisposedException(this.Name);
      try
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
        // Spool path, page list, a known mode and the resource path are all required before any
        // work starts.
        if (this._log == null || string.IsNullOrEmpty(this._spoolPath) || (this._pageFileList == null || this._mode == PreviewMode.Unknown) || string.IsNullOrEmpty(this._resourcePath))
        {
          string message = "Require properties are not set.";
          this._log.WriteLog(LogLevel.ERROR, message);
          throw new YAPreviewControlException(message, null);
        }
        else
        {
          // First throws if there is no Middle page; the general catch below wraps that exception
          // like any other.
          this._isTwoSideProduct = this._pageFileList.First<PageInfo>(p => p.Type == PageType.Middle).SpreadPage;
          this.SetResource(this._resourcePath);
          if (!this.CheckPageDataList())
          {
            string message = "invalid PageDataList";
            this._log.WriteLog(LogLevel.ERROR, message);
            throw new YAPreviewControlException(message, null);
          }
          else
          {
            // Auto mode supplies its own blank covers. For example, a two-sided list whose first
            // page is 2000x1400, with horizontal oversize 20 and vertical oversize 10, gives a
            // 1020x1420 blank image.
            if (this._mode == PreviewMode.Auto)
            {
              int width;
              int height;
              if (this._isTwoSideProduct)
              {
                width = this._pageFileList[0].Width / 2 + YAPreviewControlSettings.Default.LargeCoverHorizontalOversize;
                height = this._pageFileList[0].Height + YAPreviewControlSettings.Default.LargeCoverVerticalOversize * 2;
              }
              else
              {
                width = this._pageFileList[0].Width + YAPreviewControlSettings.Default.LargeCoverHorizontalOversize;
                height = this._pageFileList[0].Height + YAPreviewControlSettings.Default.LargeCoverVerticalOversize * 2;
              }
              // A given front cover back page fixes the blank cover size instead of the computed
              // one.
              if (this._frontCoverBack.Width != 0)
              {
                width = this._frontCoverBack.Width;
                height = this._frontCoverBack.Height;
              }
              using (Bitmap bitmap = new Bitmap(width, height))
                bitmap.Save(System.IO.Path.Combine(this._spoolPath, "dummy0.jpg"));
              // The same blank file serves as both front and back cover. These entries are added
              // before SetBackImage, so they also get back sides.
              this._pageFileList.Insert(0, new PageInfo("dummy0.jpg", PageType.FrontCover, false, width, height));
              this._pageFileList.Add(new PageInfo("dummy0.jpg", PageType.BackCover, false, width, height));
              if (!this._isTwoSideProduct)
                this.SetBackImage();
              this._startPage = this._pageFileList.FindIndex(p => p.Type == PageType.Middle);
              this._endPage = this._pageFileList.FindLastIndex(p => p.Type == PageType.Middle);
            }
            else if (this._mode == PreviewMode.Manual)
            {
              if (!this._isTwoSideProduct)
                this.SetBackImage();
              // Manual mode needs real covers, which CheckPageDataList has already required.
              this._startPage = this._pageFileList.IndexOf(this._pageFileList.First<PageInfo>(p => p.Type == PageType.FrontCover));
              this._endPage = this._pageFileList.IndexOf(this._pageFileList.Last<PageInfo>(p => p.Type == PageType.BackCover));
            }
            // A caller-supplied opening index is used as given, without a range check here.
            this._currentPage = defaultOpenedPageDataIndex >= 0 ? defaultOpenedPageDataIndex : this._startPage;
            this._prevButton.Enabled = this.CanFlipPrev();
            this._nextButton.Enabled = this.CanFlipNext();
            if (this._coverColor == null)
              this._coverColor = YAPreviewControlSettings.Default.CoverColor;
            PageflippingSetting pageflippingSetting = new PageflippingSetting();
            Settings settings = new Settings();
            pageflippingSetting.Settings = settings;
            settings.DebugMode = YAPreviewControlSettings.Default.DebugMode;
            settings.StartPage = this._startPage;
            settings.EndPage = this._endPage;
            settings.BackgroundImageFile = System.IO.Path.Combine(this._resourcePath, YAPreviewControlSettings.Default.BackgroundImageFile);
            settings.BackgroundColor = YAPreviewControlSettings.Default.BackgroundColor;
            settings.FPS = YAPreviewControlSettings.Default.FPS;
            settings.FlippingDuration = YAPreviewControlSettings.Default.FlippingDuration;
            settings.PageJumpDuration = YAPreviewControlSettings.Default.PageJumpDuration;
            settings.CoverColor = this._coverColor;
            settings.PageShadowType = YAPreviewControlSettings.Default.PageShadowType;
           settings.DefaultOpenedPageDataIndex = this._currentPage;
           settings.Bind = (int) this._bindDirection;
            // Path.Combine returns its second argument when that argument is rooted, and the
            // setter stored a full path, so the file is used from where it is.
            if (File.Exists(this._foregroundImage))
            {
                using (Bitmap foregroundImageBitmap = new Bitmap(this._foregroundImage))
                {
                    settings.ForegroundImageWidth = foregroundImageBitmap.Width;
                    settings.ForegroundImageHeight = foregroundImageBitmap.Height;
                }
                settings.ForegroundImageFile = System.IO.Path.Combine(this._spoolPath, this._foregroundImage);
            }
          settings.HardCover = this._coverMaterial == 0;
          settings.HardPage = this._pageMaterial == 0;
          // The spine goes into PageExtend at index 0 and is shown separately from the page order.
          if (this._spinePage.FileName != null)
          {
            settings.ShowSpine = 1;
            pageflippingSetting.PageExtend = new PageData[1];
            pageflippingSetting.PageExtend[0] = new PageData(0, System.IO.Path.Combine(this._spoolPath, this._spinePage.FileName), this._spinePage.SpreadPage, this.GetPageTypeString(this._spinePage.Type), this._spinePage.Width.ToString(), this._spinePage.Height.ToString());
          }
          pageflippingSetting.PageOrder = new PageData[this._pageFileList.Count];
          string pageWidth = YAPreviewControl.PAGESIZE_DEFAULT;
          string pageHeight = YAPreviewControl.PAGESIZE_DEFAULT;
          // Each page carries its own pixel size. A spread page 2000 wide is reported as "1000",
          // the width of one half.
          for (int index = 0; index < pageflippingSetting.PageOrder.Count<PageData>(); ++index)
          {
            int widthValue = this._pageFileList[index].Width;
            pageWidth = widthValue.ToString();
            int heightValue = this._pageFileList[index].Height;
            pageHeight = heightValue.ToString();
            if (this._pageFileList[index].SpreadPage)
              pageWidth = (this._pageFileList[index].Width / 2).ToString();
            pageflippingSetting.PageOrder[index] = new PageData(index, System.IO.Path.Combine(this._spoolPath, this._pageFileList.ElementAt<PageInfo>(index).FileName), this._pageFileList[index].SpreadPage, this.GetPageTypeString(this._pageFileList[index].Type), pageWidth, pageHeight);
          }
          XmlSerializer serializer = new XmlSerializer(typeof (PageflippingSetting));
          // Start loads the SWF only if this file exists, so Initialize must run before Start.
          this._settingFilePath = System.IO.Path.Combine(this.swfBaseDir, YAPreviewControlSettings.Default.swf_SettingPath);
          using (XmlTextWriter writer = new XmlTextWriter(this._settingFilePath, Encoding.GetEncoding("UTF-8")))
          {
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;
            serializer.Serialize((XmlWriter) writer, (object) pageflippingSetting);
          }
          // Waits for the first page images off the UI thread; completion raises
          // RequiredImageReadied.
          this._worker = new BackgroundWorker();
          this._worker.DoWork += new DoWorkEventHandler(this._worker_DoWork);
          this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._worker_RunWorkerCompleted);
          this._worker.RunWorkerAsync();
        }
        }
      }
      catch (YAPreviewControlException)
      {
        throw;
      }
      catch (OutOfMemoryException ex)
      {
        this._log.WriteLog(LogLevel.ERROR, string.Format("Out of memory.[{0}]", ex.Message));
        throw new YAPreviewControlException(ex.Message, ex.InnerException);
      }
      catch (Exception ex)
      {
        this._log.WriteLog(LogLevel.ERROR, string.Format("Initialization failed[{0}].", ex.Message));
        throw new YAPreviewControlException(ex.Message, ex.InnerException);
      }
      finally
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      }
    }

    /// <summary>
    /// Applies the page list rules. Manual mode needs both covers and Auto mode forbids them,
    /// because it adds blank ones. Covers must not be spreads, and at least one Middle page must
    /// exist. Middle, Title and Colophon pages must share the first Middle page's spread type, and
    /// single-sided lists need all three back pages.
    /// </summary>
    private bool CheckPageDataList()
    {
      PageInfo pageInfo1 = this._pageFileList.FirstOrDefault<PageInfo>(info => info.Type == PageType.FrontCover);
      PageInfo pageInfo2 = this._pageFileList.FirstOrDefault<PageInfo>(info => info.Type == PageType.BackCover);
      if (this._mode.Equals((object) PreviewMode.Manual))
      {
        if (string.IsNullOrEmpty(pageInfo1.FileName) || string.IsNullOrEmpty(pageInfo2.FileName))
        {
          this._log.WriteLog(LogLevel.ERROR, "Cover pageinfo not exist in case of manual mode.");
          return false;
        }
      }
      else if (this._mode.Equals((object) PreviewMode.Auto) && (!string.IsNullOrEmpty(pageInfo1.FileName) || !string.IsNullOrEmpty(pageInfo2.FileName)))
      {
        this._log.WriteLog(LogLevel.ERROR, "Cover pageinfo must not exist in case of auto mode.");
        return false;
      }
      if (pageInfo1.SpreadPage || pageInfo2.SpreadPage)
      {
        this._log.WriteLog(LogLevel.ERROR, "Cover pageinfo must not be spread type.");
        return false;
      }
      else
      {
        PageInfo pageInfo3 = this._pageFileList.FirstOrDefault<PageInfo>(info => info.Type == PageType.Middle);
        if (string.IsNullOrEmpty(pageInfo3.FileName))
        {
          this._log.WriteLog(LogLevel.ERROR, "Middle pageinfo must exist at least one.");
          return false;
        }
        else
        {
          bool spreadPage = pageInfo3.SpreadPage;
          foreach (PageInfo pageInfo4 in this._pageFileList)
          {
            if ((pageInfo4.Type == PageType.Middle || pageInfo4.Type == PageType.Title || pageInfo4.Type == PageType.Colophon) && pageInfo4.SpreadPage != spreadPage)
            {
              this._log.WriteLog(LogLevel.ERROR, "all Middle pageinfos must have the same spread type.");
              return false;
            }
          }
          if (!pageInfo3.SpreadPage)
          {
            if (string.IsNullOrEmpty(this._frontCoverBack.FileName) || string.IsNullOrEmpty(this._middlePageBack.FileName) || string.IsNullOrEmpty(this._backCoverBack.FileName))
            {
              this._log.WriteLog(LogLevel.ERROR, "back page data is empty.");
              return false;
            }
          }
          return true;
        }
      }
    }

    /// <summary>
    /// Title and Colophon pages are sent as Middle; any type not listed returns null.
    /// </summary>
    private string GetPageTypeString(PageType type)
    {
      string empty = null;
      switch (type)
      {
        case PageType.FrontCover:
          empty = YAPreviewControl.PAGETYPE_COVER;
          break;
        case PageType.Middle:
          empty = YAPreviewControl.PAGETYPE_MIDDLE;
          break;
        case PageType.BackCover:
          empty = YAPreviewControl.PAGETYPE_BACKCOVER;
          break;
        case PageType.Spine:
          empty = YAPreviewControl.PAGETYPE_SPINE;
          break;
        case PageType.Title:
          empty = YAPreviewControl.PAGETYPE_MIDDLE;
          break;
        case PageType.Colophon:
          empty = YAPreviewControl.PAGETYPE_MIDDLE;
          break;
      }
      return empty;
    }

    /// <summary>
    /// Makes a single-sided list alternate front and back. For example, [Cover, M1, M2, BackCover]
    /// becomes [Cover, CoverBack, M1, MiddleBack, M2, MiddleBack, BackCoverBack, BackCover]. The
    /// ++index skips each inserted entry so that it is not given a back of its own.
    /// </summary>
    private void SetBackImage()
    {
      for (int index = 0; index < this._pageFileList.Count; ++index)
      {
        if (!this._pageFileList[index].SpreadPage)
        {
          switch (this._pageFileList[index].Type)
          {
            case PageType.FrontCover:
              // No back is inserted after the front cover when the next page is a spread.
              if (!this._pageFileList[index + 1].SpreadPage)
              {
                this._pageFileList.Insert(index + 1, new PageInfo(this._frontCoverBack.FileName, PageType.Middle, this._frontCoverBack.SpreadPage, this._frontCoverBack.Width, this._frontCoverBack.Height));
                ++index;
                break;
              }
              else
                break;
            case PageType.Title:
            case PageType.Middle:
            case PageType.Colophon:
              // Inserted middle backs keep _middlePageBack's own Type, while cover backs are typed
              // Middle.
              this._pageFileList.Insert(index + 1, new PageInfo(this._middlePageBack.FileName, this._middlePageBack.Type, this._middlePageBack.SpreadPage, this._middlePageBack.Width, this._middlePageBack.Height));
              ++index;
              break;
            case PageType.BackCover:
              if (!this._pageFileList[index - 1].SpreadPage)
              {
                // The back cover's reverse goes before it, because it faces the last inner page.
                this._pageFileList.Insert(index, new PageInfo(this._backCoverBack.FileName, PageType.Middle, this._backCoverBack.SpreadPage, this._backCoverBack.Width, this._backCoverBack.Height));
                ++index;
                break;
              }
              else
                break;
          }
        }
      }
    }

    /// <summary>
    /// Creates the Flash callback proxy, shows the buttons and loads the SWF when both it and the
    /// settings file exist; otherwise it only logs. It then starts the timer that drives
    /// auto-flipping and button updates. ReloadFlashObject calls this again after rebuilding the
    /// Flash host.
    /// </summary>
    public void Start()
    {
      if (this._disposed)
        throw new ObjectDisposedException(this.Name);
      try
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
        this._proxy = new ExternalInterfaceProxy((AxHost) this.axShockwaveFlash1, this._log);
        this._proxy.ExternalInterfaceCall += new ExternalInterfaceCallEventHandler(this._proxy_ExternalInterfaceCall);
        this.SetControlsVisibility(true);
        if (File.Exists(System.IO.Path.Combine(this.swfBaseDir, YAPreviewControlSettings.Default.swf_Path)) && File.Exists(System.IO.Path.Combine(this.swfBaseDir, YAPreviewControlSettings.Default.swf_SettingPath)))
          this.axShockwaveFlash1.LoadMovie(0, System.IO.Path.GetFullPath(System.IO.Path.Combine(this.swfBaseDir, YAPreviewControlSettings.Default.swf_Path)));
        else
          this._log.WriteLog(LogLevel.ERROR, string.Format("not found file {0} {1}", YAPreviewControlSettings.Default.swf_Path, YAPreviewControlSettings.Default.swf_SettingPath));
        this._timer.Interval = YAPreviewControlSettings.Default.PreviewIntervalMilliSecond;
        this._timer.Start();
      }
      catch (Exception ex)
      {
        this._log.WriteLog(LogLevel.ERROR, "Start failed.");
        throw new YAPreviewControlException(ex.Message, ex.InnerException);
      }
      finally
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      }
    }

    /// <summary>
    /// Runs after DoWork returns for any reason; the completion args are passed on as the event's
    /// EventArgs.
    /// </summary>
    private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this.OnRequiredImageReadied(e);
    }

    /// <summary>
    /// Waits until the first few list entries exist and decode as images: 3 (two-sided) or 5
    /// (single-sided) in Auto mode, and 2 or 3 in Manual mode. For example, an Auto single-sided
    /// list starts with the blank cover, cover back, M1, middle back and M2.
    /// </summary>
    private void _worker_DoWork(object sender, DoWorkEventArgs e)
    {
      int result = 0;
      int.TryParse(YAPreviewControlSettings.Default.RequiredImageForPreview, out result);
      if (this._mode.Equals((object) PreviewMode.Auto))
      {
        if (this._isTwoSideProduct)
          result = 3;
        else
          result = 5;
      }
      else if (this._isTwoSideProduct)
        result = 2;
      else
        result = 3;
      for (int index = 0; index < result; ++index)
      {
        if (this._abort)
        {
          this._log.WriteLog(LogLevel.WARN, "File creation waiting aborted.");
          return;
        }
        else
        {
          string path = System.IO.Path.Combine(this._spoolPath, this._pageFileList[index].FileName);
          if (!File.Exists(path))
          {
            this._log.WriteLog(LogLevel.INFO, string.Format("Waiting for creating {0}", this._pageFileList[index].FileName));
            // Decrementing the index retries the same entry after a 500 ms pause; only Abort ends
            // a wait for a file that never appears.
            --index;
            System.Threading.Thread.Sleep(500);
          }
          else
          {
            try
            {
              // GDI+ throws OutOfMemoryException for data it cannot decode and IOException while
              // the file is locked, so both mean the image is not ready yet.
              using (Image.FromFile(path))
                this._log.WriteLog(LogLevel.DEBUG, string.Format("Image is valid: {0}", this._pageFileList[index].FileName));
            }
            catch (OutOfMemoryException)
            {
              this._log.WriteLog(LogLevel.WARN, string.Format("Image is invalid: {0}", this._pageFileList[index].FileName));
              --index;
              System.Threading.Thread.Sleep(500);
            }
            catch (IOException)
            {
              this._log.WriteLog(LogLevel.WARN, string.Format("Image is invalid: {0}", this._pageFileList[index].FileName));
              --index;
              System.Threading.Thread.Sleep(500);
            }
          }
        }
      }
      // Manual two-sided previews with a spine also wait for the spine image, until it exists or
      // Abort is set.
      if (this._hasSpine && this._mode.Equals((object) PreviewMode.Manual) && this._isTwoSideProduct)
      {
        while(true)
        {
          if (this._abort)
          {
              return;
          }
          if (File.Exists(System.IO.Path.Combine(this._spoolPath, this._spinePage.FileName)))
          {
              return;
          }
          System.Threading.Thread.Sleep(500);
        }
      }
    }

    /// <summary>
    /// A manual click always stops auto-flip. It sends a turn only when none is running, so a click
    /// during an animation is dropped.
    /// </summary>
    private void _prevButton_Click(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      try
      {
        this._isAutoFlipping = false;
        this.setAutoButtonImage();
        if (!this._isFlipping)
          this.FlipPrevPage();
        MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
      }
      catch (Exception ex)
      {
        string message = "Failed to flip previous.";
        this._log.WriteLog(LogLevel.ERROR, message);
        throw new YAPreviewControlException(message, ex);
      }
      finally
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      }
    }

    private void _nextButton_Click(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      try
      {
        this._isAutoFlipping = false;
        this.setAutoButtonImage();
        if (!this._isFlipping)
          this.FlipNextPage();
        MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
      }
      catch (Exception ex)
      {
        string message = "Failed to flip next.";
        this._log.WriteLog(LogLevel.ERROR, message);
        throw new YAPreviewControlException(message, ex);
      }
      finally
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      }
    }

    /// <summary>
    /// Turns are only attempted while auto-flipping; otherwise each tick refreshes the buttons'
    /// enabled state. FlipStarted stops the timer and FlipCompleted restarts it, so ticks pause
    /// during an animation.
    /// </summary>
    private void _timer_Tick(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      if (this._isAutoFlipping)
      {
        this.FlipNextPage();
      }
      else if (!this._isFlipping)
      {
        this._prevButton.Enabled = this.CanFlipPrev();
        this._nextButton.Enabled = this.CanFlipNext();
      }
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    /// <summary>
    /// Toggles auto-flip, updates the button images and tells the host through
    /// AutoPreviewButtonCheckChanged.
    /// </summary>
    public void _autoFlipButton_Click(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      try
      {
        if (this._isAutoFlipping)
          this._isAutoFlipping = false;
        else
          this._isAutoFlipping = true;
        this.setAutoButtonImage();
        this.OnAutoFlipButtonCheckChanged(e);
        MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
      }
      catch (Exception ex)
      {
        string message = "Failed to change AutoFlip.";
        this._log.WriteLog(LogLevel.ERROR, message);
        throw new YAPreviewControlException(message, ex);
      }
      finally
      {
        this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      }
    }

    /// <summary>
    /// Called on pageTurnComplete: clears the turn flag, re-evaluates both buttons and resumes the
    /// timer.
    /// </summary>
    private void FlipCompleted(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      this._isFlipping = false;
      this._nextButton.Enabled = this.CanFlipNext();
      this._prevButton.Enabled = this.CanFlipPrev();
      this._timer.Start();
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    private void FlipStarted(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      this._isFlipping = true;
      this._timer.Stop();
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    private void SpineShown(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      this._spineShown = true;
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    private void SpineHidden(object sender, EventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      this._spineShown = false;
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    /// <summary>
    /// Dispatches Flash callbacks by function name. pageMoveEnable sets _ready, which each turn
    /// consumes, so one turn is sent per readiness signal. notifyCurrentPageInfo and
    /// pageMoveDisable are ignored. The method always returns null to Flash.
    /// </summary>
    private object _proxy_ExternalInterfaceCall(object sender, ExternalInterfaceCallEventArgs e)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      if (e.FunctionCall.FunctionName.Equals("pageTurnStart"))
      {
        this.FlipStarted(sender, (EventArgs) e);
      }
      else if (e.FunctionCall.FunctionName.Equals("pageTurnComplete"))
      {
        this.FlipCompleted(sender, (EventArgs) e);
      }
      else if (!e.FunctionCall.FunctionName.Equals("notifyCurrentPageInfo"))
      {
        if (e.FunctionCall.FunctionName.Equals("pageMoveEnable"))
        {
          this._ready = true;
        }
        else if (!e.FunctionCall.FunctionName.Equals("pageMoveDisable"))
        {
          if (e.FunctionCall.FunctionName.Equals("errorNotification"))
          {
            // After an error the handler is detached, so this proxy delivers no further callbacks.
            this._proxy.ExternalInterfaceCall -= new ExternalInterfaceCallEventHandler(this._proxy_ExternalInterfaceCall);
            string message = string.Format("SWF Internal error[{0}]", (string) e.FunctionCall.Arguments[0]);
            this._log.WriteLog(LogLevel.ERROR, message);
            this._isError = true;
          }
          else if (e.FunctionCall.FunctionName.Equals("spineShown"))
          {
            this.SpineShown(sender, (EventArgs) e);
          }
          else if (e.FunctionCall.FunctionName.Equals("spineHidden"))
          {
            this.SpineHidden(sender, (EventArgs) e);
          }
        }
      }
      if (this.FlashExternalInterfaceCall != null)
        this.FlashExternalInterfaceCall((object) null, (EventArgs) null);
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      return (object) null;
    }

    private void SetControlsVisibility(bool isVisible)
    {
      this._nextButton.Visible = isVisible;
      this._prevButton.Visible = isVisible;
      this._nextButtonText.Visible = isVisible;
      this._prevButtonText.Visible = isVisible;
      this._autoFlipButton.Visible = isVisible;
    }

    /// <summary>
    /// Replaces the Flash host with a fresh instance and calls Start to reload the SWF from the
    /// same settings file, which returns the animation to its opening page. Auto mode uses this to
    /// loop. The new host is anchored instead of docked and gets no saved OCX state.
    /// </summary>
    private void ReloadFlashObject()
    {
      this.SuspendLayout();
      this._timer.Stop();
      this._splitContainer.Panel1.Controls.Remove(this.axShockwaveFlash1);
      this.axShockwaveFlash1.Dispose();
      this._proxy.ExternalInterfaceCall -= new ExternalInterfaceCallEventHandler(this._proxy_ExternalInterfaceCall);
      this._proxy = null;
      this._ready = false;
      this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
      this.axShockwaveFlash1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.axShockwaveFlash1.Size = YAPreviewControlSettings.Default.flash_Size;
      this.axShockwaveFlash1.Location = YAPreviewControlSettings.Default.flash_Location;
      this.axShockwaveFlash1.Enabled = true;
      this.axShockwaveFlash1.Name = "axShockwaveFlash1";
      this.axShockwaveFlash1.TabIndex = 0;
      this._splitContainer.Panel1.Controls.Add(this.axShockwaveFlash1);
      this.ResumeLayout(false);
      this.Start();
    }

    private void OnAutoFlipButtonCheckChanged(EventArgs e)
    {
      if (this.AutoPreviewButtonCheckChanged == null)
        return;
      this.AutoPreviewButtonCheckChanged((object) this, e);
    }

    private void OnFlippedLastPage(EventArgs e)
    {
      if (this.FlippedToLastPage == null)
        return;
      this.FlippedToLastPage((object) this, e);
    }

    private void OnRequiredImageReadied(EventArgs e)
    {
      if (this.RequiredImageReadied == null)
        return;
      this.RequiredImageReadied((object) this, e);
    }

    /// <summary>
    /// Loads the label images and sets the button image and optional sound paths; any failure
    /// becomes "Resource file not found".
    /// </summary>
    private void SetResource(string resourcePath)
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      try
      {
        this._prevButtonText.Image = Image.FromFile(System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_PrevTxt_Path));
        this._nextButtonText.Image = Image.FromFile(System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_NextTxt_Path));
        if (this._enableSound)
          this._prevButton.Sound = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.ButtonSound_Path);
        this._prevButton.NormalEnabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_PrevButtonE_Path);
        this._prevButton.PressedEnabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_PrevButtonS_Path);
        this._prevButton.NormalDisabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_PrevButtonD_Path);
        if (this._enableSound)
          this._nextButton.Sound = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.ButtonSound_Path);
        this._nextButton.NormalEnabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_NextButtonE_Path);
        this._nextButton.PressedEnabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_NextButtonS_Path);
        this._nextButton.NormalDisabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_NextButtonD_Path);
        if (this._enableSound)
          this._autoFlipButton.Sound = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.ButtonSound_Path);
        this._autoFlipButton.NormalDisabled = System.IO.Path.Combine(resourcePath, YAPreviewControlSettings.Default.img_AutoFlipButtonD_Path);
      }
      catch (Exception ex)
      {
        throw new YAPreviewControlException("Resource file not found.", ex);
      }
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    /// <summary>
    /// In Auto mode, reaching the end restarts from _startPage by reloading Flash instead of
    /// turning. For single-sided products the end means currentPage*2 &gt;= _endPage; with _endPage
    /// 9, that is a current value of 5 or more. Otherwise a turn is sent only when the position is
    /// in range, no turn is running and Flash is ready.
    /// </summary>
    private void FlipNextPage()
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      if (this._mode.Equals((object) PreviewMode.Auto))
      {
        if (!this._isTwoSideProduct)
        {
          if (this._currentPage * 2 >= this._endPage)
          {
            this._currentPage = this._startPage;
            this.ReloadFlashObject();
            return;
          }
        }
        else if (this._currentPage >= this._endPage)
        {
          this._currentPage = this._startPage;
          this.ReloadFlashObject();
          return;
        }
      }
      // With the spine on screen a forward turn moves to the first page, so the position resets
      // without the range and ready checks.
      if (this._spineShown)
      {
        this._currentPage = this._startPage;
        this._proxy.Call("pageForward", new object[0]);
        return;
      }
      if (this._currentPage < this._startPage || this._endPage < this._currentPage || this._isFlipping || !this._ready)
        return;
      if (this.CanFlipNext())
      {
        this._ready = false;
        this._proxy.Call("pageForward", new object[0]);
        if (!this._isTwoSideProduct)
        {
          // Single-sided positions count pairs, so the wrap point is compared against half of
          // _endPage.
          if (this._currentPage * 2 >= this._endPage)
            this._currentPage = this._startPage;
          else
            ++this._currentPage;
        }
        else if (this._currentPage == this._endPage)
          this._currentPage = this._startPage;
        else
          ++this._currentPage;
      }
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    /// <summary>
    /// Mirrors FlipNextPage. From -1 with a spine it goes back to _endPage; from the start page it
    /// wraps to the last position. For single-sided products that is ceil(_endPage / 2), for
    /// example 4 when _endPage is 7 or 8.
    /// </summary>
    private void FlipPrevPage()
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      if (this._currentPage == -1 && this._hasSpine)
      {
        this._currentPage = this._endPage;
        this._proxy.Call("pageBack", new object[0]);
        return;
      }
      if (this._currentPage < this._startPage || this._endPage < this._currentPage || this._isFlipping || !this._ready)
        return;
      if (this.CanFlipPrev())
      {
        this._ready = false;
        this._proxy.Call("pageBack", new object[0]);
        if (!this._isTwoSideProduct)
        {
          if (this._currentPage == this._startPage)
            this._currentPage = this._endPage % 2 == 0 ? this._endPage / 2 : this._endPage / 2 + 1;
          else
            --this._currentPage;
        }
        else if (this._currentPage == this._startPage)
          this._currentPage = this._endPage;
        else
          --this._currentPage;
      }
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    /// <summary>
    /// Checks whether the images for the next turn are present and decodable. The last position is
    /// _endPage for two-sided products and ceil(_endPage / 2) for single-sided ones. At that
    /// position, Auto mode never allows a turn. Manual mode allows it when the first entry, or the
    /// spine image, exists; a spine with no file name always allows it.
    /// </summary>
    private bool CanFlipNext()
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      bool canFlip = false;
      int lastFlipPosition = this._isTwoSideProduct ? this._endPage : (this._endPage % 2 == 0 ? this._endPage / 2 : this._endPage / 2 + 1);
      if (this._currentPage == -1)
      {
        // Position -1 turns onto the first list entry.
        string path = System.IO.Path.Combine(this._spoolPath, this._pageFileList.First<PageInfo>().FileName);
        canFlip = this.CheckFileExist(path);
      }
      else if (this._currentPage < lastFlipPosition)
      {
        string path1 = string.Empty;
        string path2 = string.Empty;
        if (this._isTwoSideProduct)
        {
          path1 = System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage + 1].FileName);
          canFlip = this.CheckFileExist(path1);
        }
        else
        {
          path1 = System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage * 2 + 1].FileName);
          // A single-sided turn from pair n shows entries 2n+1 and 2n+2. When 2n+2 is past the
          // list, as for n=2 in a 6-entry list, only entry 5 is checked.
          if (this._currentPage * 2 + 2 <= this._pageFileList.Count - 1)
          {
            path2 = System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage * 2 + 2].FileName);
            canFlip = this.CheckFileExist(path1) && this.CheckFileExist(path2);
          }
          else
            canFlip = this.CheckFileExist(path1);
        }
      }
      else if (this._mode.Equals((object) PreviewMode.Manual))
      {
        if (!this._hasSpine)
        {
          canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[0].FileName));
        }
        else
        {
          if (!string.IsNullOrEmpty(this._spinePage.FileName))
            canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._spinePage.FileName));
          else
            canFlip = true;
        }
      }
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      return canFlip;
    }

    /// <summary>
    /// True only when the file exists and GDI+ can decode it; a half-written image counts as
    /// missing.
    /// </summary>
    private bool CheckFileExist(string filePath)
    {
      bool exists = false;
      if (!File.Exists(filePath))
      {
        exists = false;
      }
      else
      {
        try
        {
          using (Image.FromFile(filePath))
            exists = true;
        }
        catch (OutOfMemoryException)
        {
          this._log.WriteLog(LogLevel.WARN, string.Format("Image is invalid: {0}", filePath));
          exists = false;
        }
        catch (IOException)
        {
          this._log.WriteLog(LogLevel.WARN, string.Format("Image is invalid: {0}", filePath));
          exists = false;
        }
      }
      return exists;
    }

    /// <summary>
    /// Like CanFlipNext but checks only that the files exist. A single-sided turn back from pair n
    /// needs entries 2n-2 and 2n-3, or just entry 0 when n is 1. At the start position it checks
    /// the last entry, or with a named spine both the spine and the _endPage entry; the
    /// non-short-circuit &amp; evaluates both.
    /// </summary>
    private bool CanFlipPrev()
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      bool canFlip = false;
      int firstPage = this._startPage;
      if (this._currentPage == -1)
      {
        // Position -1 turns back onto the last list entry.
        canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList.Last<PageInfo>().FileName));
      }
      else if (this._currentPage > firstPage)
      {
        if (this._isTwoSideProduct)
        {
          canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage - 1].FileName));
        }
        else
        {
          if (this._currentPage > 1)
            canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage * 2 - 2].FileName)) && File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage * 2 - 3].FileName));
          else
            canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._currentPage * 2 - 2].FileName));
        }
      }
      else if (!this._hasSpine || !(this._spinePage.FileName != string.Empty))
      {
        canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._pageFileList.Count - 1].FileName));
      }
      else
      {
        if (string.IsNullOrEmpty(this._spinePage.FileName))
          canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._endPage].FileName));
        else
          canFlip = File.Exists(System.IO.Path.Combine(this._spoolPath, this._spinePage.FileName)) & File.Exists(System.IO.Path.Combine(this._spoolPath, this._pageFileList[this._endPage].FileName));
      }
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
      return canFlip;
    }

    /// <summary>
    /// Picks the checked or unchecked image pair for the auto-flip button, then repaints the
    /// control.
    /// </summary>
    private void setAutoButtonImage()
    {
      if (this._isAutoFlipping)
      {
        this._autoFlipButton.NormalEnabled = System.IO.Path.Combine(this._resourcePath, YAPreviewControlSettings.Default.img_AutoFlipButtonCD_Path);
        this._autoFlipButton.PressedEnabled = System.IO.Path.Combine(this._resourcePath, YAPreviewControlSettings.Default.img_AutoFlipButtonCE_Path);
      }
      else
      {
        this._autoFlipButton.NormalEnabled = System.IO.Path.Combine(this._resourcePath, YAPreviewControlSettings.Default.img_AutoFlipButtonUD_Path);
        this._autoFlipButton.PressedEnabled = System.IO.Path.Combine(this._resourcePath, YAPreviewControlSettings.Default.img_AutoFlipButtonUE_Path);
      }
      this.Refresh();
    }

    /// <summary>
    /// Disposes once; a second call returns early after logging. It also suppresses the finalizer.
    /// </summary>
    public void Dispose()
    {
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
      if (this._disposed)
        return;
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
      this._log.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
    }

    /// <summary>
    /// Finalization skips all managed cleanup, because Dispose(false) only sets the flag and calls
    /// the base class.
    /// </summary>
    ~YAPreviewControl()
    {
      this.Dispose(false);
    }

    private void YAPreviewControl_Load(object sender, EventArgs e)
    {
      // Centres the auto-flip panel in the bottom panel; for example, widths 866 and 200 put it at
      // x = 333.
      this.panel1.Location = new Point((this._splitContainer.Panel2.Width - this.panel1.Width) / 2, (this._splitContainer.Panel2.Height - this.panel1.Height) / 2);
      // Keeps the Next button and its label at their distance from the right edge, as their Right
      // anchor does; Mono moves no anchored control while it is hidden. For example, Panel1 width
      // 700 puts the button at 810 - (866 - 700) = 644.
      int shift = YAPreviewControlSettings.Default.flash_Size.Width - this._splitContainer.Panel1.Width;
      this._nextButton.Left = YAPreviewControlSettings.Default.btn_Next_Location.X - shift;
      this._nextButtonText.Left = YAPreviewControlSettings.Default.txt_Next_Location.X - shift;
    }

    /// <summary>
    /// Set by the pageMoveEnable callback, and cleared when a turn is sent or the Flash host is
    /// rebuilt; the flip methods require it.
    /// </summary>
    private volatile bool _ready;
    /// <summary>
    /// Common application data folder, the root for the SWF and its settings XML.
    /// </summary>
    private string swfBaseDir;
    private BackgroundWorker _worker;
    /// <summary>
    /// Checked by Initialize, Start and the public Dispose.
    /// </summary>
    private bool _disposed;
  }
}
