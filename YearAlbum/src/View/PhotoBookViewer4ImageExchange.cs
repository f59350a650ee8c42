/*
 * Lets the user swap the images of two image frames on a photo book page using mouse presses and
 * clicks. A press on an image frame selects it, and the optional FrameSelectedFirst handler can
 * refuse that selection. A click on the same frame arms the exchange. After that, a press and
 * click on another image frame calls ExchangeImage, clears the selection and raises
 * ImageExchanged. _currentSelectedFrameRec and _prepareExchange carry this two-step state between
 * the press and click handlers. Warning icons, the operation panel, the date and auto-selection on
 * refresh are switched off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ServiceApp.Common.Data;
using ServiceApp.Common;


namespace YearAlbum.View
{
    public partial class PhotoBookViewer4ImageExchange : PhotoBookViewer
    {
        /// <summary>
        /// Raised after a completed exchange, once _currentSelectedFrameRec has been cleared but
        /// before _prepareExchange is reset.
        /// </summary>
        internal event Action ImageExchanged;
        /// <summary>
        /// Raised when the armed frame is clicked a second time; the click handler itself leaves
        /// the selection and armed flag as they are, so a subscriber has to clear them, for example
        /// through ResetSelectFrame.
        /// </summary>
        internal event Action SameFrameSelected;
        /// <summary>
        /// Asked on mouse press before an unarmed image frame becomes selected; returning false
        /// aborts the press and keeps the previous selection and flag untouched.
        /// </summary>
        internal event Func<Frame, bool> FrameSelectedFirst;

        /// <summary>
        /// フォトブック表示用
        /// </summary>
        public PhotoBookViewer4ImageExchange()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter always reports false, so this viewer never acts as a preview, but the setter
        /// still stores the value in the base class.
        /// </summary>
        public override bool IsPreviewMode
        {
            get
            {
                return false;
            }
            set
            {
                base.IsPreviewMode = value;
            }
        }

        /// <summary>
        /// 対象のフレームが範囲内にあるかを識別し、オブジェクトを選択状態する。
        /// </summary>
        /// <param name="e">MouseEventArgs オブジェクト</param>
        protected override void SetFrameSelectedOnMouseDown(MouseEventArgs e)
        {
            // Stays false unless an image frame is hit; the block after the loop then clears both
            // the selection and the armed flag, so pressing on anything else cancels a pending
            // exchange.
            bool selected = false;
            if (_frameRect != null)
            {
                foreach (FrameWithDispalyRect rec in _frameRect)
                {
                    Rectangle r = rec.Rect;
                    if (r.Contains(e.Location))
                    {
                        this.InvokeFrameMouseDown(rec);
                        // Image frames with no image data, a no-image marker or an edit
                        // reservation end the search with selected false, which clears any current
                        // selection.
                        if ((rec.FrameData.Type == FrameType.Image && rec.FrameData.ImageData == null) ||
                            (rec.FrameData.Type == FrameType.Image && rec.FrameData.ImageData.NoImage == true) ||
                            (rec.FrameData.Type == FrameType.Image && rec.FrameData.ImageData.ReserveType == ImageEditReserveType.EDIT))
                        {
                            /* 画像切り替えでは空枠、編集中画像は除く */
                            break;
                        }
                        // A hit frame that is not modifiable is passed over, and the loop goes on
                        // to the next rectangle.
                        if (rec.FrameData.Modifiable)
                        {
                            if (rec.FrameData.Type == FrameType.Text &&
                                ((rec.FrameData.TextData.Type == TextType.MonthPart) ||
                                (rec.FrameData.TextData.Type == TextType.YearPart) ||
                                (rec.FrameData.TextData.Type == TextType.YearAndMonth)))
                            {
                                // Month and year text frames are skipped, so a frame beneath them
                                // at the same point can still be hit.
                                continue;
                            }
                            else if (rec.FrameData.Type == FrameType.Text &&
                                string.IsNullOrEmpty(rec.FrameData.TextData.EditData.Text))
                            {
                                break;
                            }
                            else if ((rec.FrameData.Type == FrameType.Image) && (rec.FrameData.Type != FrameType.Barcode))
                            {
                                selected = true;
                                // While an exchange is armed, breaking here with selected true
                                // keeps the first frame selected so the click handler can compare
                                // the second frame against it.
                                if (this._prepareExchange == true)
                                {
                                    /* 2枚目のフレームが見つかったときは、処理終了 */
                                    break;
                                }
                                if (FrameSelectedFirst != null)
                                {
                                    bool isSelectable = FrameSelectedFirst(rec.FrameData);
                                    if (isSelectable == false)
                                    {
                                        // Returning here skips the clearing block below, so the
                                        // earlier selection survives a refused press.
                                        return;
                                    }
                                }
                                // Marks the frame and repaints it; the later click on this same
                                // frame is what arms the exchange.
                                this.SetSelectStatus(rec.Rect, rec.FrameData);
                                this.Invalidate();
                                break;
                            }
                        }
                    }
                }

                if (selected == false)
                {
                    this._currentSelectedFrameRec = null;
                    this._prepareExchange = false;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 画像の差し替え処理
        /// </summary>
        /// <param name="e">MouseEventArgs オブジェクト</param>
        protected override void ExchangeImageOnMouseClick(MouseEventArgs e)
        {
            FrameWithDispalyRect mouseLocationItem = this.GetImageFrameWithDispalyRectByMouseLocation(e);

            // A click outside every image frame does nothing and leaves the state as it is.
            if (mouseLocationItem.FrameData == null)
            {
                return;
            }

            if (mouseLocationItem.FrameData.Type == FrameType.Image &&
                mouseLocationItem.FrameData.ImageData != null &&
                mouseLocationItem.FrameData.ImageData.ReserveType == ImageEditReserveType.EDIT)
            {
                //画像編集中であれば処理を行わない
                return;
            }

            // Same frame and type as the current selection: the first click arms the exchange, and
            // a second click while armed only raises SameFrameSelected.
            if (mouseLocationItem.FrameData != null &&
                _currentSelectedFrameRec != null &&
                mouseLocationItem.FrameData.FrameInstanceId == _currentSelectedFrameRec.FrameInstanceId &&
                mouseLocationItem.FrameData.Type == _currentSelectedFrameRec.Type)
            {
                if (this._prepareExchange == true)
                {
                    //同じ画像枠を二回選択されたので、選択状態をクリアする
                    if (SameFrameSelected != null)
                    {
                        SameFrameSelected();
                    }
                    return;
                }
                else
                {
                    /* 2枚目のフレームが見つかるまではここから抜ける*/
                    _prepareExchange = true;
                    return;
                }
            }

            // Empty frames are refused as the second frame, so the armed state remains until a
            // valid target is clicked.
            if (mouseLocationItem.FrameData.Type == FrameType.Image &&
                mouseLocationItem.FrameData.ImageData != null &&
                mouseLocationItem.FrameData.ImageData.NoImage == true)
            {
                //空フレームであれば処理を行わない
                return;
            }

            if (_prepareExchange)
            {
                // Runs only on a click on a different, non-empty image frame while armed;
                // afterwards the selection and flag are cleared so the next press starts a new
                // pair.
                ExchangeImage(e, false, true, true);
                _currentSelectedFrameRec = null;
                if (ImageExchanged != null)
                {
                    ImageExchanged();
                }
                _prepareExchange = false;
            }
            // Repaints on every path that gets this far, including a click while not armed.
            this.Refresh();
        }

        protected override void AutoSelectFrameWhenRefresh()
        {
        }

        protected override void DrawWarngingIcon(Graphics g)
        {
        }
        protected override void DrawOpeationPanel(Graphics g)
        {
        }
        protected override void DrawSimplePanel(Graphics g)
        {
            // The image panel is drawn only while an image frame is selected; with no selection or
            // a non-image selection nothing is painted here.
            if (this._currentSelectedFrameRec != null && this._currentSelectedFrameRec.Type == FrameType.Image)
            {
                this.PaintPanel4Image(g);
            }
        }
        protected override void DrawDateIfNeed(Graphics g)
        {
        }

        /// <summary>
        /// Clears the armed flag and the selection, then repaints right away; used by callers such
        /// as handlers of SameFrameSelected.
        /// </summary>
        internal void ResetSelectFrame()
        {
            this._prepareExchange = false;
            this._currentSelectedFrameRec = null;
            this.Refresh();
        }
    }
}
