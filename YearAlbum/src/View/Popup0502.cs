/*
 * Shows a full-screen popup where the user marks each displayed person as a main or priority
 * person, and keeps the two running counts shown at the top. The constructor counts the people in
 * the display list, then Initialize fills personStatusControlViewPanel with one item per person
 * and sets the priority checkbox from the personalized-layout flag. Each item reports its changes
 * through OnPersonSettingChanged, which adjusts the counts, enforces the main-person limit and
 * answers the item with a CheckBoxEventArgs. Confirming with the right button logs both counts and
 * opens a wait popup, which the Disposed handler closes while also clearing the scrollbar image
 * paths set in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Controller;
using YearAlbum.Utility;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    public partial class Popup0502 : AlroBexPopupFullScreenBase
    {
        #region 定数

        /// <summary>メインパーソン最大値</summary>
        private readonly int MainPerson_MAX = ServiceData.GetInstance().Config.MainPersonCanBeSetNum;

        #endregion 定数

        #region 変数

        /// <summary>メインパーソン人数</summary>
        private int _mainPersonNum;

        /// <summary>優先パーソン人数</summary>
        private int _priorityPersonNum;

        #endregion 変数

        #region プロパティ
        /// <summary>スクリーンID</summary>
        public override string ScreenID
        {
            get
            {
                return "0502";
            }
        }
        /// <summary>Wait起動Popup</summary>
        public ServiceScreenBase WaitPopup { get; private set; }
        #endregion プロパティ


        #region イベント
        /// <summary>優先パーソン_状態変更によるイベント 引数</summary>
        public class CheckBoxEventArgs : EventArgs
        {
            /// <summary>
            /// Carries the flag handed back to a PersonStatusControlItem: true after the counts
            /// here were updated, false when a main-person request was refused at the limit.
            /// </summary>
            public CheckBoxEventArgs(bool updateFlag)
            {
                this.CheckBoxUpdateFlag = updateFlag;
            }

            /// <summary>状態更新フラグ</summary>
            public bool CheckBoxUpdateFlag { get; set; }
        }
        /// <summary>
        /// 状態変更によるEventHandler
        /// </summary>
        public delegate void CheckedChangeEventHandler(CheckBoxEventArgs e);
        #endregion イベント

        #region 更新イベント

        /// <summary>
        /// 優先/メインパーソン_状態変更
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="personClass">パーソンタイプ</param>
        /// <param name="changeFlag">状態変更フラグ</param>
        /// <param name="changeNumFlag">数変更フラグ</param>
        private void OnPersonSettingChanged(object sender, int personClass, bool changeFlag, bool changeNumFlag)
        {
            // changeFlag says whether the person gains the class; changeNumFlag says the same
            // person is leaving the other class, so that other count drops by one. sender is cast
            // to PersonStatusControlItem without a check, so it must be one. Only PERSON and
            // PERSON_KEY1 are handled; any other class changes nothing.
            if ((int)PersonClass.PERSON == personClass)
            {
                //メインパーソン更新
                if (changeFlag)
                {
                    // The limit applies only when adding a main person: with MainPerson_MAX 3 and
                    // two already set, the third is accepted and the count becomes 3; a fourth
                    // request shows the info popup instead.
                    if (_mainPersonNum < MainPerson_MAX)
                    {
                        //props.old対策
                        if(changeNumFlag)
                        {
                            _priorityPersonNum--;
                            priorityPersonNum_txt.Text = _priorityPersonNum.ToString();
                        }

                        _mainPersonNum++;
                        mainPersonNum_txt.Text = _mainPersonNum.ToString();
                        ((PersonStatusControlItem)sender).CheckedChangeStateUpdateMainPerson(new CheckBoxEventArgs(true));
                    }
                    else
                    {
                        //メインパーソン上限値満員
                        using (Popup popup = new Popup("I001"))
                        {
                            // The counts stay unchanged on this path; the item is told to undo its
                            // check with false only when the dialog returns OK.
                            PopupI001 popupi001 = popup.CurrentScreen as PopupI001;
                            popupi001.Information = PopupI001.InformationType.Info056;
                            popupi001.Button = PopupI001.ButtonType.Ok;

                            DialogResult result = popup.ShowDialog(this.ParentForm);

                            if (result == DialogResult.OK)
                            {
                                ((PersonStatusControlItem)sender).CheckedChangeStateUpdateMainPerson(new CheckBoxEventArgs(false));
                            }
                        }
                    }
                }
                else
                {
                    // Removing a main person has no lower-bound check and confirms with true.
                    _mainPersonNum--;
                    mainPersonNum_txt.Text = _mainPersonNum.ToString();
                    ((PersonStatusControlItem)sender).CheckedChangeStateUpdateMainPerson(new CheckBoxEventArgs(true));
                }
            }
            else if ((int)PersonClass.PERSON_KEY1 == personClass)
            {
                //優先パーソン更新
                if (changeFlag)
                {
                    // Priority persons have no upper limit here; moving a main person to priority
                    // frees one main slot, e.g. 3 main and 1 priority become 2 and 2.
                    if (changeNumFlag)
                    {
                        _mainPersonNum--;
                        mainPersonNum_txt.Text = _mainPersonNum.ToString();
                    }
                    
                    _priorityPersonNum++;
                    priorityPersonNum_txt.Text = _priorityPersonNum.ToString();
                    ((PersonStatusControlItem)sender).CheckedChangeStateUpdatePriorityPerson(new CheckBoxEventArgs(true));
                }
                else
                {
                    _priorityPersonNum--;
                    priorityPersonNum_txt.Text = _priorityPersonNum.ToString();
                    ((PersonStatusControlItem)sender).CheckedChangeStateUpdatePriorityPerson(new CheckBoxEventArgs(true));
                }
            }
            
        }
        #endregion 更新イベント

        #region コンストラクタ
        /// <summary>
        /// Order matters: the counts are computed before Initialize runs, and Initialize's direct
        /// call to ckbSetPriority_CheckedChanged needs the picture boxes created by
        /// InitializeComponent.
        /// </summary>
        public Popup0502()
        {
            InitializeComponent();

            // ボタン配置設定
            // 元のを入れ替え。
            this.Button = ButtonType.OkCancel;   
            // The right button is the confirm action handled by btnDoubleRight_Click, with its own
            // bitmaps for the wait, pushed and disabled states.
            this.btnDoubleRight.WaitBitmapFilePath = Popup0502Setting.Default.btnChange_ImagePath_n;
            this.btnDoubleRight.PushedBitmapFilePath = Popup0502Setting.Default.btnChange_ImagePath_c;
            this.btnDoubleRight.DisableBitmapFilePath = Popup0502Setting.Default.btnChange_ImagePath_d;

            ViewController.InitializeSoundButton(this.btnDoubleRight);
            ViewController.InitializeSoundCheckBox(this.ckbSetPriority);

            //表示イベント設定
            this.personStatusControlViewPanel.OnPersonSettingChanged += OnPersonSettingChanged;

            //Dispose
            this.Disposed += new EventHandler(Popup0502_Disposed);
            

            //データ作成    
            _mainPersonNum = 0;
            _priorityPersonNum = 0;
            //メインパーソン、優先パーソン人数取得
            List<Person> personList = ControllerContainer.Instance().PersonController.GetDisplayPersonList(CommonData.GetInstance().PersonSummary);
            // PERSON_KEY1 and PERSON_KEY2 both count toward the priority total; other classes are
            // not counted. Initialize fetches the list again from the same summary to build the
            // items.
            foreach (Person data in personList)
            {
                if (PersonClass.PERSON == data.Class)
                {
                    _mainPersonNum++;
                }
                else if (PersonClass.PERSON_KEY1 == data.Class
                    || PersonClass.PERSON_KEY2 == data.Class)
                {
                    _priorityPersonNum++;
                }
            }
            // The labels are filled once here; after this only OnPersonSettingChanged rewrites
            // them.
            mainPersonNum_txt.Text = _mainPersonNum.ToString();
            priorityPersonNum_txt.Text = _priorityPersonNum.ToString();
            mainMaxVal_txt.Text = MainPerson_MAX.ToString();

            PopupTitleNamePicPath = Popup0502Setting.Default.txt0502Header_ImagePath;
            PopupTitleNamePicSize = Popup0502Setting.Default.txt0502Header_Size;
            picPopupTitleName.Location = Popup0502Setting.Default.txt0502Header_Location;

            // Items are added to the panel only after both counts and labels are set.
            this.Initialize();

            // The maximum label has text but stays hidden whatever the checkbox state.
            mainMaxVal_txt.Visible = false;

            //「メインパーソンとは」
            if (!string.IsNullOrEmpty(ServiceData.GetInstance().Config.UrlMainPerson))
            {
                // The help link becomes visible and clickable only when a URL is configured;
                // otherwise it keeps Visible false from InitializeComponent.
                picAboutMainPerson.BackgroundImage = Image.FromFile(Popup0502Setting.Default.pic_LinkAboutMainPerson_ImagePath);
                picAboutMainPerson.Click += new EventHandler(picAboutMainPerson_Click);
                picAboutMainPerson.Visible = true;
            }
        }
        #endregion コンストラクタ


        /// <summary>
        /// Adds one PersonStatusControlItem per displayed person, then sets the priority checkbox
        /// and the panel's priority editing from the layout setting.
        /// </summary>
        public void Initialize()
        {
            //パーソンアリ
            List<Person> personList = ControllerContainer.Instance().PersonController.GetDisplayPersonList(CommonData.GetInstance().PersonSummary);
            PersonStatusControlItem addItem;

            foreach (Person data in personList)
            {
                addItem = new PersonStatusControlItem();
                addItem.SetPersonFaceDetectionStatus(data);
                addItem.PersonData = data;

                this.personStatusControlViewPanel.AddItem(addItem);
            }

            // With personalized layout on, the checkbox is left unchecked so priority editing is
            // active; with it off, the checkbox is checked and priority editing is disabled.
            if (CommonData.GetInstance().ScreenData.EnablePersonalizedLayout)
            {
                ckbSetPriority.Checked = false;
                // Setting Checked raises CheckedChanged only when the value changes, so the
                // handler is called directly to load the count backgrounds in every case; running
                // it twice only reloads them because it disposes the previous images first.
                ckbSetPriority_CheckedChanged(null, null);
                personStatusControlViewPanel.UpdatePriorityCheckEnable(true);
            }
            else
            {
                ckbSetPriority.Checked = true;
                ckbSetPriority_CheckedChanged(null, null);
                personStatusControlViewPanel.UpdatePriorityCheckEnable(false);
            }
        }

        #region イベント

        /// <summary>
        /// メインパーソン設定チェックボックス_状態変更
        /// </summary>
        public void ckbSetPriority_CheckedChanged(object sender, EventArgs e)
        {
            //Dispose
            if (mainPersonNum_pictureBox.BackgroundImage != null)
            {
                // Image.FromFile keeps the file open until the image is disposed, so the old
                // background is released before a new one is loaded on each toggle.
                mainPersonNum_pictureBox.BackgroundImage.Dispose();
            }

            if (priorityPersonNum_pictureBox.BackgroundImage != null)
            {
                priorityPersonNum_pictureBox.BackgroundImage.Dispose();
            }

            // Checked means priority editing is off: the counts use the _d backgrounds and their
            // labels are disabled; unchecked uses the _n images and enables them.
            if (ckbSetPriority.Checked)
            {
                //優先パーソン設定機能非アクティブ
                personStatusControlViewPanel.UpdatePriorityCheckEnable(false);

                mainPersonNum_pictureBox.BackgroundImage = Image.FromFile(Popup0502Setting.Default.bgGold_ImagePath_d);
                priorityPersonNum_pictureBox.BackgroundImage = Image.FromFile(Popup0502Setting.Default.bgSilver_ImagePath_d);

                mainPersonNum_txt.Enabled = false;
                priorityPersonNum_txt.Enabled = false;
                mainMaxVal_txt.Enabled = false;
            }
            else
            {
                //優先パーソン設定機能アクティブ
                personStatusControlViewPanel.UpdatePriorityCheckEnable(true);

                mainPersonNum_pictureBox.BackgroundImage = Image.FromFile(Popup0502Setting.Default.bgGold_ImagePath_n);
                priorityPersonNum_pictureBox.BackgroundImage = Image.FromFile(Popup0502Setting.Default.bgSilver_ImagePath_n);

                mainPersonNum_txt.Enabled = true;
                priorityPersonNum_txt.Enabled = true;
                mainMaxVal_txt.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// 終了ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void btnDoubleRight_Click(object sender, EventArgs e)
        {
            // Asks for confirmation with Info057; only OK logs the counts and continues, and any
            // other result returns without calling the base handler.
            using (Popup popup = new Popup("I001"))
            {
                PopupI001 popupi001 = popup.CurrentScreen as PopupI001;
                popupi001.Information = PopupI001.InformationType.Info057;
                popupi001.Button = PopupI001.ButtonType.OkCancel;

                DialogResult result = popup.ShowDialog(this.ParentForm);

                if (result == DialogResult.OK)
                {
                    // LOG
                    MarketLogExtension log = CommonData.GetInstance().MarketLog;
                    // The live totals kept by OnPersonSettingChanged are stored in the market log
                    // as uint values before the action is recorded.
                    log.Service.ImageOrganizer.PersonClass.mainNum = (uint)_mainPersonNum;
                    log.Service.ImageOrganizer.PersonClass.key1Num = (uint)_priorityPersonNum;
                    log.IncrementActionList("502",
                                            "KeyPersonChange",
                                            "");

                    PageScreenBase page = MainForm.GetInstance().CurPageScreen as PageScreenBase;
                    // The wait popup is kept in WaitPopup so Popup0502_Disposed can close it; it
                    // is opened before the base handler runs.
                    WaitPopup = page.ShowPleaseWaitPopupControl(true);
                    base.btnDoubleRight_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void Popup0502_Disposed(object sender, EventArgs e)
        {
            // Runs on the Disposed event registered in the constructor; the finally block writes
            // the end trace even if closing the wait popup throws.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FN_START);

            try
            {
                #region Waitポップ解放
                //Waitポップ解放
                if (null != WaitPopup)
                {
                    // Nulling WaitPopup afterwards keeps a repeated call from closing the same
                    // popup twice.
                    PageScreenBase page = MainForm.GetInstance().CurPageScreen as PageScreenBase;
                    page.ClosePleaseWaitPopupControl(WaitPopup, false);
                    WaitPopup = null;
                }
                #endregion

                #region CustomScrollbar

                // These CustomScrollbar paths are static and were set in InitializeComponent for
                // this popup; clearing them stops later scrollbars from picking up these images.
                CustomScrollbar.UpArrowDisableBitmapFilePath = null;
                CustomScrollbar.UpArrowPushedBitmapFilePath = null;
                CustomScrollbar.UpArrowWaitBitmapFilePath = null;
                CustomScrollbar.DownArrowDisableBitmapFilePath = null;
                CustomScrollbar.DownArrowPushedBitmapFilePath = null;
                CustomScrollbar.DownArrowWaitBitmapFilePath = null;
                CustomScrollbar.MiddleBackGroundDisableBitmapFilePath = null;
                CustomScrollbar.MiddleBackGroundPushedBitmapFilePath = null;
                CustomScrollbar.MiddleBackGroundWaitBitmapFilePath = null;

                #endregion
                
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FN_END);
            }
        }

        /// <summary>
        /// Opens the configured help URL; the handler is attached only when UrlMainPerson is not
        /// empty.
        /// </summary>
        private void picAboutMainPerson_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FN_START);
            
            try
            {
                WebUtility.OpenURL( ServiceData.GetInstance().Config.UrlMainPerson);
            }
            catch (ServiceAppException sae)
            {
                // A ServiceAppException is logged and rethrown wrapped with its own level and
                // code; any other exception is logged and becomes a FATAL SYS_INTERNAL_FATAL_00
                // error.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, sae.ToString());
                throw new ServiceAppException(sae.ErrorLevel,sae.ErrorCode,"picAboutMainPerson_Click Error",sae);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.SYS_INTERNAL_FATAL_00, "picAboutMainPerson_Click Error", ex);

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.FN_END);
            }
        }
    }
}
