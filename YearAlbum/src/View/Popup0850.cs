/*
 * Shows the current page in a photobook viewer inside a full-screen popup and lets the user switch
 * automatic color adjustment on or off for the selected image frame. On load it asks the owner's
 * page screen to begin a control update and push an undo entry, then builds the viewer for the
 * page and picks the initial frame. Toggling the Auto check box runs color adjustment on that
 * frame's image, rebuilds its edit image and marks the photobook as edited. The right button
 * commits: it resets the undo stack if edited, otherwise pops the entry pushed on load. The left
 * button undoes the page and raises CancelledPopup if edited, otherwise pops that entry; both end
 * the page screen's control update before calling the base handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

using NorsaVex.Log;
using ServiceApp.Common.CustomUserControl;
using YearAlbum.Model;
using ServiceApp.Common.Screen;



namespace YearAlbum.View
{
    public class Popup0850 : AlroBexPopupFullScreenBase
    {
        /// <summary>
        /// Pixels added to the X position of the viewer panel, the Auto check box and its label
        /// after their locations are set; a panel at X=100 ends at X=108.
        /// </summary>
        private const int LEFT_OFFSET = 8;

        /// <summary>
        /// Raised only by the left button when the photobook was edited, with CurrentPage after the
        /// undo, or null if no page was set.
        /// </summary>
        public event CancelPopupHandler CancelledPopup;
        private ServiceApp.Common.Data.Page _currentPage;
        /// <summary>
        /// Created in Load only when a page is set, so it stays null otherwise; GetCurrentFrame
        /// checks for this.
        /// </summary>
        private PhotoBookViewer _pbViewer = null;      // 写真切替えUserControl
        /// <summary>
        /// Set only by a handled Auto toggle; both button handlers use it to choose between
        /// resetting or undoing the entry pushed on load, and merely popping it.
        /// </summary>
        private bool _isPhotobookEdited = false;
        private System.ComponentModel.IContainer components;
        private ServiceApp.Common.CustomUserControl.SoundCheckBox btnAutoadjChk;
        protected System.Windows.Forms.Panel panelPBView;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox text_0850Auto;

        public Popup0850()
        {
            // Failures other than ServiceAppException, for example Image.FromFile on a missing
            // file, are logged and rethrown wrapped as ServiceAppException; a ServiceAppException
            // is logged and rethrown unchanged.
            try
            {
                InitializeComponent();
                // Must follow InitializeComponent, because the offset is added to the locations it
                // sets from the settings.
                this.InitializeLeftOffset();
                ViewController.InitializeSoundCheckBox(this.btnAutoadjChk);
                this.Button = ButtonType.DoubleRightBtn;
                this.PopupTitleNamePicPath = Popup0850Setting.Default.pic_TxtTitle_ImagePath;
                this.text_0850Auto.BackgroundImage = Image.FromFile(Popup0850Setting.Default.Text_0850Auto_Path);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Popup0850 initialize error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.Error, message, ex);
            }
        }

        public override string ScreenID
        {
            get { return "0850"; }
        }

        /// <summary>
        /// 0850の表示している編集ページを取得/設定する
        /// </summary>
        public ServiceApp.Common.Data.Page CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        private void InitializeLeftOffset()
        {
            this.panelPBView.Location = new Point(this.panelPBView.Location.X + LEFT_OFFSET, this.panelPBView.Location.Y);
            this.btnAutoadjChk.Location = new Point(this.btnAutoadjChk.Location.X + LEFT_OFFSET, this.btnAutoadjChk.Location.Y);
            this.text_0850Auto.Location = new Point(this.text_0850Auto.Location.X + LEFT_OFFSET, this.text_0850Auto.Location.Y);

        }

        private void Popup0850_Load(object sender, System.EventArgs e)
        {
            try
            {

                // With no page, no viewer is built and no undo entry is pushed; the two
                // page-screen calls below must be matched by EndControlUpdateInPageScreen in one
                // of the button handlers.
                if (_currentPage != null)
                {
                    (((MainForm)this.ParentForm.Owner).CurPageScreen as EditPageScreenBase).BeginControlUpdateInPageScreen();
                    (((MainForm)this.ParentForm.Owner).CurPageScreen as EditPageScreenBase).PushUndoStackInPageScreen(false);

                    _pbViewer = new PhotoBookViewer4ColorEdit();
                    _pbViewer.InitialOperationBtn();

                    _pbViewer.TopMargin = Popup0850Setting.Default.topMarginInPopup;
                    _pbViewer.BottomMargin = Popup0850Setting.Default.bottomMarginInPopup;

                    _pbViewer.CurrentPage = _currentPage;

                    _pbViewer.Name = "pbViewer";
                    _pbViewer.Dock = DockStyle.Fill;

                    // Keeps CurrentFrame and the Auto check box in step whenever the viewer's
                    // selection changes.
                    _pbViewer.CurrentSelectedFrameChanged += OnCurrentSelectedFrameChanged;

                    // CurrentFrame must be set before Load when a page is given; a null value
                    // throws here and is wrapped by the general catch. Non-image frames fall back
                    // to the viewer's own initial selection.
                    if (this.CurrentFrame.Type == FrameType.Image)
                    {
                        _pbViewer.CurrentSelectedFrame = this.CurrentFrame;
                    }
                    else
                    {
                        _pbViewer.InitialSelectedFrame();
                    }

                    // Docked to fill, so the viewer takes the panel's whole 651x500 area.
                    this.panelPBView.Controls.Add(_pbViewer);

                    //見開きの再描画
                    _pbViewer.RefreshPage();
                }

                // Runs even with no page; with no viewer the frame is null, so the box ends
                // unchecked.
                this.UpdateColorAdjCtlStatus();
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Popup0850 load error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.Error, message, ex);
            }

        }

        /// <summary>
        /// 2viewモード OK時のundoスタック処理をPageScreenに依頼する
        /// </summary>
        protected override void btnDoubleRight_Click(object sender, System.EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Stt);

            try
            {
                // 2viewモード OK時のundoスタック処理をPageScreenに依頼する
                if (_isPhotobookEdited == true)
                {
                    // Edited: the undo stack is reset so the changes stay in the photobook.
                    UndoController.ResetUndoStack(ServiceData.GetInstance().CommonData.PhotoBook);
                }
                else
                {
                    // Unedited: the entry pushed on load is popped, since nothing changed.
                    UndoController.PopUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, true);
                }

                // control描画処理完了
                (((MainForm)this.ParentForm.Owner).CurPageScreen as EditPageScreenBase).EndControlUpdateInPageScreen();

                // The base handling runs only after the page screen's update has ended; exceptions
                // here are not wrapped, only logged at End by the finally.
                base.btnDoubleRight_Click(sender, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 2viewモード Undoを処理する
        /// </summary>
        protected override void btnDoubleLeft_Click(object sender, System.EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Stt);

            try
            {
                try
                {
                    // 2viewモード Undoを処理する
                    if (_isPhotobookEdited == true)
                    {
                        if (_currentPage != null)
                        {
                            PhotoBook pb = ServiceData.GetInstance().CommonData.PhotoBook;
                            // Restores the page through the undo stack; the returned Page4Undo
                            // replaces _currentPage, so CancelledPopup receives the restored page
                            // through CurrentPage.
                            UndoInformation ui = UndoController.Undo(pb, _currentPage, UndoType.Undo, true);

                            this._currentPage = ui.Page4Undo;

                            _pbViewer.StopOnPaint = true; // 破棄された画像が表示されないようにStopOnPaintをオンにする
                        }

                        // Skipped when no handler is attached.
                        if (CancelledPopup != null)
                        {
                            CancelledPopup(this.CurrentPage);
                        }
                    }
                    else
                    {
                        // Unedited: the entry pushed on load is popped, as in the right button.
                        UndoController.PopUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, true);
                    }

                    // control描画処理完了
                    (((MainForm)this.ParentForm.Owner).CurPageScreen as EditPageScreenBase).EndControlUpdateInPageScreen();

                    base.btnDoubleLeft_Click(sender, e);
                }
                catch (ServiceAppException ex)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                    throw;
                }
                catch (System.Exception ex)
                {
                    string message = "undo page error.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                    throw new ServiceAppException(Errorlevel.Error, ErrorCode.Error, message, ex);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }

        }

        /// <summary>
        /// Refreshes the check box from the new selection first, then copies the selection into
        /// CurrentFrame.
        /// </summary>
        private void OnCurrentSelectedFrameChanged(object sender, System.EventArgs e)
        {
            // フレームの選択状態変更に連動して、色調整タブの表示状態を更新する
            this.UpdateColorAdjCtlStatus();
            this.CurrentFrame = _pbViewer.CurrentSelectedFrame;
        }

        /// <summary>
        /// True only while UpdateColorAdjCtlStatus sets Checked itself, so the resulting
        /// CheckedChanged returns early and neither runs ColorAdjust nor marks the photobook
        /// edited.
        /// </summary>
        bool _ignoreBtnAutoadjChkChecked = false;

        /// <summary>
        /// ボタン表示状態を更新する。
        /// </summary>
        private void UpdateColorAdjCtlStatus()
        {
            // Any missing link (no viewer, no selection, a non-image frame, no image data or no
            // edit data) leaves autoSetup false, so the box shows unchecked.
            Frame frame = GetCurrentFrame();
            ImageData imageData = (frame == null) ? null : frame.ImageData;
            EditImageData editImageData = (imageData == null) ? null : imageData.EditData;

            bool autoSetup = false;

            if (editImageData != null)
            {
                autoSetup = editImageData.AutoSetup;

            }

            // Checked is written only when it differs, so no change event fires when the state
            // already matches.
            if (this.btnAutoadjChk.Checked != autoSetup)
            {
                _ignoreBtnAutoadjChkChecked = true;

                this.btnAutoadjChk.Checked = autoSetup;

                _ignoreBtnAutoadjChkChecked = false;
            }
        }

        /// <summary>
        /// 現在選択されているフレームを取得する。
        /// </summary>
        /// <returns>
        /// 現在選択されているフレーム。
        /// 但し、フレームが選択されていない場合、選択されているフレームが画像フレーム以外の場合は、null。
        /// </returns>
        private Frame GetCurrentFrame()
        {
            // Returns the viewer's selection only when it is an image frame; no viewer, no
            // selection or any other frame type yields null.
            Frame frame = null;

            if (_pbViewer != null)
            {
                frame = _pbViewer.CurrentSelectedFrame;
            }

            if (frame == null || frame.Type != FrameType.Image)
            {
                return null;
            }

            return frame;
        }
        /// <summary>
        /// Autoチェックボタンが押下されたときのイベント。
        /// </summary>
        protected virtual void btnAutoadjChk_CheckedChanged(object sender, System.EventArgs e)
        {
            // Ignores changes made by UpdateColorAdjCtlStatus; only user toggles go on to adjust
            // the image.
            if (_ignoreBtnAutoadjChkChecked == true)
            {
                return;
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Stt);

            try
            {
                // フレームから画像データを取得する
                Frame frame = GetCurrentFrame();
                ImageData imageData = (frame == null) ? null : frame.ImageData;
                // Unlike UpdateColorAdjCtlStatus this also treats a NoImage frame as having
                // nothing to adjust, so a toggle there changes only the box.
                EditImageData editImageData = (imageData == null || imageData.NoImage == true) ? null : imageData.EditData;

                if (editImageData != null)
                {
                    // チェックボタンの状態で、自動調整の選択を行う
                    bool autoSetup = this.btnAutoadjChk.Checked;

                    // カラー調整処理を呼び出し
                    ColorAdjust(imageData, frame, autoSetup, editImageData.C, editImageData.M, editImageData.Y, editImageData.D);


                    // Set only after an adjustment ran, so toggles on empty or non-image frames do
                    // not count as edits.
                    this._isPhotobookEdited = true;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }
        }
        /// <summary>
        /// 印刷・編集画像からカラー調整した画像を印刷・表示用画像に反映します。
        /// </summary>
        /// <param name="imageData">フレームの画像情報</param>
        /// <param name="frame">フレーム情報</param>
        /// <param name="autoSetup">自動調整フラグ</param>
        /// <param name="cValue">冷温調整値</param>
        /// <param name="mValue">マゼンダ･グリーン調整値</param>
        /// <param name="yValue">イエロー･ブルー調整値</param>
        /// <param name="dValue">明暗調整値</param>
        private void ColorAdjust(ImageData imageData, Frame frame, bool autoSetup, int cValue, int mValue, int yValue, int dValue)
        {
            // 印刷・編集画像からカラー調整した画像を印刷・表示用画像を作成します。
            ControllerContainer.Instance().ImageController.ColorAdjust(imageData, autoSetup, cValue, mValue, yValue, dValue);

            // After ImageController.ColorAdjust builds the adjusted images, the display image is
            // rotated by the frame's combined rotation, then the edit image for this page and
            // frame is rebuilt from it.
            PhotoBook pb = ServiceData.GetInstance().CommonData.PhotoBook;

            // 表示用編集用画像を更新する
            ControllerContainer.Instance().ImageController.Rotate(imageData.EditImage.Disp, imageData.IORotationPlusAllImageRotation);
            ControllerContainer.Instance().PhotoBookController.CreateEditImage(pb, this.CurrentPage, frame);

            // Repaints the viewer so the rebuilt image is shown.
            _pbViewer.Refresh();

            // Re-syncs the box with AutoSetup as it stands after adjustment, under the guard flag,
            // so no second adjustment runs.
            this.UpdateColorAdjCtlStatus();
        }

        /// <summary>
        /// Set by the caller before Load, read there for the initial selection, then overwritten on
        /// each selection change.
        /// </summary>
        public Frame CurrentFrame
        {
            get;
            set;
        }

        /// <summary>
        /// components holds btnAutoadjChk, which was created with that container, so it is disposed
        /// here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most locations, sizes and anchors come from Popup0850Setting; InitializeLeftOffset then
        /// shifts three of them. Each SetChildIndex(…, 0) brings its control to the front, so the
        /// last call wins: the footer ends frontmost, then title line, title name, panel, check box
        /// and label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelPBView = new System.Windows.Forms.Panel();
            this.btnAutoadjChk = new ServiceApp.Common.CustomUserControl.SoundCheckBox(this.components);
            this.text_0850Auto = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_0850Auto)).BeginInit();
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
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // panelPBView
            // 
            this.panelPBView.Anchor = Popup0850Setting.Default.panelPBViewer_Anchor;
            this.panelPBView.BackColor = System.Drawing.Color.Transparent;
            this.panelPBView.Location = Popup0850Setting.Default.panelPBViewer_Location;
            this.panelPBView.Name = "panelPBView";
            this.panelPBView.Size = new System.Drawing.Size(651, 500);
            this.panelPBView.TabIndex = 1;
            // 
            // btnAutoadjChk
            // 
            this.btnAutoadjChk.Anchor = Popup0850Setting.Default.btn_Autoadj_Anchor;
            this.btnAutoadjChk.BackColor = System.Drawing.Color.Transparent;
            this.btnAutoadjChk.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.WAIT;
            this.btnAutoadjChk.CheckedDisableBitmapFile = Popup0850Setting.Default.btn_Autochange_Color_d_Path;
            this.btnAutoadjChk.CheckedPushBitmapFilePath = Popup0850Setting.Default.btn_Autochange_Color_ac_Path;
            this.btnAutoadjChk.CheckedWaitBitmapFilePath = Popup0850Setting.Default.btn_Autochange_Color_a_Path;
            this.btnAutoadjChk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoadjChk.Location = Popup0850Setting.Default.btn_Autochange_Location;
            this.btnAutoadjChk.Name = "btnAutoadjChk";
            this.btnAutoadjChk.Size = Popup0850Setting.Default.btn_Autochange_Size;
            this.btnAutoadjChk.TabIndex = 2;
            this.btnAutoadjChk.UnCheckedDisableBitmapFilePath = Popup0850Setting.Default.btn_Autochange_Color_d_Path;
            this.btnAutoadjChk.UnCheckedPushBitmapFilePath = Popup0850Setting.Default.btn_Autochange_Color_c_Path;
            this.btnAutoadjChk.UnCheckedWaitBitmapFilePath = Popup0850Setting.Default.btn_Autochange_Color_n_Path;
            this.btnAutoadjChk.UseVisualStyleBackColor = false;
            this.btnAutoadjChk.CheckedChanged += new System.EventHandler(this.btnAutoadjChk_CheckedChanged);
            // 
            // text_0850Auto
            // 
            this.text_0850Auto.Anchor = Popup0850Setting.Default.Text_0850Auto_Anchor;
            this.text_0850Auto.BackColor = System.Drawing.Color.Transparent;
            this.text_0850Auto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.text_0850Auto.ErrorImage = null;
            this.text_0850Auto.InitialImage = null;
            this.text_0850Auto.Location = Popup0850Setting.Default.Text_0850Auto_Location;
            this.text_0850Auto.Name = "text_0850Auto";
            this.text_0850Auto.Size = Popup0850Setting.Default.Text_0850Auto_Size;
            this.text_0850Auto.TabIndex = 3;
            this.text_0850Auto.TabStop = false;
            // 
            // Popup0850
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPBView);
            this.Controls.Add(this.btnAutoadjChk);
            this.Controls.Add(this.text_0850Auto);
            this.Name = "Popup0850";
            this.Load += new System.EventHandler(this.Popup0850_Load);
            this.Controls.SetChildIndex(this.text_0850Auto, 0);
            this.Controls.SetChildIndex(this.btnAutoadjChk, 0);
            this.Controls.SetChildIndex(this.panelPBView, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.text_0850Auto)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
