/*
 * Shows up to five main people as face thumbnails and switches a set-main-person button and two
 * placeholder pictures according to shared application state. The constructor builds the child
 * controls from settings, and the Load handler picks the first visible state from CommonData.
 * SetMainPersonFaceInfo ranks the given people, picks one usable face image for each, pads the
 * result to five entries, and hands each entry to a fixed slot. A button click is passed on to the
 * parent control, which must be a PageScreen0501.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.CustomUserControl;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using PersonClusterFace = ServiceApplication.SchemaClasses.General.PersonClusterFace;

namespace YearAlbum.View
{
    /// <summary>
    /// メイン人物選択パネルクラス
    /// </summary>
    public class MainPersonControlPanel : ServiceCommonControlBase
    {
        #region 定数定義

        /// <summary>
        /// 人物最大数
        /// </summary>
        private const int MainPerson_Max = 5;

        #endregion

        #region Designer
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Placeholder shown when the person list is null or personalized layout is not allowed.
        /// </summary>
        private CustomPictureBox notFace_pictureBox;
        /// <summary>
        /// Placeholder shown when the list is empty or personalized layout is allowed but not
        /// enabled.
        /// </summary>
        private CustomPictureBox notMainPerson_pictureBox;
        private SoundButton setMainPerson_sBtn;
        /// <summary>
        /// The five face slots are stacked 84 pixels apart (y = 130, 214, 298, 382, 466), and slot
        /// n shows the person ranked n by face count.
        /// </summary>
        private FaceImagePanel faceImagePanel1;
        private FaceImagePanel faceImagePanel2;
        private FaceImagePanel faceImagePanel3;
        private FaceImagePanel faceImagePanel4;
        private FaceImagePanel faceImagePanel5;

        // 使用していない変数のワーニングを非表示 
#pragma warning disable 0414
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed in both cases.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainPersonControlPanel));
            this.notFace_pictureBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.notMainPerson_pictureBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.setMainPerson_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.faceImagePanel1 = new YearAlbum.View.FaceImagePanel();
            this.faceImagePanel2 = new YearAlbum.View.FaceImagePanel();
            this.faceImagePanel3 = new YearAlbum.View.FaceImagePanel();
            this.faceImagePanel4 = new YearAlbum.View.FaceImagePanel();
            this.faceImagePanel5 = new YearAlbum.View.FaceImagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.notFace_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notMainPerson_pictureBox)).BeginInit();
            this.SuspendLayout();

            this.notFace_pictureBox.BackgroundImage = System.Drawing.Image.FromFile(MainPersonControlPanelSetting.Default.txt_NotFoundMainChara);
            this.notFace_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;

            this.notFace_pictureBox.Name = "notFace_pictureBox";
            this.notFace_pictureBox.TabIndex = 1;
            this.notFace_pictureBox.TabStop = false;
            this.notFace_pictureBox.Visible = false;
            this.notFace_pictureBox.Location = MainPersonControlPanelSetting.Default.notFace_pictureBoxPoint;
            this.notFace_pictureBox.Size = MainPersonControlPanelSetting.Default.notFace_pictureBoxSize;


            this.notMainPerson_pictureBox.BackgroundImage = System.Drawing.Image.FromFile(MainPersonControlPanelSetting.Default.txt_NotSetMainChara);
            this.notMainPerson_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.notMainPerson_pictureBox.Name = "notMainPerson_pictureBox";
            this.notMainPerson_pictureBox.TabIndex = 2;
            this.notMainPerson_pictureBox.TabStop = false;
            this.notMainPerson_pictureBox.Visible = false;
            this.notMainPerson_pictureBox.Location = MainPersonControlPanelSetting.Default.notMainPerson_pictureBoxPoint;
            this.notMainPerson_pictureBox.Size = MainPersonControlPanelSetting.Default.notMainPerson_pictureBoxSize;
            //
            // faceImagePanel1
            //
            this.faceImagePanel1.Location = new System.Drawing.Point(36, 130);
            this.faceImagePanel1.Size = new System.Drawing.Size(64, 64);
            //
            // faceImagePanel2
            //
            this.faceImagePanel2.Location = new System.Drawing.Point(36, 214);
            this.faceImagePanel2.Size = new System.Drawing.Size(64, 64);
            //
            // faceImagePanel3
            //
            this.faceImagePanel3.Location = new System.Drawing.Point(36, 298);
            this.faceImagePanel3.Size = new System.Drawing.Size(64, 64);
            //
            // faceImagePanel4
            //
            this.faceImagePanel4.Location = new System.Drawing.Point(36, 382);
            this.faceImagePanel4.Size = new System.Drawing.Size(64, 64);
            //
            // faceImagePanel5
            //
            this.faceImagePanel5.Location = new System.Drawing.Point(36, 466);
            this.faceImagePanel5.Size = new System.Drawing.Size(64, 64);
            //
            // setMainPerson_sBtn
            // 

            this.setMainPerson_sBtn.DisableBitmap = null;
            this.setMainPerson_sBtn.DisableBitmapFilePath = MainPersonControlPanelSetting.Default.btn_Maincharacter_d;
            this.setMainPerson_sBtn.IsRepeat = false;
            this.setMainPerson_sBtn.Location = new System.Drawing.Point(11, 13);
            this.setMainPerson_sBtn.Name = "setMainPerson_sBtn";
            this.setMainPerson_sBtn.PushedBitmap = null;
            this.setMainPerson_sBtn.PushedBitmapFilePath = MainPersonControlPanelSetting.Default.btn_Maincharacter_c;
            this.setMainPerson_sBtn.RepeatEventHandler = null;
            this.setMainPerson_sBtn.RepeatInterval = 0;
            this.setMainPerson_sBtn.Size = new System.Drawing.Size(115, 46);
            this.setMainPerson_sBtn.TabIndex = 0;
            this.setMainPerson_sBtn.UseVisualStyleBackColor = true;
            this.setMainPerson_sBtn.WaitBitmap = null;
            this.setMainPerson_sBtn.WaitBitmapFilePath = MainPersonControlPanelSetting.Default.btn_Maincharacter_n;
            this.setMainPerson_sBtn.Click += new System.EventHandler(this.btnSetMainPerson_Click);
            //
            // MainPersonControlPanel
            //

            this.BackgroundImage = System.Drawing.Image.FromFile(MainPersonControlPanelSetting.Default.bg_Maincharacter);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = MainPersonControlPanelSetting.Default.MainPersonControlPanel_Size;
            this.Location = MainPersonControlPanelSetting.Default.MainPersonControlPanel_Location;
            this.Anchor = MainPersonControlPanelSetting.Default.MainPersonControlPanel_Anchor;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.setMainPerson_sBtn);
            this.Controls.Add(this.notFace_pictureBox);
            this.Controls.Add(this.notMainPerson_pictureBox);
            this.Controls.Add(this.faceImagePanel1);
            this.Controls.Add(this.faceImagePanel2);
            this.Controls.Add(this.faceImagePanel3);
            this.Controls.Add(this.faceImagePanel4);
            this.Controls.Add(this.faceImagePanel5);
            this.Name = "MainPersonControlPanel";
            this.Load += new System.EventHandler(this.MainPersonControlPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.notFace_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notMainPerson_pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #pragma warning restore 0414
        #endregion

        #region 前後

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainPersonControlPanel()
        {
            // This must run before the sound setup, because the button is only created inside
            // InitializeComponent.
            this.InitializeComponent();
            //ボタンの音を有効にする
            ViewController.InitializeSoundButton(setMainPerson_sBtn);
        }

        #endregion

        #region 非同期メソッド

        #endregion

        #region イベントハンドラ

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// メイン人物一覧の顔情報をセットする
        /// </summary>
        /// <param name="mainPersonList">メイン人物一覧</param>
        public void SetMainPersonFaceInfo(List<Person> mainPersonList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.LEVEL_PROCEDURE_START, LogMessage.LOGMSG_PROCEDURE_START);

            // 人物リストがNULLなら、人の顔認識無効画像だけ表示して終わる
            if (mainPersonList == null)
            {
                // The face slots keep whatever they showed before, because the method returns
                // before reaching them.
                this.notFace_pictureBox.Visible = true;
                this.setMainPerson_sBtn.Enabled = false;

                return;
            }

            // メイン人物候補なしを表示
            if (mainPersonList.Count() <= 0)
            {
                // Processing goes on after this, so all five slots are then cleared by receiving
                // null entries.
                this.notMainPerson_pictureBox.Visible = true;
                this.setMainPerson_sBtn.Enabled = true;
            }

            // Holds one entry per person, in ranked order, and is later padded to exactly the
            // number of slots.
            List<PersonFaceInfo> faceInfoList = new List<PersonFaceInfo>();

            // 顔抜き出し数の多い順に並べ替える
            List<Person> MainPersonList = new List<Person>(mainPersonList);
            // Works on a copy so the caller's list is not reordered, and sorts by face count in
            // descending order; for example, counts 3, 9, 5 become 9, 5, 3.
            MainPersonList.Sort((x, y) => y.PersonCluster.PersonClusterFace.Count() - x.PersonCluster.PersonClusterFace.Count());


            for (int ix = 0; ix < MainPersonList.Count(); ix++)
            {
                #region PersonClusterFaceにある人物フォルダにあるのに、実ファイルがなかったら候補から外す
                // PersonClusterFaceにある人物フォルダにあるのに、実ファイルがなかったら候補から外す
                // 表示段階でエラーが入らないようにする暫定対策。
                List<PersonClusterFace> wkList = new List<PersonClusterFace>();
                // Keeps only faces whose image path is set and whose file exists on disk, so a
                // missing file cannot fail later when the face is shown.
                for (int wki = 0; wki < MainPersonList[ix].PersonCluster.PersonClusterFace.Count(); wki++)
                {

                    if (MainPersonList[ix].PersonCluster.PersonClusterFace[wki].image != null && File.Exists(MainPersonList[ix].PersonCluster.PersonClusterFace[wki].image))
                    {
                        wkList.Add(MainPersonList[ix].PersonCluster.PersonClusterFace[wki]);
                    }
                }
                #endregion

                // Puts the lowest importanceRank first, so wkList[0] becomes the face chosen for
                // this person.
                wkList.Sort((x, y) => x.importanceRank - y.importanceRank);

                // A person with no usable face still gets an entry with an empty path and
                // SIZE_NONE, so the people after them keep their slot positions.
                PersonFaceInfo faceInfo = new PersonFaceInfo();   
                faceInfo.FaceImagePath = String.Empty;
                faceInfo.FaceSizeType = PersonFaceInfo.SHOWING_SIZE_ENUM.SIZE_NONE;      
                if (wkList.Count > 0)
                {
                    faceInfo.FaceImagePath = wkList[0].image;

                    try
                    {
                        // May fail on the chosen image; an out-of-memory error ends the whole
                        // call, while any other error only blanks this person's entry.
                        faceInfo.SetFaceSizeType();
                    }
                    catch (OutOfMemoryException OOME)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.LEVEL_EXCEPTION, OOME.ToString());
                        // The wrapped exception carries the original as its inner exception, so it
                        // is already logged here before it propagates.
                        throw new ServiceAppException(
                            Errorlevel.LEVEL_ERROR,
                            ErrorCode.SERVICE_FRAMEWORK_PROCESS_FAILED,
                            OOME.Message,
                            OOME);
                    }
                    catch (Exception)
                    {
                        faceInfo.FaceImagePath = String.Empty;
                        faceInfo.FaceSizeType = PersonFaceInfo.SHOWING_SIZE_ENUM.SIZE_NONE;
                    }
                }
                faceInfoList.Add(faceInfo);
            }

            // パネルの個数分に情報が達するまでNULLを追加する。
            int nullInfoCount = MainPerson_Max - faceInfoList.Count();
            // With three people, nullInfoCount is 5 - 3 = 2, giving two null entries. With more
            // than five people the count is negative, the loop does nothing, and only the first
            // five entries are used.
            for (int i = 0; i < nullInfoCount; i++)
            {
                faceInfoList.Add(null);
            }

            // Entries are passed with their one-based slot number, and a null entry marks an empty
            // slot.
            this.faceImagePanel1.SetPersonFaceImage(faceInfoList[0], 1);    
            this.faceImagePanel2.SetPersonFaceImage(faceInfoList[1], 2);    
            this.faceImagePanel3.SetPersonFaceImage(faceInfoList[2], 3);    
            this.faceImagePanel4.SetPersonFaceImage(faceInfoList[3], 4);    
            this.faceImagePanel5.SetPersonFaceImage(faceInfoList[4], 5);    

            LogWriterCS.Instance.WriteLog(LogLevel.LEVEL_PROCEDURE_START, LogMessage.LOGMSG_PROCEDURE_END);
        }

        #endregion

        #region プロテクトメソッド

        #endregion

        #region プライベートメソッド

        #endregion

        #region イベントハンドラー

        /// <summary>
        /// メイン人物選択パネル  読込
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MainPersonControlPanel_Load(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.LEVEL_PROCEDURE_START, LogMessage.LOGMSG_PROCEDURE_START);

            // パーソナライズレイアウトが許可されていない
            if (!(CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout))
            {
                // With personalized layout not allowed, the button is disabled and only the
                // no-face placeholder is shown; the early return skips the end log.
                this.setMainPerson_sBtn.Enabled = false;
                this.notFace_pictureBox.Visible = true;
                this.notMainPerson_pictureBox.Visible = false;
                return;
            }
            else if (CommonData.GetInstance().ScreenData.EnablePersonalizedLayout)
            {
                // When the layout is allowed and enabled, both placeholders are hidden so that
                // only the face slots show.
                this.setMainPerson_sBtn.Enabled = true;
                this.notMainPerson_pictureBox.Visible = false;
                this.notFace_pictureBox.Visible = false;
            }
            else
            {
                // When the layout is allowed but not enabled, the button stays usable and the
                // no-main-person placeholder is shown.
                this.setMainPerson_sBtn.Enabled = true;
                this.notMainPerson_pictureBox.Visible = true;
                this.notFace_pictureBox.Visible = false;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.LEVEL_PROCEDURE_START, LogMessage.LOGMSG_PROCEDURE_END);
        }
        /// <summary>
        /// メイン人物選択設定ボタン  押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSetMainPerson_Click(object sender, EventArgs e)
        {
            ((PageScreen0501)this.Parent).OnSetMainPersonButtonClick(sender, e);
        }

        #endregion
    }
}
