using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using YearAlbum.Properties;
using NorsaVex.Log;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    public class PhotoBookViewer4Preview : PhotoBookViewer
    {
        #region property

        public override bool IsPreviewMode
        {
            // Fixed at true, independent of any state, for every instance of this class.
            get { return true; }
        }

        /// <summary>%と撮影情報を表示する</summary>
        protected override bool CopyRightVisible
        {
            get { return true; }
        }

        protected override bool IsDrawDefault
        {
            // Fixed at false, so this viewer never asks for default drawing.
            get { return false; }
        }

        #endregion

        #region constructor
        public PhotoBookViewer4Preview()
        {
            // Creates the components container that Dispose later releases, before the inherited
            // button setup runs.
            InitializeComponent();

            InitialOperationBtn();
        }
        #endregion

        #region マウスダウン
        /// <summary>コメント付で画像を拡張</summary>
        protected override bool InitialOperationBtnOnMouseDownImage(SoundButton btn)
        {
            // Every mouse-down hook in this class returns false and leaves btn untouched.
            return false;
        }

        /// <summary>コメントを拡張</summary>
        protected override bool InitialOperationBtnOnMouseDownComment(SoundButton btn)
        {
            return false;
        }

        /// <summary>テキストを拡張</summary>
        protected override bool InitialOperationBtnOnMouseDownCoverText(SoundButton btn)
        {
            return false;
        }

        #endregion

        #region マウスアップ
        /// <summary>コメント付で画像を拡張</summary>
        protected override void InitialOperationBtnOnMouseUpImage(SoundButton btn)
        {
        }

        /// <summary>コメントを拡張</summary>
        protected override void InitialOperationBtnOnMouseUpComment(SoundButton btn)
        {
        }

        /// <summary>テキストを拡張</summary>
        protected override void InitialOperationBtnOnMouseUpCoverText(SoundButton btn)
        {
        }

        #endregion

        #region マウス移動
        /// <summary>
        /// 各ボタンの状態をホバーに移動中の後(ユーザーがリスト/カードのボタンを押した後)
        /// </summary>
        /// <param name="e"></param>
        protected override void InitialOperationBtnOnMouseMove(MouseEventArgs e)
        {
        }
        #endregion

        #region 描画

        /// <summary>
        /// The drawing overrides here and below are empty, so this class draws nothing for these
        /// parts.
        /// </summary>
        protected override void DrawSimplePanel(Graphics g)
        {
        }

        protected override void DrawOpeationPanel(Graphics g)
        {
        }

        /// <summary>印刷日を表示(フレーム枠の下側)</summary>
        protected override void DrawDateIfNeed(Graphics g)
        {
        }

        /// <summary>写真が1枚もない場合、警告アイコンを表示する</summary>
        protected override void DrawWarngingIcon(Graphics g)
        {
        }

        #endregion

        /// <summary>
        /// Empty, so a mouse down never changes which frame is selected.
        /// </summary>
        protected override void SetFrameSelectedOnMouseDown(MouseEventArgs e)
        {
        }

        protected override bool IsSkipAutoSelectFrame(Frame frame)
        {
            // Answers true for every frame and ignores the frame argument.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, not from a finalizer, and only
            // if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region メンバ

        /// <summary>
        /// Designer container, created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。コードエディターで
        /// 内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
