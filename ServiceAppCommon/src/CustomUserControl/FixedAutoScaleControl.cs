/*
 * Keeps a user control at its design-time pixel layout by hiding AutoScaleMode behind a property
 * that only ever stores None.
 */
using System.Windows.Forms;

namespace ServiceApp.Common.CustomUserControl
{
    /// <summary>
    /// 自動スケーリングを行わず、デザイン時のピクセル配置を保つユーザーコントロール
    /// </summary>
    public class FixedAutoScaleControl : UserControl
    {
        /// <summary>
        /// デザイナからの設定に関わらず常に None（フォントや DPI による拡大縮小をしない）
        /// </summary>
        public new AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
            // The incoming value is ignored, so a designer-assigned Font or Dpi mode still becomes
            // None.
            set { base.AutoScaleMode = AutoScaleMode.None; }
        }
    }
}
