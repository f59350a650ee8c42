/*
 * Hosts a main window with three panels (header, page body, footer) and swaps their contents as a
 * set of screen controls chosen by derived classes. ControlScreenFlow asks the overridable
 * GetNextScreen for the next set. SetControlScreen docks each screen into the panel for its type.
 * ChangeCurrentScreen then disposes the previous screens and points the header and footer buttons
 * at the current page screen. Load installs the shared mouse hook and pauses the inherited timeout
 * timer while modal dialogs run; FormClosed undoes both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NorsaVex.Log;
using ServiceApp.Common;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;

namespace ServiceApp.Common.Screen
{
    public class MainFormBase : ServiceFormBase
    {
		/// <summary>
		/// Has the same signature as CloseContainer, so that method can be passed around as an
		/// instance of it.
		/// </summary>
		public delegate void CloseContainerDelegate(ExitCode exitCode);

		private FooterScreenBase _curFooterScreen;
        private HeaderScreenBase _curHeaderScreen;
        private PageScreenBase _curPageScreen;
        /// <summary>
        /// Starts true and is cleared only by CloseContainer, so closing code can tell that close
        /// apart from any other.
        /// </summary>
        protected bool IsSystemClose { get; set; }

        /// <summary>
        /// The shorter constructors chain to the four-argument one, defaulting to a caption, a
        /// header and a 1024 by 768 client area.
        /// </summary>
        protected MainFormBase()
            : this(true)
        {
        }

        protected MainFormBase(bool hasCaption)
            : this(hasCaption, true)
        {
        }

        protected MainFormBase(bool hasCaption, bool hasHeader)
            : this(hasCaption, hasHeader, 1024, 768)
        {
        }

        /// <summary>
        /// With a caption, the client area gets the requested size. Without one, the border is
        /// removed and the form covers its screen's working area, so clientWidth and clientHeight
        /// are ignored.
        /// </summary>
        protected MainFormBase(bool hasCaption, bool hasHeader, int clientWidth, int clientHeight)
        {
            this.SuspendLayout();
            InitializeComponent();
            this.Shown += new EventHandler(MainFormBase_Shown);
            this.IsSystemClose = true;

            if (hasCaption == true)
            {
                this.SetClientSizeCore(clientWidth, clientHeight);
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.None;

				this.SetBounds(System.Windows.Forms.Screen.GetWorkingArea(this).Left, System.Windows.Forms.Screen.GetWorkingArea(this).Top, System.Windows.Forms.Screen.GetWorkingArea(this).Width, System.Windows.Forms.Screen.GetWorkingArea(this).Height);
            }

            if (hasHeader == true)
            {
                this.panelHeader.Visible = true;
            }
            else
            {
                this.panelHeader.Visible = false;
            }

            // The designer docks these panels Top, Bottom and Fill, so docking decides where they
            // sit. The header keeps height 73 and the footer 58, and the page takes whatever
            // remains; a hidden header leaves its space to the page.
            this.panelHeader.SetBounds(0, 0, this.Width, 73);
            this.panelPage.SetBounds(0, 0, this.Width, this.Height - 146);  // 本体部サイズを指定する
            this.panelFooter.SetBounds(0, this.Height - 73, this.Width, 58);
            // Loads the first screen set during construction, so a GetNextScreen override runs
            // before a derived constructor's body. The base version returns an empty list, which
            // leaves every panel empty.
            this.ControlScreenFlow(ScreenFlowDirection.Next);
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Setting TopMost briefly raises the new window above other windows. DoEvents lets
        /// activation messages run before the second BringToFront. TopMost ends false, which undoes
        /// the true set in OnFormLoad, because Load fires before Shown.
        /// </summary>
        private void MainFormBase_Shown(object sender, EventArgs e)
        {
            this.TopMost = true;
            this.Activate();
            this.BringToFront();
            Application.DoEvents();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// While a modal dialog on this thread is open, the timeout timer is stopped; it is started
        /// again when the dialog closes. The mouse hook is static, so a second form loading while
        /// the hook is set only logs an error.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Application.EnterThreadModal += new EventHandler(OnApplicationEnterThreadModal);
            Application.LeaveThreadModal += new EventHandler(OnApplicationLeaveThreadModal);

            SetMouseHook();
            
            this.TopMost = true;
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegates compare equal by
        /// target and method. The hook handle is shared, so unhooking here removes it for every
        /// form.
        /// </summary>
        private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Application.EnterThreadModal -= new EventHandler(OnApplicationEnterThreadModal);
            Application.LeaveThreadModal -= new EventHandler(OnApplicationLeaveThreadModal);
            
            UnHookMouseHook();
        }
		
		private void OnApplicationEnterThreadModal(object sender, EventArgs e)
		{
			StopTimeOutTimer();
		}

		private void OnApplicationLeaveThreadModal(object sender, EventArgs e)
		{
			// StartTimeOutTimer begins a fresh full interval rather than resuming, and only if
			// DoTimeout is set and TimeOutInterval is non-zero.
			StartTimeOutTimer();
		}

        public FooterScreenBase CurFooterScreen
        {
            get { return _curFooterScreen; }
            set { _curFooterScreen = value; }
        }
        public HeaderScreenBase CurHeaderScreen
        {
            get { return _curHeaderScreen; }
            set { _curHeaderScreen = value; }
        }
        public PageScreenBase CurPageScreen
        {
            get { return _curPageScreen; }
            set { _curPageScreen = value; }
        }
        public void ControlScreenFlow(ScreenFlowDirection direction)
        {
            Func<ScreenFlowDirection, List<ServiceScreenBase>> getter = GetNextScreen;
            ControlScreenFlowInternal(direction, getter);
        }

        public void ControlScreenFlow(string screenID)
        {
            Func<string, List<ServiceScreenBase>> getter = GetNextScreen;
            ControlScreenFlowInternal(screenID, getter);
        }

        /// <summary>
        /// Both ControlScreenFlow overloads funnel here. The wait cursor is shown while the screens
        /// are built and installed, then SetTimeoutSetting applies the timeout settings for the new
        /// page.
        /// </summary>
        private void ControlScreenFlowInternal<T>(T controlKey, Func<T, List<ServiceScreenBase>> func)
        {
            Cursor.Current = Cursors.WaitCursor;
            
            List<ServiceScreenBase> newScreens = func(controlKey);
            SetControlScreen(newScreens);
            SetTimeoutSetting();
            
            Cursor.Current = Cursors.Default;
        }
        
        /// <summary>
        /// New screens are added to their panels before ChangeCurrentScreen removes the old ones,
        /// all inside one suspended layout. A screen of any other type aborts with a fatal
        /// ServiceAppException.
        /// </summary>
        protected void SetControlScreen(List<ServiceScreenBase> screenSet)
        {
            try
            {
                this.SuspendLayout();

                //GUI部品の追加と設定
                foreach (ServiceScreenBase screen in screenSet)
                {
                    screen.Dock = DockStyle.Fill;

                    if (screen is HeaderScreenBase)
                    {
                        this.panelHeader.Controls.Add((Control)screen);
                    }
                    else if (screen is PageScreenBase)
                    {
                        this.panelPage.Controls.Add((Control)screen);
                    }
                    else if (screen is FooterScreenBase)
                    {
                        this.panelFooter.Controls.Add((Control)screen);
                    }
                    else
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Unknow Screen Type");
                    }
                }

                HideFooter();
                ChangeCurrentScreen(screenSet);
                ShowFooter();
            }
            finally
            {
                this.ResumeLayout(true);
            }

            // After layout resumes, each new screen is raised and painted at once with Update.
            // Only then are they all activated.
            this.BringToFront();
            foreach (ServiceScreenBase screen in screenSet)
            {
                screen.BringToFront();
                screen.Update();
            }
            foreach (ServiceScreenBase screen in screenSet)
            {
                screen.Activate();
            }
            this.FormStateIndicator = FormState.MovingEnd;
        }

        protected virtual void HideFooter() { }
        protected virtual void ShowFooter() { }

        /// <summary>
        /// Old screens are removed from their panels, their button events unhooked, and then
        /// disposed before the new ones are recorded. A kind missing from screenSet leaves its
        /// field null, so the matching button handlers do nothing. If the set holds two screens of
        /// one kind, the later one becomes current.
        /// </summary>
        protected void ChangeCurrentScreen(List<ServiceScreenBase> screenSet)
        {
            if (_curHeaderScreen != null)
            {
                this.panelHeader.Controls.Remove(_curHeaderScreen);
                _curHeaderScreen.BtnHelpClick -= new EventHandler(BtnHelpClick);
                _curHeaderScreen.Dispose();
                _curHeaderScreen = null;
            }

            if (_curPageScreen != null)
            {
                this.panelPage.Controls.Remove(_curPageScreen);
                _curPageScreen.Dispose();
                _curPageScreen = null;
            }

            if (_curFooterScreen != null)
            {
                this.panelFooter.Controls.Remove(_curFooterScreen);
                _curFooterScreen.BtnNextClick -= new EventHandler(BtnNextClick);
                _curFooterScreen.BtnBackClick -= new EventHandler(BtnBackClick);
                _curFooterScreen.BtnAddMediaClick -= new EventHandler(BtnAddMediaClick);
                _curFooterScreen.BtnStopOrderClick -= new EventHandler(BtnStopOrderClick);
                _curFooterScreen.BtnSuspendClick -= new EventHandler(BtnSuspendClick);
                _curFooterScreen.BtnTempSaveClick -= new EventHandler(BtnTempSaveClick);
                _curFooterScreen.Dispose();
                _curFooterScreen = null;
            }

            foreach (ServiceScreenBase screen in screenSet)
            {
                if (screen is HeaderScreenBase)
                {
                    _curHeaderScreen = (HeaderScreenBase)screen;
                    _curHeaderScreen.BtnHelpClick += new EventHandler(BtnHelpClick);
                }
                else if (screen is PageScreenBase)
                {
                    _curPageScreen = (PageScreenBase)screen;
                }
                else if (screen is FooterScreenBase)
                {
                    _curFooterScreen = (FooterScreenBase)screen;
                    _curFooterScreen.BtnNextClick += new EventHandler(BtnNextClick);
                    _curFooterScreen.BtnBackClick += new EventHandler(BtnBackClick);
                    _curFooterScreen.BtnAddMediaClick += new EventHandler(BtnAddMediaClick);
                    _curFooterScreen.BtnStopOrderClick += new EventHandler(BtnStopOrderClick);
                    _curFooterScreen.BtnSuspendClick += new EventHandler(BtnSuspendClick);
                    _curFooterScreen.BtnTempSaveClick += new EventHandler(BtnTempSaveClick);
                }
            }
        }

        /// <summary>
        /// Clears IsSystemClose before Close so the closing events see a requested close, then
        /// stores the mapped exit code. For example, Suspend becomes 1 and Complete becomes 0.
        /// </summary>
        public void CloseContainer(ExitCode exitCode)
        {
            this.IsSystemClose = false;
            base.Close();
            Environment.ExitCode = GetExitCode(exitCode);
        }

        #region event handler

        /// <summary>
        /// Each button handler forwards to the current page screen and does nothing when no page is
        /// loaded.
        /// </summary>
        private void BtnHelpClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.Help();
            }
        }
        private void BtnSuspendClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.Suspend();
            }
        }

        private void BtnStopOrderClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.StopOrder();
            }
        }

        private void BtnAddMediaClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.AddMedia();
            }
        }

        private void BtnBackClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.GotoBack();
            }
        }

        private void BtnNextClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.GotoNext();
            }
        }

        private void BtnTempSaveClick(object sender, EventArgs e)
        {
            if (_curPageScreen != null)
            {
                _curPageScreen.TempSave();
            }
        }

        #endregion

        #region override

        /// <summary>
        /// Moving or deactivating the form hides the auto-save tooltip while the footer's tooltip
        /// timer runs. base.OnMove then sets the form state to Moving.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            if (this._curFooterScreen != null && this._curFooterScreen.ToolTipTimer.Enabled)
            {
                _curFooterScreen.HideAutoSaveToolTip();
            }
            base.OnMove(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            if (this._curFooterScreen != null && this._curFooterScreen.ToolTipTimer.Enabled)
            {
                _curFooterScreen.HideAutoSaveToolTip();
            }
            base.OnDeactivate(e);
        }

        #endregion

        #region abstract

        /// <summary>
        /// Derived classes supply the screens for a direction or screen ID and any per-page timeout
        /// settings. The base versions return an empty set and do nothing.
        /// </summary>
        protected virtual void SetTimeoutSetting() { }
        protected virtual List<ServiceScreenBase> GetNextScreen(ScreenFlowDirection direction) { return new List<ServiceScreenBase>(); }
        protected virtual List<ServiceScreenBase> GetNextScreen(string screenID) { return new List<ServiceScreenBase>(); }

        #endregion

        #region 定周期ツールチップ

        /// <summary>
        /// Both tooltip methods delegate to the current footer and do nothing until one is loaded.
        /// </summary>
        public void ShowAutoSaveToolTip()
        {
            if (_curFooterScreen != null)
            {
                _curFooterScreen.ShowAutoSaveToolTip();
            }
        }

        public void HideAutoSaveToolTip()
        {
            if (_curFooterScreen != null)
            {
                _curFooterScreen.HideAutoSaveToolTip();
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード 

        System.ComponentModel.IContainer components;

        protected System.Windows.Forms.Panel panelHeader;
        protected System.Windows.Forms.Panel panelFooter;
        protected System.Windows.Forms.Panel panelPage;
		
        /// <summary>
        /// Screens still inside the panels are disposed with the form's child controls by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Docks the header to the top, the footer to the bottom and the page into the rest, and
        /// wires OnFormLoad and OnFormClosed.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormBase));
			this.panelHeader = new System.Windows.Forms.Panel();
			this.panelFooter = new System.Windows.Forms.Panel();
			this.panelPage = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(1016, 100);
			this.panelHeader.TabIndex = 0;
			// 
			// panelFooter
			// 
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.Location = new System.Drawing.Point(0, 631);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size(1016, 100);
			this.panelFooter.TabIndex = 1;
			// 
			// panelPage
			// 
			this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPage.Location = new System.Drawing.Point(0, 100);
			this.panelPage.Name = "panelPage";
			this.panelPage.Size = new System.Drawing.Size(1016, 531);
			this.panelPage.TabIndex = 2;
			// 
			// MainFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 731);
			this.Controls.Add(this.panelPage);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelHeader);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainFormBase";
			this.Text = "NorsaVexPhotoBook";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
