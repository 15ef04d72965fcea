/*
 * A ProgressBar subclass that draws itself: the UserPaint style sends all drawing to OnPaint, and
 * double buffering limits flicker. Each paint draws a gray outline and fills the inside with
 * BackColor. It then fills a gray bar whose width is proportional to Value over Maximum.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace UpgradeCollector.Controls.Component
{
    public class IProgressBar : System.Windows.Forms.ProgressBar
    {
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                // The extra style bit is ORed into whatever the base class requests, and it takes
                // effect when the window handle is created.
                var p = base.CreateParams;
                p.Style |= 4;
                return p;
            }
        }
        public IProgressBar()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            SolidBrush brush = null;

            Rectangle rec = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (System.Windows.Forms.ProgressBarRenderer.IsSupported)
            {
                System.Windows.Forms.ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);
            }

            Pen pen = new Pen(Color.Gray, 1);
            e.Graphics.DrawRectangle(pen, rec);
            pen.Dispose();

            using (SolidBrush back = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(back, 1, 1, rec.Width - 1, rec.Height - 1);
            rec.Height -= 1;
            // Example: Width 201 gives rec.Width 200. Value 50 and Maximum 100 give 200 × 0.5 =
            // 100, minus 1, so the bar is 99 pixels wide starting at x = 1. Minimum is not used in
            // the ratio.
            rec.Width = (int)((rec.Width * ((double)Value / Maximum))) - 1;

            brush = new SolidBrush(Color.Gray);

            e.Graphics.FillRectangle(brush, 1, 1, rec.Width, rec.Height);
            brush.Dispose();
        }
    }
}
