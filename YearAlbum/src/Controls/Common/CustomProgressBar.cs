/*
 * A ProgressBar subclass that only adds designer-style lifetime handling. Both constructors create
 * a private component container, and Dispose releases that container before the base ProgressBar.
 * The constructor that takes a container also registers the bar with that outer container, so
 * disposing the outer container reaches it.
 */
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>表示用プログレスバークラス</summary>
    public class CustomProgressBar : ProgressBar
    {
        /// <summary>コンテナオブジェクト</summary>
        private System.ComponentModel.IContainer components;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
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

        /// <summary>コンポーネント初期化処理</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public CustomProgressBar() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>コンストラクタ</summary>
        public CustomProgressBar(System.ComponentModel.IContainer container) : base()
        {
            // The bar is registered before InitializeComponent runs. A null container throws here,
            // and no private container is created.
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion コンストラクタ
    }
}
