namespace YearAlbum.View
{
    partial class Popup0806
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.multiPageSelector = new YearAlbum.View.MultiPageDesignLayoutSelector();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPopupTitleName
            // 
            this.picPopupTitleName.Location = new System.Drawing.Point(0, 0);
            this.picPopupTitleName.Size = new System.Drawing.Size(1008, 42);
            // 
            // picPopupTitleLine
            // 
            this.picPopupTitleLine.Location = new System.Drawing.Point(0, 42);
            this.picPopupTitleLine.Size = new System.Drawing.Size(1008, 10);
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnDoubleRight
            // 
            this.btnDoubleRight.Click += new System.EventHandler(this.btnDoubleRight_Click_1);
            // 
            // multiPageSelector
            // 
            this.multiPageSelector.Anchor = NORSAVEX.YearAlbum.Properties.Popup0806Setting.Default.pic_RadioBtnDesignContainer_Anchor;
            this.multiPageSelector.BackColor = System.Drawing.Color.Transparent;
            this.multiPageSelector.Location = NORSAVEX.YearAlbum.Properties.Popup0806Setting.Default.pic_RadioBtnDesignContainer_Location;
            this.multiPageSelector.Name = "multiPageSelector";
            this.multiPageSelector.ShowSelectedIcon = true;
            this.multiPageSelector.Size = new System.Drawing.Size(902, 560);
            this.multiPageSelector.TabIndex = 1;
            // 
            // Popup0806
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.multiPageSelector);
            this.Name = "Popup0806";
            this.Load += new System.EventHandler(this.Popup0806_Load);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.multiPageSelector, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MultiPageDesignLayoutSelector multiPageSelector;
    }
}
