/*
 * Draws a skinned scroll bar, vertical or horizontal, from image files named in
 * FolderTreeViewSetting, and turns mouse presses and drags into a scroll position exposed as
 * Value. The thumb length is the visible size (PartnerSize, or Maximum when that is zero) divided
 * by LargeChange, which acts as the total content length, and scaled to the track between the two
 * arrow images. The value runs from 0 to LargeChange minus Maximum. MouseDown decides whether a
 * press hit the thumb, an arrow or the track beside the thumb; MouseMove drags the thumb through
 * MoveThumb; MouseUp restores the normal images. The thumb's pixel offset moThumbTop and moValue
 * are shared state kept in step by these handlers and the Value setter, while OnPaint recomputes
 * the thumb length, picks disabled or normal images, clamps moThumbTop and draws; ValueChanged and
 * Scroll are raised only from the mouse handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    /// <summary>
    /// CustomScrollbarコントロールクラス
    /// </summary>
    public class CustomScrollbarForTree : FixedAutoScaleControl
    {

        /// <summary>
        /// 上、左ボタン
        /// </summary>
        protected Image moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_up_d);
        /// <summary>
        /// 下、右ボタン
        /// </summary>
        protected Image moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_down_d);
        /// <summary>
        /// 移動バー
        /// </summary>
        protected Image moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar_d);
        /// <summary>
        /// バックグランドバー
        /// </summary>
        protected Image moChannelImage = Image.FromFile(FolderTreeViewSetting.Default.bg_scroll);
        /// <summary>
        /// 移動バーの位置
        /// </summary>
        protected int moValue = 0;
        /// <summary>
        /// スクロール対象項目のサイズ
        /// </summary>
        protected int moLargeChange = 408;
        /// <summary>
        /// ボタンクリックスクロール移動距離
        /// </summary>
        protected int moSmallChange = 20;
        /// <summary>
        /// 最小サイズ
        /// </summary>
        protected int moMinimum = 48;
        /// <summary>
        /// 最大サイズ
        /// </summary>
        protected int moMaximum = 408;
        /// <summary>
        /// スクロール対象項目のコンテナサイズ
        /// </summary>
        protected int moPartnerSize = 0;
        /// <summary>
        /// マウスバーとポイントの距離
        /// </summary>
        private int nClickPoint = 0;
        /// <summary>
        /// 移動バーの位置
        /// </summary>
        protected int moThumbTop = 0;
        /// <summary>
        /// 自動サイズを使うかどうか
        /// </summary>
        protected bool moAutoSize = false;
        /// <summary>
        /// 横、縦スクロールバー宣言
        /// </summary>
        protected string moHVScroll = VHScroll.Vertical.ToString();
        /// <summary>
        /// マウスお押すかどうか
        /// </summary>
        private bool moThumbDown;
        /// <summary>
        /// Set on the first mouse move after the thumb was pressed and cleared on mouse up; while
        /// it is true, each move repositions the thumb through MoveThumb.
        /// </summary>
        private bool moThumbDragging;
        /// <summary>
        /// ボタンである場合
        /// </summary>
        private bool moOnclick;

        /// <summary>
        /// スクロールする場合のイベント
        /// </summary>
        public event EventHandler Scroll;
        /// <summary>
        /// ValueChangedイベント
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public CustomScrollbarForTree()
        {
            // InitializeComponent wires the three mouse handlers and the Disposed handler that
            // frees the skin images.
            InitializeComponent();
            // Thumb length and thumb clamping both depend on the control's size, so a resize has
            // to repaint the whole control.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Painting everything in WM_PAINT into an off-screen buffer avoids flicker during the
            // many repaints a drag causes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// 移動バー長さを取得する
        /// </summary>
        private int GetThumbLength()
        {
            // Track length is the control's length along the scroll axis minus both arrow images;
            // this variant is used only by the HVScroll setter to size MinimumSize.
            int panelLength = 0;
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                panelLength = this.Height - (moStartArrowImage.Height + moEndArrowImage.Height);
            }
            else
            {
                panelLength = this.Width - (moStartArrowImage.Width + moEndArrowImage.Width);
            }
            // Here the ratio is LargeChange over Maximum, the inverse of GetThumbLength2; with the
            // defaults 408 / 408 and a 300-pixel track the thumb is 300 pixels, the whole track.
            float believableLength = (float)moLargeChange / Maximum * panelLength;
            int lengthToReturn = (int)believableLength;
            if (lengthToReturn > panelLength)
                lengthToReturn = panelLength;
            // The lower bound is applied after the upper one, so when the track is shorter than 56
            // pixels the result is 56 and is longer than the track.
            if (lengthToReturn < 56)
                lengthToReturn = 56;
            return lengthToReturn;
        }

        /// <summary>
        /// 移動バー長さを取得する2
        /// </summary>
        private int GetThumbLength2()
        {
            // Same track length as GetThumbLength; this variant is the one MouseDown, MoveThumb
            // and the Value setter use, and it matches the length OnPaint draws.
            int panelLength = 0;
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                panelLength = this.Height - (moStartArrowImage.Height + moEndArrowImage.Height);
            }
            else
            {
                panelLength = this.Width - (moStartArrowImage.Width + moEndArrowImage.Width);
            }
            // A PartnerSize of zero means no container size was set, so Maximum stands in as the
            // visible size.
            int ChildSize = moPartnerSize;
            if (ChildSize == 0)
            {
                ChildSize = Maximum;
            }
            // Example: PartnerSize 0, Maximum 408, LargeChange 1000 and a 300-pixel track give 408
            // / 1000 * 300 = 122.4, truncated to 122.
            float believableLength = (float)ChildSize / moLargeChange * panelLength;
            int lengthToReturn = (int)believableLength;
            // When ChildSize is at least LargeChange the thumb fills the track; otherwise it is
            // never shorter than 56 pixels, the same bounds OnPaint applies.
            if (lengthToReturn > panelLength)
                lengthToReturn = panelLength;
            if (lengthToReturn < 56)
                lengthToReturn = 56;
            return lengthToReturn;
        }

        /// <summary>
        /// 横、縦スクロールバー宣言
        /// </summary>
        [Category("横、縦スクロールバー設定")]
        [TypeConverter(typeof(FileNameConverter))]
        public String HVScroll
        {
            get { return moHVScroll; }
            set
            {
                // The value is compared with the Vertical name; any other string takes the
                // horizontal branch with the left, right and bar2 images.
                moHVScroll = value;
                if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
                {
                    // The normal-state images replace the disabled ones loaded by the field
                    // initializers.
                    moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar_n);
                    moChannelImage = Image.FromFile(FolderTreeViewSetting.Default.bg_scroll);
                    moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_up_n);
                    moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_down_n);
                    // The cross-axis size follows the start arrow's width, and the length is fixed
                    // to both arrows plus the channel image's natural height.
                    this.Width = this.moStartArrowImage.Width;
                    this.Height = this.moStartArrowImage.Height + this.moEndArrowImage.Height + this.moChannelImage.Height;
                    // GetThumbLength reads the Height assigned just above, so these size limits
                    // must stay after the Width and Height lines; MaximumSize caps the length at
                    // the channel image's natural height.
                    this.MinimumSize = new System.Drawing.Size(this.moStartArrowImage.Width, this.moStartArrowImage.Height + this.moEndArrowImage.Height + GetThumbLength());
                    this.MaximumSize = new System.Drawing.Size(this.moStartArrowImage.Width, this.moStartArrowImage.Height + this.moEndArrowImage.Height + this.moChannelImage.Height);
                }
                else
                {
                    moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar2_n);
                    moChannelImage = Image.FromFile(FolderTreeViewSetting.Default.bg_scroll2);
                    moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_left_n);
                    moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_right_n);
                    // Horizontal mirror of the vertical sizing: length along X from both arrows
                    // plus the channel image, height from the start arrow.
                    this.Width = this.moStartArrowImage.Width + this.moEndArrowImage.Width + moChannelImage.Width;
                    this.Height = this.moStartArrowImage.Height;
                    this.MinimumSize = new System.Drawing.Size(this.moStartArrowImage.Width + this.moEndArrowImage.Width + GetThumbLength(), this.moStartArrowImage.Height);
                    this.MaximumSize = new System.Drawing.Size(this.moStartArrowImage.Width + this.moEndArrowImage.Width + moChannelImage.Width, this.moStartArrowImage.Height);
                }
            }
        }
        /// <summary>
        /// スクロール対象項目のコンテナサイズ
        /// </summary>
        [Category("Behavior")]
        [Description("スクロール対象項目のコンテナサイズ")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int PartnerSize
        {
            get { return moPartnerSize; }
            set
            {
                moPartnerSize = value;
                // A new container size changes the thumb length, which OnPaint recomputes on the
                // next paint.
                Invalidate();
            }
        }
        /// <summary>
        /// スクロール対象項目のサイズ
        /// </summary>
        [Description("スクロール対象項目のサイズ")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public int LargeChange
        {
            get { return moLargeChange; }
            set
            {
                moLargeChange = value;
                // Value is pulled back so it does not exceed LargeChange minus PartnerSize; e.g.
                // Value 600 with LargeChange set to 800 and PartnerSize 408 becomes 392.
                // moThumbTop is not recomputed here, and the next paint only clamps it to the
                // track.
                if (moValue > (moLargeChange - moPartnerSize))
                {
                    moValue = moLargeChange - moPartnerSize;
                }
                Invalidate();
            }
        }
        /// <summary>
        /// ボタンクリックスクロール移動距離
        /// </summary>
        [Description("ボタンクリックスクロール移動距離")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public int SmallChange
        {
            get { return moSmallChange; }
            set
            {
                // SmallChange is the step for arrow and track clicks, both in value units and,
                // scaled by panelLength / LargeChange, in thumb pixels.
                moSmallChange = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 最小サイズ
        /// </summary>
        [Description("最小サイズ")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public int Minimum
        {
            get { return moMinimum; }
            set
            {
                // Minimum enters only the range checks in MouseDown and MoveThumb; it does not
                // bound Value.
                moMinimum = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 最大サイズ
        /// </summary>
        [Description("最大サイズ")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public int Maximum
        {
            get { return moMaximum; }
            set
            {
                // Maximum serves both as the fallback visible size in the thumb length and as the
                // amount subtracted from LargeChange to give the value range.
                moMaximum = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 移動バーの位置
        /// </summary>
        [Description("移動バーの位置")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public int Value
        {
            get { return moValue; }
            set
            {
                // The setter raises neither ValueChanged nor Scroll; only the mouse handlers do.
                moValue = value;
                // The value is scaled onto the thumb's travel in the track, as in MoveThumb.
                // OnPaint later clamps the offset, but not the value.
                int panelLength = moHVScroll.Equals(VHScroll.Vertical.ToString()) ? this.Height - (moStartArrowImage.Height + moEndArrowImage.Height) : this.Width - (moStartArrowImage.Width + moEndArrowImage.Width);
                // Example: LargeChange 1000, Maximum 408, a 300-pixel track and a 122-pixel thumb
                // give valueRange 592 and travel 178, so Value 296 puts the thumb 296 / 592 * 178
                // = 89 pixels into the track.
                int valueRange = moLargeChange - Maximum;
                int thumbTravelRange = panelLength - GetThumbLength2();
                moThumbTop = (valueRange > 0 && thumbTravelRange > 0) ? (int)((float)value / valueRange * thumbTravelRange) : 0;
                Invalidate();
            }
        }

        /// <summary>
        /// 上、左ボタン
        /// </summary>
        [Description("上、左ボタン")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        public Image StartArrowImage
        {
            get { return moStartArrowImage; }
            // Only the field is replaced and no repaint is requested; OnPaint reloads this image
            // from the settings on its next pass unless a press is in progress, so an image set
            // here shows at most until then.
            set { moStartArrowImage = value; }
        }
        /// <summary>
        /// 下、右ボタン
        /// </summary>
        [Description("下、右ボタン")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        public Image EndArrowImage
        {
            get { return moEndArrowImage; }
            // Same as StartArrowImage: OnPaint reloads the end arrow from the settings on any
            // paint outside a press.
            set { moEndArrowImage = value; }
        }
        /// <summary>
        /// バックグランドバー
        /// </summary>
        [Description("バックグランドバー")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        public Image ChannelImage
        {
            get { return moChannelImage; }
            // OnPaint never reloads the channel image; only the HVScroll setter does, so an image
            // set here stays until HVScroll is assigned, though no repaint is requested.
            set { this.moChannelImage = value; }
        }
        /// <summary>
        /// 移動バー
        /// </summary>
        [Description("移動バー")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        public Image ThumbMiddleImage
        {
            get { return moThumbMiddleImage; }
            // Like the arrow images, the thumb image is reloaded by OnPaint outside a press and by
            // MouseUp.
            set { this.moThumbMiddleImage = value; }
        }

        /// <summary>
        /// Frees the image being replaced before loading its successor from the file at path; each
        /// caller writes the result back into the field that held oldImage.
        /// </summary>
        private static Image ReplaceImage(Image oldImage, string path)
        {
            if (oldImage != null)
                oldImage.Dispose();
            return Image.FromFile(path);
        }

        /// <summary>
        /// OnPaintコントロール
        /// </summary>
        /// <param name="e">スクロールバー</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Nearest-neighbour sampling stretches the skin images without blending neighbouring
            // pixels.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                // Same track and thumb length as GetThumbLength2, repeated here with >= so that an
                // exact fit also counts as nothing to scroll.
                int panelLength = this.Height - (moStartArrowImage.Height + moEndArrowImage.Height);
                int ChildSize = moPartnerSize;
                if (ChildSize == 0)
                {
                    ChildSize = Maximum;
                }
                float believableLength = (float)ChildSize / moLargeChange * panelLength;
                int lengthToReturn = (int)believableLength;
                // When the content fits, the thumb fills the track at offset 0 and the disabled
                // images are shown; they are reloaded from file on every such paint.
                if (lengthToReturn >= panelLength)
                {
                    lengthToReturn = panelLength;
                    moThumbTop = 0;
                    moStartArrowImage = ReplaceImage(moStartArrowImage, FolderTreeViewSetting.Default.btn_scroll_up_d);
                    moEndArrowImage = ReplaceImage(moEndArrowImage, FolderTreeViewSetting.Default.btn_scroll_down_d);
                    moThumbMiddleImage = ReplaceImage(moThumbMiddleImage, FolderTreeViewSetting.Default.btn_scroll_bar_d);
                }
                else
                {
                    // moOnclick stays true from a press on the thumb, an arrow or the track until
                    // mouse up; skipping the reload keeps the pressed images loaded by MouseDown
                    // on screen.
                    if (!moOnclick)
                    {
                        moStartArrowImage = ReplaceImage(moStartArrowImage, FolderTreeViewSetting.Default.btn_scroll_up_n);
                        moEndArrowImage = ReplaceImage(moEndArrowImage, FolderTreeViewSetting.Default.btn_scroll_down_n);
                        moThumbMiddleImage = ReplaceImage(moThumbMiddleImage, FolderTreeViewSetting.Default.btn_scroll_bar_n);
                    }
                    // The 56-pixel minimum matches GetThumbLength2, so the drawn thumb and the hit
                    // rectangle in MouseDown agree.
                    if (lengthToReturn < 56) lengthToReturn = 56;
                    // moThumbTop is pulled back so the thumb's far end stays inside the track,
                    // e.g. after a resize or a LargeChange change leaves less room; moValue is
                    // left unchanged.
                    if (moThumbTop + lengthToReturn > this.Height - moStartArrowImage.Height - moEndArrowImage.Height)
                    {
                        moThumbTop = this.Height - moStartArrowImage.Height - moEndArrowImage.Height - lengthToReturn;
                    }
                }
                if (moStartArrowImage != null)
                {
                    // The arrows and thumb are stretched to the control's width, and the channel
                    // fills the space between the arrows.
                    e.Graphics.DrawImage(moStartArrowImage, new Rectangle(new Point(0, 0), new Size(this.Width, moStartArrowImage.Height)));
                }
                if (moChannelImage != null)
                {
                    e.Graphics.DrawImage(moChannelImage, new Rectangle(new Point(0, moStartArrowImage.Height), new Size(this.Width, this.Height - moStartArrowImage.Height - moEndArrowImage.Height)));
                }
                // moThumbTop counts from the start of the track, so the start arrow's length is
                // added to place the thumb in control coordinates.
                int position = moThumbTop;
                position = position + moStartArrowImage.Height;
                e.Graphics.DrawImage(moThumbMiddleImage, new Rectangle(0, position, this.Width, lengthToReturn));
                if (moEndArrowImage != null)
                {
                    e.Graphics.DrawImage(moEndArrowImage, new Rectangle(new Point(0, this.Height - moEndArrowImage.Height), new Size(this.Width, moEndArrowImage.Height)));
                }
            }
            else
            {
                // The horizontal branch mirrors the vertical one along X, using the left, right
                // and bar2 images.
                int panelLength = this.Width - (moStartArrowImage.Width + moEndArrowImage.Width);
                int ChildSize = moPartnerSize;
                if (ChildSize == 0)
                {
                    ChildSize = Maximum;
                }
                float believableLength = (float)ChildSize / moLargeChange * panelLength;
                int lengthToReturn = (int)believableLength;
                if (lengthToReturn >= panelLength)
                {
                    lengthToReturn = panelLength;
                    moThumbTop = 0;
                    moStartArrowImage = ReplaceImage(moStartArrowImage, FolderTreeViewSetting.Default.btn_scroll_left_d);
                    moEndArrowImage = ReplaceImage(moEndArrowImage, FolderTreeViewSetting.Default.btn_scroll_right_d);
                    moThumbMiddleImage = ReplaceImage(moThumbMiddleImage, FolderTreeViewSetting.Default.btn_scroll_bar2_d);
                }
                else
                {
                    if (!moOnclick)
                    {
                        moStartArrowImage = ReplaceImage(moStartArrowImage, FolderTreeViewSetting.Default.btn_scroll_left_n);
                        moEndArrowImage = ReplaceImage(moEndArrowImage, FolderTreeViewSetting.Default.btn_scroll_right_n);
                        moThumbMiddleImage = ReplaceImage(moThumbMiddleImage, FolderTreeViewSetting.Default.btn_scroll_bar2_n);
                    }
                    if (lengthToReturn < 56)
                        lengthToReturn = 56;
                    // Same far-end clamp as the vertical branch, measured in widths.
                    if (moThumbTop + lengthToReturn > this.Width - moStartArrowImage.Width - moEndArrowImage.Width)
                    {
                        moThumbTop = this.Width - moStartArrowImage.Width - moEndArrowImage.Width - lengthToReturn;
                    }
                }
                if (moStartArrowImage != null)
                {
                    e.Graphics.DrawImage(moStartArrowImage, new Rectangle(new Point(0, 0), new Size(moStartArrowImage.Width, this.Height)));
                }
                if (moChannelImage != null)
                {
                    e.Graphics.DrawImage(moChannelImage, new Rectangle(new Point(moStartArrowImage.Width, 0), new Size(this.Width - moStartArrowImage.Width - moEndArrowImage.Width, this.Height)));
                }
                // As in the vertical branch, the start arrow's width shifts the track offset into
                // control coordinates.
                int position = moThumbTop;
                position = position + moStartArrowImage.Width;
                e.Graphics.DrawImage(moThumbMiddleImage, new Rectangle(position, 0, lengthToReturn, this.Height));
                if (moEndArrowImage != null)
                {
                    e.Graphics.DrawImage(moEndArrowImage, new Rectangle(new Point(this.Width - moEndArrowImage.Width, 0), new Size(moEndArrowImage.Width, this.Height)));
                }
            }
        }

        /// <summary>
        /// 自動サイズを使うかどうか
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Turning AutoSize on sizes the control to its skin images' natural size, with
                // arrows plus channel along the scroll axis; turning it off leaves the current
                // size.
                base.AutoSize = value;
                if (base.AutoSize)
                {
                    if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
                    {
                        this.Width = moStartArrowImage.Width;
                        this.Height = moStartArrowImage.Height + moChannelImage.Height + moEndArrowImage.Height;
                    }
                    else
                    {
                        this.Width = moStartArrowImage.Width + moChannelImage.Width + moEndArrowImage.Width;
                        this.Height = moStartArrowImage.Height;
                    }
                }
            }
        }

        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomScrollbar
            // 
            this.Name = "CustomScrollbar";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseUp);
            this.ResumeLayout(false);
            this.Disposed += new System.EventHandler(this.CustomScrollbarForTree_Disposed);
        }

        /// <summary>
        /// Runs when the control is disposed and frees the skin images held in the four fields,
        /// setting each field to null.
        /// </summary>
        void CustomScrollbarForTree_Disposed(object sender, System.EventArgs e)
        {
            if (moStartArrowImage != null)
            {
                moStartArrowImage.Dispose();
                moStartArrowImage = null;
            }
            if (moEndArrowImage != null)
            {
                moEndArrowImage.Dispose();
                moEndArrowImage = null;
            }
            if (moThumbMiddleImage != null)
            {
                moThumbMiddleImage.Dispose();
                moThumbMiddleImage = null;
            }
            if (moChannelImage != null)
            {
                moChannelImage.Dispose();
                moChannelImage = null;
            }
            if (this.ChannelImage != null)
            {
                this.ChannelImage.Dispose();
                this.ChannelImage = null;
            }
            if (this.ThumbMiddleImage != null)
            {
                this.ThumbMiddleImage.Dispose();
                this.ThumbMiddleImage = null;
            }
            if (this.StartArrowImage != null)
            {
                this.StartArrowImage.Dispose();
                this.StartArrowImage = null;
            }
            if (this.EndArrowImage != null)
            {
                this.EndArrowImage.Dispose();
                this.EndArrowImage = null;
            }
        }

        /// <summary>
        /// マウスがダウンする
        /// </summary>
        /// <param name="sender">マウスバー</param>
        /// <param name="e">マウスイベントハンドラ</param>
        private void CustomScrollbar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The pointer position comes from Cursor.Position converted to client coordinates
            // rather than from e.
            System.Drawing.Point thisPoint = this.PointToClient(Cursor.Position);
            int panelLength = 0;
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                panelLength = this.Height - (moStartArrowImage.Height + moEndArrowImage.Height);
            }
            else
            {
                panelLength = this.Width - (moStartArrowImage.Width + moEndArrowImage.Width);
            }
            // GetThumbLength2 gives the same length OnPaint draws, so the hit rectangles match the
            // visible thumb.
            int thumbLength = GetThumbLength2();
            int thumbTop = this.moThumbTop;
            Rectangle thumbRect = new Rectangle(new Point(0, thumbTop), new Size(moThumbMiddleImage.Width, thumbLength));
            Rectangle topChannelRect = new Rectangle(new Point(0, moStartArrowImage.Height), new Size(moThumbMiddleImage.Width, thumbTop));
            Rectangle bottomChannelRect = new Rectangle(new Point(0, (thumbTop + thumbLength)), new Size(moThumbMiddleImage.Width, (panelLength - thumbLength)));
            // The rectangles are rebuilt in control coordinates: the thumb and the upper track
            // part start after the start arrow, and the lower track part runs from the thumb's end
            // for the track length minus the thumb.
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                thumbTop = thumbTop + moStartArrowImage.Height;
                thumbRect = new Rectangle(new Point(0, thumbTop), new Size(moThumbMiddleImage.Width, thumbLength));
                topChannelRect = new Rectangle(new Point(0, moStartArrowImage.Height), new Size(moThumbMiddleImage.Width, thumbTop - moStartArrowImage.Height));
                bottomChannelRect = new Rectangle(new Point(0, (thumbTop + thumbLength)), new Size(moThumbMiddleImage.Width, (panelLength - thumbLength)));
            }
            else
            {
                thumbTop = thumbTop + moStartArrowImage.Width;
                thumbRect = new Rectangle(new Point(thumbTop, 0), new Size(thumbLength, moThumbMiddleImage.Height));
                topChannelRect = new Rectangle(new Point(moStartArrowImage.Width, 0), new Size(thumbTop - moStartArrowImage.Width, moThumbMiddleImage.Height));
                bottomChannelRect = new Rectangle(new Point((thumbTop + thumbLength), 0), new Size((panelLength - thumbLength), moThumbMiddleImage.Height));
            }
            // Pressing the thumb only arms a drag: nClickPoint records how far into the thumb the
            // pointer landed so MoveThumb can keep that point under the cursor, and the pressed
            // thumb image is loaded.
            if (thumbRect.Contains(thisPoint))
            {
                if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
                {
                    nClickPoint = thisPoint.Y - thumbTop;
                    moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar_c);
                }
                else
                {
                    nClickPoint = thisPoint.X - thumbTop;
                    moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar2_c);
                }
                // moThumbDown lets MouseMove and MoveThumb drag the thumb; moOnclick stops OnPaint
                // from replacing the pressed image until mouse up.
                this.moThumbDown = true;
                this.moOnclick = true;
            }

            // The start arrow's hit area is its image rectangle at the control's origin, in either
            // orientation.
            Rectangle topLeftRect = new Rectangle(new Point(0, 0), new Size(moStartArrowImage.Width, moStartArrowImage.Height));
            if (topLeftRect.Contains(thisPoint) || topChannelRect.Contains(thisPoint))
            {
                // A step happens only when both ranges are positive; this value range subtracts
                // Maximum minus Minimum from LargeChange, e.g. 408 - (408 - 48) = 48 with the
                // defaults.
                int valueRange = this.moLargeChange - (this.Maximum - this.Minimum);
                int thumbTravelRange = panelLength - thumbLength;
                if (valueRange > 0 && thumbTravelRange > 0)
                {
                    this.moOnclick = true;
                    // Only a press on the arrow itself swaps in the pressed arrow image; a press
                    // on the track beside the thumb steps without it.
                    if (topLeftRect.Contains(thisPoint))
                    {
                        if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
                        {
                            moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_up_c);
                        }
                        else
                        {
                            moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_left_c);
                        }
                    }
                    // An arrow or track click moves by one SmallChange, never by a page. Example:
                    // SmallChange 20, LargeChange 1000 and a 300-pixel track give 20 / 1000 * 300
                    // = 6 pixels.
                    float thumbTravelPerChange = (float)this.SmallChange / (float)this.moLargeChange;
                    float thumbTravelWithChange = thumbTravelPerChange * panelLength;
                    int thumbTravelWithChangeInt = (int)thumbTravelWithChange;
                    // The thumb offset and the value are stepped and clamped at 0 separately;
                    // neither is derived from the other here.
                    if ((this.moThumbTop - thumbTravelWithChangeInt) < 0)
                        this.moThumbTop = 0;
                    else
                        this.moThumbTop = (this.moThumbTop - thumbTravelWithChangeInt);
                    if ((this.moValue - this.SmallChange) < 0)
                        this.moValue = 0;
                    else
                        this.moValue = (this.moValue - this.SmallChange);
                    // Both events fire after the step, then the repaint draws the thumb at its new
                    // offset.
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                    if (Scroll != null)
                        Scroll(this, new System.EventArgs());
                    this.Invalidate();
                }
            }

            // The end arrow's hit area starts after the track, offset by the end arrow's length
            // plus panelLength; the horizontal case places it along X instead.
            Rectangle bottomRightRect = new Rectangle(new Point(0, (EndArrowImage.Height + panelLength)), new Size(moEndArrowImage.Width, moEndArrowImage.Height));
            if (moHVScroll.Equals(VHScroll.Horizontal.ToString()))
            {
                bottomRightRect = new Rectangle(new Point((EndArrowImage.Width + panelLength), 0), new Size(moEndArrowImage.Width, moEndArrowImage.Height));
            }
            if (bottomRightRect.Contains(thisPoint) || bottomChannelRect.Contains(thisPoint))
            {
                int valueRange = this.moLargeChange - (this.Maximum - this.Minimum);
                int thumbTravelRange = panelLength - thumbLength;
                if (valueRange > 0 && thumbTravelRange > 0)
                {
                    this.moOnclick = true;
                    if (bottomRightRect.Contains(thisPoint))
                    {
                        if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
                        {
                            moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_down_c);
                        }
                        else
                        {
                            moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_right_c);
                        }
                    }
                    float thumbTravelPerChange = (float)this.SmallChange / (float)this.moLargeChange;
                    float thumbTravelWithChange = thumbTravelPerChange * panelLength;
                    int thumbTravelWithChangeInt = (int)thumbTravelWithChange;
                    // The thumb stops at the end of its travel and the value at LargeChange minus
                    // Maximum; e.g. value 590 plus 20 is 610, above 592, so it becomes 592.
                    if ((this.moThumbTop + thumbTravelWithChangeInt) > thumbTravelRange)
                        this.moThumbTop = thumbTravelRange;
                    else
                        this.moThumbTop = (this.moThumbTop + thumbTravelWithChangeInt);
                    if ((this.moValue + SmallChange) > (LargeChange - Maximum))
                        this.moValue = LargeChange - Maximum;
                    else
                        this.moValue = this.moValue + this.SmallChange;
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                    if (Scroll != null)
                        Scroll(this, new System.EventArgs());
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// マウスがアップする
        /// </summary>
        /// <param name="sender">マウスバー</param>
        /// <param name="e">マウスイベントハンドラ</param>
        private void CustomScrollbar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ends any drag or press and restores the normal images for the current orientation;
            // the next paint swaps in the disabled set if the content fits.
            this.moThumbDown = false;
            this.moThumbDragging = false;
            this.moOnclick = false;
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_up_n);
                moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_down_n);
                moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar_n);
            }
            else
            {
                moStartArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_left_n);
                moEndArrowImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_right_n);
                moThumbMiddleImage = Image.FromFile(FolderTreeViewSetting.Default.btn_scroll_bar2_n);
            }
            this.Invalidate();
        }

        /// <summary>
        /// マウスが移動する
        /// </summary>
        /// <param name="sender">マウスバー</param>
        /// <param name="e">マウスイベントハンドラ</param>
        private void CustomScrollbar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The first move with the thumb held becomes a drag, and the thumb then follows the
            // pointer along the scroll axis.
            if (this.moThumbDown)
            {
                this.moThumbDragging = true;
            }
            if (this.moThumbDragging)
            {
                if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
                {
                    MoveThumb(e.Y);
                }
                else
                {
                    MoveThumb(e.X);
                }
            }
            // These events are raised on every mouse move over the control, whether or not a drag
            // changed the value.
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
            if (Scroll != null)
                Scroll(this, new System.EventArgs());
        }

        /// <summary>
        /// 移動バーを移動する
        /// </summary>
        /// <param name="y">Y軸</param>
        private void MoveThumb(int y)
        {
            // y is the pointer position along the scroll axis; this guard range uses Maximum minus
            // Minimum, while the value below is scaled by LargeChange minus Maximum.
            int valueRange = this.Maximum - this.Minimum;
            int panelLength = 0;
            if (moHVScroll.Equals(VHScroll.Vertical.ToString()))
            {
                panelLength = this.Height - (moStartArrowImage.Height + moEndArrowImage.Height);
            }
            else
            {
                panelLength = this.Width - (moStartArrowImage.Width + moEndArrowImage.Width);
            }
            int thumbLength = GetThumbLength2();
            int offsetTH = nClickPoint;
            int thumbTravelRange = panelLength - thumbLength;
            // The thumb moves only while it is held and both ranges are positive.
            if (this.moThumbDown && valueRange > 0 && thumbTravelRange > 0)
            {
                // Subtracting the start arrow's height and the grab offset turns the pointer
                // position into the thumb's offset from the track start, which is then clamped to
                // 0 through thumbTravelRange.
                int thumbTopRelativeToPanel = y - (moStartArrowImage.Height + offsetTH);
                if (thumbTopRelativeToPanel < 0)
                {
                    this.moThumbTop = thumbTopRelativeToPanel = 0;
                }
                else if (thumbTopRelativeToPanel > thumbTravelRange)
                {
                    this.moThumbTop = thumbTopRelativeToPanel = thumbTravelRange;
                }
                else
                {
                    this.moThumbTop = y - (moStartArrowImage.Height + offsetTH);
                }
                // Example: offset 89 of a 178-pixel travel with LargeChange 1000 and Maximum 408
                // gives 0.5 * 592 = 296, the inverse of the Value setter's mapping.
                float thumbTravelPercent = (float)this.moThumbTop / (float)thumbTravelRange;
                float newValue = thumbTravelPercent * (this.moLargeChange - this.Maximum);
                this.moValue = (int)newValue;
                // Application.DoEvents processes pending window messages during the drag before
                // the repaint is requested.
                System.Windows.Forms.Application.DoEvents();
                this.Invalidate();
            }
        }
    }
}
