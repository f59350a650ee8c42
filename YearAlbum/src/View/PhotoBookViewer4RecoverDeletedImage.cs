/*
 * Viewer for recovering deleted images: it keeps PhotoBookViewer behaviour but skips every frame
 * during automatic frame selection and never draws a date.
 */
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common.Data;
using YearAlbum.Controller.Command;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    public class PhotoBookViewer4RecoverDeletedImage : PhotoBookViewer
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public PhotoBookViewer4RecoverDeletedImage() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 削除画像のフレームなので常にskipする
        /// </summary>
        protected override bool IsSkipAutoSelectFrame(Frame frameData)
        {
            // Returns true for every frame without reading frameData, so a null frame is accepted
            // as well.
            return true;
        }

        // 日付描画は行わない。
        protected override void DrawDateIfNeed(Graphics g)
        {
            // Empty override: the base date drawing is suppressed entirely.
            return;
        }
    }
}
