/*
 * A thumbnail selector for the material selection screen. It attaches the pre-select handler to
 * every large or small box it creates and detaches it before a box is removed. On load it sorts by
 * the screen's sort type if _isNeedSort is set, then computes the layout from the image count,
 * hooks the image events, starts the copy and analyze threads, and finally runs the base load.
 * Subclasses can clear _isNeedSort or override the thread starters to change these steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    /// <summary>
    /// 素材選択画面で使用するサムネイルセレクター
    /// </summary>
    public class ThumbnailSelector4ThumbnailSelect : ThumbnailSelector
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// クリーンアップのためについて使われているリソースの解決
        /// </summary>
        /// <param name="disposing">マネージされているリソースならtrue、マネージされていないリソースなら false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container created in InitializeComponent is released here; the
            // base class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// ファイルの並び替えを行うかどうか。
        /// </summary>
        protected bool _isNeedSort = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailSelector4ThumbnailSelect()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }

        #region オーバーライドメソッド

        /// <summary>
        /// 現在のパネル内のサムネイルBoxを１個削除する
        /// </summary>
        /// <param name="currentPanel">パネル</param>
        /// <param name="currentIndex">サムネイルが選択されたindex</param>
        protected override void RemoveEachThumbnailBoxInCurrentPanel(Panel currentPanel,int currentIndex)
        {
            // The handler is removed before the base removal, while the box is still at
            // currentIndex in Controls; after removal that index would point at a different
            // control.
            this.RemovePbBeforeThumbnailSelectHandler(currentPanel.Controls[currentIndex] as ThumbnailBox);

            base.RemoveEachThumbnailBoxInCurrentPanel(currentPanel, currentIndex);
        }

        /// <summary>
        /// 大サムネイルBoxの作成
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>サムネイルボックス</returns>
        protected override ThumbnailBox CreateThumbnailBoxInstanceLarge(int index)
        {
            ThumbnailBox tb = base.CreateThumbnailBoxInstanceLarge(index);

            // Every created box gets the handler, which pairs it with the removal in
            // RemoveEachThumbnailBoxInCurrentPanel.
            this.AddPbBeforeThumbnailSelectHandler(tb);

            return tb;
        }

        /// <summary>
        /// 小サムネイルBoxの作成
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>サムネイルボックス</returns>
        protected override ThumbnailBox CreateThumbnailBoxInstanceSmall(int index)
        {
            ThumbnailBox tb = base.CreateThumbnailBoxInstanceSmall(index);

            // Small boxes get the same handler, so removal works the same whatever their size.
            this.AddPbBeforeThumbnailSelectHandler(tb);
            
            return tb;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void InitialThumbnailSelectorOnLoad()
        {
            // The sort type comes from the application-wide screen data and is applied before the
            // layout and threads, so they see the sorted order.
            if (this._isNeedSort)
            {
                this.Sort(YearAlbum.Model.ServiceData.GetInstance().CommonData.ScreenData.ThumbnailSortType);
            }

            // The layout is computed from the _imageList count before any thread starts.
            this.CalculateThumbnailLayout(this._imageList.Count);

            this.LoadImageEventHandler();

            // The copy and analyze threads are started before the base load. Overrides may skip
            // them, as the full-screen selector does in single-select mode.
            this.StartCopyImageThread();
            this.StartAnalyzeImageThread();
            base.InitialThumbnailSelectorOnLoad();
        }
        #endregion
    }
}
