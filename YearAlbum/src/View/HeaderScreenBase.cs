/*
 * Builds the application's header control: it sizes it and sets up the help button from settings,
 * and sets its background image. It keeps a process-wide list of step images with an enabled and a
 * disabled path per flow step, built once a template has been selected. On load it picks one path
 * per step from the current flow status and passes the list to SetStepImage. Derived screens
 * override GetCurrentFlowStatus to choose the highlighted step. Failures during load are logged as
 * warnings and rethrown as ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using YearAlbum.Utility;
using YearAlbum.Model;
using ServiceApp.Common.Data;
using YearAlbum.View;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// YearAlbum特有のヘッダをあらわすクラス
    /// </summary>
    public class HeaderScreenBase : ServiceApp.Common.Screen.HeaderScreenBase
    {
        #region 定数
        /// <summary>
        /// ステップごとの画像ファイルパスをあらわす
        /// </summary>
        private class StepImageFileInfo
        {
            /// <summary>
            /// Flow step this entry belongs to; the load handler compares it with
            /// GetCurrentFlowStatus to choose which path to use.
            /// </summary>
            public FlowStatusEnum Status { get; set; }
            /// <summary>
            /// Filled from the stp_*_DImagePath setting, rewritten by ConvertFilePathByStepId for
            /// the product's step id.
            /// </summary>
            public string EnableImageFilePath { get; set; }
            /// <summary>
            /// Filled from the matching stp_*_UImagePath setting, converted the same way.
            /// </summary>
            public string DisableImageFilePath { get; set; }
        }
        #endregion

        #region enum宣言
        /// <summary>
        /// フローの状態
        /// </summary>
        public enum FlowStatusEnum
        {
            /// <summary>非表示</summary>
            UnVisible = 0,
            /// <summary>全表示</summary>
            AllVisible = 1,
            /// <summary>期間選択</summary>
            Kikan,
            /// <summary>画像読込</summary>
            ImageRead,
            /// <summary>ページ数決定</summary>
            PageNum,
            /// <summary>自動レイアウト</summary>
            AutoLayout,
            /// <summary>随時編集</summary>
            PageEdit,
            /// <summary>完成</summary>
            Finish
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components exists only after InitializeComponent has run; when disposing is false
            // (finalizer path) managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 独自プロパティ
        /// <summary>
        /// ステップ画像管理クラス
        /// </summary>
        private static List<StepImageFileInfo> _stepImageFileList = null;
        /// <summary>
        /// YearAlbumの現在のフロー状況を示す。
        /// </summary>
        public virtual FlowStatusEnum GetCurrentFlowStatus
        {
            get
            {
                // The base header reports UnVisible, so its load handler returns before setting
                // any step images; a screen must override this to show steps.
                return FlowStatusEnum.UnVisible;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HeaderScreenBase()
        {
            // Runs first so the settings-driven size and help button are applied before the
            // background image and load handler are set up.
            InitializeComponent();
            SetBackgroundImageFile(HeaderScreenBaseSetting.Default.head_backImage);

            // ステップ状態管理クラスを初期化する
            InitializeStepImage();

            // 初期化処理
            this.Load += new EventHandler(AlroBexHeaderScreenBase_Load);
        }
        #endregion

        #region コンポーネント初期化
        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = global::YearAlbum.View.HeaderScreenBaseSetting.Default.btn_Help_Anchor;
            this.btnHelp.DisableBitmapFilePath = global::YearAlbum.View.HeaderScreenBaseSetting.Default.btn_Help_GImagePath;
            this.btnHelp.Location = global::YearAlbum.View.HeaderScreenBaseSetting.Default.btn_Help_Location;
            this.btnHelp.PushedBitmapFilePath = global::YearAlbum.View.HeaderScreenBaseSetting.Default.btn_Help_DImagePath;
            this.btnHelp.Size = global::YearAlbum.View.HeaderScreenBaseSetting.Default.btn_Help_Size;
            this.btnHelp.WaitBitmapFilePath = global::YearAlbum.View.HeaderScreenBaseSetting.Default.btn_Help_UImagePath;
            // 
            // AlroBexHeaderScreenBase
            // 
            this.Size = global::YearAlbum.View.HeaderScreenBaseSetting.Default.head_Size;
            this.ResumeLayout();
        }
        #endregion

        #region ステップ画像初期化
        /// <summary>
        /// ステップ画像のファイルパス一覧を初期化する
        /// </summary>
        private void InitializeStepImage()
        {
            // The list is static, so the first instance that finds a selected template builds it
            // for all later headers; if no template was selected yet, it stays null and the next
            // constructed header tries again.
            if (_stepImageFileList != null)
            {
                // 初期化済みなら、終了
                return;
            }

            TemplateList templateList = ServiceData.GetInstance().CommonData.TemplateList;
            // Without a selected template there is no product step id to build paths from, so the
            // list is left null.
            if (templateList == null || templateList.TemplateDataList == null || templateList.SelectedTemplate == null)
            {
                // テンプレートが未選択なら、終了
                return;
            }

            HeaderScreenBaseSetting setting = HeaderScreenBaseSetting.Default;
            string stepId = templateList.ProductData.StepId;

            // The order of the Add calls fixes the order of images passed to SetStepImage: Kikan,
            // ImageRead, PageNum, AutoLayout, PageEdit, Finish.
            _stepImageFileList = new List<StepImageFileInfo>();
            _stepImageFileList.Add(new StepImageFileInfo
            {
                Status = FlowStatusEnum.Kikan,
                EnableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_Kikan_DImagePath, stepId),
                DisableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_Kikan_UImagePath, stepId)
            });
            _stepImageFileList.Add(new StepImageFileInfo
            {
                Status = FlowStatusEnum.ImageRead,
                EnableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_ImgRead_DImagePath, stepId),
                DisableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_ImgRead_UImagePath, stepId)
            });
            _stepImageFileList.Add(new StepImageFileInfo
            {
                Status = FlowStatusEnum.PageNum,
                EnableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_PageNum_DImagePath, stepId),
                DisableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_PageNum_UImagePath, stepId)
            });
            _stepImageFileList.Add(new StepImageFileInfo
            {
                Status = FlowStatusEnum.AutoLayout,
                EnableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_Layout_DImagePath, stepId),
                DisableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_Layout_UImagePath, stepId)
            });
            _stepImageFileList.Add(new StepImageFileInfo
            {
                Status = FlowStatusEnum.PageEdit,
                EnableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_EditPage_DImagePath, stepId),
                DisableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_EditPage_UImagePath, stepId)
            });
            _stepImageFileList.Add(new StepImageFileInfo
            {
                Status = FlowStatusEnum.Finish,
                EnableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_Finish_DImagePath, stepId),
                DisableImageFilePath = ScreenUtility.ConvertFilePathByStepId(setting.stp_Finish_UImagePath, stepId)
            });
        }
        #endregion

        #region 画面ロード時
        /// <summary>
        /// private method
        /// ヘッダー画面のロード時
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void AlroBexHeaderScreenBase_Load(object sender, EventArgs e)
        {
            try
            {
                // Covers headers created before a template was chosen, when InitializeStepImage
                // left the list null.
                if (_stepImageFileList == null || _stepImageFileList.Count == 0)
                {
                    // ステップ画像がなければ、終了
                    return;
                }
                // Virtual read, so the value comes from the derived screen's override.
                FlowStatusEnum status = GetCurrentFlowStatus;
                if (status == FlowStatusEnum.UnVisible)
                {
                    // 非表示なら、終了
                    return;
                }
                // 現在の状態から、ステップの画像ファイルパスのリストを生成する
                var imageFileList = _stepImageFileList.Select(imgInfo =>
                    {
                        // Example: with status PageNum the result is disabled paths for Kikan and
                        // ImageRead, the enabled path for PageNum, and disabled paths for
                        // AutoLayout, PageEdit and Finish; AllVisible matches no entry, so every
                        // step gets its disabled image.
                        return (imgInfo.Status == status) ? imgInfo.EnableImageFilePath : imgInfo.DisableImageFilePath;
                    }).ToList();

                // Receives one path per step, six in all, in the list's order.
                SetStepImage(imageFileList);
            }
            catch (Exception ex)
            {
                // ログ出力
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.ToString());

                // Exception
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.INTERNAL, "AlroBexHeaderScreenBase Load Error");
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ヘルプボタンの表示・非表示の切り替え
        /// </summary>
        public override bool IsHelpBtnVisible
        {
            get
            {
                // Read from the shared config on every access, so a change to the setting takes
                // effect the next time the property is queried.
                return ServiceData.GetInstance().Config.IsShowHelpButton;
            }
        }
        #endregion
    }
}
