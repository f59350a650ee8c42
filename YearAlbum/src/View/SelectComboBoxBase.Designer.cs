namespace YearAlbum.View
{
    partial class SelectComboBoxBase
    {
        private System.ComponentModel.IContainer components = null;

        protected ComboBoxDropDown listPopup;
        protected YAListBox YaListbox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (fontTextBox != null))
            {
                fontTextBox.Dispose();
            }
            if (disposing && (sbTextBox != null))
            {
                sbTextBox.Dispose();
            }
            if (disposing && (listPopup != null))
            {
                listPopup.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listPopup = new ComboBoxDropDown();
            this.YaListbox = new YAListBox();
            this.SuspendLayout();
            // 
            // listPopup
            // 
            this.listPopup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.listPopup.ClientSize = new System.Drawing.Size(111, 217);
            this.listPopup.Size = new System.Drawing.Size(111, 217);
            this.listPopup.Controls.Add(this.YaListbox);
            this.listPopup.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.listPopup.Location = new System.Drawing.Point(0, 0);
            this.listPopup.Margin = new System.Windows.Forms.Padding(0);
            this.listPopup.Name = "listPopup";
            this.listPopup.MaximizeBox = false;
            this.listPopup.MinimizeBox = false;
            this.listPopup.ShowIcon = false;
            this.listPopup.ShowInTaskbar = false;
            this.listPopup.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.listPopup.Visible = false;
            // 
            // YaListbox
            // 
            this.YaListbox.BackColor = System.Drawing.Color.Transparent;
            this.YaListbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.YaListbox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.YaListbox.ItemHeight = ITEM_HEIGHT;
            this.YaListbox.Location = new System.Drawing.Point(0, 1);
            this.YaListbox.Margin = new System.Windows.Forms.Padding(0);
            this.YaListbox.Name = "YaListbox";
            this.YaListbox.Size = new System.Drawing.Size(111, 216);
            this.YaListbox.TabIndex = 0;
            this.YaListbox.LostFocus += new System.EventHandler(this.listbox_LostFocus);
            this.YaListbox.Click += new System.EventHandler(this.listbox_Click);
            // 
            // SelectComboBoxBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SelectComboBoxBase";
            this.Size = new System.Drawing.Size(115, 106);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectComboBoxBase_MouseDown);
            this.Load += new System.EventHandler(this.SelectComboBoxBase_Load);
            this.ResumeLayout(false);
        }
    }
}
