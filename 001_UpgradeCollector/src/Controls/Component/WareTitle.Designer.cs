namespace UpgradeCollector.Controls.Component
{
    partial class WareTitle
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
            this.label_Title = new System.Windows.Forms.Label();
            this.doline_Title = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Font = new System.Drawing.Font("TitleFont", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Title.ForeColor = System.Drawing.Color.DimGray;
            this.label_Title.Location = new System.Drawing.Point(10, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(93, 20);
            this.label_Title.TabIndex = 0;
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // doline_Title
            // 
            this.doline_Title.Location = new System.Drawing.Point(0, 5);
            this.doline_Title.Name = "doline_Title";
            this.doline_Title.Size = new System.Drawing.Size(200, 10);
            this.doline_Title.TabIndex = 1;
            this.doline_Title.Paint += new System.Windows.Forms.PaintEventHandler(this.Doline_Title_Paint);
            // 
            // WareTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.doline_Title);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("TitleFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WareTitle";
            this.Size = new System.Drawing.Size(570, 20);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Panel doline_Title;
    }
}
