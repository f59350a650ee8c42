using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using YearAlbum.Utility;
using YearAlbum.Model;

namespace YearAlbum.View
{
    partial class Popup0502
    {
        /// <summary>必要なデザイナ変数</summary>
        private System.ComponentModel.IContainer components;

        private CustomPictureBox ckbMessage_pictureBox;
        private CustomPictureBox listHeader_pictureBox;
        private CustomPictureBox mainPersonNum_pictureBox;
        private CustomPictureBox priorityPersonNum_pictureBox;
        private AntiAliasLabel mainPersonNum_txt;
        private AntiAliasLabel mainMaxVal_txt;
        private AntiAliasLabel priorityPersonNum_txt;
        public SoundCheckBox ckbSetPriority;
        private CustomPictureBox picAboutMainPerson;
        public PersonStatusControlViewPanel personStatusControlViewPanel;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            CustomScrollbar.UpArrowDisableBitmapFilePath = Popup0502Setting.Default.bgScroll_up_d;
            CustomScrollbar.UpArrowPushedBitmapFilePath = Popup0502Setting.Default.bgScroll_up_c;
            CustomScrollbar.UpArrowWaitBitmapFilePath = Popup0502Setting.Default.bgScroll_up_n;
            CustomScrollbar.DownArrowDisableBitmapFilePath = Popup0502Setting.Default.bgScroll_down_d;
            CustomScrollbar.DownArrowPushedBitmapFilePath = Popup0502Setting.Default.bgScroll_down_c;
            CustomScrollbar.DownArrowWaitBitmapFilePath = Popup0502Setting.Default.bgScroll_down_n;
            CustomScrollbar.MiddleBackGroundDisableBitmapFilePath = Popup0502Setting.Default.bgScroll_ImagePath;
            CustomScrollbar.MiddleBackGroundPushedBitmapFilePath = Popup0502Setting.Default.bgScroll_ImagePath;
            CustomScrollbar.MiddleBackGroundWaitBitmapFilePath = Popup0502Setting.Default.bgScroll_ImagePath;
            this.components = new System.ComponentModel.Container();
            this.ckbMessage_pictureBox = new CustomPictureBox();
            this.listHeader_pictureBox = new CustomPictureBox();
            this.mainPersonNum_pictureBox = new CustomPictureBox();
            this.priorityPersonNum_pictureBox = new CustomPictureBox();
            this.ckbSetPriority = new SoundCheckBox();
            this.mainPersonNum_txt = new AntiAliasLabel();
            this.mainMaxVal_txt = new AntiAliasLabel();
            this.priorityPersonNum_txt = new AntiAliasLabel();
            this.personStatusControlViewPanel = new PersonStatusControlViewPanel();
            this.picAboutMainPerson = new CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ckbMessage_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listHeader_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPersonNum_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityPersonNum_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // picPopupFooter
            // 
            // The footer's place is given for the 754-high design size; it keeps its distance to
            // the bottom when Load sizes the popup to the main window.
            this.Size = new Size(1008, 754);
            this.picPopupFooter.Location = new Point(0, 684);
            // 
            // personStatusControlViewPanel
            // 
            this.personStatusControlViewPanel.Location = Popup0502Setting.Default.personControlView_Location;
            this.personStatusControlViewPanel.Name = "personStatusControlViewPanel";
            this.personStatusControlViewPanel.Size = Popup0502Setting.Default.personControlView_Size;
            this.personStatusControlViewPanel.Anchor = Popup0502Setting.Default.personControlView_Anchor;
            // 
            // ckbMessage_pictureBox
            // 
            this.ckbMessage_pictureBox.BackgroundImage = Image.FromFile(Popup0502Setting.Default.txt0502_ImagePath);
            this.ckbMessage_pictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.ckbMessage_pictureBox.Location = Popup0502Setting.Default.msgMainPerson_Location;
            this.ckbMessage_pictureBox.Name = "ckbMessage_pictureBox";
            this.ckbMessage_pictureBox.Size = Popup0502Setting.Default.msgMainPerson_Size;
            this.ckbMessage_pictureBox.Anchor = Popup0502Setting.Default.msgMainPerson_Anchor;
            // 
            // listHeader_pictureBox
            // 
            this.listHeader_pictureBox.BackgroundImage = Image.FromFile(Popup0502Setting.Default.txt0502Member_ImagePath);
            this.listHeader_pictureBox.Location = Popup0502Setting.Default.listHeader_Location;
            this.listHeader_pictureBox.Name = "listHeader_pictureBox";
            this.listHeader_pictureBox.Size = Popup0502Setting.Default.listHeader_Size;
            this.listHeader_pictureBox.Anchor = Popup0502Setting.Default.listHeader_Anchor;
            // 
            // mainPersonNum_pictureBox
            // 
            this.mainPersonNum_pictureBox.Location = Popup0502Setting.Default.bgMainPerson_Location;
            this.mainPersonNum_pictureBox.Name = "mainPersonNum_pictureBox";
            this.mainPersonNum_pictureBox.Size = Popup0502Setting.Default.bgMainPerson_Size;
            this.mainPersonNum_pictureBox.Anchor = Popup0502Setting.Default.bgMainPerson_Anchor;
            // 
            // priorityPersonNum_pictureBox
            // 
            this.priorityPersonNum_pictureBox.Location = Popup0502Setting.Default.bgPriorityPerson_Location;
            this.priorityPersonNum_pictureBox.Name = "priorityPersonNum_pictureBox";
            this.priorityPersonNum_pictureBox.Size = Popup0502Setting.Default.bgPriorityPerson_Size;
            this.priorityPersonNum_pictureBox.Anchor = Popup0502Setting.Default.bgPriorityPerson_Anchor;
            // 
            // ckbSetPriority
            // 
            this.ckbSetPriority.BackColor = Color.Transparent;
            this.ckbSetPriority.ButtonState = BitmapCheckBox.CHECKBUTTON_STATE.WAIT;
            this.ckbSetPriority.CheckedDisableBitmapFile = Popup0502Setting.Default.btnRadio_ImagePath_sd;
            this.ckbSetPriority.CheckedPushBitmapFilePath = Popup0502Setting.Default.btnRadio_ImagePath_sc;
            this.ckbSetPriority.CheckedWaitBitmapFilePath = Popup0502Setting.Default.btnRadio_ImagePath_sa;
            this.ckbSetPriority.Location = Popup0502Setting.Default.btnMainPerson_Location;
            this.ckbSetPriority.Name = "setMain_sCkb";
            this.ckbSetPriority.Size = Popup0502Setting.Default.btnMainPerson_Size;
            this.ckbSetPriority.TabIndex = 1;
            this.ckbSetPriority.UnCheckedDisableBitmapFilePath = Popup0502Setting.Default.btnRadio_ImagePath_sd;
            this.ckbSetPriority.UnCheckedPushBitmapFilePath = Popup0502Setting.Default.btnRadio_ImagePath_sc;
            this.ckbSetPriority.UnCheckedWaitBitmapFilePath = Popup0502Setting.Default.btnRadio_ImagePath_n;
            this.ckbSetPriority.UseVisualStyleBackColor = false;
            this.ckbSetPriority.CheckedChanged += new System.EventHandler(this.ckbSetPriority_CheckedChanged);
            this.ckbSetPriority.Anchor = Popup0502Setting.Default.btnMainPerson_Anchor;
            // 
            // mainPersonNum_txt
            // 
            this.mainPersonNum_txt.Font = new Font("メイリオ　レギュラー", 17F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.mainPersonNum_txt.BackColor = Color.Transparent;
            this.mainPersonNum_txt.Location = Popup0502Setting.Default.mainPersonNum_Location;
            this.mainPersonNum_txt.Name = "mainPersonNum_txt";
            this.mainPersonNum_txt.Size = Popup0502Setting.Default.mainPersonNum_Size;
            this.mainPersonNum_txt.Anchor = Popup0502Setting.Default.mainPersonNum_Anchor;
            this.mainPersonNum_txt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // priorityPersonNum_txt
            // 
            this.priorityPersonNum_txt.Font = new Font("メイリオ　レギュラー", 17F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.priorityPersonNum_txt.BackColor = Color.Transparent;
            this.priorityPersonNum_txt.Location = Popup0502Setting.Default.priorityPersonNum_Location;
            this.priorityPersonNum_txt.Name = "priorityPersonNum_txt";
            this.priorityPersonNum_txt.Size = Popup0502Setting.Default.priorityPersonNum_Size;
            this.priorityPersonNum_txt.Anchor = Popup0502Setting.Default.priorityPersonNum_Anchor;
            this.priorityPersonNum_txt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // mainMaxVal_txt
            // 
            this.mainMaxVal_txt.Font = new Font("メイリオ　レギュラー", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.mainMaxVal_txt.BackColor = Color.Transparent;
            this.mainMaxVal_txt.Location = Popup0502Setting.Default.mainPersonMaxVal_Location;
            this.mainMaxVal_txt.Name = "mainMaxVal_txt";
            this.mainMaxVal_txt.Size = Popup0502Setting.Default.mainPersonMaxVal_Size;
            this.mainMaxVal_txt.Anchor = Popup0502Setting.Default.mainPersonMaxVal_Anchor;
            this.mainMaxVal_txt.TextAlign = ContentAlignment.TopCenter;
            // 
            // picAboutMainPerson
            // 
            this.picAboutMainPerson.Cursor = Cursors.Hand;
            this.picAboutMainPerson.Name = "picAboutMainPerson";
            this.picAboutMainPerson.TabStop = false;
            this.picAboutMainPerson.WaitOnLoad = true;
            this.picAboutMainPerson.Location = Popup0502Setting.Default.pic_LinkAboutMainPerson_Location;
            this.picAboutMainPerson.Size = Popup0502Setting.Default.pic_LinkAboutMainPerson_Size;
            this.picAboutMainPerson.Visible = false;
            // 
            // Popup0502
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.personStatusControlViewPanel);
            this.Controls.Add(this.ckbMessage_pictureBox);
            this.Controls.Add(this.mainPersonNum_pictureBox);
            this.Controls.Add(this.mainMaxVal_txt);
            this.Controls.Add(this.priorityPersonNum_pictureBox);
            this.Controls.Add(this.listHeader_pictureBox);
            this.Controls.Add(this.ckbSetPriority);
            this.Controls.Add(this.mainPersonNum_txt);
            this.Controls.Add(this.priorityPersonNum_txt);
            this.Controls.Add(this.picAboutMainPerson);
            this.Name = "Popup0502";
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.ckbMessage_pictureBox, 0);
            this.Controls.SetChildIndex(this.listHeader_pictureBox, 0);
            this.Controls.SetChildIndex(this.personStatusControlViewPanel, 0);
            this.Controls.SetChildIndex(this.mainPersonNum_pictureBox, 0);
            this.Controls.SetChildIndex(this.priorityPersonNum_pictureBox, 0);
            this.Controls.SetChildIndex(this.ckbSetPriority, 0);
            this.Controls.SetChildIndex(this.mainPersonNum_txt, 0);
            this.Controls.SetChildIndex(this.priorityPersonNum_txt, 0);
            this.Controls.SetChildIndex(this.mainMaxVal_txt, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ckbMessage_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listHeader_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPersonNum_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityPersonNum_pictureBox)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
