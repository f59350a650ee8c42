/*
 * Shows one person as a panel item: a representative face image, a count of faces, and two check
 * boxes that mark the person as the main person or a priority person. SetPersonFaceDetectionStatus
 * fills the panel from a Person, and the Load handler enables or disables the boxes from the
 * personalized-layout setting. A user's click does not change a box at once. MouseDown plays a
 * sound, clears _eventFlag and raises OnPersonStatusCheckChanged with the requested state. The
 * subscriber later calls CheckedChangeStateUpdateMainPerson or
 * CheckedChangeStateUpdatePriorityPerson, which sets _eventFlag, toggles the box if allowed, and
 * so lets the CheckedChanged handlers keep the boxes mutually exclusive and update the background,
 * the crown icon and PersonData.Class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApplication.SchemaClasses.General;
using PersonClass = ServiceApp.Common.Data.PersonClass;

namespace YearAlbum.View
{
    /// <summary>
    /// 本人・大切な人ステータスパネルComponent
    /// </summary>
    public class PersonStatusControlItem : MatrixItem
    {
        /// <summary>
        /// 顔画像数上限
        /// </summary>
        private const int Person_Max = 3;

        /// <summary>
        /// 本人・大切な人ステータスパネル変更通知イベントVoidハンドラ
        /// </summary>
        /// <param name="sender">イベント通知元</param>
        /// <param name="personClass">変更後の人物属性情報</param>
        /// <param name="changeCheckType">変更後チェック状態</param>
        /// <param name="changeNumFlag">64人を超えたフラグ</param>
        internal delegate void ChangeCheckStatusEventHandler(object sender, int personClass, bool changeCheckType, bool changeNumFlag);

        /// <summary>
        /// 本人・大切な人ステータスパネル変更通知イベントVoidハンドラ
        /// イベント元、すなわちPersonStatusControlItemで宣言し、PersonStatusControlItemを利用する側でイベントハンドラを実装する
        /// </summary>
        internal event ChangeCheckStatusEventHandler OnPersonStatusCheckChanged;

        /// <summary>
        /// InitializeComponent must run first, because the calls that follow use the check boxes it
        /// creates.
        /// </summary>
        public PersonStatusControlItem()
        {
            InitializeComponent();

            // 音声付チェックボックスの初期化
            ViewController.InitializeSoundCheckBox(this.mainPerson_ckb);
            ViewController.InitializeSoundCheckBox(this.priorityPerson_ckb);

            // The gold and silver crowns are loaded once here. _crownShowImage only points at one
            // of them or at null, and the Disposed handler releases them.
            _crownImage_g = Image.FromFile(Setting_File.PersonStatusControlItemSetting.Default.icon_crown_gold);

            _crownImage_s = Image.FromFile(Setting_File.PersonStatusControlItemSetting.Default.icon_crown_silver);

            // With double buffering and all painting done in WM_PAINT, the background, face and
            // crown are drawn off-screen and shown together.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            this.Disposed += new EventHandler(this.PersonStatusControlItem_Disposed);
        }

        /// <summary>
        /// Releases the images this control loads itself. faceImagePanel1 is never added to
        /// Controls (OnPaint draws its image directly), so it is disposed here explicitly.
        /// </summary>
        private void PersonStatusControlItem_Disposed(object sender, EventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
            if (this._crownImage_g != null)
            {
                this._crownImage_g.Dispose();
                this._crownImage_g = null;
            }
            if (this._crownImage_s != null)
            {
                this._crownImage_s.Dispose();
                this._crownImage_s = null;
            }
            if (this._crownShowImage != null)
            {
                this._crownShowImage.Dispose();
                this._crownShowImage = null;
            }
            if (this.faceImagePanel1 != null)
            {
                this.faceImagePanel1.Dispose();
                this.faceImagePanel1 = null;
            }
        }

        /// <summary>
        /// 本人・大切な人ステータスパネルに顔検出状態を設定する
        /// </summary>
        /// <param name="person">該当人物</param>
        public void SetPersonFaceDetectionStatus(ServiceApp.Common.Data.Person person)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ProgramStart);

            List<PersonClusterFace> faceList = new List<PersonClusterFace>();
            // Keeps only faces whose image path is set and exists on disk.
            foreach (PersonClusterFace face in person.PersonCluster.PersonClusterFace)
            {
                if (face.image != null && File.Exists(face.image))
                {
                    faceList.Add(face);
                }
            }

            // Sorts ascending by importanceRank, so ranks 3, 1, 2 become 1, 2, 3 and the lowest
            // rank comes first.
            faceList.Sort((x, y) =>
            {
                return x.importanceRank - y.importanceRank;
            });

            List<PersonFaceInfo> faceInfoList = new List<PersonFaceInfo>();

            // 画像元数上限制御
            // カウント数の小さいほうを基準にする
            for (int i = 0; i < Person_Max && i < faceList.Count(); i++)
            {
                PersonFaceInfo info = new PersonFaceInfo();
                info.FaceImagePath = faceList[i].image;
                try
                {
                    info.SetFaceSizeType();
                }
                catch (OutOfMemoryException)
                {
                    throw;
                }
                catch (Exception)
                {
                    info.FaceImagePath = string.Empty;
                    info.FaceSizeType = 0;
                }
                faceInfoList.Add(info);
            }
            // Pads the list with blank entries up to Person_Max; for example, one usable face gets
            // two blanks. The list therefore always has exactly Person_Max entries, and index 0 is
            // valid even when there are no faces.
            if (faceInfoList.Count() < Person_Max)
            {
                int count = Person_Max - faceInfoList.Count();
                for (int i = 0; i < count; i++)
                {
                    // 取得できなかった場合は隙間を作る
                    PersonFaceInfo info = new PersonFaceInfo();
                    info.FaceImagePath = string.Empty;
                    info.FaceSizeType = 0;
                    faceInfoList.Add(info);
                }
            }

            // Only the first, lowest-ranked entry is shown in the panel.
            faceImagePanel1.SetPersonFaceImage(faceInfoList[0], 0);

            // IgnorePerson is shown the same as PriorityPerson. These Checked changes run while
            // _eventFlag is false, so the CheckedChanged handlers do nothing, and the background
            // is refreshed by the explicit call below.
            switch (person.Class)
            {
                case PersonClass.MainPerson:
                    this.mainPerson_ckb.Checked = true;
                    this.priorityPerson_ckb.Checked = false;
                    break;
                case PersonClass.PriorityPerson:
                case PersonClass.IgnorePerson:
                    this.mainPerson_ckb.Checked = false;
                    this.priorityPerson_ckb.Checked = true;
                    break;
                default:
                    this.mainPerson_ckb.Checked = false;
                    this.priorityPerson_ckb.Checked = false;
                    break;
            }

            // 本人・大切な人ステータスパネル表示、非表示切り替え時の
            // 画像パス更新
            UpdatePersonStatusPanelImage();

            // Shows the count of all faces in the cluster, including those filtered out above for
            // a missing file.
            this.faceNum_label.Text = person.PersonCluster.PersonClusterFace.Count().ToString();

            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ProgramEnd);
        }

        /// <summary>
        /// 有効／無効設定を画像に反映させる
        /// </summary>
        /// <param name="enableFlag">有効/無効フラグ</param>
        public void UpdateEnablePersonSettingImage(bool enableFlag)
        {
            // All three controls follow the flag, and the background is then rebuilt, because the
            // disabled background depends on both boxes being disabled.
            if (enableFlag == true)
            {
                this.mainPerson_ckb.Enabled = true;
                this.priorityPerson_ckb.Enabled = true;
                this.faceNum_label.Enabled = true;
            }
            else
            {
                this.mainPerson_ckb.Enabled = false;
                this.priorityPerson_ckb.Enabled = false;
                this.faceNum_label.Enabled = false;
            }

            // 本人・大切な人ステータスパネル表示、非表示切り替え時の
            // 画像パス更新
            UpdatePersonStatusPanelImage();
        }

        /// <summary>
        /// 本人・大切な人ステータスパネル表示、非表示切り替え時の
        /// 画像パス更新
        /// </summary>
        private void UpdatePersonStatusPanelImage()
        {
            // UserControlの版面画像更新

            if (this.BackgroundImage != null)
            {
                // The previous background is disposed before it is replaced, since every branch
                // below loads a new image from file.
                this.BackgroundImage.Dispose();
            }

            // The disabled background is used only when both boxes are disabled; it takes priority
            // over any check state.
            if (this.mainPerson_ckb.Enabled == false
                && this.priorityPerson_ckb.Enabled == false)
            {
                // 無効設定
                this.BackgroundImage = Image.FromFile(Setting_File.PersonStatusControlItemSetting.Default.bg_0502_d);

                // 王冠アイコン表示状態
                _crownShowImage = null;

                return;
            }

            // The main-person check takes priority over the priority-person check when choosing
            // the background and crown: gold for main, silver for priority, none when neither is
            // checked.
            if (this.mainPerson_ckb.Checked == true)
            {
                // mainPersonにチェック
                this.BackgroundImage = Image.FromFile(Setting_File.PersonStatusControlItemSetting.Default.bg_0502_y);

                // 王冠アイコン表示状態
                _crownShowImage = _crownImage_g;
            }
            else if (this.priorityPerson_ckb.Checked == true)
            {
                // priorityPersonにチェック
                this.BackgroundImage = Image.FromFile(Setting_File.PersonStatusControlItemSetting.Default.bg_0502_b);

                // 王冠アイコン表示状態
                _crownShowImage = _crownImage_s;
            }
            else
            {
                // どちらもチェック無し
                this.BackgroundImage = Image.FromFile(Setting_File.PersonStatusControlItemSetting.Default.bg_0502_g);

                // 王冠アイコン表示状態
                _crownShowImage = null;
            }
        }

        /// <summary>
        /// 人物属性情報更新
        /// </summary>
        private void UpdatePersonClass()
        {
            // Maps the box states to PersonData.Class, so PersonData must be set before a
            // confirmed toggle arrives. When both boxes are checked, no branch runs and Class
            // keeps its value; the CheckedChanged handlers clear the partner box before calling
            // this, so that state does not occur there.
            if (this.mainPerson_ckb.Checked == true && this.priorityPerson_ckb.Checked == false)
            {
                this.PersonData.Class = PersonClass.MainPerson;
            }
            else if (this.mainPerson_ckb.Checked == false && this.priorityPerson_ckb.Checked == true)
            {
                this.PersonData.Class = PersonClass.PriorityPerson;
            }
            else if (this.mainPerson_ckb.Checked == false && this.priorityPerson_ckb.Checked == false)
            {
                this.PersonData.Class = PersonClass.NormalPerson;
            }
        }

        /// <summary>
        /// 顔画像と王冠アイコンの描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The face and crown are drawn only when the face panel has an image. The crown is
            // drawn afterwards at a fixed rectangle so that it sits on top of the face.
            if (this.faceImagePanel1.GetImage() != null)
            {
                // 顔画像に合わせて描画位置調整
                e.Graphics.DrawImage(this.faceImagePanel1.GetImage(), this.faceImagePanel1.Location.X, this.faceImagePanel1.Location.Y, this.faceImagePanel1.Width, this.faceImagePanel1.Height);

                if (_crownShowImage != null)
                {
                    e.Graphics.DrawImage(_crownShowImage,
                        34,
                        4,
                        36,
                        30);
                }
            }
        }

        #region event method

        public void PersonStatusControlItem_Load(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ProgramStart);

            // 人物属性情報の有効無効設定
            ScreenData screenData = CommonData.GetInstance().ScreenData;
            // The personalized-layout setting enables or disables the whole panel when the control
            // loads.
            if (screenData.EnablePersonalizedLayout == true)
            {
                UpdateEnablePersonSettingImage(true);
            }
            else
            {
                UpdateEnablePersonSettingImage(false);
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ProgramEnd);
        }

        #endregion event method

        #region members

        /// <summary>
        /// ckbMainPerson
        /// </summary>
        public void ckbMainPerson_CheckedChanged(object sender, EventArgs e)
        {
            // _eventFlag is true only while the popup callback CheckedChangeStateUpdate* runs,
            // so only confirmed user changes update the image and PersonData. Clearing the other
            // box here raises the partner's CheckedChanged, which redraws and updates the class
            // again.
            if (this._eventFlag == true)
            {
                // If the main box was just checked while the priority box was also checked, the
                // priority box is cleared, so the two never stay checked together.
                if (this.mainPerson_ckb.Checked == true && this.priorityPerson_ckb.Checked == true)
                {
                    this.priorityPerson_ckb.Checked = false;
                }

                // 本人・大切な人ステータスパネル表示、非表示切り替え時の
                // 画像パス更新
                UpdatePersonStatusPanelImage();

                // 人物属性情報更新
                UpdatePersonClass();
            }
        }

        /// <summary>
        /// ckbMainPerson_MouseDown
        /// </summary>
        public void ckbMainPerson_MouseDown(object sender, EventArgs e)
        {
            // The box's own state is not changed here. The handler only asks for a change, and the
            // toggle happens later in CheckedChangeStateUpdateMainPerson.
            var controllerContainer = ControllerContainer.Instance();
            // 効果音定数化対応
            controllerContainer.SoundController.Play(SoundType.CheckBoxOn);

            // チェック値の変更が画面のイベントによるものか、初期化ルーチン等、プログラムの
            // 処理によるものかを判定するフラグを、プログラムによる処理(### _eventFlag = false;)
            // とする。
            this._eventFlag = false;

            // Passes the requested state, the opposite of the current one (checked true → request
            // false), and the partner box's current check state as the last argument.
            if (this.mainPerson_ckb.Checked == true)
            {
                this.OnPersonStatusCheckChanged.Invoke(this, (int)PersonClass.MainPerson, false, this.priorityPerson_ckb.Checked);
            }
            else
            {
                this.OnPersonStatusCheckChanged.Invoke(this, (int)PersonClass.MainPerson, true, this.priorityPerson_ckb.Checked);
            }
        }

        /// <summary>
        /// ckbPriorityPerson
        /// </summary>
        public void ckbPriorityPerson_CheckedChanged(object sender, EventArgs e)
        {
            if (this._eventFlag == true)
            {
                // Same mutual exclusion as the main-person handler: checking priority clears main.
                if (this.priorityPerson_ckb.Checked == true && this.mainPerson_ckb.Checked == true)
                {
                    this.mainPerson_ckb.Checked = false;
                }

                // 本人・大切な人ステータスパネル表示、非表示切り替え時の
                // 画像パス更新
                UpdatePersonStatusPanelImage();

                // 人物属性情報更新
                UpdatePersonClass();
            }
        }

        /// <summary>
        /// ckbPriorityPerson_MouseDown
        /// </summary>
        public void ckbPriorityPerson_MouseDown(object sender, EventArgs e)
        {
            // Same flow as the main-person MouseDown: a sound, a cleared flag, and a request to
            // the subscriber instead of a direct toggle.
            var controllerContainer = ControllerContainer.Instance();
            // 効果音定数化対応
            controllerContainer.SoundController.Play(SoundType.CheckBoxOn);

            // チェック値の変更が画面のイベントによるものか、初期化ルーチン等、プログラムの
            // 処理によるものかを判定するフラグを、プログラムによる処理(### _eventFlag = false;)
            // とする。
            this._eventFlag = false;
            // Sends PriorityPerson, the opposite of the current check state, and the main box's
            // current state.
            if (this.priorityPerson_ckb.Checked == true)
            {
                this.OnPersonStatusCheckChanged.Invoke(this, (int)PersonClass.PriorityPerson, false, this.mainPerson_ckb.Checked);
            }
            else
            {
                this.OnPersonStatusCheckChanged.Invoke(this, (int)PersonClass.PriorityPerson, true, this.mainPerson_ckb.Checked);
            }
        }

        /// <summary>
        /// チェック状態を変更・ポップアップの関数
        /// ckbMainPerson用
        /// </summary>
        /// <param name="e"></param>
        public void CheckedChangeStateUpdateMainPerson(Popup0502.CheckBoxEventArgs e)
        {
            // Sets _eventFlag to true before toggling so that the resulting CheckedChanged runs
            // its handler. The flag is cleared again once the toggle has been handled.
            this._eventFlag = true;
            if (e.CheckBoxUpdateFlag == true)
            {
                // A false CheckBoxUpdateFlag means the request was declined; the box keeps its
                // state.
                this.mainPerson_ckb.Checked = !this.mainPerson_ckb.Checked;
            }
            // Clearing the flag again keeps later programmatic Checked changes, such as those in
            // SetPersonFaceDetectionStatus, from running the handler logic.
            this._eventFlag = false;
        }

        /// <summary>
        /// チェック状態を変更・ポップアップの関数
        /// ckbPriorityPerson用
        /// </summary>
        /// <param name="e"></param>
        public void CheckedChangeStateUpdatePriorityPerson(Popup0502.CheckBoxEventArgs e)
        {
            // Mirrors CheckedChangeStateUpdateMainPerson for the priority box. The handler runs
            // only while the flag is true, and a declined request leaves the box unchanged.
            this._eventFlag = true;
            if (e.CheckBoxUpdateFlag == true)
            {
                this.priorityPerson_ckb.Checked = !this.priorityPerson_ckb.Checked;
            }
            this._eventFlag = false;
        }
        #endregion

        #region イベント制御用変数

        /// <summary>
        /// ckbMainPerson, ckbPriorityPersonのCheckedChanged
        /// 処理のイベント制御用フラグ
        /// </summary>
        private bool _eventFlag = false;

        #endregion

        /// <summary>
        /// Gold crown for the main person and silver for a priority person, loaded in the
        /// constructor and released in the Disposed handler.
        /// </summary>
        private Image _crownImage_g = null;
        private Image _crownImage_s = null;

        /// <summary>
        /// 人物設定変更時の王冠アイコン
        /// </summary>
        private Image _crownShowImage = null;

        /// <summary>
        /// 人物情報
        /// </summary>
        public ServiceApp.Common.Data.Person PersonData { get; set; }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer container; the images are released in
            // PersonStatusControlItem_Disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonStatusControlItem));
            this.mainPerson_ckb = new ServiceApp.Common.CustomUserControl.SoundCheckBox();
            this.priorityPerson_ckb = new ServiceApp.Common.CustomUserControl.SoundCheckBox();
            this.faceNum_label = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();
            this.faceImagePanel1 = new YearAlbum.View.FaceImagePanel();
            // 
            // mainPerson_ckb
            // 
            this.mainPerson_ckb.BackColor = System.Drawing.Color.Transparent;
            this.mainPerson_ckb.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.Disable;
            this.mainPerson_ckb.CheckedDisableBitmapFile = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_ad;
            this.mainPerson_ckb.CheckedPushBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_a;
            this.mainPerson_ckb.CheckedWaitBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_a;
            this.mainPerson_ckb.Location = new System.Drawing.Point(221, 32);
            this.mainPerson_ckb.Name = "mainPerson_ckb";
            this.mainPerson_ckb.Size = new System.Drawing.Size(48, 48);
            this.mainPerson_ckb.TabIndex = 1;
            this.mainPerson_ckb.UnCheckedDisableBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_d;
            this.mainPerson_ckb.UnCheckedPushBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_n;
            this.mainPerson_ckb.UnCheckedWaitBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_n;
            this.mainPerson_ckb.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.mainPerson_ckb.UseVisualStyleBackColor = false;
            this.mainPerson_ckb.CheckedChanged += new System.EventHandler(this.ckbMainPerson_CheckedChanged);
            this.mainPerson_ckb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ckbMainPerson_MouseDown);
            this.mainPerson_ckb.IsOnClickEvent = false;
            // 
            // priorityPerson_ckb
            // 
            this.priorityPerson_ckb.BackColor = System.Drawing.Color.Transparent;
            this.priorityPerson_ckb.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.Disable;
            this.priorityPerson_ckb.CheckedDisableBitmapFile = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_ad;
            this.priorityPerson_ckb.CheckedPushBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_a;
            this.priorityPerson_ckb.CheckedWaitBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_a;
            this.priorityPerson_ckb.Location = new System.Drawing.Point(391, 32);
            this.priorityPerson_ckb.Name = "priorityPerson_ckb";
            this.priorityPerson_ckb.Size = new System.Drawing.Size(48, 48);
            this.priorityPerson_ckb.TabIndex = 2;
            this.priorityPerson_ckb.UnCheckedDisableBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_d;
            this.priorityPerson_ckb.UnCheckedPushBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_n;
            this.priorityPerson_ckb.UnCheckedWaitBitmapFilePath = Setting_File.PersonStatusControlItemSetting.Default.btn_radio_l_n;
            this.priorityPerson_ckb.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.priorityPerson_ckb.CheckedChanged += new System.EventHandler(this.ckbPriorityPerson_CheckedChanged);
            this.priorityPerson_ckb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ckbPriorityPerson_MouseDown);
            this.priorityPerson_ckb.IsOnClickEvent = false;
            // 
            // faceNum_label
            // 
            this.faceNum_label.Font = new System.Drawing.Font("メイリオ　レギュラー", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.faceNum_label.Font = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(this.faceNum_label.Font);
            this.faceNum_label.BackColor = System.Drawing.Color.Transparent;
            this.faceNum_label.Location = new System.Drawing.Point(13, 32);
            this.faceNum_label.Name = "faceNum_label";
            this.faceNum_label.Size = new System.Drawing.Size(80, 25);
            this.faceNum_label.TabIndex = 3;
            this.faceNum_label.Text = "0";
            this.faceNum_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.faceNum_label.Visible = false;
            this.faceImagePanel1.Location = new System.Drawing.Point(44, 17);
            this.faceImagePanel1.Size = new System.Drawing.Size(64, 64);
            this.Size = Setting_File.PersonStatusControlItemSetting.Default.PersonStatusControlItem_Size;
            this.Location = Setting_File.PersonStatusControlItemSetting.Default.PersonStatusControlItem_Location;
            this.Anchor = Setting_File.PersonStatusControlItemSetting.Default.PersonStatusControlItem_Anchor;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackColor = System.Drawing.Color.Transparent;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.faceNum_label);
            this.Controls.Add(this.mainPerson_ckb);
            this.Controls.Add(this.priorityPerson_ckb);
            this.Name = "PersonStatusControlItem";
            this.Load += new System.EventHandler(this.PersonStatusControlItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Two check boxes at fixed positions, a face-count label that is hidden when created, and
        /// the face panel, whose image OnPaint draws at the panel's own location and size.
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundCheckBox mainPerson_ckb;
        private ServiceApp.Common.CustomUserControl.SoundCheckBox priorityPerson_ckb;
        private ServiceApp.Common.CustomUserControl.AntiAliasLabel faceNum_label;
        private FaceImagePanel faceImagePanel1;
    }
}
