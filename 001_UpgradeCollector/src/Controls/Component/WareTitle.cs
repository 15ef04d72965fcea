/*
 * Draws a section heading as a bold label over a thin strip painted in a horizontal grey gradient,
 * with the text set through SetTitle.
 */
namespace UpgradeCollector.Controls.Component
{
    public partial class WareTitle : System.Windows.Forms.UserControl
    {
        public WareTitle()
        {
            InitializeComponent();
        }
        #region
        private void Doline_Title_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.Color startColor = System.Drawing.Color.FromArgb(120, 120, 120);
            System.Drawing.Color endColor = System.Drawing.Color.FromArgb(230, 230, 230);
            // The gradient fills the strip's whole client rectangle, so it stretches with the
            // strip; each paint makes a new brush, hence the Dispose below.
            System.Drawing.Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(doline_Title.ClientRectangle, startColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            g.FillRectangle(brush, doline_Title.ClientRectangle);
            brush.Dispose();
        }
        public void SetTitle(string title)
        {
            this.label_Title.Text = title;
        }
        #endregion
    }
}
