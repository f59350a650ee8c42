// ===========================================================================
// <summary>
// 年賀状作成 メディアおよび写真の選択画面クラスファイル。
// </summary>
// ===========================================================================

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;
using YearAlbum;
using YearAlbum.Model;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using YearAlbum.Controller;
using YearAlbum.Utility;
using ServiceApp.Common.Helper;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 年賀状作成 メディアおよび写真の選択画面クラス
    /// </summary>
    public class PageScreen0312 : PageScreenBase
    {
        #region "コンポーネント デザイナーで生成されたコード"

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The title, subtitle and link picture boxes get their background images in the
        /// constructor, from file paths read from the page settings, after InitializeComponent has
        /// created them.
        /// </summary>
        private CustomPictureBox pic_title;
        private CustomPictureBox pic_subtitle;
        private CustomPictureBox pic_link_aboutMyPhotobox;
        /// <summary>
        /// Clicking this button leads to ShowDetailedDialog, which opens the detail dialog only
        /// when a non-iPhone medium is checked and at least one selected type has a root folder.
        /// </summary>
        private SoundButton btn_detailSetting;
        /// <summary>
        /// The PC, Memory and CD/DVD boxes share one path: their handlers pass the new Checked
        /// value to ChangeChecked, which rebuilds the shared selection.
        /// </summary>
        private SoundCheckBox chc_useMedia_PC;
        private SoundCheckBox chc_useMedia_Memory;
        /// <summary>
        /// The Myphotobox box has its own handler, which may first ask for a login before it
        /// rebuilds the selection. It is hidden when no Myphotobox URL is configured.
        /// </summary>
        private SoundCheckBox chc_useMedia_Myphotobox;
        private SoundCheckBox chc_useMedia_CD_DVD;
        /// <summary>
        /// The iPhone box only sets the iPhone controller's read request. It is left out of
        /// useMediaChecked, so it is handled apart from the other four boxes.
        /// </summary>
        private SoundCheckBox chc_useMedia_iPhone;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container passed to the check boxes' constructors. It is null only
            // if InitializeComponent never ran, and it is disposed only on the managed path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call still runs when disposing is false. In Windows Forms it also disposes
            // the child controls that were added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pic_title = new CustomPictureBox();
            this.pic_subtitle = new CustomPictureBox();
            this.pic_link_aboutMyPhotobox = new CustomPictureBox();
            this.btn_detailSetting = new SoundButton();
            this.chc_useMedia_PC = new SoundCheckBox(this.components);
            this.chc_useMedia_Memory = new SoundCheckBox(this.components);
            this.chc_useMedia_Myphotobox = new SoundCheckBox(this.components);
            this.chc_useMedia_CD_DVD = new SoundCheckBox(this.components);
            this.chc_useMedia_iPhone = new SoundCheckBox(this.components);
            ((ISupportInitialize)(this.pic_title)).BeginInit();
            ((ISupportInitialize)(this.pic_subtitle)).BeginInit();
            ((ISupportInitialize)(this.pic_link_aboutMyPhotobox)).BeginInit();
            this.SuspendLayout();
            //
            // pic_title
            //
            this.pic_title.Location = new Point(0, 10);
            this.pic_title.Name = "pic_title";
            this.pic_title.Size = new Size(699, 26);
            this.pic_title.TabIndex = 0;
            this.pic_title.TabStop = false;
            this.pic_title.WaitOnLoad = true;
            //
            // pic_subtitle
            //
            this.pic_subtitle.Location = new Point(0, 54);
            this.pic_subtitle.Name = "pic_subtitle";
            this.pic_subtitle.Size = new Size(729, 48);
            this.pic_subtitle.TabIndex = 1;
            this.pic_subtitle.TabStop = false;
            this.pic_subtitle.WaitOnLoad = true;
            //
            // pic_link_aboutMyPhotobox
            //
            this.pic_link_aboutMyPhotobox.Location = PageScreen0312Setting.Default.pic_link_aboutMyPhotoboxPoint;
            this.pic_link_aboutMyPhotobox.Name = "pic_link_aboutMyPhotobox";
            this.pic_link_aboutMyPhotobox.Size = PageScreen0312Setting.Default.pic_link_aboutMyPhotoboxSize;
            this.pic_link_aboutMyPhotobox.TabIndex = 2;
            this.pic_link_aboutMyPhotobox.TabStop = false;
            this.pic_link_aboutMyPhotobox.Click += new EventHandler(this.pic_link_aboutMyPhotobox_Click);
            //
            // btn_detailSetting
            //
            this.btn_detailSetting.DisableBitmap = null;
            this.btn_detailSetting.DisableBitmapFilePath = PageScreen0312Setting.Default.btn_Detail_DImagePath;
            this.btn_detailSetting.IsRepeat = false;
            this.btn_detailSetting.Location = new Point(729, 54);
            this.btn_detailSetting.Name = "btn_detailSetting";
            this.btn_detailSetting.PushedBitmap = null;
            this.btn_detailSetting.PushedBitmapFilePath = PageScreen0312Setting.Default.btn_Detail_CImagePath;
            this.btn_detailSetting.RepeatEventHandler = null;
            this.btn_detailSetting.RepeatInterval = 0;
            this.btn_detailSetting.Size = new Size(150, 48);
            this.btn_detailSetting.TabIndex = 3;
            this.btn_detailSetting.UseVisualStyleBackColor = true;
            this.btn_detailSetting.WaitBitmap = null;
            this.btn_detailSetting.WaitBitmapFilePath = PageScreen0312Setting.Default.btn_Detail_NImagePath;
            this.btn_detailSetting.Click += new EventHandler(this.btn_detailSetting_Click);
            //
            // chc_useMedia_PC
            //
            this.chc_useMedia_PC.ButtonState = default(BitmapCheckBox.CHECKBUTTON_STATE);
            this.chc_useMedia_PC.CheckAlign = ContentAlignment.TopLeft;
            this.chc_useMedia_PC.CheckedDisableBitmapFile = PageScreen0312Setting.Default.btn_PC_CImagePath;
            this.chc_useMedia_PC.CheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_PC_NImagePath;
            this.chc_useMedia_PC.CheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_PC_CImagePath;
            this.chc_useMedia_PC.Cursor = Cursors.Arrow;
            this.chc_useMedia_PC.FlatStyle = FlatStyle.System;
            this.chc_useMedia_PC.IsOnClickEvent = true;
            this.chc_useMedia_PC.Location = new Point(59, 102);
            this.chc_useMedia_PC.Name = "chc_useMedia_PC";
            this.chc_useMedia_PC.Size = new Size(274, 254);
            this.chc_useMedia_PC.TabIndex = 4;
            this.chc_useMedia_PC.UnCheckedDisableBitmapFilePath = PageScreen0312Setting.Default.btn_PC_NImagePath;
            this.chc_useMedia_PC.UnCheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_PC_CImagePath;
            this.chc_useMedia_PC.UnCheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_PC_NImagePath;
            this.chc_useMedia_PC.UseVisualStyleBackColor = false;
            this.chc_useMedia_PC.CheckedChanged += new EventHandler(this.chc_useMedia_PC_CheckedChanged);
            //
            // chc_useMedia_Memory
            //
            this.chc_useMedia_Memory.ButtonState = default(BitmapCheckBox.CHECKBUTTON_STATE);
            this.chc_useMedia_Memory.CheckedDisableBitmapFile = PageScreen0312Setting.Default.btn_Memory_CImagePath;
            this.chc_useMedia_Memory.CheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_Memory_NImagePath;
            this.chc_useMedia_Memory.CheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_Memory_CImagePath;
            this.chc_useMedia_Memory.IsOnClickEvent = true;
            this.chc_useMedia_Memory.Location = new Point(333, 102);
            this.chc_useMedia_Memory.Name = "chc_useMedia_Memory";
            this.chc_useMedia_Memory.Size = new Size(274, 254);
            this.chc_useMedia_Memory.TabIndex = 5;
            this.chc_useMedia_Memory.UnCheckedDisableBitmapFilePath = PageScreen0312Setting.Default.btn_Memory_NImagePath;
            this.chc_useMedia_Memory.UnCheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_Memory_CImagePath;
            this.chc_useMedia_Memory.UnCheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_Memory_NImagePath;
            this.chc_useMedia_Memory.UseVisualStyleBackColor = true;
            this.chc_useMedia_Memory.CheckedChanged += new EventHandler(this.chc_useMedia_Memory_CheckedChanged);
            //
            // chc_useMedia_Myphotobox
            //
            this.chc_useMedia_Myphotobox.ButtonState = default(BitmapCheckBox.CHECKBUTTON_STATE);
            this.chc_useMedia_Myphotobox.CheckedDisableBitmapFile = PageScreen0312Setting.Default.btn_Myphotobox_CImagePath;
            this.chc_useMedia_Myphotobox.CheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_Myphotobox_NImagePath;
            this.chc_useMedia_Myphotobox.CheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_Myphotobox_CImagePath;
            this.chc_useMedia_Myphotobox.IsOnClickEvent = true;
            this.chc_useMedia_Myphotobox.Location = new Point(607, 102);
            this.chc_useMedia_Myphotobox.Name = "chc_useMedia_Myphotobox";
            this.chc_useMedia_Myphotobox.Size = new Size(274, 254);
            this.chc_useMedia_Myphotobox.TabIndex = 6;
            this.chc_useMedia_Myphotobox.UnCheckedDisableBitmapFilePath = PageScreen0312Setting.Default.btn_Myphotobox_NImagePath;
            this.chc_useMedia_Myphotobox.UnCheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_Myphotobox_CImagePath;
            this.chc_useMedia_Myphotobox.UnCheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_Myphotobox_NImagePath;
            this.chc_useMedia_Myphotobox.UseVisualStyleBackColor = true;
            this.chc_useMedia_Myphotobox.CheckedChanged += new EventHandler(this.chc_useMedia_Myphotobox_CheckedChanged);
            //
            // chc_useMedia_CD_DVD
            //
            this.chc_useMedia_CD_DVD.ButtonState = default(BitmapCheckBox.CHECKBUTTON_STATE);
            this.chc_useMedia_CD_DVD.CheckedDisableBitmapFile = PageScreen0312Setting.Default.btn_CD_DVD_CImagePath;
            this.chc_useMedia_CD_DVD.CheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_CD_DVD_NImagePath;
            this.chc_useMedia_CD_DVD.CheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_CD_DVD_CImagePath;
            this.chc_useMedia_CD_DVD.IsOnClickEvent = true;
            this.chc_useMedia_CD_DVD.Location = new Point(59, 362);
            this.chc_useMedia_CD_DVD.Name = "chc_useMedia_CD_DVD";
            this.chc_useMedia_CD_DVD.Size = new Size(274, 254);
            this.chc_useMedia_CD_DVD.TabIndex = 7;
            this.chc_useMedia_CD_DVD.UnCheckedDisableBitmapFilePath = PageScreen0312Setting.Default.btn_CD_DVD_NImagePath;
            this.chc_useMedia_CD_DVD.UnCheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_CD_DVD_CImagePath;
            this.chc_useMedia_CD_DVD.UnCheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_CD_DVD_NImagePath;
            this.chc_useMedia_CD_DVD.UseVisualStyleBackColor = true;
            this.chc_useMedia_CD_DVD.CheckedChanged += new EventHandler(this.chc_useMedia_CD_DVD_CheckedChanged);
            //
            // chc_useMedia_iPhone
            //
            this.chc_useMedia_iPhone.ButtonState = default(BitmapCheckBox.CHECKBUTTON_STATE);
            this.chc_useMedia_iPhone.CheckedDisableBitmapFile = PageScreen0312Setting.Default.btn_iPhone_CImagePath;
            this.chc_useMedia_iPhone.CheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_iPhone_NImagePath;
            this.chc_useMedia_iPhone.CheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_iPhone_CImagePath;
            this.chc_useMedia_iPhone.IsOnClickEvent = true;
            this.chc_useMedia_iPhone.Location = PageScreen0312Setting.Default.btn_iPhone_Location;
            this.chc_useMedia_iPhone.Name = "chc_useMedia_iPhone";
            this.chc_useMedia_iPhone.Size = new Size(274, 254);
            this.chc_useMedia_iPhone.TabIndex = 8;
            this.chc_useMedia_iPhone.UnCheckedDisableBitmapFilePath = PageScreen0312Setting.Default.btn_iPhone_NImagePath;
            this.chc_useMedia_iPhone.UnCheckedPushBitmapFilePath = PageScreen0312Setting.Default.btn_iPhone_CImagePath;
            this.chc_useMedia_iPhone.UnCheckedWaitBitmapFilePath = PageScreen0312Setting.Default.btn_iPhone_NImagePath;
            this.chc_useMedia_iPhone.UseVisualStyleBackColor = true;
            this.chc_useMedia_iPhone.CheckedChanged += new EventHandler(this.chc_useMedia_iPhone_CheckedChanged);
            //
            // PageScreen0312
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = PageScreen0312Setting.Default.clr_Back;
            this.Controls.Add(this.chc_useMedia_iPhone);
            this.Controls.Add(this.chc_useMedia_CD_DVD);
            this.Controls.Add(this.chc_useMedia_Memory);
            this.Controls.Add(this.chc_useMedia_PC);
            this.Controls.Add(this.chc_useMedia_Myphotobox);
            this.Controls.Add(this.btn_detailSetting);
            this.Controls.Add(this.pic_link_aboutMyPhotobox);
            this.Controls.Add(this.pic_subtitle);
            this.Controls.Add(this.pic_title);
            this.Name = "PageScreen0312";
            this.Size = new Size(1008, 646);
            ((ISupportInitialize)(this.pic_title)).EndInit();
            ((ISupportInitialize)(this.pic_subtitle)).EndInit();
            ((ISupportInitialize)(this.pic_link_aboutMyPhotobox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region "フィールド"

        /// <summary>
        /// CD/DVDがMyphotoboxの代わりに表示される場合のLocation
        /// </summary>
        private Point _cdcvdPointForNotDisplayMyphotobox = new Point(607, 102);

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 画面ID
        /// </summary>
        public override string ScreenID
        {
            // A constant that does not depend on any state of the screen.
            get { return "0312"; }
        }

        #endregion

        #region "デザイナにて定義被イベント"

        /// <summary>
        /// 次に進むボタンのクリックイベント
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        public void btnStartRead_Click(object sender, EventArgs e)
        {
            // This method logs START here and END in its finally block, so both lines are written
            // on the early return, the GotoNext path and the error paths.
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Continuing requires at least one non-iPhone medium or the iPhone box.
                if (useMediaChecked() || chc_useMedia_iPhone.Checked)
                {
                    // The config supplies the folder and attribute ignore lists that are copied
                    // into the folder controller below.
                    YAConfig config = ServiceData.GetInstance().Config;

                    // A direct cast. If FileListController is some other type, the
                    // InvalidCastException is logged and wrapped by the general catch.
                    LocalFolderController localController = (LocalFolderController)ControllerContainer.Instance().FileListController;
                    // Fetched with as. Below it is used only for its HasMedia check and to set
                    // IsCancel.
                    iPhoneLocalController iphonelocalController = ControllerContainer.Instance().iPhoneLocalController as iPhoneLocalController;

                    // The ignore lists are assigned before the first HasMedia call below, so both
                    // HasMedia calls run with them in place.
                    localController.IgnoreFolderList = config.IgnoreFolders;
                    localController.IgnoreFolderTypeList = config.IgnoreAttributes;

                    // Read before the fallback below, and again after it: the gate and the cancel
                    // flags see the read list the fallback builds.
                    Boolean isCreateLocalThumbnailList = localController.HasMedia();
                    // This stays false unless the iPhone box is checked and the iPhone controller
                    // reports media. It later decides both the gate and the iPhone cancel flag.
                    Boolean isCheckiPhone = false;

                    if (chc_useMedia_iPhone.Checked == true)
                    {
                        // When the iPhone is chosen but not connected, the customer gets a message
                        // and stays on this screen, even if other media are ready.
                        if (iphonelocalController.HasMedia() == true)
                        {
                            // An iPhone with media lets the read go ahead even when no local read
                            // list can be built.
                            isCheckiPhone = true;
                        }
                        else
                        {
                            // The popup is disposed when the using block ends, after its modal
                            // dialog has closed.
                            using (Popup I001 = new Popup("I001"))
                            {
                                PopupI001 popupI001 = (PopupI001)I001.CurrentScreen;

                                popupI001.Information = PopupI001.InformationType.Info086;
                                popupI001.Button = PopupI001.ButtonType.Ok;

                                // The dialog is modal and owned by the parent form, so this
                                // handler waits until the customer closes it.
                                I001.ShowDialog(this.ParentForm);
                            }

                            // Apart from the ignore lists set above, nothing has changed yet. The
                            // finally block still logs END.
                            return;
                        }
                    }

                    // Without local media, the read list falls back to every selected root read in
                    // full. The values flatten all media types, Myphotobox included.
                    if (isCreateLocalThumbnailList == false)
                    {
                        // The dictionary built by setSelectedImagePathList, keyed by media type.
                        // It may be null if no box has changed since the data was cleared.
                        Dictionary<YAPCSelectMediaType, List<string>> selectedImagePathList = ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList;
                        if (selectedImagePathList != null)
                        {
                            // For example, {LocalFixed: ["C:\"], Removable: ["E:\", "F:\"]}
                            // flattens to ["C:\", "E:\", "F:\"], and each entry then becomes an
                            // AllDirectories read.
                            List<string> selectedFolderList = selectedImagePathList.Values.SelectMany(rootFolderList => rootFolderList).ToList();
                            // A fresh dictionary, so any ranges left in the old read list are
                            // dropped by the assignment below.
                            Dictionary<string, SearchOption> tempReadImageList = new Dictionary<string, SearchOption>();
                            foreach (string tempReadImagePath in selectedFolderList)
                            {
                                // Add throws if the same root appears under two media types.
                                tempReadImageList.Add(tempReadImagePath, SearchOption.AllDirectories);
                            }
                            // The controller's read list is replaced as a whole, not merged.
                            localController.ReadImagePathList = tempReadImageList;
                            // HasMedia is asked again, now with the fallback read list in place.
                            // This result decides the gate below.
                            isCreateLocalThumbnailList = localController.HasMedia();
                        }
                    }

                    // Move on only if some source actually has data. Otherwise the "no media"
                    // message is shown.
                    if (isCreateLocalThumbnailList == true || isCheckiPhone == true)
                    {
                        // Each controller is told to skip its read when its source has nothing to
                        // offer.
                        localController.CancelGetFileList = (isCreateLocalThumbnailList == false);
                        // The two cancel flags are set from the same booleans as the gate. Because
                        // the gate passed, at least one of the two sources is not cancelled.
                        iphonelocalController.IsCancel = (isCheckiPhone == false);

                        #region "MarketLogの収集"
                        // The targets are appended to the shared market log, not reset here.
                        MarketLogExtension marketLog = ServiceData.GetInstance().CommonData.MarketLog;

                        // 選択メディアの収集
                        if (chc_useMedia_PC.Checked == true)
                        {
                            // Each checked box adds one fixed name, in the order PC, removable,
                            // optical, MyPhotoBox, iPhone. Unchecked boxes add nothing.
                            marketLog.TargetList.Add("PC");
                        }
                        if (chc_useMedia_Memory.Checked == true)
                        {
                            marketLog.TargetList.Add("RemovableMedia");
                        }
                        if (chc_useMedia_CD_DVD.Checked == true)
                        {
                            marketLog.TargetList.Add("OpticalDisk");
                        }
                        if (chc_useMedia_Myphotobox.Checked == true)
                        {
                            marketLog.TargetList.Add("MyPhotoBox");
                        }
                        if (chc_useMedia_iPhone.Checked == true)
                        {
                            marketLog.TargetList.Add("iPhone");
                        }
                        // A detail selection is recorded only when local media exist and the read
                        // list is non-empty.
                        if (isCreateLocalThumbnailList == true && localController.ReadImagePathList.Count > 0)
                        {
                            // Here the check is on the read list's count, not on the boxes. A
                            // fallback list built from empty root lists can still give false.
                            marketLog.Common.Media.UseDetail = true;
                        }
                        else
                        {
                            marketLog.Common.Media.UseDetail = false;
                        }

                        // This runs after the targets and UseDetail are set and before the move to
                        // the next screen.
                        marketLog.ClearPersonsInfoFirst();
                        #endregion

                        // The move forward happens only on this branch. Every other path shows a
                        // message and stays on this screen.
                        base.GotoNext();
                    }
                    else
                    {
                        // Shown when something was chosen but neither local media nor the iPhone
                        // has data to read.
                        using (Popup I001 = new Popup("I001"))
                        {
                            PopupI001 popupI001 = (PopupI001)I001.CurrentScreen;

                            // This is the same message ShowDetailedDialog shows when no selected
                            // type has a root folder.
                            popupI001.Information = PopupI001.InformationType.Info004;
                            popupI001.Button = PopupI001.ButtonType.Ok;

                            I001.ShowDialog(this.ParentForm);
                        }
                    }
                }
                else
                {
                    // Reached when none of the five boxes is checked.
                    using (Popup I001 = new Popup("I001"))
                    {
                        PopupI001 popupI001 = (PopupI001)I001.CurrentScreen;

                        popupI001.Information = PopupI001.InformationType.Info034;
                        popupI001.Button = PopupI001.ButtonType.Ok;

                        I001.ShowDialog(this.ParentForm);
                    }
                }
            }
            catch (ServiceAppException)
            {
                // Errors already wrapped deeper down, for example by the shared-data helpers, pass
                // through unchanged and are not logged a second time here.
                throw;
            }
            catch (Exception exception)
            {
                // The full exception text is logged before wrapping, because the wrapper carries
                // only a fixed message and the inner exception.
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                // Other exceptions are logged and wrapped, so callers only see
                // ServiceAppException. ServiceAppException itself is rethrown as is.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "btnStartRead_Click error.", exception);
            }
            finally
            {
                // Runs on every exit, including the early return after the iPhone message.
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 「戻る」ボタンクリックイベント。
        /// </summary>
        public override void GotoBack()
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Fetched with as, like in btnStartRead_Click.
                iPhoneLocalController iphonelocalController = ControllerContainer.Instance().iPhoneLocalController as iPhoneLocalController;
                // Going back cancels the iPhone read request and wipes every selection on this
                // screen, including downloaded online storage data.
                iphonelocalController.IsSelectRead = false;

                // The clearing runs before the base navigation. If it throws, the screen does not
                // go back.
                clearScreenData();

                // This is reached only after the read request and the screen data have been reset.
                base.GotoBack();
            }
            catch (ServiceAppException)
            {
                // Already wrapped errors are rethrown without an extra log line.
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                // Other errors are logged and wrapped with the same error code used by the other
                // handlers in this class.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "GotoBack error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 「Myphotoboxについて」クリックイベントハンドラー。
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private void pic_link_aboutMyPhotobox_Click(object sender, EventArgs e)
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The link picture is hidden in the constructor when this URL is empty, so in
                // normal use a click happens only with a configured URL.
                YAConfig config = ServiceData.GetInstance().Config;

                // The call hands over the configured URL as it is. This handler adds nothing to
                // it.
                WebUtility.OpenURL(config.UrlMyPhotoBox);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                // The message names this handler, so the log shows which click failed.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "pic_link_aboutMyPhotobox_Click error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 写真数詳細設定ボタンのクリックイベント。
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private void btn_detailSetting_Click(object sender, EventArgs e)
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // All checks and dialogs live in ShowDetailedDialog, which ChangeChecked also
                // calls. This handler only adds logging and wrapping around it.
                ShowDetailedDialog();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                // ServiceAppException from ShowDetailedDialog is already wrapped, so only other
                // errors reach this catch.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "btn_detailSetting_Click error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// 写真数詳細設定ダイアログの表示
        /// </summary>
        private void ShowDetailedDialog()
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The iPhone box is not part of this check. With only the iPhone chosen, the
                // "select media" message is shown instead of the dialog.
                if (this.useMediaChecked())
                {
                    // This counts the media types whose root list is not empty. For example,
                    // {Removable: [], Myphotobox: [one entry]} gives 1, because the Myphotobox
                    // entry always holds one root. A Removable entry alone with no removable drive
                    // gives 0.
                    int count = ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList.
                        Where(selectedImagePath => selectedImagePath.Value.Count > 0).Count();
                    if (count > 0)
                    {
                        // The detail dialog has its own popup ID. What it edits is not shown here.
                        // After OK, the state is read back through initializeMediaCheckBoxStatus.
                        using (Popup Setting = new Popup("0302"))
                        {
                            // A result other than OK leaves the boxes and the shared list exactly
                            // as they were before the dialog.
                            if (Setting.ShowDialog(this.ParentForm) == DialogResult.OK)
                            {
                                // The dialog may change the read paths. After OK, the boxes and
                                // the shared list are synced to match them.
                                this.initializeMediaCheckBoxStatus();
                            }
                        }
                    }
                    else
                    {
                        // A type is selected but holds no drive root, for example CD/DVD checked
                        // with no optical drive present.
                        using (Popup I001 = new Popup("I001"))
                        {
                            PopupI001 popupI001 = (PopupI001)I001.CurrentScreen;

                            popupI001.Information = PopupI001.InformationType.Info004;
                            popupI001.Button = PopupI001.ButtonType.Ok;

                            I001.ShowDialog(this.ParentForm);
                        }
                    }
                }
                else
                {
                    // This is the same message btnStartRead_Click shows when nothing is checked.
                    using (Popup I001 = new Popup("I001"))
                    {
                        PopupI001 popupI001 = (PopupI001)I001.CurrentScreen;

                        popupI001.Information = PopupI001.InformationType.Info034;
                        popupI001.Button = PopupI001.ButtonType.Ok;

                        I001.ShowDialog(this.ParentForm);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                // Errors are logged and wrapped here as well as in the click handler. The click
                // handler rethrows the wrapped exception unchanged.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "btn_detailSetting_Click error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 「PC内」チェックCheckedChangedイベントハンドラー。
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private void chc_useMedia_PC_CheckedChanged(object sender, EventArgs e)
        {
            // The new state is passed on, so ChangeChecked can open the detail dialog only when a
            // box is turned on.
            ChangeChecked(chc_useMedia_PC.Checked);
        }

        /// <summary>
        /// 「リムーバブルメディア」チェックCheckedChangedイベントハンドラー。
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private void chc_useMedia_Memory_CheckedChanged(object sender, EventArgs e)
        {
            // Same path as the PC box: rebuild the selection, then maybe open the detail dialog.
            ChangeChecked(chc_useMedia_Memory.Checked);
        }

        /// <summary>
        /// 「CD/DVD」チェックCheckedChangedイベントハンドラー。
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private void chc_useMedia_CD_DVD_CheckedChanged(object sender, EventArgs e)
        {
            // Same path as the PC box. The CD/DVD root list comes from drives of type CDRom.
            ChangeChecked(chc_useMedia_CD_DVD.Checked);
        }

        /// <summary>
        /// 「Myphotobox」チェックCheckedChangedイベントハンドラー。
        /// </summary>
        /// <param name="sender">送信元のオブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private void chc_useMedia_Myphotobox_CheckedChanged(object sender, EventArgs e)
        {
            // This handler does not call ChangeChecked, so checking Myphotobox never opens the
            // detail dialog by itself.
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Record the choice before login so that other code sees it. On a cancelled login
                // it is set back to false.
                ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = chc_useMedia_Myphotobox.Checked;

                //ポップアップを開く
                if (chc_useMedia_Myphotobox.Checked == true && CommonData.GetInstance().ScreenData.IsLogin == false)
                {
                    // The login popup opens only when the box is turned on and no login has
                    // happened yet. Turning the box off skips it.
                    using (Popup Pop0201 = new Popup("0201"))
                    {
                        Popup0201 popup0201 = (Popup0201)Pop0201.CurrentScreen;

                        // Anything other than OK, such as closing the dialog, is treated as a
                        // cancelled login.
                        if (Pop0201.ShowDialog(ParentForm) == DialogResult.OK)
                        {
                            // The login flag stays set, so checking the box again later does not
                            // ask again.
                            CommonData.GetInstance().ScreenData.IsLogin = true;
                        }
                        else
                        {
                            // The handler is still attached here, so this assignment runs this
                            // method again with Checked false. That nested run rebuilds the path
                            // list without Myphotobox before the return below.
                            chc_useMedia_Myphotobox.Checked = false;
                            // This repeats the value the nested run already wrote, so the flag is
                            // false however the nested run ended.
                            ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = false;

                            // The outer run skips the rebuild below, because the nested run has
                            // already rebuilt the list.
                            return;
                        }
                    }
                }

                // Reached when the box is turned off, when the user is already logged in, or after
                // a successful login.
                setSelectedImagePathList();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "chc_useMedia_Myphotobox_CheckedChanged error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// SelectedImagePathListのセット
        /// </summary>
        private void setSelectedImagePathList()
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Reuse and clear the shared dictionary so that the Add calls below never meet an
                // existing key. A new dictionary is created only when none exists, and it is
                // stored back afterwards.
                Dictionary<YAPCSelectMediaType, List<string>> selectedImagePathList = ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList;
                // Clearing the existing dictionary keeps the same object, so any holder of that
                // reference sees the new content.
                if (selectedImagePathList != null)
                {
                    selectedImagePathList.Clear();
                }
                else
                {
                    // A new dictionary is made only when none has been stored yet.
                    selectedImagePathList = new Dictionary<YAPCSelectMediaType, List<string>>();
                }

                // マイピクチャ、リムーバブルメディア、CDドライブを分ける
                DriveInfo[] drives = DriveInfo.GetDrives();
                // The three drive lists are filled for every call, whether or not the matching box
                // is checked.
                List<string> letterListFixedNetwork = new List<string>();
                List<string> letterListRemovable = new List<string>();
                List<string> letterListCdRom = new List<string>();
                // All drives of the machine are listed. Each Name is a root such as "C:\", and the
                // lists keep the order the drives are returned in.
                foreach (DriveInfo drive in drives)
                {
                    // Network drives are grouped with fixed drives under the PC choice. Other
                    // drive types, such as RAM or unknown, are never offered.
                    if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Network)
                    {
                        // Fixed and network drive roots share one list, the one stored under
                        // LocalFixed.
                        letterListFixedNetwork.Add(drive.Name);
                    }
                    else if (drive.DriveType == DriveType.Removable)
                    {
                        // Removable roots, for example "E:\", go under the Memory choice.
                        letterListRemovable.Add(drive.Name);
                    }
                    else if (drive.DriveType == DriveType.CDRom)
                    {
                        // Optical drive roots go under the CD/DVD choice.
                        letterListCdRom.Add(drive.Name);
                    }
                }

                // ドライブ文字列を取得
                if (this.chc_useMedia_PC.Checked)
                {
                    // Each list holds drive root names such as "C:\". An empty list is still added
                    // when no drive of that type exists.
                    selectedImagePathList.Add(YAPCSelectMediaType.LocalFixed, letterListFixedNetwork);
                }
                if (this.chc_useMedia_Memory.Checked)
                {
                    // At most one entry per media type is added, because the dictionary was
                    // emptied above.
                    selectedImagePathList.Add(YAPCSelectMediaType.Removable, letterListRemovable);
                }
                if (this.chc_useMedia_CD_DVD.Checked)
                {
                    // The list is added even when it is empty. ShowDetailedDialog then counts this
                    // type as having no roots.
                    selectedImagePathList.Add(YAPCSelectMediaType.CdRom, letterListCdRom);
                }
                // The list is built on every call, but it is stored only when the Myphotobox box
                // is checked.
                List<string> MpbRootPath = new List<string>();
                // The Myphotobox root entry is read from the string table, the same way as in
                // initializeMediaCheckBoxStatus, so that both places produce the same key.
                MpbRootPath.Add(StringTable.GetInstance().GetString(1110));
                if (this.chc_useMedia_Myphotobox.Checked)
                {
                    // This entry is a text from the string table, not a drive.
                    // UpdateReadImagePathList never reads it, so it never enters the folder
                    // controller's read list.
                    selectedImagePathList.Add(YAPCSelectMediaType.Myphotobox, MpbRootPath);
                }

                // Storing the dictionary back is what publishes a newly created one. For a cleared
                // one it stores the same reference again.
                ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList = selectedImagePathList;

                // The read list is recomputed from the selection just built. It covers the PC,
                // Memory and CD/DVD types only.
                this.UpdateReadImagePathList(selectedImagePathList);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "setSelectedImagePathList error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 詳細設定で選択したフォルダ配下全てを読込の実施
        /// </summary>
        /// <param name="selectedImagePathList">選択されたメディア種別とフォルダパス一覧</param>
        private void UpdateReadImagePathList(Dictionary<YAPCSelectMediaType, List<string>> selectedImagePathList)
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // This is a direct cast, the same as in the other methods that use the folder
                // controller.
                LocalFolderController folderController = (LocalFolderController)ControllerContainer.Instance().FileListController;

                // The read list is rewritten only when the folder controller reports media.
                // Otherwise it is left untouched.
                if (folderController.HasMedia())
                {
                    // One dictionary collects the read paths for all checked types. It replaces
                    // the controller's list only after all three calls are done.
                    Dictionary<string, SearchOption> updateReadImagePathList = new Dictionary<string, System.IO.SearchOption>();

                    // PC 内
                    if (this.chc_useMedia_PC.Checked)
                    {
                        // The indexer throws KeyNotFoundException if the checked type has no entry
                        // in the list passed in. setSelectedImagePathList adds an entry for every
                        // checked box before calling here.
                        List<string> selectRootList = selectedImagePathList[YAPCSelectMediaType.LocalFixed];
                        // Each call reads the controller's current, old read list and writes into
                        // the new dictionary. Because the replacement comes later, all three calls
                        // see the same old list.
                        this.CreateUpdateReadImagePathList(selectRootList, updateReadImagePathList);
                    }

                    // リムーバブルメディア
                    if (this.chc_useMedia_Memory.Checked)
                    {
                        // A removable root with no carried-over paths becomes a whole-drive read
                        // inside the call.
                        List<string> selectRootList = selectedImagePathList[YAPCSelectMediaType.Removable];
                        this.CreateUpdateReadImagePathList(selectRootList, updateReadImagePathList);
                    }

                    // CDドライブ
                    if (this.chc_useMedia_CD_DVD.Checked)
                    {
                        // When no box is checked, none of these calls runs and the read list is
                        // replaced with an empty dictionary.
                        List<string> selectRootList = selectedImagePathList[YAPCSelectMediaType.CdRom];
                        this.CreateUpdateReadImagePathList(selectRootList, updateReadImagePathList);
                    }

                    // 置き換え
                    folderController.ReadImagePathList = updateReadImagePathList;
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "UpdateReadImagePathList error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 全て読み込みが実施されるようにUpdateFolderListController.ReadImagePathListを作成
        /// </summary>
        /// <param name="rootFolderList">ルートフォルダ一覧</param>
        /// <param name="updateReadImagePathList">全て読み込みが実施されるようにUpdateFolderListController.ReadImagePathList</param>
        private void CreateUpdateReadImagePathList(List<string> rootFolderList, Dictionary<string, SearchOption> updateReadImagePathList)
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The source of the carried-over ranges is the controller's read list as it was
                // before this rebuild.
                LocalFolderController folderController = (LocalFolderController)ControllerContainer.Instance().FileListController;

                // This flag is local to one call. It decides only whether this media's roots are
                // added as whole-drive reads.
                bool isNetDriveAdded = false;
                // Carry over the ranges chosen in the folder selection dialog. These are every
                // existing read path under one of this media's roots, each with its own
                // SearchOption.
                foreach (string rootFolder in rootFolderList)
                {
                    // フォルダ選択画面で指定した範囲を引き継ぐ
                    List<string> readImagePath = folderController.ReadImagePathList.Keys.Where(keyPath => keyPath.StartsWith(rootFolder)).ToList();
                    // The flag is set when any existing path was carried over, not only for
                    // network drives. When it is set, the roots below are not added as whole-drive
                    // reads.
                    if (readImagePath != null && readImagePath.Count > 0 && isNetDriveAdded == false)
                    {
                        // For example, with root "C:\" and an existing key "C:\Photos", the flag
                        // is set and "C:\" itself is not added.
                        isNetDriveAdded = true;
                    }
                    // Each carried-over path keeps its own SearchOption, so a range limited to the
                    // top folder in the dialog stays limited.
                    foreach (string readImage in readImagePath)
                    {
                        // The target dictionary is shared across the PC, removable and CD calls,
                        // and a path may fall under roots of two media types (under Mono the PC's
                        // root is "/"), so the entry is set rather than added.
                        updateReadImagePathList[readImage] = folderController.ReadImagePathList[readImage];
                    }
                }
                // Keep UNC paths even though no drive root matches them. This is skipped for paths
                // already copied in this or an earlier call.
                foreach (string readImagePath in folderController.ReadImagePathList.Keys)
                {
                    // The check is against the dictionary being built, so a UNC path copied during
                    // the PC call is skipped in the later removable and CD calls.
                    if (updateReadImagePathList.Keys.Contains(readImagePath) == false)
                    {
                        // A read path that is no absolute URI (the MyPhotoBox root's text, or "/"
                        // under Mono) is no network drive.
                        Uri url;
                        // A UNC path such as "\\server\share\photos" has IsUnc true. A drive path
                        // such as "C:\x" is an absolute file URI but not UNC.
                        if (Uri.TryCreate(readImagePath, UriKind.Absolute, out url) && url.IsUnc == true)//ネットワークドライブ
                        {
                            // The UNC path is added under the media call that runs first, which is
                            // PC when that box is checked.
                            updateReadImagePathList.Add(readImagePath, folderController.ReadImagePathList[readImagePath]);
                            // A UNC path added here also keeps this media's drive roots from being
                            // added as whole-drive reads.
                            isNetDriveAdded = true;
                        }
                    }
                }

                // Nothing was carried over, so read every root of this media in full. For example,
                // a Removable list of "E:\" and "F:\" becomes two AllDirectories entries.
                if (isNetDriveAdded == false)
                {
                    // ネットワークドライブが新規追加されない場合
                    foreach (string rootFolder in rootFolderList)
                    {
                        // For example, a PC list of "C:\" and "D:\" with no carried-over or UNC
                        // paths becomes {"C:\": AllDirectories, "D:\": AllDirectories}.
                        updateReadImagePathList.Add(rootFolder, SearchOption.AllDirectories);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "CreateUpdateReadImagePathList error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        #endregion

        #region "メソッド"

        /// <summary>
        /// PageScreen0312の初期化
        /// </summary>
        public PageScreen0312()
        {
            // InitializeComponent must run first: it creates every control and the container that
            // the lines below use.
            InitializeComponent();

            // Image.FromFile keeps each image file open for as long as the image is alive. A
            // missing file throws here, so the screen is not constructed.
            this.pic_title.BackgroundImage = Image.FromFile(PageScreen0312Setting.Default.pic_Title_ImagePath);
            this.pic_link_aboutMyPhotobox.BackgroundImage = Image.FromFile(PageScreen0312Setting.Default.pic_About_ImagePath);
            this.pic_subtitle.BackgroundImage = Image.FromFile(PageScreen0312Setting.Default.pic_SubTitle_ImagePath);

            // The five check boxes and the button are passed on one by one after their bitmaps
            // paths were set in InitializeComponent.
            ViewController.InitializeSoundButton(this.btn_detailSetting);
            ViewController.InitializeSoundCheckBox(this.chc_useMedia_PC);
            ViewController.InitializeSoundCheckBox(this.chc_useMedia_Memory);
            ViewController.InitializeSoundCheckBox(this.chc_useMedia_Myphotobox);
            ViewController.InitializeSoundCheckBox(this.chc_useMedia_CD_DVD);
            ViewController.InitializeSoundCheckBox(this.chc_useMedia_iPhone);

            // ※URLが未設定の場合、「Myphotoboxを使用」の選択肢を表示しない。
            if (string.IsNullOrEmpty(YearAlbum.Model.ServiceData.GetInstance().Config.UrlMyPhotoBox))
            {
                // An empty URL hides both the Myphotobox choice and its link.
                this.chc_useMedia_Myphotobox.Visible = false;
                this.pic_link_aboutMyPhotobox.Visible = false;
                // The CD/DVD box moves into the freed Myphotobox slot at (607, 102), and the
                // iPhone box takes the slot that the settings give for CD/DVD.
                this.chc_useMedia_CD_DVD.Location = this._cdcvdPointForNotDisplayMyphotobox;
                this.chc_useMedia_iPhone.Location = PageScreen0312Setting.Default.btn_CD_DVD_Location;
            }

            // A value of 0 hides the iPhone choice. Any other value shows it.
            if (YearAlbum.Model.ServiceData.GetInstance().Config.iPhoneReadEnabled == 0)
            {
                // Hiding the box does not change its Checked state, which stays at its default of
                // false.
                this.chc_useMedia_iPhone.Visible = false;
            }

            // 選択データを設定
            this.initializeMediaCheckBoxStatus();
        }

        /// <summary>
        /// いずれかのメディア(iPhoneを除く)が選択されているかを判定する。
        /// </summary>
        /// <returns>選択されている場合 true</returns>
        private bool useMediaChecked()
        {
            // Hidden boxes still count here if they are checked, for example Myphotobox checked
            // while its URL is empty.
            if (this.chc_useMedia_PC.Checked || this.chc_useMedia_Memory.Checked || this.chc_useMedia_CD_DVD.Checked || this.chc_useMedia_Myphotobox.Checked)
            {
                // A single checked non-iPhone box is enough to return true.
                return true;
            }
            // The iPhone box does not count toward this result, even when it is checked.
            return false;
        }

        /// <summary>
        /// 選択データに合わせてメディアのチェック状態を初期化する。
        /// </summary>
        private void initializeMediaCheckBoxStatus()
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The read list of this controller decides which media types stay checked below.
                LocalFolderController folderController = (LocalFolderController)ControllerContainer.Instance().FileListController;

                // 初期化中はCheckedChangedイベントを発生させない
                this.chc_useMedia_PC.CheckedChanged -= new EventHandler(this.chc_useMedia_PC_CheckedChanged);
                // Removing a new delegate for the same method and target detaches the one that was
                // attached earlier, so the Checked assignments below fire no handler.
                this.chc_useMedia_Memory.CheckedChanged -= new EventHandler(this.chc_useMedia_Memory_CheckedChanged);
                this.chc_useMedia_CD_DVD.CheckedChanged -= new EventHandler(this.chc_useMedia_CD_DVD_CheckedChanged);
                this.chc_useMedia_Myphotobox.CheckedChanged -= new EventHandler(this.chc_useMedia_Myphotobox_CheckedChanged);

                // Images taken from online storage, which decide whether the Myphotobox choice is
                // restored.
                Dictionary<string, string> storageImageDataList = ServiceData.GetInstance().CommonData.StorageImageDataList;
                // Restore the selection only when there is something to restore: local media known
                // to the folder controller, or images already taken from online storage. Otherwise
                // every box is cleared and the shared selection is wiped.
                if (folderController.HasMedia() || (storageImageDataList != null && storageImageDataList.Keys.Count > 0))
                {
                    // This is the selection from the last rebuild. Its keys are the only types
                    // checked or unchecked in the loop below.
                    Dictionary<YAPCSelectMediaType, List<string>> selectedImagePathList = ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList;
                    // Only the types confirmed below are added here. The list then replaces the
                    // shared selection.
                    Dictionary<YAPCSelectMediaType, List<string>> checkedImagePathList = new Dictionary<YAPCSelectMediaType, List<string>>();

                    // A media type counts as still selected if at least one read path starts with
                    // one of its root folders. Types whose paths are gone are unchecked and left
                    // out of checkedImagePathList, which then replaces the shared list.
                    foreach (YAPCSelectMediaType mediaType in selectedImagePathList.Keys)
                    {
                        // Drive-based types are checked against the read list. Myphotobox follows
                        // a different rule in the else branch.
                        if (mediaType != YAPCSelectMediaType.Myphotobox)
                        {
                            // The same root list object is reused in checkedImagePathList when the
                            // type is kept.
                            List<string> rootFolderList = selectedImagePathList[mediaType];
                            // The first root with a match sets this flag and ends the search over
                            // roots.
                            bool isSelected = false;
                            foreach (string rootFolder in rootFolderList)
                            {
                                // The read list keys are copied again for each root. The count
                                // below then tests that copy.
                                List<string> readImagePathList = folderController.ReadImagePathList.Keys.ToList();
                                // This is a plain string prefix test. With a root of "D:\", a read
                                // path "D:\Photos\2019" counts as one match.
                                int count = readImagePathList.Count(readImagePath => readImagePath.StartsWith(rootFolder));
                                // Network paths never start with a local drive letter. For the PC
                                // type, any UNC read path is therefore enough to keep the box
                                // checked.
                                if (count == 0 && mediaType == YAPCSelectMediaType.LocalFixed)
                                {
                                    // ネットワークドライブ
                                    foreach (string readImagePath in readImagePathList)
                                    {
                                        // Uri.TryCreate returns false for text that is not an
                                        // absolute URI, so such keys are skipped.
                                        Uri url;
                                        if (Uri.TryCreate(readImagePath, UriKind.Absolute, out url) && url.IsUnc == true)
                                        {
                                            // Forcing the count to 1 makes the check below treat
                                            // this as a match, like a path under a local root.
                                            count = 1;
                                            break;
                                        }
                                    }
                                }
                                if (count > 0)
                                {
                                    isSelected = true;
                                    // The remaining roots of this type need no check once one of
                                    // them matches.
                                    break;
                                }
                            }

                            if (isSelected)
                            {
                                // Each case both checks the box and keeps the type's root list.
                                // The handlers are detached, so no rebuild runs here.
                                switch (mediaType)
                                {
                                    case YAPCSelectMediaType.LocalFixed:
                                        this.chc_useMedia_PC.Checked = true;
                                        checkedImagePathList.Add(YAPCSelectMediaType.LocalFixed, rootFolderList);
                                        break;
                                    case YAPCSelectMediaType.Removable:
                                        this.chc_useMedia_Memory.Checked = true;
                                        checkedImagePathList.Add(YAPCSelectMediaType.Removable, rootFolderList);
                                        break;
                                    case YAPCSelectMediaType.CdRom:
                                        this.chc_useMedia_CD_DVD.Checked = true;
                                        checkedImagePathList.Add(YAPCSelectMediaType.CdRom, rootFolderList);
                                        break;
                                    // Other types listed in the dictionary have no box and are
                                    // left out of the new list.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // A type with no matching read path is unchecked and dropped from
                                // the selection.
                                switch (mediaType)
                                {
                                    case YAPCSelectMediaType.LocalFixed:
                                        // Types that have no key in the old selection are not
                                        // visited, so their boxes keep the state they had before
                                        // this call.
                                        this.chc_useMedia_PC.Checked = false;
                                        break;
                                    case YAPCSelectMediaType.Removable:
                                        this.chc_useMedia_Memory.Checked = false;
                                        break;
                                    case YAPCSelectMediaType.CdRom:
                                        this.chc_useMedia_CD_DVD.Checked = false;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Myphotobox counts as selected only while images from online storage
                            // are present. The root list saved under it is rebuilt from the string
                            // table, not taken from the old entry.
                            if (storageImageDataList != null && storageImageDataList.Count > 0)
                            {
                                // This assignment runs without a handler attached, so it does not
                                // trigger the login popup.
                                this.chc_useMedia_Myphotobox.Checked = true;
                                // The shared flag is kept in line with the restored box state.
                                ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = true;
                                List<string> MpbRootPath = new List<string>();
                                // This is the same string table entry that
                                // setSelectedImagePathList uses for the Myphotobox root.
                                MpbRootPath.Add(StringTable.GetInstance().GetString(1110));
                                if (checkedImagePathList.ContainsKey(YAPCSelectMediaType.Myphotobox) == false)
                                {
                                    checkedImagePathList.Add(YAPCSelectMediaType.Myphotobox, MpbRootPath);
                                }
                            }
                            else
                            {
                                // With no storage images left, the Myphotobox choice and its flag
                                // are both cleared.
                                this.chc_useMedia_Myphotobox.Checked = false;
                                ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = false;
                            }
                            // Leave the loop once Myphotobox is handled. Any keys the dictionary
                            // yields after it are not visited in this pass.
                            break;
                        }
                    }

                    // Store only the types confirmed above, then recompute the folder controller's
                    // read list from them.
                    ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList = checkedImagePathList;
                    // UpdateReadImagePathList rewrites the read list only when the controller
                    // reports media. With only online images it leaves that list untouched.
                    this.UpdateReadImagePathList(checkedImagePathList);
                }
                else
                {
                    // The boxes are cleared directly, while the handlers are still detached.
                    this.chc_useMedia_PC.Checked = false;
                    this.chc_useMedia_Memory.Checked = false;
                    this.chc_useMedia_CD_DVD.Checked = false;
                    this.chc_useMedia_Myphotobox.Checked = false;
                    // The flag is set here, and clearScreenData sets it again, so it ends false on
                    // this path.
                    ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = false;
                    // Besides the lists, this also deletes the online storage download directory.
                    clearScreenData();
                }

                // Reattach only after every box has its restored state, so that later user clicks
                // rebuild the selection again. The catch below rethrows without reattaching, so
                // the handlers stay detached after a failure.
                this.chc_useMedia_PC.CheckedChanged += new EventHandler(this.chc_useMedia_PC_CheckedChanged);
                // The handlers go back in the order they were removed. The iPhone handler was
                // never detached here.
                this.chc_useMedia_Memory.CheckedChanged += new EventHandler(this.chc_useMedia_Memory_CheckedChanged);
                this.chc_useMedia_CD_DVD.CheckedChanged += new EventHandler(this.chc_useMedia_CD_DVD_CheckedChanged);
                this.chc_useMedia_Myphotobox.CheckedChanged += new EventHandler(this.chc_useMedia_Myphotobox_CheckedChanged);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                // The rethrow leaves the boxes in whatever state they had reached when the error
                // happened.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "initializeMediaCheckBoxStatus error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 画面の選択データをクリアする。
        /// </summary>
        private void clearScreenData()
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Each list is cleared in place only when it exists, so a null list stays null.
                if (ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList != null)
                {
                    // The list is cleared in place. Holders of the same dictionary, such as
                    // ServiceData's own field, see it empty.
                    ServiceData.GetInstance().CommonData.ScreenData.SelectedImagePathList.Clear();
                }
                if (ServiceData.GetInstance().CommonData.ScreenData.ExpandedNodeInfoList != null)
                {
                    // The saved node states are cleared together with the path selection.
                    ServiceData.GetInstance().CommonData.ScreenData.ExpandedNodeInfoList.Clear();
                }

                // The cast here is the same as in the other methods that use the folder
                // controller.
                LocalFolderController folderController = (LocalFolderController)ControllerContainer.Instance().FileListController;
                // Without media, the folder controller's read list is left unchanged.
                if (folderController.HasMedia())
                {
                    // The read list is emptied in place. Its dictionary object stays the same.
                    folderController.ReadImagePathList.Clear();
                }

                // The storage directory is deleted before the in-memory storage list is emptied.
                ControllerContainer.Instance().StorageCommController.DeleteStorageDirectory();
                if (ServiceData.GetInstance().CommonData.StorageImageDataList != null)
                {
                    // Once this list is empty, initializeMediaCheckBoxStatus no longer restores
                    // the Myphotobox choice.
                    ServiceData.GetInstance().CommonData.StorageImageDataList.Clear();
                }
                // This is the last step, so the flag is false after every successful clear.
                ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = false;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.ERROR, exception.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INVALID_ORDER, "clearScreenData error.", exception);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 定型処理。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The base load runs first. This method has no catch, so errors reach the caller
                // unwrapped, after END is logged.
                base.OnLoad(e);
                // Image data left from an earlier pass is deleted on every load of this screen.
                ControllerContainer.Instance().ImageController.DeleteAndClearImageData(ServiceData.GetInstance().CommonData.ImageDataList);
                // The I/O handle is set up again after the old image data has been removed.
                ImageHelper.InitializeIOHandle();
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 画面更新を行う。
        /// </summary>
        public override void Activate()
        {
            // *****初回メッセージ表示に対する対応*****
            if (CommonData.GetInstance().ScreenData.ShowPopupFlagHolder.IsFirstPageScreen0312 == true)
            {
                // The first-visit message is shown before the base activation runs.
                using (Popup I001 = new Popup("I001"))
                {
                    PopupI001 popupI001 = (PopupI001)I001.CurrentScreen;

                    popupI001.Information = PopupI001.InformationType.Info052;
                    popupI001.Button = PopupI001.ButtonType.Ok;
                    // The message carries a URL from the config, the advice page on picture
                    // selection.
                    popupI001.URL = ServiceData.GetInstance().Config.UrlAdvicePicSelect;

                    I001.ShowDialog(this.ParentForm);
                }

                // The flag is cleared only after the dialog closes, so the message shows once per
                // set flag.
                CommonData.GetInstance().ScreenData.ShowPopupFlagHolder.IsFirstPageScreen0312 = false;
            }
            // ************************************
            base.Activate();
        }

        /// <summary>
        /// check状態が変化するとき、共通処理。
        /// </summary>
        /// <param name="isChecked"></param>
        private void ChangeChecked(bool isChecked)
        {
            var log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Rebuild the selection first, so the detail dialog sees the current boxes.
                setSelectedImagePathList();

                // The config is read on each change, so a changed MediaSelectionType applies from
                // the next click.
                YAConfig config = ServiceData.GetInstance().Config;

                // 共通仕様書 1.8.12 メディア検索条件の変更 条件リビジョン:2
                // 条件1.メディアの選択(proMediaSelectionType=1「拡張」)
                // 条件2.チェックボックスON変更
                if (isChecked
                    && config.MediaSelectionType == 1)
                {
                    // 写真数詳細設定ダイアログを表示する
                    ShowDetailedDialog();
                }
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// iPhoneチェックボックスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chc_useMedia_iPhone_CheckedChanged(object sender, EventArgs e)
        {
            // This uses as, like the other iPhone lookups. No logging or wrapping is done here.
            iPhoneLocalController iphonelocalController = ControllerContainer.Instance().iPhoneLocalController as iPhoneLocalController;
            // The iPhone box only sets the read request. It does not touch the shared path list.
            iphonelocalController.IsSelectRead = this.chc_useMedia_iPhone.Checked;
        }

        #endregion
    }
}
