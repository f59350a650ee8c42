/*
 * A full-screen popup that pages through a list of ImageData one image at a time, with previous
 * and next buttons and a middle button that closes it with DialogResult.OK. The constructor builds
 * a ThumbnailSelector4FullScreen from Popup0802Setting values, puts it above the designer controls
 * and loads the bitmaps used for thumbnail boxes. The caller then hands over the list with
 * SetImage, and the Load handler positions the controls and sets the button states. Each page
 * change goes through the selector, after which the enabled state of the navigation buttons is
 * recomputed from its CurrentStartIndex. Disposing the form detaches the selector's handlers and
 * closes its threads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServiceApp.Common.Data;
using YearAlbum.Controller;
using System.Drawing;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Exception;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using Point = System.Drawing.Point;
using YearAlbum.Model;
using System.Linq;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    public class Popup0802 : AlroBexPopupFullScreenBase
    {
        #region 定数定義
        /// <Summary>
        /// ボタン左側へのオフセット
        /// </Summary>
        private static int LEFT_OFFSET = 8;
        #endregion

        public Popup0802()
        {
            InitializeComponent();
            _tsm = new ThumbnailSelectorCheckController(this);
            _thumbSelector = new ThumbnailSelector4FullScreen();
            _thumbSelector.BackColor = Color.White;
            _thumbSelector.CanOperation = true;
            _thumbSelector.CurrentThumbnailSize = ThumbnailSizeEnum.Small;
            _thumbSelector.Name = "thumbSelector";
            _thumbSelector.Anchor = Popup0802Setting.Default.thumbnailSelectorAnchor;
            _thumbSelector.ThumbnailSize = Popup0802Setting.Default.thumbnailSelectorInitialThumbnailSize;
            _thumbSelector.Size = Popup0802Setting.Default.thumbnailSelectorInitialSize;
            _thumbSelector.TabIndex = 12;
            // The selector is created here rather than in InitializeComponent, so it has to be
            // added to Controls by hand. BringToFront below lifts it above the footer and buttons
            // that were added earlier.
            this.Controls.Add(_thumbSelector);
            _thumbSelector.BackgroundImageLayout = ImageLayout.Stretch;
            _thumbSelector.BringToFront();
            _thumbSelector.CanAnalyzeSimilar = false;
            this.Button = ButtonType.OneButton;
            //ボタンの初期化
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btnLeft);
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btnRight);
            // The middle button gets its wait, pushed and disabled images here. The left and right
            // buttons get theirs in InitializeComponent.
            this.btnSingleMiddle.WaitBitmapFilePath = Popup0802Setting.Default.btn_BackToImgList_UImagePath;
            this.btnSingleMiddle.PushedBitmapFilePath = Popup0802Setting.Default.btn_BackToImgList_DImagePath;
            this.btnSingleMiddle.DisableBitmapFilePath = Popup0802Setting.Default.btn_BackToImgList_GImagePath;
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btnSingleMiddle);
            picPopupTitleLine.Visible = false;
            picPopupTitleName.Visible = false;
            this.picPopupFooter.BackgroundImage = null;
            this.BackgroundImage = null;

            // Color.FromArgb throws ArgumentException if any component is outside 0 to 255, so
            // these settings must stay in that range. The same color goes to the footer and the
            // form, whose background images were just cleared.
            int backColorR = Popup0802Setting.Default.backColorR;
            int backColorG = Popup0802Setting.Default.backColorG;
            int backColorB = Popup0802Setting.Default.backColorB;
            this.picPopupFooter.BackColor = Color.FromArgb(backColorR, backColorG, backColorB);
            this.BackColor = Color.FromArgb(backColorR, backColorG, backColorB);
            _thumbSelector.OffsetSize = new Size(Popup0802Setting.Default.ThumbnailBxoSizeOffset.Width, Popup0802Setting.Default.ThumbnailBxoSizeOffset.Height);
            // Both selector events lead to UpdateBtnSelectStatus, which only acts when the sender
            // is a List<ThumbnailBox> with exactly one item.
            _thumbSelector.NextPageCreated += new EventHandler(_thumbSelector_NextPageCreated);
            _thumbSelector.NextLineCreated += new EventHandler(_thumbSelector_NextLineCreated);
            // Hooked so the selector's handlers and threads are shut down when the form is
            // disposed.
            this.Disposed +=new EventHandler(Popup0802_Disposed);

            // Thirty-two entries are built in a fixed sequence: small and large box backgrounds,
            // the check, recommendation and low-resolution icons, one null slot, then the
            // backgrounds and icons whose setting names contain sim. Each Bitmap is loaded from a
            // file path in settings, so a missing file makes the Bitmap constructor throw and the
            // popup cannot be constructed.
            List<Bitmap> thumbnailBoxParts = new List<Bitmap>();
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_SmallLeftHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_SmallMiddleNotTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_SmallMiddleHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_SmallRightNotTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_SmallRightHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_SmallSingleHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_LargeLeftHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_LargeMiddleNotTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_LargeMiddleHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_LargeRightNotTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_LargeRightHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_LargeSingleHasTab_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(Popup0802Setting.Default.ico_Check_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.ico_Recomm_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.ico_LowRes_ImagePath));
            // The null holds slot 15 (zero-based); removing it would shift every later entry down
            // by one position.
            thumbnailBoxParts.Add(null);  //Large非選択
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbT_simS_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbM_simS_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbMT_simS_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbE_simS_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbET_simS_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbS_simS_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbT_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbM_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbMT_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbE_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbET_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.bg_thumbS_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.ico_simL_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.ico_simR_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.ico_simL_L_ImagePath));
            thumbnailBoxParts.Add(new Bitmap(ThumbnailBoxSetting.Default.ico_simR_L_ImagePath));
            // Assigned through the ThumbnailSelector type name, not through the _thumbSelector
            // instance.
            ThumbnailSelector.ThumbnailBoxParts = thumbnailBoxParts;
        }

        /// <Summary>
        /// 破棄時にサムネイル選択サムネイルのスレッドを破棄
        /// </Summary>
        private void Popup0802_Disposed(object sender, EventArgs e)
        {
            // Runs when the form's Disposed event fires. It unhooks the selector's image and
            // thread event handlers first, then closes all of its threads.
            if (_thumbSelector != null)
            {
                _thumbSelector.UnLoadImageEventHandler();
                _thumbSelector.UnLoadThreadEventHandler();
                _thumbSelector.CloseAllThread();
            }
        }

        /// <Summary>
        /// 選択枚数取得
        /// </Summary>
        private int GetSelectedImageCount()
        {
            // A null or empty list gives 0 without building a copy.
            if (_imageDataList == null || _imageDataList.Count == 0)
            {
                return 0;
            }

            // Counts over a copy of the list rather than the list shared with the selector.
            // Example: three images, two with IsSelected true, gives 2.
            return new List<ImageData>(_imageDataList).Count(img => img.IsSelected);

        }


        /// <Summary>
        /// 画像一覧をセット
        /// </Summary>
        public void SetImage(ImageData imageData, List<ImageData> imagedataList)
        {
            // The same List instance is held by the form and the selector, so changes to its items
            // are seen by both.
            _imageDataList = imagedataList;
            _thumbSelector.DataList = _imageDataList;

            // If imageData is not in the list, IndexOf gives a start index of -1. This must run
            // before Load, which reads _imageDataList.Count through
            // UpdatePreviousNextButtonEnableStatus.
            _thumbSelector.StartIndex = _imageDataList.IndexOf(imageData);
        }

        #region 戻るボタンの状態切り替え
        /// <Summary>
        /// 戻るボタンの有効状態を更新
        /// </Summary>
        private void UpdatePreviousNextButtonEnableStatus()
        {
            ThumbnailSelector4FullScreen select = _thumbSelector;

            // Example with 5 images: index 4 disables next, index 0 disables previous, and index 2
            // enables both. With one image, index 0 disables both. With an empty list, Count - 1
            // is -1.
            if (select.CurrentStartIndex == _imageDataList.Count - 1)
            {
                btnRight.Enabled = false;
            }
            else
            {
                btnRight.Enabled = true;
            }

            if (select.CurrentStartIndex == 0)
            {
                btnLeft.Enabled = false;
            }
            else
            {
                btnLeft.Enabled = true;
            }
        }
        #endregion

        /// <Summary>
        /// 現ページのImageDataを取得
        /// </Summary>
        public ImageData GetCurrentImageData()
        {
            // Delegates to the selector, which tracks which image is currently shown.
            return _thumbSelector.GetCurrentImageData();

        }

        #region 画面コンポーネントを管理
        /// <Summary>
        /// 画面ロード
        /// </Summary>
        private void Popup0802_Load(object sender, EventArgs e)
        {
            // The configured location is set first; InitializeLeftOffset below then adds
            // LEFT_OFFSET to this X. Reversing the order would overwrite the shift.
            _thumbSelector.Location = new Point(Popup0802Setting.Default.thumbSelectorLeft, Popup0802Setting.Default.thumbSelectorTop);
            //幅、高さを内部定義値に合わせ、座標を再計算
            _thumbSelector.ThumbnailSelector_SizeChanged(null, null);
            // The size is set before the centering below, which reads btnSingleMiddle.Width.
            // Example: form width 1024 and button width 200 give X = 412, while Y stays as it is.
            btnSingleMiddle.Size = Popup0802Setting.Default.btn_BackToImgList_Size;
            //戻る/次ボタンのX座標補正
            InitializeLeftOffset();
            //戻るボタンを画面のほぼ中央に配置する
            btnSingleMiddle.Location = new Point((this.Width - btnSingleMiddle.Width) / 2
                                                            , btnSingleMiddle.Top);

            //戻る。次の有効無効を更新
            UpdatePreviousNextButtonEnableStatus();
        }



        /// <Summary>
        /// OKボタン
        /// </Summary>
        protected override void btnSingleMiddle_Click(object sender, EventArgs e)
        {
            // DialogResult is set on the parent form, not on this popup, before the base handler
            // runs.
            this.ParentForm.DialogResult = DialogResult.OK;
            base.btnSingleMiddle_Click(sender, e);
        }

        #region ナビゲーションボタン
        /// <Summary>
        /// 前ページ
        /// </Summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            // A ServiceAppException passes through unchanged. Any other exception is wrapped as a
            // system-level ServiceAppException that keeps the original as its inner exception. The
            // finally block writes the end trace log in every case.
            try
            {
                //--Trace用メソッド開始ログ出力--
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Method_Start);

                //前ページに移動
                _thumbSelector.GoToPreviousPage();

                //戻る。次の有効無効を更新
                UpdatePreviousNextButtonEnableStatus();

            }
            catch (ServiceAppException)
            {
                // Caught first so the general catch below does not wrap it a second time; throw;
                // keeps its stack trace.
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.System, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                //--Trace用メソッド終了ログ出力--
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Method_End);
            }
        }

        /// <Summary>
        /// 次ページ
        /// </Summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Mirrors btnLeft_Click but moves forward. Button states are refreshed after the move,
            // so next becomes disabled once the last index is reached.
            try
            {
                //--Trace用メソッド開始ログ出力--
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Method_Start);

                //次ページに移動
                _thumbSelector.GoToNextPage();
                //戻る。次の有効無効を更新
                UpdatePreviousNextButtonEnableStatus();

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.System, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                //--Trace用メソッド終了ログ出力--
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Method_End);
            }
        }

        #endregion

        #region サムネイル生成イベント
        /// <Summary>
        /// サムネイルの次ページ生成イベント
        /// </Summary>
        private void _thumbSelector_NextPageCreated(object sender, EventArgs e)
        {
            //選択ボタンアイコンの状態切替
            UpdateBtnSelectStatus(sender as List<ThumbnailBox>);
        }

        /// <Summary>
        /// サムネイルの次行生成イベント
        /// </Summary>
        private void _thumbSelector_NextLineCreated(object sender, EventArgs e)
        {
            //選択ボタンアイコンの状態切替
            UpdateBtnSelectStatus(sender as List<ThumbnailBox>);
        }

        #endregion

        #region 選択ボタンの制御
        /// <Summary>
        /// 選択ボタンのイメージ切り替え
        /// </Summary>
        private void UpdateBtnSelectStatus(List<ThumbnailBox> tbList)
        {
            // A sender that is not a List<ThumbnailBox> becomes null through the as cast and is
            // ignored. So is a list holding zero boxes or several boxes. Only a single-box list
            // reaches the IsSelected check.
            if (tbList == null || tbList.Count != 1)
            {
                return;
            }

            //選択状態に応じて画像を切替
            SetBtnSelectImagePath(tbList[0].ImageSource.IsSelected);
        }

        /// <Summary>
        /// 選択ボタンのイメージパスを設定
        /// </Summary>
        private void SetBtnSelectImagePath(bool isSelected)
        {
        }
        #endregion



        #endregion

        /// <Summary>
        /// ボタンをずらす量を調整する。
        /// </Summary>
        private void InitializeLeftOffset()
        {
            // Adds LEFT_OFFSET (8 px) to the X of both navigation buttons and the selector,
            // leaving Y unchanged. The shift is relative, so a second call would move them another
            // 8 px; Load calls it once.
            btnLeft.Location
                = new Point(btnLeft.Location.X + LEFT_OFFSET, btnLeft.Location.Y);
            btnRight.Location
                = new Point(btnRight.Location.X + LEFT_OFFSET, btnRight.Location.Y);

            _thumbSelector.Location
                = new Point(_thumbSelector.Location.X + LEFT_OFFSET, _thumbSelector.Location.Y);
        }

        #region プロパティ

        //※高速化のため、コンストラクタで、オブジェクトを生成するのに変更
        private ThumbnailSelectorCheckController _tsm;

        private System.ComponentModel.IContainer components = null;
        private SoundButton btnLeft;

        /// <summary>
        /// Assigned only in the constructor, before any handler that uses it is hooked.
        /// </summary>
        private ThumbnailSelector4FullScreen _thumbSelector;

        /// <summary>
        /// Null until SetImage is called.
        /// </summary>
        List<ImageData> _imageDataList;

        public override string ScreenID
        {
            // Overrides the base ScreenID with this popup's fixed identifier.
            get { return "0802"; }
        }

        bool _isSingleSelectMode;
        /// <summary>
        /// The setter stores the value and forwards it to the selector; the getter returns the
        /// stored value.
        /// </summary>
        public bool IsSingleSelectMode
        {
            set
            {
                _isSingleSelectMode = value;
                _thumbSelector.SingleSelectMode = this._isSingleSelectMode;
            }
            get
            {
                return _isSingleSelectMode;
            }

        }
        private SoundButton btnRight;
        /// <Summary>
        /// PhotoOption変更が通るようインスタンス
        /// </Summary>
        public bool BtnRotateVisible
        {
            get { return _btnRotateVisible; }
            // Forwarding happens only in the setter. The field's initial true does not reach the
            // selector until the property is assigned.
            set
            {
                _btnRotateVisible = value;
                _thumbSelector.BtnRotateVisible = this._btnRotateVisible;
            }
        }
        /// <Summary>
        /// PhotoOption変更が通るようインスタンス
        /// </Summary>
        private bool _btnRotateVisible = true;

        #endregion

        #region Dispose
        /// <Summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </Summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The selector's handlers and threads
            // are released in Popup0802_Disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <Summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </Summary>
        private void InitializeComponent()
        {
            this.btnLeft = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnRight = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnLeft
            // 
            this.btnLeft.Anchor = Popup0802Setting.Default.btnPrevious_Anchor;
            this.btnLeft.DisableBitmap = null;
            this.btnLeft.DisableBitmapFilePath = Popup0802Setting.Default.btnPrevious_GImagePath;
            this.btnLeft.IsRepeat = false;
            this.btnLeft.Location = Popup0802Setting.Default.btnPrevious_Location;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.PushedBitmap = null;
            this.btnLeft.PushedBitmapFilePath = Popup0802Setting.Default.btnPrevious_DImagePath;
            this.btnLeft.RepeatEventHandler = null;
            this.btnLeft.RepeatInterval = 0;
            this.btnLeft.Size = Popup0802Setting.Default.btnPrevious_Size;
            this.btnLeft.TabIndex = 4;
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.WaitBitmap = null;
            this.btnLeft.WaitBitmapFilePath = Popup0802Setting.Default.btnPrevious_UImagePath;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Anchor = Popup0802Setting.Default.btnNext_Anchor;
            this.btnRight.DisableBitmap = null;
            this.btnRight.DisableBitmapFilePath = Popup0802Setting.Default.btnNext_GImagePath;
            this.btnRight.IsRepeat = false;
            this.btnRight.Location = Popup0802Setting.Default.btnNext_Location;
            this.btnRight.Name = "btnRight";
            this.btnRight.PushedBitmap = null;
            this.btnRight.PushedBitmapFilePath = Popup0802Setting.Default.btnNext_DImagePath;
            this.btnRight.RepeatEventHandler = null;
            this.btnRight.RepeatInterval = 0;
            this.btnRight.Size = Popup0802Setting.Default.btnNext_Size;
            this.btnRight.TabIndex = 5;
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.WaitBitmap = null;
            this.btnRight.WaitBitmapFilePath = Popup0802Setting.Default.btnNext_UImagePath;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // Popup0802
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Name = "Popup0802";
            this.Load += new System.EventHandler(this.Popup0802_Load);
            this.Controls.SetChildIndex(this.btnRight, 0);
            this.Controls.SetChildIndex(this.btnLeft, 0);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion


    }
}
