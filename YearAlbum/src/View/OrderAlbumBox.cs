/*
 * A control built on AlbumBox that adds a "read" sound button on top of the inherited background
 * picture box, for purchased albums. The host sets the button's offset, bitmap paths and hide flag
 * through write-only properties. These values are only stored in fields and reach the button when
 * UpdateButtonStatus runs, so they should be set before that call. A click raises
 * ReadButtonClicked only while CanOperation is true. Errors other than ServiceAppException are
 * logged as fatal and rethrown wrapped in ServiceAppException.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Exception;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 購入アルバム用コントロール
    /// </summary>
    public class OrderAlbumBox : AlbumBox
    {
        /// <summary>コンポーネント</summary>
        private IContainer components;
        /// <summary>サウンドボタン : 読む</summary>
        private SoundButton btnRead;
        /// <summary>読むボタン処理</summary>
        public event EventHandler ReadButtonClicked;
        /// <summary>読むボタン表示位置</summary>
        private Point _btnReadOffset;
        /// <summary>読むボタンビットマップパス</summary>
        private string _btnReadPushedBitmapFilePath;
        /// <summary>読むボタンビットマップパス(ロード時)</summary>
        private string _btnReadWaitBitmapFilePath;
        /// <summary>読むボタン非表示可否</summary>
        private bool _isHideReadBtn;

        /// <summary>
        /// リソースのクリーンアップを実行します.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, but base disposal runs in
            // both cases.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.btnRead = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnRead.DisableBitmap = null;
            this.btnRead.DisableBitmapFilePath = null;
            this.btnRead.IsRepeat = false;
            this.btnRead.Name = "btnRead";
            this.btnRead.PushedBitmap = null;
            this.btnRead.RepeatEventHandler = null;
            this.btnRead.RepeatInterval = 0;
            this.btnRead.Size = new System.Drawing.Size(132, 39);
            this.btnRead.TabIndex = 39;
            this.btnRead.UseVisualStyleBackColor = false;
            this.btnRead.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRead.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            this.picBoxBackGround.Controls.Add(this.btnRead);
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OrderAlbumBox()
        {
            // This creates btnRead and puts it inside picBoxBackGround, but leaves its location,
            // bitmap paths and visibility to UpdateButtonStatus.
            InitializeComponent();
        }

        /// <summary>読むボタン表示位置</summary>
        public Point BtnReadOffset
        {
            // Write-only, and it is stored rather than applied, so a new value shows only after
            // the next UpdateButtonStatus.
            set { _btnReadOffset = value; }
        }

        /// <summary>読むボタンビットマップパス</summary>
        public string BtnReadPushedBitmapFilePath
        {
            set { _btnReadPushedBitmapFilePath = value; }
        }

        /// <summary>読むボタンビットマップパス(ロード時)</summary>
        public string BtnReadWaitBitmapFilePath
        {
            set { _btnReadWaitBitmapFilePath = value; }
        }

        /// <summary>読むボタン非表示可否</summary>
        public bool IsHideReadBtn
        {
            // Also read by SetButtonVisible, so a change can show there without a full
            // UpdateButtonStatus.
            set { _isHideReadBtn = value; }
        }

        /// <summary>
        /// 読むボタンイベント
        /// </summary>
        /// <param name="sender">送信する側のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.METHOD, LogMessage.METHOD_START);
            try
            {
                //読むボタンが押せるかチェック
                if (!CanOperation)
                {
                    // A click while operations are blocked is dropped silently with no event,
                    // though the finally block still logs the method end.
                    return;
                }
                // With no subscriber the click does nothing beyond logging.
                if (ReadButtonClicked != null)
                {
                    ReadButtonClicked(this, e);
                }

            }
            catch(ServiceAppException)
            {
                // ServiceAppException is rethrown as is, so an error already wrapped deeper down
                // is not wrapped twice.
                throw;
            }
            catch(Exception exp)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exp.ToString());
                // Any other exception is logged at FATAL and wrapped, with the original kept as
                // the inner exception.
                throw new ServiceAppException(
                    Errorlevel.FATAL,
                    ErrorCode.SYO_FATALERROR,
                    "btnRead_Click error.", exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.METHOD, LogMessage.METHOD_END);
            }

        }
        /// <summary>
        /// ボタン状態更新
        /// </summary>
        public override void UpdateButtonStatus()
        {
            try
            {
                // The base update runs first, then the read button's settings are applied on top.
                base.UpdateButtonStatus();
                this.btnRead.Location = _btnReadOffset;

                // Both paths are assigned before the button is passed to
                // ViewController.InitializeSoundButton, so that call sees the current paths.
                this.btnRead.PushedBitmapFilePath = _btnReadPushedBitmapFilePath;
                this.btnRead.WaitBitmapFilePath = _btnReadWaitBitmapFilePath;
                ViewController.InitializeSoundButton(this.btnRead);
                //購入マイページはサムネイルが無い時は読むボタン非表示
                if (_imageSource.ThumbnailLarge == null)
                {
                    // With no large thumbnail the button is hidden even when the hide flag is
                    // false.
                    this.btnRead.Visible = false;
                }
                else
                {
                    // For example, a thumbnail is present and _isHideReadBtn is false, so Visible
                    // becomes true. With the flag true it becomes false.
                    this.btnRead.Visible = !_isHideReadBtn;
                }

            }
            catch(ServiceAppException)
            {
                throw;
            }
            catch(Exception exp)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exp.ToString());
                throw new ServiceAppException(
                    Errorlevel.FATAL,
                    ErrorCode.SYO_FATALERROR,
                    "UpdateButtonStatus error.", exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.METHOD, LogMessage.METHOD_END);
            }
        }

        /// <summary>
        /// ボタンの可視属性を設定
        /// </summary>
        protected override void SetButtonVisible()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.METHOD, LogMessage.METHOD_START);
            try
            {
                // Only the hide flag is consulted here, so unlike UpdateButtonStatus this can show
                // the button when there is no large thumbnail.
                this.btnRead.Visible = !_isHideReadBtn;
            }
            catch(ServiceAppException)
            {
                throw;
            }
            catch(Exception exp)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exp.ToString());
                throw new ServiceAppException(
                    Errorlevel.FATAL,
                    ErrorCode.SYO_FATALERROR,
                    "SetButtonVisible error.", exp);
            }
            finally
            {
                // The end of the method is logged on every path, including the rethrows.
                LogWriterCS.Instance.WriteLog(LogLevel.METHOD, LogMessage.METHOD_END);
            }
        }
    }
}
