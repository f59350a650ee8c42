/*
 * Shows a page where the user picks a start and end date with six number pickers (year, month and
 * day for each) laid over image boxes placed from settings. On load, InitializeDate chooses the
 * first period: the day after the latest order's end date when logged in, the first of the current
 * month one year back otherwise, or a period saved earlier in ScreenData. In the first two cases
 * the end becomes the day before the same date a year later. While the end pickers are untouched
 * and no saved period exists, changing any start picker recomputes the end through
 * AutoCalcEndTime. The selections live in the sYear..eDay1 fields. GotoNext turns them into
 * startTime and endTime through CheckDate, stores them in ScreenData and the market log, and moves
 * on.
 */
using YearAlbum.View;
namespace YearAlbum.View {
    /// <summary>
    /// Holds the selection in plain int fields rather than reading the pickers back, so every
    /// picker handler has to copy its value into the matching field.
    /// </summary>
    public class PageScreen0301 : PageScreenBase {
        private const int MIN_MONTH = 1;
        private const int MAX_MONTH = 12;
        private const int MIN_DAY = 0;
        private const int MAX_DAY_10 = 3;
        private const int MAX_DAY_1 = 9;
        private const int VALUE_10 = 10;
        private const string SLASH = "/";
        /// <summary>
        /// Bounds of the year picker; 1900 through 2100 gives the 201 items the load handler
        /// allocates room for.
        /// </summary>
        private const int START_YEAR = 1900;
        private const int END_YEAR = 2100;
        private const int TARM_MONTH = 12;
        /// <summary>
        /// The day picker always offers 1 through 31 whatever the month. An impossible pick such as
        /// 2/30 is only caught when CheckDate fails to parse it.
        /// </summary>
        private const int TARM_DAYS = 31;
        /// <summary>
        /// GetMonthString reads month labels from the string table at this offset plus the month
        /// number, so March is entry 803.
        /// </summary>
        private const int STRINGTABLE_MONTH_OFFSET = 800;
        private System.ComponentModel.IContainer components;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox title;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox dotline;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox subtitle;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox range;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox start;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox end;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox start0301;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox end0301;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox period;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox warning;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox startYear;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox startMonth;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox startDay;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox endYear;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox endMonth;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox endDay;
        /// <summary>
        /// These are created in the constructor before InitializeComponent runs, so they already
        /// exist when InitializeComponent adds them to Controls.
        /// </summary>
        private NumberItemPicker _startYearPicker;
        private NumberItemPicker _startMonthPicker;
        private NumberItemPicker _startDay1Picker;
        private NumberItemPicker _endYearPicker;
        private NumberItemPicker _endMonthPicker;
        private NumberItemPicker _endDay1Picker;
        /// <summary>
        /// Set by every end picker handler and never cleared in this class. Once it is true,
        /// DoSyncDate returns false, so start changes no longer move the end date.
        /// </summary>
        private bool _isEditEndTime;
        /// <summary>
        /// Mirrors of the six picker selections. The load handler fills them from startTime and
        /// endTime, and each SelectChanged handler updates its own. CheckDate and AutoCalcEndTime
        /// build dates from them as "y/M/d" text.
        /// </summary>
        private int sYear;
        private int sMonth;
        private int sDay1;
        private int eYear;
        private int eMonth;
        private int eDay1;
        /// <summary>
        /// Each image box takes its picture path, position and size from PageScreen0301Setting, and
        /// WaitOnLoad makes the picture box load its image synchronously. Each start/end label pair
        /// shares one image setting and differs only in location. This method also adds the six
        /// pickers to Controls and hooks the Load event.
        /// </summary>
        private void InitializeComponent() {
            this.endDay = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.endMonth = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.endYear = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.startDay = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.startMonth = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.startYear = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.warning = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.period = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.end0301 = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.start0301 = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.end = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.start = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.range = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.subtitle = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.dotline = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.title = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.endDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.period)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.end0301)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start0301)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.end)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.range)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dotline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.title)).BeginInit();
            this.SuspendLayout();
            this.endDay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endDay.ImageLocation = PageScreen0301Setting.Default.txt_day;
            this.endDay.Location = PageScreen0301Setting.Default.txt_dayEndPoint;
            this.endDay.Name = "endDay";
            this.endDay.Size = PageScreen0301Setting.Default.txt_daySize;
            this.endDay.TabIndex = 15;
            this.endDay.TabStop = false;
            this.endDay.WaitOnLoad = true;
            this.endMonth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endMonth.ImageLocation = PageScreen0301Setting.Default.txt_month;
            this.endMonth.Location = PageScreen0301Setting.Default.txt_monthEndPoint;
            this.endMonth.Name = "endMonth";
            this.endMonth.Size = PageScreen0301Setting.Default.txt_monthSize;
            this.endMonth.TabIndex = 14;
            this.endMonth.TabStop = false;
            this.endMonth.WaitOnLoad = true;
            this.endYear.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endYear.ImageLocation = PageScreen0301Setting.Default.txt_year;
            this.endYear.Location = PageScreen0301Setting.Default.txt_yearEndPoint;
            this.endYear.Name = "endYear";
            this.endYear.Size = PageScreen0301Setting.Default.txt_yearSize;
            this.endYear.TabIndex = 13;
            this.endYear.TabStop = false;
            this.endYear.WaitOnLoad = true;
            this.startDay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startDay.ImageLocation = PageScreen0301Setting.Default.txt_day;
            this.startDay.Location = PageScreen0301Setting.Default.txt_dayStartPoint;
            this.startDay.Name = "startDay";
            this.startDay.Size = PageScreen0301Setting.Default.txt_daySize;
            this.startDay.TabIndex = 12;
            this.startDay.TabStop = false;
            this.startDay.WaitOnLoad = true;
            this.startMonth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startMonth.ImageLocation = PageScreen0301Setting.Default.txt_month;
            this.startMonth.Location = PageScreen0301Setting.Default.txt_monthStartPoint;
            this.startMonth.Name = "startMonth";
            this.startMonth.Size = PageScreen0301Setting.Default.txt_monthSize;
            this.startMonth.TabIndex = 11;
            this.startMonth.TabStop = false;
            this.startMonth.WaitOnLoad = true;
            this.startYear.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startYear.ImageLocation = PageScreen0301Setting.Default.txt_year;
            this.startYear.Location = PageScreen0301Setting.Default.txt_yearStartPoint;
            this.startYear.Name = "startYear";
            this.startYear.Size = PageScreen0301Setting.Default.txt_yearSize;
            this.startYear.TabIndex = 10;
            this.startYear.TabStop = false;
            this.startYear.WaitOnLoad = true;
            this.warning.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.warning.ImageLocation = PageScreen0301Setting.Default.txt_warning;
            this.warning.Location = PageScreen0301Setting.Default.txt_warningPoint;
            this.warning.Name = "warning";
            this.warning.Size = PageScreen0301Setting.Default.txt_warningSize;
            this.warning.TabIndex = 9;
            this.warning.TabStop = false;
            this.warning.WaitOnLoad = true;
            this.period.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.period.ImageLocation = PageScreen0301Setting.Default.bg_period;
            this.period.Location = PageScreen0301Setting.Default.bg_periodPoint;
            this.period.Name = "period";
            this.period.Size = PageScreen0301Setting.Default.bg_periodSize;
            this.period.TabIndex = 8;
            this.period.TabStop = false;
            this.period.WaitOnLoad = true;
            this.end0301.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.end0301.ImageLocation = PageScreen0301Setting.Default.bg_0301;
            this.end0301.Location = PageScreen0301Setting.Default.bg_0301EndPoint;
            this.end0301.Name = "end0301";
            this.end0301.Size = PageScreen0301Setting.Default.bg_0301Size;
            this.end0301.TabIndex = 7;
            this.end0301.TabStop = false;
            this.end0301.WaitOnLoad = true;
            this.start0301.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.start0301.ImageLocation = PageScreen0301Setting.Default.bg_0301;
            this.start0301.Location = PageScreen0301Setting.Default.bg_0301StartPoint;
            this.start0301.Name = "start0301";
            this.start0301.Size = PageScreen0301Setting.Default.bg_0301Size;
            this.start0301.TabIndex = 6;
            this.start0301.TabStop = false;
            this.start0301.WaitOnLoad = true;
            this.end.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.end.ImageLocation = PageScreen0301Setting.Default.txt_end;
            this.end.Location = PageScreen0301Setting.Default.txt_endPoint;
            this.end.Name = "end";
            this.end.Size = PageScreen0301Setting.Default.txt_endSize;
            this.end.TabIndex = 5;
            this.end.TabStop = false;
            this.end.WaitOnLoad = true;
            this.start.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.start.ImageLocation = PageScreen0301Setting.Default.txt_start;
            this.start.Location = PageScreen0301Setting.Default.txt_startPoint;
            this.start.Name = "start";
            this.start.Size = PageScreen0301Setting.Default.txt_startSize;
            this.start.TabIndex = 4;
            this.start.TabStop = false;
            this.start.WaitOnLoad = true;
            this.range.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.range.ImageLocation = PageScreen0301Setting.Default.txt_range;
            this.range.Location = PageScreen0301Setting.Default.txt_rangePoint;
            this.range.Name = "range";
            this.range.Size = PageScreen0301Setting.Default.txt_rangeSize;
            this.range.TabIndex = 64;
            this.range.TabStop = false;
            this.range.WaitOnLoad = true;
            this.subtitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.subtitle.ImageLocation = PageScreen0301Setting.Default.txt_0301subtitle;
            this.subtitle.Location = PageScreen0301Setting.Default.txt_0301subtitlePoint;
            this.subtitle.Name = "subtitle";
            this.subtitle.Size = PageScreen0301Setting.Default.txt_0301subtitleSize;
            this.subtitle.TabIndex = 3;
            this.subtitle.TabStop = false;
            this.subtitle.WaitOnLoad = true;
            this.dotline.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dotline.ImageLocation = PageScreen0301Setting.Default.bg_dotline;
            this.dotline.Location = PageScreen0301Setting.Default.bg_dotlinePoint;
            this.dotline.Name = "dotline";
            this.dotline.Size = PageScreen0301Setting.Default.bg_dotlineSize;
            this.dotline.TabIndex = 2;
            this.dotline.TabStop = false;
            this.dotline.WaitOnLoad = true;
            this.title.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.title.ImageLocation = PageScreen0301Setting.Default.txt_0301title;
            this.title.Location = PageScreen0301Setting.Default.txt_0301titlePoint;
            this.title.Name = "title";
            this.title.Size = PageScreen0301Setting.Default.txt_0301titleSize;
            this.title.TabIndex = 1;
            this.title.TabStop = false;
            this.title.WaitOnLoad = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.endDay);
            this.Controls.Add(this.endMonth);
            this.Controls.Add(this.endYear);
            this.Controls.Add(this.startDay);
            this.Controls.Add(this.startMonth);
            this.Controls.Add(this.startYear);
            this.Controls.Add(this.warning);
            this.Controls.Add(this.period);
            this.Controls.Add(this.end0301);
            this.Controls.Add(this.start0301);
            this.Controls.Add(this.end);
            this.Controls.Add(this.start);
            this.Controls.Add(this.range);
            this.Controls.Add(this.subtitle);
            this.Controls.Add(this.dotline);
            this.Controls.Add(this.title);
            this.Controls.Add(this._startYearPicker);
            this.Controls.Add(this._startMonthPicker);
            this.Controls.Add(this._startDay1Picker);
            this.Controls.Add(this._endYearPicker);
            this.Controls.Add(this._endMonthPicker);
            this.Controls.Add(this._endDay1Picker);
            this.Name = "PageScreen0301";
            this.Size = new System.Drawing.Size(1008, 646);
            this.Load += new System.EventHandler(this.PageScreen0301_Load);
            ((System.ComponentModel.ISupportInitialize)(this.endDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.period)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.end0301)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start0301)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.end)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.range)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dotline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.title)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// True while the end should follow the start. It is false once the user has edited an end
        /// picker; otherwise it is false only when ScreenData holds both a StartYMD and an EndYMD.
        /// With just one of them saved, syncing stays on. InitializeDate's restore branch depends
        /// on this, because it reads both values.
        /// </summary>
        private bool DoSyncDate {
            get {
                if (this._isEditEndTime) {
                    return false;
                }
                System.DateTime? time = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartYMD;
                // The non-short-circuit & also reads EndYMD when StartYMD is empty. The result is
                // the same as with &&.
                return !(time.HasValue & ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.EndYMD.HasValue);
            }
        }
        /// <summary>
        /// Placeholders parsed with the current culture. InitializeDate replaces both with the
        /// configured availability period when the page loads.
        /// </summary>
        private System.DateTime minDate = System.DateTime.Parse("1900/1/1");
        private System.DateTime maxDate = System.DateTime.Parse("2100/12/31");
        /// <summary>
        /// Both start as the construction time, time of day included. When the user is not logged
        /// in or the order lookup fails, InitializeDate derives the default start from this value.
        /// </summary>
        private System.DateTime startTime = System.DateTime.Now;
        private System.DateTime endTime = System.DateTime.Now;
        /// <summary>
        /// Dark gray text colour applied by InitializeLabel.
        /// </summary>
        private System.Drawing.Color STR_COLOR = System.Drawing.Color.FromArgb(51, 51, 51);
        /// <summary>
        /// Property name looked up in the latest order's intermediate properties to find where the
        /// previous period ended.
        /// </summary>
        private string END_DATE = "EndDate";
        public PageScreen0301() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                // The CustomScrollbar image paths are static. Setting them here affects every
                // custom scrollbar created while this page is alive, and Dispose sets them back to
                // null.
                ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowDisableBitmapFilePath = PageScreen0301Setting.Default.UpArrow_Disable_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowPushedBitmapFilePath = PageScreen0301Setting.Default.UpArrow_Pushed_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.UpArrowWaitBitmapFilePath = PageScreen0301Setting.Default.UpArrow_Wait_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowDisableBitmapFilePath = PageScreen0301Setting.Default.DownArrow_Disable_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowPushedBitmapFilePath = PageScreen0301Setting.Default.DownArrow_Pushed_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.DownArrowWaitBitmapFilePath = PageScreen0301Setting.Default.DownArrow_Wait_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImageDisableBitmapFilePath = PageScreen0301Setting.Default.Middle_Disable_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImagePushedBitmapFilePath = PageScreen0301Setting.Default.Middle_Pushed_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleImageWaitBitmapFilePath = PageScreen0301Setting.Default.Middle_Wait_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundDisableBitmapFilePath = PageScreen0301Setting.Default.Background_Disable_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundPushedBitmapFilePath = PageScreen0301Setting.Default.Background_Pushed_ImgPath;
                ServiceApp.Common.CustomUserControl.CustomScrollbar.MiddleBackGroundWaitBitmapFilePath = PageScreen0301Setting.Default.Background_Wait_ImgPath;
                // Year and month pickers use the long pull-down image and area size; day pickers
                // use the short one.
                this._startYearPicker = new NumberItemPicker(PageScreen0301Setting.Default.NIP_PulldownLong_Back_ImagePath, PageScreen0301Setting.Default.NIP_PulldownLong_Area_Size);
                this._startMonthPicker = new NumberItemPicker(PageScreen0301Setting.Default.NIP_PulldownLong_Back_ImagePath, PageScreen0301Setting.Default.NIP_PulldownLong_Area_Size);
                this._startDay1Picker = new NumberItemPicker(PageScreen0301Setting.Default.NIP_Pulldown_Back_ImagePath, PageScreen0301Setting.Default.NIP_Pulldown_Area_Size);
                this._endYearPicker = new NumberItemPicker(PageScreen0301Setting.Default.NIP_PulldownLong_Back_ImagePath, PageScreen0301Setting.Default.NIP_PulldownLong_Area_Size);
                this._endMonthPicker = new NumberItemPicker(PageScreen0301Setting.Default.NIP_PulldownLong_Back_ImagePath, PageScreen0301Setting.Default.NIP_PulldownLong_Area_Size);
                this._endDay1Picker = new NumberItemPicker(PageScreen0301Setting.Default.NIP_Pulldown_Back_ImagePath, PageScreen0301Setting.Default.NIP_Pulldown_Area_Size);
                // The year picker reuses the month label size and background image.
                this._startYearPicker.Size = PageScreen0301Setting.Default.NIP_ItemLabelMonth_Size;
                this._startYearPicker.Location = PageScreen0301Setting.Default.box_0301StartYearPoint;
                this._startYearPicker.SelectChanged += new System.EventHandler(this.StartYearPicker_SelectChanged);
                this._startYearPicker.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0301Setting.Default.NIP_ItemLabelMonth_ImagePath);
                this._startMonthPicker.Size = PageScreen0301Setting.Default.NIP_ItemLabelMonth_Size;
                this._startMonthPicker.Location = PageScreen0301Setting.Default.box_0301StartMonthPoint;
                this._startMonthPicker.SelectChanged += new System.EventHandler(this.StartMonthPicker_SelectChanged);
                this._startMonthPicker.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0301Setting.Default.NIP_ItemLabelMonth_ImagePath);
                this._startDay1Picker.Size = PageScreen0301Setting.Default.NIP_ItemLabel_Size;
                this._startDay1Picker.Location = PageScreen0301Setting.Default.box_0301StartDay1Point;
                this._startDay1Picker.SelectChanged += new System.EventHandler(this.StartDay1Picker_SelectChanged);
                this._startDay1Picker.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0301Setting.Default.NIP_ItemLabel_ImagePath);
                this._endYearPicker.Size = PageScreen0301Setting.Default.NIP_ItemLabelMonth_Size;
                this._endYearPicker.Location = PageScreen0301Setting.Default.box_0301EndYearPoint;
                this._endYearPicker.SelectChanged += new System.EventHandler(this.EndYearPicker_SelectChanged);
                this._endYearPicker.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0301Setting.Default.NIP_ItemLabelMonth_ImagePath);
                this._endMonthPicker.Size = PageScreen0301Setting.Default.NIP_ItemLabelMonth_Size;
                this._endMonthPicker.Location = PageScreen0301Setting.Default.box_0301EndMonthPoint;
                this._endMonthPicker.SelectChanged += new System.EventHandler(this.EndMonthPicker_SelectChanged);
                this._endMonthPicker.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0301Setting.Default.NIP_ItemLabelMonth_ImagePath);
                this._endDay1Picker.Size = PageScreen0301Setting.Default.NIP_ItemLabel_Size;
                this._endDay1Picker.Location = PageScreen0301Setting.Default.box_0301EndDay1Point;
                this._endDay1Picker.SelectChanged += new System.EventHandler(this.EndDay1Picker_SelectChanged);
                this._endDay1Picker.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0301Setting.Default.NIP_ItemLabel_ImagePath);
                this.InitializeComponent();
                this.SuspendLayout();
                // The page background comes from the shared base-screen settings, not from this
                // page's settings.
                this.BackgroundImage = System.Drawing.Image.FromFile(PageScreenBaseSetting.Default.bg_ScreenCreamImagePath);
                var repeatInterval = YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RepeatButtonInterval;
                this.ResumeLayout();
            } catch (System.Exception e) {
                // Any failure, such as Image.FromFile not finding a configured file, is rethrown
                // as a fatal ServiceAppException that carries the original as its inner exception.
                // The finally block still writes the exit log.
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.fatal, ServiceApp.Common.Exception.ErrorCode.UNHANDLED, e.Message, e);
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        public override string ScreenID {
            get {
                return "0301";
            }
        }
        /// <summary>
        /// On failure it shows the I001 popup (Info003, OK button) modally over the parent form and
        /// stays on this page. On success, saving both dates to ScreenData makes DoSyncDate false
        /// on a later load, so InitializeDate restores this exact period.
        /// </summary>
        public override void GotoNext() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                if (this.CheckDate()) {
                    ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartYMD = new System.Nullable<System.DateTime>(this.startTime);
                    ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.EndYMD = new System.Nullable<System.DateTime>(this.endTime);
                } else {
                    Popup popup = new Popup("I001");
                    PopupI001 screen = popup.CurrentScreen as PopupI001;
                    screen.Information = PopupI001.InformationType.Info003;
                    screen.Button = PopupI001.ButtonType.Ok;
                    popup.ShowDialog(this.ParentForm);
                    return;
                }
                // This is reached only after a successful check, because the failure branch
                // returns. startTime and endTime now hold the parsed dates at midnight.
                ServiceApp.Common.Data.MarketLogExtension marketLog = YearAlbum.Model.ServiceData.GetInstance().CommonData.MarketLog;
                marketLog.Service.Product.CreationPeriod.start = this.startTime;
                marketLog.Service.Product.CreationPeriod.end = this.endTime;
                base.GotoNext();
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Only calls StopOrder, inside the usual entry and exit logging.
        /// </summary>
        public override void GotoBack() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this.StopOrder();
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Picks the album with the latest EditDateTime, scanning linearly and starting from the
        /// first element. Null entries are skipped. An album without a date never replaces a
        /// current pick that has one, while a dateless current pick is replaced by the next
        /// non-null album. Ties keep the earlier album. Example: [A with no date, B dated 2020, C
        /// dated 2019] yields B.
        /// </summary>
        private ServiceApp.Common.Data.AlbumSummary GetLastOrderAlbum(System.Collections.Generic.List<ServiceApp.Common.Data.AlbumSummary> albums) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                // A null list throws a warning-level error, which the first catch below rethrows
                // unchanged.
                if (albums == null) {
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.warning, ServiceApp.Common.Exception.ErrorCode.INPUT_DATA_INCONSISTENCY);
                }
                // An empty list makes this index throw, and the general catch turns that into a
                // fatal UNHANDLED error. The first element must also be non-null, because its
                // EditDateTime is read as soon as a non-null album is visited.
                ServiceApp.Common.Data.AlbumSummary lastOrderAlbum = albums[0];
                foreach (ServiceApp.Common.Data.AlbumSummary album in albums) {
                    if (album != null) {
                        if (lastOrderAlbum.EditDateTime.HasValue) {
                            System.DateTime? time1 = lastOrderAlbum.EditDateTime;
                            System.DateTime? time2 = album.EditDateTime;
                            // Keeps the current pick unless both dates exist and the visited
                            // album's date is strictly later.
                            if (!(time1.HasValue & time2.HasValue && time1.GetValueOrDefault() < time2.GetValueOrDefault())) {
                                continue;
                            }
                        }
                        lastOrderAlbum = album;
                    }
                }
                return lastOrderAlbum;
            } catch (ServiceApp.Common.Exception.ServiceAppException) {
                throw;
            } catch (System.Exception) {
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.fatal, ServiceApp.Common.Exception.ErrorCode.UNHANDLED);
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Moves the date back to the first of its month, then back one year, keeping the time of
        /// day. Example: 2024-05-17 10:30 becomes 2024-05-01 10:30, then 2023-05-01 10:30. Going to
        /// day 1 first means AddYears never has to adjust a February 29.
        /// </summary>
        private System.DateTime GetStartDate(System.DateTime startDay) {
            try {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
                int days = startDay.Day - 1;
                startDay = startDay.AddDays(-days).AddYears(-1);
                return startDay;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        private void InitializeDate() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                var serviceData = YearAlbum.Model.ServiceData.GetInstance();
                // .Value throws if the configuration leaves either bound empty. These reads sit
                // outside the inner catch, so such a failure leaves the load handler.
                this.minDate = serviceData.Config.AvailabilityPeriodMinDate.Value;
                this.maxDate = serviceData.Config.AvailabilityPeriodMaxDate.Value;
                if (this.DoSyncDate) {
                    try {
                        // When logged in, the new period starts the day after the previous order's
                        // EndDate; an EndDate of 2023/12/31 gives a start of 2024/1/1.
                        if (ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.IsLogin) {
                            // This warning is caught just below, as is a failure to parse EndDate.
                            // Both fall back to the one-year-back default.
                            if (ServiceApp.Common.Data.CommonData.GetInstance().LatestOrderInformation == null) {
                                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.warning, ServiceApp.Common.Exception.ErrorCode.INPUT_DATA_INCONSISTENCY, "no data album history");
                            }
                            string endDateStr = ServiceApp.Common.Data.CommonData.GetInstance().LatestOrderInformation.GetPropertyValue(ServiceApp.Common.Data.CommonData.GetInstance().LatestOrderInformation.IntermediateProperties, END_DATE);
                            // Parsed with the current culture, so the stored text must be in a
                            // format that culture accepts.
                            System.DateTime endDate = System.DateTime.Parse(endDateStr);
                            this.startTime = endDate.AddDays(+1);
                        } else {
                            this.startTime = this.GetStartDate(this.startTime);
                        }
                    } catch (System.Exception) {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "date initialize miss");
                        this.startTime = this.GetStartDate(this.startTime);
                    }
                    // Every sync path, the fallback included, derives the end the same way.
                    this.endTime = this.CalcEndTime(this.startTime);
                } else {
                    // Reached when DoSyncDate is false; with the end pickers not yet edited, that
                    // means both saved values are present.
                    this.startTime = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartYMD.Value;
                    this.endTime = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.EndYMD.Value;
                }
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Restyles a label and moves it into parent, converting its position by subtracting the
        /// parent's Left and Top. Example: a label at (120, 80) under a parent at (100, 50) ends up
        /// at (20, 30).
        /// </summary>
        private void InitializeLabel(System.Windows.Forms.Label label, string text, System.Windows.Forms.Control parent) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            label.Font = PageScreen0301Setting.Default.box_0301Font;
            label.Text = text;
            label.ForeColor = this.STR_COLOR;
            label.Parent = parent;
            label.Location = new System.Drawing.Point(label.Left - parent.Left, label.Top - parent.Top);
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
        }
        /// <summary>
        /// Fills the pickers only after InitializeDate, so each SetSelectItem can select the
        /// initial date.
        /// </summary>
        private void PageScreen0301_Load(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this.InitializeDate();
                this.sYear = this.startTime.Year;
                this.sMonth = this.startTime.Month;
                this.sDay1 = this.startTime.Day;
                this.eYear = this.endTime.Year;
                this.eMonth = this.endTime.Month;
                this.eDay1 = this.endTime.Day;
                // The pickers were added to Controls after the image boxes, which in WinForms
                // z-order puts them behind. This raises them above the images.
                this._startYearPicker.BringToFront();
                this._startMonthPicker.BringToFront();
                this._startDay1Picker.BringToFront();
                this._endYearPicker.BringToFront();
                this._endMonthPicker.BringToFront();
                this._endDay1Picker.BringToFront();
                // Both year pickers get this 201-item list. The variable is then pointed at new
                // lists for months and days, so this list is not modified afterwards.
                System.Collections.Generic.List<NumberItem> list = new System.Collections.Generic.List<NumberItem>(201);
                for (int ip = START_YEAR; ip <= END_YEAR; ip++) {
                    list.Add(new NumberItem {
                        DisplayLabel = ip.ToString(), 
                        Value = ip
                    });
                }
                this._startYearPicker.AddItems(list);
                this._startYearPicker.SetSelectItem(this.sYear);
                this._endYearPicker.AddItems(list);
                this._endYearPicker.SetSelectItem(this.eYear);
                list = new System.Collections.Generic.List<NumberItem>(MAX_MONTH);
                for (int m = MIN_MONTH; m <= MAX_MONTH; m++) {
                    // Month labels come from the string table when an entry exists, otherwise from
                    // the plain number.
                    list.Add(new NumberItem {
                        DisplayLabel = this.GetMonthString(m), 
                        Value = m
                    });
                }
                this._startMonthPicker.AddItems(list);
                this._startMonthPicker.SetSelectItem(this.sMonth);
                this._endMonthPicker.AddItems(list);
                this._endMonthPicker.SetSelectItem(this.eMonth);
                list = new System.Collections.Generic.List<NumberItem>(TARM_DAYS);
                for (int d = 1; d <= TARM_DAYS; d++) {
                    list.Add(new NumberItem {
                        DisplayLabel = d.ToString(), 
                        Value = d
                    });
                }
                this._startDay1Picker.AddItems(list);
                this._startDay1Picker.SetSelectItem(this.sDay1);
                this._endDay1Picker.AddItems(list);
                this._endDay1Picker.SetSelectItem(this.eDay1);
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Rebuilds both dates from the picker fields as "y/M/d" text and parses them with the
        /// current culture. Parsing fails for impossible days such as 4/31. The out parameters
        /// overwrite startTime and endTime even when the check fails. An end equal to the start is
        /// accepted, and an end before the start is not, nor a period reaching outside
        /// minDate..maxDate.
        /// </summary>
        private bool CheckDate() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                string start = this.sYear.ToString() + "/" + this.sMonth.ToString() + "/" + this.sDay1.ToString();
                string end = this.eYear.ToString() + "/" + this.eMonth.ToString() + "/" + this.eDay1.ToString();
                if (!System.DateTime.TryParse(start, out this.startTime)) {
                    return false;
                }
                if (!System.DateTime.TryParse(end, out this.endTime)) {
                    return false;
                }
                // A zero difference passes, so a one-day period is allowed.
                System.TimeSpan diff = this.endTime - this.startTime;
                if (diff.TotalDays < 0.0) {
                    return false;
                }
                // Both bounds are inclusive: a start equal to minDate or an end equal to maxDate
                // passes.
                if (this.startTime < this.minDate || this.endTime > this.maxDate) {
                    return false;
                }
                return true;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Compares the day with the length of its month: 31 for January, March, May, July, August,
        /// October and December, 30 for April, June, September and November, and 29 or 28 for
        /// February depending on IsLeapYear.
        /// </summary>
        private bool CheckDate(System.DateTime dateTime) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                switch (dateTime.Month) {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 12:
                        if (dateTime.Day > 31) {
                            return false;
                        }
                        break;
                    case 4:
                    case 6:
                    case 9:
                    case 11:
                        if (dateTime.Day > 30) {
                            return false;
                        }
                        break;
                    case 2:
                        if (System.DateTime.IsLeapYear(dateTime.Year)) {
                            if (dateTime.Day > 29) {
                                return false;
                            }
                        } else if (dateTime.Day > 28) {
                            return false;
                        }
                        break;
                }
                return true;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Tens digit of the day: day 27 gives 2.7, floored to 2; days 1 to 9 give 0.
        /// </summary>
        private int GetDay10FromDateTime(System.DateTime dateTime) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                return (int)System.Math.Floor(dateTime.Day / 10.0);
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Adds 364 days, or 365 when the coming year contains a February 29. That is the case when
        /// the next year is a leap year and the start is in March or later, or when this year is a
        /// leap year and the start is before March. Examples: 2023-05-01 plus 365 gives 2024-04-30;
        /// 2024-03-01 plus 364 gives 2025-02-28. Time of day is carried through.
        /// </summary>
        private System.DateTime CalcEndTime(System.DateTime time) {
            System.TimeSpan TARM_1Year = new System.TimeSpan(364, 0, 0, 0);
            if ((System.DateTime.IsLeapYear(time.Year + 1) && 3 <= time.Month) || (System.DateTime.IsLeapYear(time.Year) && time.Month < 3)) {
                time = time + TARM_1Year + new System.TimeSpan(1, 0, 0, 0);
            }
            else {
                time = time + TARM_1Year;
            }
            return time;
        }
        /// <summary>
        /// Rebuilds the start from the picker fields. If it parses and lies within
        /// minDate..maxDate, the matching end is computed. The end fields and pickers change only
        /// when that end is not after maxDate; otherwise the previous end stays. The TryParse out
        /// argument overwrites startTime even when parsing fails.
        /// </summary>
        private void AutoCalcEndTime() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                if (this.DoSyncDate) {
                    string str = this.sYear + "/" + this.sMonth + "/" + this.sDay1;
                    if (System.DateTime.TryParse(str, out this.startTime)) {
                        // diffMin at or below zero means the start is on or after minDate; diffMax
                        // at or above zero means it is on or before maxDate.
                        System.TimeSpan diffMin = (minDate - this.startTime);
                        System.TimeSpan diffMax = (maxDate - this.startTime);
                        if (diffMin.TotalDays <= 0.0 && diffMax.TotalDays >= 0.0) {
                            // This local shadows the field, which is why the field is assigned
                            // through this.endTime.
                            System.DateTime endTime = this.CalcEndTime(this.startTime);
                            System.TimeSpan diffEnd = (maxDate - endTime);
                            if (diffEnd.TotalDays >= 0.0) {
                                this.endTime = endTime;
                                this.eYear = this.endTime.Year;
                                this.eMonth = this.endTime.Month;
                                this.eDay1 = this.endTime.Day;
                                // Moves the end pickers to the computed date so the screen shows
                                // what was derived.
                                this._endYearPicker.SetSelectItem(this.eYear);
                                this._endMonthPicker.SetSelectItem(this.eMonth);
                                this._endDay1Picker.SetSelectItem(this.eDay1);
                            }
                        }
                    }
                }
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Falls back to the plain number when there is no string table instance or the entry is
        /// null or empty, so month 3 shows as "3" without a table.
        /// </summary>
        private string GetMonthString(int month) {
            AlroBex.Core.StringTable st = AlroBex.Core.StringTable.GetInstance();
            if (st == null) {
                return month.ToString();
            }
            else {
                string result = st.GetString(STRINGTABLE_MONTH_OFFSET + month);
                if (string.IsNullOrEmpty(result)) {
                    return month.ToString();
                }
                else {
                    return result;
                }
            }
        }
        /// <summary>
        /// Along with the designer components, this clears the static CustomScrollbar paths the
        /// constructor set. Paths set by another page are lost too if this Dispose runs after that
        /// page sets them.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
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
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each start handler copies its picker's value and, while syncing, recomputes the end.
        /// AutoCalcEndTime checks DoSyncDate again itself.
        /// </summary>
        private void StartYearPicker_SelectChanged(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this.sYear = this._startYearPicker.SelectedItem.Value;
                if (this.DoSyncDate) {
                    this.AutoCalcEndTime();
                }
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        private void StartMonthPicker_SelectChanged(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this.sMonth = this._startMonthPicker.SelectedItem.Value;
                if (this.DoSyncDate) {
                    this.AutoCalcEndTime();
                }
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        private void StartDay1Picker_SelectChanged(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this.sDay1 = this._startDay1Picker.SelectedItem.Value;
                if (this.DoSyncDate) {
                    this.AutoCalcEndTime();
                }
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        /// <summary>
        /// Each end handler turns syncing off for the rest of this page's life and only copies its
        /// value; validation waits for GotoNext.
        /// </summary>
        private void EndYearPicker_SelectChanged(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this._isEditEndTime = true;
                this.eYear = this._endYearPicker.SelectedItem.Value;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        private void EndMonthPicker_SelectChanged(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this._isEditEndTime = true;
                this.eMonth = this._endMonthPicker.SelectedItem.Value;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
        private void EndDay1Picker_SelectChanged(object sender, System.EventArgs e) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00001);
            try {
                this._isEditEndTime = true;
                this.eDay1 = this._endDay1Picker.SelectedItem.Value;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.M_X001_00002);
            }
        }
    }
}
