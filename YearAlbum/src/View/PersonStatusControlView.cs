/*
 * A MatrixView subclass that shows its items as child controls stacked vertically instead of
 * painting frames, over a background picture box added first. AddItem places each item below the
 * previous one, records that unscrolled position keyed by the item's hash code, and forwards the
 * item's check-change event through OnPersonSettingChanged. Setting ScrollPosition lets the base
 * clamp the value, then moves every registered child to its recorded position minus the offset.
 * Sizes, positions and the background image path come from PersonStatusControlViewSetting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ServiceApp.Common.CustomUserControl;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace YearAlbum.View
{
    public class PersonStatusControlView : MatrixView
    {
        #region メンバ

        #region public

        public event PersonStatusControlViewPanel.CheckedChangeEventHandler OnPersonSettingChanged;

        /// <summary>
        /// Uses the clamped base value, so a negative Y scrolls to 0.
        /// </summary>
        public override Point ScrollPosition
        {
            set
            {
                base.ScrollPosition = value;
                UpdatePersonStatusItemLocation(scrollPosition);
            }
        }

        #endregion

        #region private

        private List<PersonStatusControlItem> _personStatusItemList;

        /// <summary>
        /// Unscrolled positions keyed by item hash code, with an initial capacity of 15. An item
        /// whose hash code matches an existing key overwrites that entry.
        /// </summary>
        private Dictionary<int, Point> _personStatusItemBaseLocation = new Dictionary<int, Point>(15);

        #endregion

        #endregion

        #region メソッド

        #region public

        public PersonStatusControlView()
        {
            InitializeComponent();

            _personStatusItemList = new List<PersonStatusControlItem>();

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Matches the 4-pixel gap AddItem leaves between stacked items.
            this.vMargin = 4;

            this.Disposed += new EventHandler(PersonStatusControlView_Disposed);
        }

        private void PersonStatusControlView_Disposed(object sender, EventArgs e)
        {
            if (bg_pictureBox != null)
            {
                bg_pictureBox.Dispose();
                bg_pictureBox = null;
            }
        }

        /// <summary>
        /// A null item is ignored. The base call adds the item to the grid list and recomputes the
        /// layout.
        /// </summary>
        public virtual void AddItem(PersonStatusControlItem item)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.System, LogMessage.s_StartFunction);

            if (item == null)
            {
                return;
            }

            base.AddItem(item);

            item.OnPersonStatusCheckChanged += new PersonStatusControlItem.ChangeCheckStatusEventHandler(OnPersonStatusCheckChanged);

            _personStatusItemList.Add(item);
            // Items stack by list position: with a height of 40, the third item goes to y = 2*44 =
            // 88. It sits at this unscrolled position until ScrollPosition is next set.
            item.Location = new Point(0, (_personStatusItemList.Count() - 1)*(item.Height + 4));

            if(!_personStatusItemBaseLocation.Keys.Contains(item.GetHashCode()) )
                _personStatusItemBaseLocation.Add(item.GetHashCode(), item.Location);
            else
                _personStatusItemBaseLocation[item.GetHashCode()] = item.Location;

            item.Anchor = AnchorStyles.Top;

            this.Controls.Add(item);

            //調整不可な状態になってたのでデシメーション分を0にしておいた暫定対策
            this.Controls.SetChildIndex(item, 0);

            LogWriterCS.Instance.WriteLog(LogLevel.System, LogMessage.s_EndFunction);
        }

        /// <summary>
        /// Leaving this empty skips MatrixView's frame drawing and base.OnPaint, so no Paint event
        /// is raised for this control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //パーソン設定のActive化に伴い継承分のOnPaint(==MatreixView.OnPaint)削除
            //親クラスののOnPaint上書き
        }

        public void UpdatePriorityCheckEnable(bool enableFlag)
        {
            for (int i = 0; i < _personStatusItemList.Count(); ++i)
            {
                _personStatusItemList[i].UpdateEnablePersonSettingImage(enableFlag);
            }
        }

        public PersonStatusControlItem GetPersonStatusItem(int personItemlistIndex)
        {
            // The List indexer throws ArgumentOutOfRangeException for an invalid index.
            return _personStatusItemList[personItemlistIndex];
        }

        /// <summary>
        /// Only PersonStatusControlItem children with a recorded position move, so the background
        /// picture box stays put. For example, base position (0,88) with scroll (0,30) moves to
        /// (0,58).
        /// </summary>
        public void UpdatePersonStatusItemLocation(Point scrollPos)
        {
            this.BeginControlUpdate();
            this.SuspendLayout();

            foreach (Object obj in this.Controls)
            {
                if (obj as PersonStatusControlItem != null)
                {
                    PersonStatusControlItem psItem = obj as PersonStatusControlItem;
                    Point basePos;
                    if (_personStatusItemBaseLocation.TryGetValue(psItem.GetHashCode(), out basePos))
                    {
                        psItem.Location = new Point(basePos.X - scrollPos.X, basePos.Y - scrollPos.Y);
                    }
                }
            }


            this.ResumeLayout(false);
            this.EndControlUpdate();
        }

        public void OnPersonStatusCheckChanged(object sender, int personClass, bool changeFlag, bool changeNumFlag)
        {
            //personClass:パーソン設定列挙変数と紐づいた整数
            //親コントロールの優先度設定OnChangedAction呼び出し
            if (OnPersonSettingChanged != null)
            {
                OnPersonSettingChanged(sender, personClass, changeFlag, changeNumFlag);
            }
        }

        #endregion

        #endregion

        #region IContainer

        private System.ComponentModel.IContainer components;

        private CustomPictureBox bg_pictureBox;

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
            this.bg_pictureBox = new CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.bg_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // bg_pictureBox
            // 
            this.bg_pictureBox.BackgroundImage = System.Drawing.Image.FromFile(PersonStatusControlViewSetting.Default.bg_ImagePath);
            this.bg_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bg_pictureBox.Location = new System.Drawing.Point(0, 0);
            this.bg_pictureBox.Name = "bg_pictureBox";
            this.bg_pictureBox.Size = PersonStatusControlViewSetting.Default.PersonStatusControlView_Size;
            this.bg_pictureBox.Anchor = PersonStatusControlViewSetting.Default.PersonStatusControlView_Anchor;
            // 
            // PersonStatusControlView
            // 
            this.imageItemChecked = null;
            this.imageItemFrame_C = null;
            this.imageItemFrame_N = null;
            this.imageItemFrame_D = null;
            this.BackColor = System.Drawing.Color.Transparent;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bg_pictureBox);
            this.Name = "PersonStatusControlView";
            this.Size = PersonStatusControlViewSetting.Default.PersonStatusControlView_Size;
            this.Location = PersonStatusControlViewSetting.Default.PersonStatusControlView_Location;
            this.Anchor = PersonStatusControlViewSetting.Default.PersonStatusControlView_Anchor;
            this.itemSize = PersonStatusControlViewSetting.Default.PersonStatusControlItem_Size;
            ((System.ComponentModel.ISupportInitialize)(this.bg_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
