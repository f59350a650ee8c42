/*
 * Specializes the base thumbnail line view for this screen: after the base constructor runs, it
 * hides the date, the add button on the highlighted thumbnail and the more button. Image clicks
 * reach the OnSelectedImage override and are passed on as the SelectedCandidateThumbnail event. It
 * also supplies its own right-side background image path from settings, returns false for
 * AllowApplyLayout, and keeps its active flag in a volatile field.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace YearAlbum.View
{
    /// <summary>
    /// 09/09 デザイン対応サムネイル表示ライングラフィックビュー
    /// </summary>
    public class CandidateThumbnailLineViewFor0803: CandidateThumbnailLineView
    {
        #region イベント
        /// <summary>
        /// 画像選択時のイベント
        /// </summary>
        public event ImageEventHandler SelectedCandidateThumbnail;
        
        #endregion
        #region プロパティ

        /// <summary>右側背景画像パス</summary>
        /// <value>右側背景画像のファイルパス</value>
        protected override string ImageBackground_R {
            // Read from settings on every access rather than stored.
            get { return global::YearAlbum.View.CandidateThumbnailLineViewFor0803Setting.Default.bg_ThumbListR_ImagePath; }
        }

        /// <summary>コントロールの有効フラグセット</summary>
        /// <value>コントロールの有効フラグをセットする</value>
        public override bool NotControlActive {

            // Only this class and derived ones can read the flag, but any caller can set it; the
            // backing field is volatile, so reads see writes made on other threads.
            protected get { return this._notControlActive; }
            set { this._notControlActive = value; }
        }

        protected override bool AllowApplyLayout {
            // Always false for this view.
            get { return false; }
        }

        #endregion
        #region 初期処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CandidateThumbnailLineViewFor0803()
            : base()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);

            try
            {
                this.InitializeComponent();
                // Set after the base constructor and InitializeComponent have run, so these values
                // replace whatever those set.
                this.showDate = false;
                this.highlightThumb.SetButtonAddVisible(false);
                this.buttonMore.Visible = false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        #endregion
        #region コントロールデリゲート

        /// <summary>
        /// クリックイベント通知処理
        /// </summary>
        /// <param name="imageData">画像データ</param>
        protected override void OnSelectedImage(ImageData imageData)
        {
            //イベントの受け手がいる場合のみ通知する
            if (this.SelectedCandidateThumbnail != null)
            {
                // With no subscriber, the selection is dropped without any notice.
                this.SelectedCandidateThumbnail(imageData);
            }
        }

        /// <summary>
        /// デストラクタ処理
        /// </summary>
        /// <param name="disposing">データ破棄要求フラグ</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //ウィンドウリソース解放
                if (this.components != null)
                {
                    // Frees the container created in InitializeComponent; base.Dispose runs
                    // whether or not disposing is true.
                    this.components.Dispose();
                }
            }

            //基底クラスでもDisposeを呼び出す
            base.Dispose(disposing);
        }

        #endregion

        #region 初期処理メソッド
        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #region プライベートメンバ

        /// <summary>コントロールの有効フラグ</summary>
        /// <value>コントロールの有効フラグ</value>
        private volatile bool _notControlActive;

        /// <summary>コンポーネント　デザイナ変数</summary>
        /// <value>コンポーネント　デザイナ変数</value>
        private System.ComponentModel.IContainer components;

        #endregion


    }
}
