/*
 * Drives the one-point style editor, which has eight radio buttons whose Tag holds an
 * OnePointType, plus start-year, end-year and number up-downs, all wired to onePointDataChanged.
 * Checking a button copies its Tag into _selectedOnePointType. A newly checked button or any
 * up-down change then packs the style and the three values into an OnePointEditInfo and raises
 * changeOnePointData. Callers push a style into the buttons through SelectedOnePointType and reach
 * the up-downs through the getter properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using YearAlbum.Controller;
using YearAlbum.Model;

namespace YearAlbum.View
{
    internal partial class OnePointEditControlPanel : BaseEditControlPanel
    {
        /// <summary>
        /// Starts as None. The constructor's SetSelectedOnePoint call checks nothing_sRadioBtn, and
        /// if that raises CheckedChanged, the handler replaces None with that button's Tag,
        /// OnePointType.Nothing.
        /// </summary>
        private OnePointType _selectedOnePointType = OnePointType.None;

        public OnePointEditControlPanel()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserMouse, true);

            InitializeComponent();

            this.SuspendLayout();

            // This runs after InitializeComponent, so the buttons and their handlers exist. No one
            // can subscribe to changeOnePointData yet, so no event leaves the constructor.
            SetSelectedOnePoint();

            ViewController.InitializeSoundRadioButton(periodStyle1_sRadioBtn);
            ViewController.InitializeSoundRadioButton(periodStyle2_sRadioBtn);
            ViewController.InitializeSoundRadioButton(periodStyle3_sRadioBtn);
            ViewController.InitializeSoundRadioButton(periodStyle4_sRadioBtn);

            ViewController.InitializeSoundRadioButton(numberStyle1_sRadioBtn);
            ViewController.InitializeSoundRadioButton(numberStyle2_sRadioBtn);
            ViewController.InitializeSoundRadioButton(numberStyle3_sRadioBtn);

            ViewController.InitializeSoundRadioButton(nothing_sRadioBtn);

            this.ResumeLayout(false);
        }

        internal OnePointType SelectedOnePointType
        {
            get { return _selectedOnePointType; }
            // Checking the matching button here can re-enter onePointDataChanged, which then
            // raises changeOnePointData to current subscribers.
            set
            {
                _selectedOnePointType = value;
                SetSelectedOnePoint();
            }
        }

        /// <summary>
        /// None, Nothing and any other type without a case fall to nothing_sRadioBtn.
        /// </summary>
        private void SetSelectedOnePoint()
        {
            switch (_selectedOnePointType)
            {
                case OnePointType.DotPeriodRight:
                    periodStyle1_sRadioBtn.Checked = true;
                    break;

                case OnePointType.BearPeriodRight:
                    periodStyle2_sRadioBtn.Checked = true;
                    break;

                case OnePointType.PlantPeriodRight:
                    periodStyle3_sRadioBtn.Checked = true;
                    break;

                case OnePointType.LeafPeriodRight:
                    periodStyle4_sRadioBtn.Checked = true;
                    break;

                case OnePointType.DotNumberRight:
                    numberStyle1_sRadioBtn.Checked = true;
                    break;

                case OnePointType.BearNumberRight:
                    numberStyle2_sRadioBtn.Checked = true;
                    break;

                case OnePointType.PlantNumberRight:
                    numberStyle3_sRadioBtn.Checked = true;
                    break;

                default:
                    nothing_sRadioBtn.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Unchecking raises no changeOnePointData, because the handler returns early for unchecked
        /// buttons. It also leaves _selectedOnePointType unchanged.
        /// </summary>
        public void clearCheckedStatusAll()
        { 
            periodStyle1_sRadioBtn.Checked = false;
            periodStyle2_sRadioBtn.Checked = false;
            periodStyle3_sRadioBtn.Checked = false;
            periodStyle4_sRadioBtn.Checked = false;

            numberStyle1_sRadioBtn.Checked = false;
            numberStyle2_sRadioBtn.Checked = false;
            numberStyle3_sRadioBtn.Checked = false;

            nothing_sRadioBtn.Checked = false;
        }
        internal CustomNumericUpDown GetStartYearUpDown
        {
            get { return this.yearStart_cNumericUpDown; }
        }
        internal CustomNumericUpDown GetEndYearUpDown
        {
            get { return this.yearEnd_cNumericUpDown; }
        }
        internal CustomNumericUpDown GetNumberUpDown
        {
            get { return this.size_cNumericUpDown; }
        }

        internal event EventHandler changeOnePointData;
        /// <summary>
        /// Up-down senders are not SoundRadioButtons, so they skip the Tag step and report the
        /// style already stored.
        /// </summary>
        private void onePointDataChanged(object sender, EventArgs e)
        {
            SoundRadioButton radioButton = sender as SoundRadioButton;
            if (radioButton != null)
            {
                if (radioButton.Checked)
                {
                    _selectedOnePointType = (OnePointType)radioButton.Tag;
                }
                else
                {
                    // An unchecked button returns here, so only the newly checked button of a
                    // switch raises the event.
                    return;
                }
            }

            if (changeOnePointData != null)
            {
                OnePointEditInfo OPInfo = new OnePointEditInfo();
                OPInfo.selectedOnePointStyle = _selectedOnePointType;
                // Each DisplayValue is cast to int, dropping any fraction; for example, 2010.0
                // becomes 2010.
                OPInfo.Start_Year = (int)this.yearStart_cNumericUpDown.DisplayValue;
                OPInfo.End_Year = (int)this.yearEnd_cNumericUpDown.DisplayValue;
                OPInfo.Number = (int)this.size_cNumericUpDown.DisplayValue;

                // The info object, not the control, is passed as sender, so subscribers must cast
                // sender to OnePointEditInfo to read the values.
                changeOnePointData(OPInfo, e);
            }
        }

        public void DisplayRefresh()
        {
            this.yearStart_cNumericUpDown.DisplayRefresh();
            this.yearEnd_cNumericUpDown.DisplayRefresh();
            this.size_cNumericUpDown.DisplayRefresh();
        }
    }
}
