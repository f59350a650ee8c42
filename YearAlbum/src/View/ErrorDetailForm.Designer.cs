using System;
using System.Windows.Forms;
using ServiceApp.Common.Exception;
namespace YearAlbum.View
{
    public class ErrorDetailForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label lblReceptionNo;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picErrorImage;
        private System.Windows.Forms.Label lblReceptionMsg;
        private string _receptionNo;
        private System.Drawing.Bitmap _erroImg;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReceptionNo = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picErrorImage = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.lblReceptionMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picErrorImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReceptionNo
            // 
            this.lblReceptionNo.Anchor = ErrorDetailFormSetting.Default.lblReceptionNo_Anchor;
            this.lblReceptionNo.Font = ErrorDetailFormSetting.Default.lblReceptionNo_Font;
            this.lblReceptionNo.Location = ErrorDetailFormSetting.Default.lblReceptionNo_Location;
            this.lblReceptionNo.Name = "lblReceptionNo";
            this.lblReceptionNo.Size = ErrorDetailFormSetting.Default.lblReceptionNo_Size;
            this.lblReceptionNo.TabIndex = 4;
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Anchor = ErrorDetailFormSetting.Default.lbl_ErrMsg_Anchor;
            this.lblErrMsg.Font = ErrorDetailFormSetting.Default.lbl_ErrMsg_Font;
            this.lblErrMsg.Location = ErrorDetailFormSetting.Default.lbl_ErrMsg_Location;
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = ErrorDetailFormSetting.Default.lbl_ErrMsg_Size;
            this.lblErrMsg.TabIndex = 2;
            this.lblErrMsg.Text = "Err Message";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ErrorDetailFormSetting.Default.btn_OK_Anchor;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = ErrorDetailFormSetting.Default.btn_OK_Location;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = ErrorDetailFormSetting.Default.btn_OK_Size;
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = ErrorDetailFormSetting.Default.txt_btnOK;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btns_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ErrorDetailFormSetting.Default.btn_Cancel_Anchor;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = ErrorDetailFormSetting.Default.btn_Cancel_Location;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = ErrorDetailFormSetting.Default.btn_Cancel_Size;
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = ErrorDetailFormSetting.Default.txt_btnCancel;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btns_Click);
            // 
            // picErrorImage
            // 
            this.picErrorImage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.picErrorImage.Location = new System.Drawing.Point(295, 288);
            this.picErrorImage.Name = "picErrorImage";
            this.picErrorImage.Size = new System.Drawing.Size(320, 320);
            this.picErrorImage.TabIndex = 3;
            this.picErrorImage.TabStop = false;
            // 
            // lblReceptionMsg
            // 
            this.lblReceptionMsg.Anchor = ErrorDetailFormSetting.Default.lblReceptionMsg_Anchor;
            this.lblReceptionMsg.Font = ErrorDetailFormSetting.Default.lblReceptionMsg_Font;
            this.lblReceptionMsg.Location = ErrorDetailFormSetting.Default.lblReceptionMsg_Location;
            this.lblReceptionMsg.Name = "lblReceptionMsg";
            this.lblReceptionMsg.Size = ErrorDetailFormSetting.Default.lblReceptionMsg_Size;
            this.lblReceptionMsg.TabIndex = 5;
            this.lblReceptionMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ErrorDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 689);
            this.Controls.Add(this.lblReceptionMsg);
            this.Controls.Add(this.picErrorImage);
            this.Controls.Add(this.lblReceptionNo);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "ErrorDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ErrorDetailForm";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.picErrorImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public enum ButtonType
        {
            Ok = 0,
            Cancel,
            OkCancel,
            None,
        }
        private ButtonType _button = ButtonType.OkCancel;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorDetailForm()
        {
            InitializeComponent();
            lblErrMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }

        /// <summary>
        /// 受付番号を設定の設定を行います。
        /// </summary>
        internal string ReceptionNo
        {
            get
            {
                return this._receptionNo;
            }
            set
            {
                this._receptionNo = value;
            }
        }

        /// <summary>
        ///  エラーコード
        /// </summary>
        public ErrorCode ErrorCode { get; set; }

        /// <summary>
        ///  拡張子
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// どの押しボタンを表示するか設定する
        /// </summary>
        public new ButtonType Button
        {
            get
            {
                return this._button;
            }
            set
            {
                if (value == this._button) return;
                this._button = value;
                setButton();
            }
        }


        /// <summary>
        /// どの押しボタンを表示するか設定する
        /// </summary>
        private void setButton()
        {
            switch (this.Button)
            {
                case ButtonType.None:
                    this.btnCancel.Visible = false;
                    this.btnOK.Visible = false;
                    break;
                case ButtonType.Cancel:
                    this.btnCancel.Visible = true;
                    this.btnOK.Visible = false;
                    this.btnCancel.Left = (this.Width - this.btnCancel.Width) / 2;
                    break;
                case ButtonType.Ok:
                    this.btnCancel.Visible = false;
                    this.btnOK.Visible = true;
                    this.btnOK.Left = (this.Width - this.btnOK.Width) / 2;
                    break;
                case ButtonType.OkCancel:
                    this.btnCancel.Visible = true;
                    this.btnOK.Visible = true;
                    break;
                default:
                    break;
            }
        }

        #region イペントハンドラ

        /// <summary>
        /// Loadイベントハンドラ
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {

                lblReceptionNo.Text = GetReceptionNoLabel(this._receptionNo);

                //メッセージの変更
                lblReceptionMsg.Text = AlroBex.Core.StringTable.GetInstance().GetString(5007);
                lblErrMsg.Text = GetErrorMesasge(ErrorCode);

                //画面が開いた時
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format("***Operation*** [ScreenLoad]{0} [ErrorMessage]{1}", "ErrorDetail", lblErrMsg.Text));

                if (this.ErrorCode == ServiceApp.Common.Exception.ErrorCode.InvalidFilterError)
                {
                    //イメージ画像を閲覧停止中の写真に差し替える
                    picErrorImage.Visible = true;
                    try
                    {
                        var imageCtrl = ServiceApp.Common.Controller.ControllerContainer.Instance().ImageController;
                        imageCtrl.ReadFitMiddleImage(ref this._erroImg, this.Extension, picErrorImage.Size);
                        this.picErrorImage.SizeMode = PictureBoxSizeMode.CenterImage;
                        this.picErrorImage.Image = this._erroImg;
                    }
                    catch (Exception ee)
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Copy File Open Error.");
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, ee.ToString());
                    }
                }
                else
                {
                    picErrorImage.Visible = false;
                }

                this.Disposed += new EventHandler(this.ErrorDetailForm_Disposed);
            }
            catch (Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warning, ex.ToString());
                this.lblErrMsg.Text = "Faild to get Error message.";
            }
        }

        /// <summary>
        /// Disposedイベント
        /// </summary>
        private void ErrorDetailForm_Disposed(object sender, EventArgs e)
        {
            if (this._erroImg != null)
            {
                this._erroImg.Dispose();
                this._erroImg = null;
            }
        }

        /// <summary>
        /// ボタンのクリックイベント
        /// </summary>
        private void btns_Click(object sender, EventArgs e)
        {
            if (sender as System.Windows.Forms.Button == btnCancel)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        #endregion

        #region 内部関数

        //受付番号ラベルに出力する文字列を作成する
        // [receptionNo] 受付番号
        private string GetReceptionNoLabel(string receptionNo)
        {
            string baseStr = null;

            if (AlroBex.Core.StringTable.GetInstance() != null)
            {
                int tableId = 5006;

                baseStr = AlroBex.Core.StringTable.GetInstance().GetString(tableId);
                if (string.IsNullOrEmpty(baseStr))
                {
                    baseStr = "受付番号:{0}";
                }
            }
            else
            {
                baseStr = "受付番号:{0}";
            }

            return string.Format(baseStr, receptionNo);
        }


        // エラーコードに応じたエラーメッセージを取得する
        // [errCode] エラーコード
        private string GetErrorMesasge(ServiceApp.Common.Exception.ErrorCode errCode)
        {

            var strId = 748002;

            switch (errCode)
            {
                case ErrorCode.SelectPrintError:
                    {
                        strId = 748006; // → 748006 受付番号の発行に失敗しました。
                        break;
                    }
                case ErrorCode.WorkingDirectoryError:
                    {
                        strId = 748007; // → 748007　一時作業フォルダを作成出来ませんでした。
                        break;
                    }
                case ErrorCode.MediaReadError:
                    {
                        strId = 748004; // → 748004 メディアから写真データの読み込みに失敗しました。
                        break;
                    }
                case ErrorCode.ImageReadError:
                case ErrorCode.TooBigImage:
                    {
                        strId = 748003; // → 748003 画像データの読み込みに失敗しました。
                        break;
                    }
                case ErrorCode.FormatError:
                    {
                        strId = 748019; // → 748019 対応せずデータです。
                        break;
                    }
                case ErrorCode.ImageCorrectError:
                    {
                        strId = 748018;
                        break;
                    }
                case ErrorCode.FormatOrderFileErrorExist:
                    {
                        strId = 748016; // → 748016 対応していない機能がご指定されました。補助員を呼んでください。
                        break;
                    }
                case ErrorCode.Spool_ResetError:
                    {
                        strId = 748008; //  → 748008 記録用紙の描画に失敗しました。
                        break;
                    }
                case ErrorCode.PrintError:
                case ErrorCode.PrintSpoolError:
                    {
                        strId = 748010; // → 748010 紙詰まりが発生しました対応を確認してください。
                        break;
                    }
                case ErrorCode.MpbError:
                    {
                        strId = 748011; //  → 748011 プリンタ通信に失敗しました。対応をご確認ください。
                        break;
                    }
                case ErrorCode.AlreadyCompletedError:
                    {
                        strId = 748005;
                        break;
                    }
                case ErrorCode.FaceScaling:
                    {
                        strId = 748013; // → 748013 顔補正に失敗しました。
                        break;
                    }
                case ErrorCode.FatalError:
                    {
                        strId = 748017; // → 748017 アプリケーションで継続できないエラーが発生しました。通常ではありえないエラーです。
                        break;
                    }
                case ErrorCode.NotEnoughDiskSpaceError:
                    {
                        strId = 748009; // → 748009 容量が不足しています。
                        break;
                    }
                case ErrorCode.ForcedStop:
                    {
                        strId = 748012; // → 748012 強制停止が発生しました。
                        break;
                    }
                case ErrorCode.PrintStatusSupportedError:
                    {
                        strId = 748023; // →　748023	閲覧の許可されていない写真です。
                        break;
                    }
                case ErrorCode.InvalidFilterError:
                    {
                        strId = 748022; // →　748022	印刷中の利用はできません。
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            string message = null;
            string baseMessage = null;

            if (strId != -1)
            {
                baseMessage = AlroBex.Core.StringTable.GetInstance().GetString(strId);
            }

            if (string.IsNullOrEmpty(baseMessage))
            {
                message = "Error message not found.";
            }
            else
            {
                var knd = YearAlbum.Model.ServiceData.GetInstance().ServiceName;

                if (ErrorCode.InvalidFilterError == errCode)
                {
                    message = baseMessage + this.Extension;
                }
                else
                {
                    message = baseMessage;
                }
            }

            return message;
        }
        #endregion
    }
}
