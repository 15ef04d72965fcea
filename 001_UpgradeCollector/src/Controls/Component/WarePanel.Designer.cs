namespace UpgradeCollector.Controls.Component
{
    partial class WarePanel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarePanel));
            this.button_update = new System.Windows.Forms.Button();
            this.richTextBox_Data = new TextRichBox();
            this.label_version = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_update
            // 
            this.button_update.BackColor = System.Drawing.SystemColors.Window;
            this.button_update.FlatAppearance.BorderSize = 0;
            this.button_update.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.button_update.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.button_update, "button_update");
            this.button_update.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_update.Name = "button_update";
            this.button_update.UseVisualStyleBackColor = false;
            this.button_update.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Button_update_MouseClick);
            // 
            // richTextBox_Data
            // 
            this.richTextBox_Data.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_Data.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_Data.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.richTextBox_Data, "richTextBox_Data");
            this.richTextBox_Data.HideSelection = false;
            this.richTextBox_Data.Name = "richTextBox_Data";
            this.richTextBox_Data.ReadOnly = true;
            this.richTextBox_Data.ShortcutsEnabled = false;
            this.richTextBox_Data.TabStop = false;
            // 
            // label_version
            // 
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.BackColor = System.Drawing.SystemColors.Window;
            this.label_version.Name = "label_version";
            // 
            // label_title
            // 
            resources.ApplyResources(this.label_title, "label_title");
            this.label_title.BackColor = System.Drawing.SystemColors.Window;
            this.label_title.Name = "label_title";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // WarePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.button_update);
            this.Controls.Add(this.richTextBox_Data);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Name = "WarePanel";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_update;
        private TextRichBox richTextBox_Data;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
