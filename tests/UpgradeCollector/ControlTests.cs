/*
 * Shows controls in a real window at the screen's corner and judges them by pixels copied back
 * from the screen, so the tests need a visible desktop with nothing covering that area. Mouse
 * presses are raised through reflection rather than a pointer, and a message pump lets paints and
 * animation run between captures.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UpgradeCollector.Controls.Component;
using Xunit;

namespace UpgradeCollector.Tests
{
    /// <summary>Each control is shown in a real window and read back from the screen.</summary>
    public class ControlTests
    {
        /// <summary>
        /// A fixed place at 0,0 keeps captures predictable, and the 200 ms pump lets the first
        /// paint finish before any capture.
        /// </summary>
        private static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.ClientSize = new Size(320, 200);
            form.Controls.AddRange(controls);
            form.Show();
            Pump(200);
            return form;
        }

        /// <summary>
        /// Sleeps in 10 ms steps while processing messages, so timers and repaints run while the
        /// test waits.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// DoEvents first flushes pending paints; copying from the screen captures what is actually
        /// displayed, including anything overlapping.
        /// </summary>
        private static Bitmap Screen(Control control)
        {
            Application.DoEvents();
            Bitmap shot = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(shot))
            {
                g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
            }
            return shot;
        }

        /// <summary>
        /// Both bitmaps must be the same size, since a.Width and a.Height bound the loop.
        /// </summary>
        private static int ChangedPixels(Bitmap a, Bitmap b)
        {
            int count = 0;
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        private static void Press(Control control, MouseButtons button)
        {
            // OnMouseDown is protected, so it is called by reflection at the control's centre,
            // raising MouseDown without a real mouse.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, control.Width / 2, control.Height / 2, 0) });
        }

        [Fact]
        public void WaterwavePanel_RipplesAfterALeftClick_AndSettlesAgain()
        {
            Bitmap image = new Bitmap(160, 80);
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    // Colour varies along both axes, so any shifted pixel shows up as a change.
                    image.SetPixel(x, y, Color.FromArgb(255, x * 7 % 256, y * 5 % 256, 128));
                }
            }
            WaterwavePanel wave = new WaterwavePanel(image) { Location = new Point(10, 10), Size = image.Size };
            using (Show(wave))
            {
                Bitmap still = Screen(wave);
                Press(wave, MouseButtons.Right);
                Pump(300);
                // A right click must leave the picture untouched.
                Assert.Equal(0, ChangedPixels(still, Screen(wave)));

                Press(wave, MouseButtons.Left);
                Pump(300);
                Assert.True(ChangedPixels(still, Screen(wave)) > 1000);

                Stopwatch watch = Stopwatch.StartNew();
                // Polls every quarter second for up to 30 s until the ripple has died away
                // completely.
                while (ChangedPixels(still, Screen(wave)) > 0 && watch.ElapsedMilliseconds < 30000)
                {
                    Pump(250);
                }
                Assert.Equal(0, ChangedPixels(still, Screen(wave)));
            }
        }

        [Fact]
        public void WaterwavePanel_PaintsAClickWithoutAnImage_AndLeavesTheImageUnlocked()
        {
            Bitmap image = new Bitmap(40, 40);
            foreach (WaterwavePanel wave in new[] { new WaterwavePanel(), new WaterwavePanel(image) })
            {
                wave.Size = new Size(40, 40);
                Press(wave, MouseButtons.Left);
                using (Bitmap canvas = new Bitmap(40, 40))
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    // The paint handler is called directly on an offscreen canvas, with no window
                    // shown.
                    wave.WaterEffectControl_Paint(wave, new PaintEventArgs(g, wave.ClientRectangle));
                }
            }
            // LockBits throws on an image that is still locked, so this passes only if the panel
            // released it.
            image.UnlockBits(image.LockBits(new Rectangle(0, 0, 40, 40), System.Drawing.Imaging.ImageLockMode.ReadOnly, image.PixelFormat));
        }

        [Fact]
        public void IProgressBar_FillsInProportionToValue()
        {
            IProgressBar bar = new IProgressBar { Location = new Point(10, 10), Size = new Size(201, 20), Value = 25 };
            using (Show(bar))
            {
                Bitmap quarter = Screen(bar);
                bar.Value = 75;
                Pump(100);
                Bitmap threeQuarters = Screen(bar);
                int gray = Color.Gray.ToArgb();
                // Samples sit 10 px either side of a quarter and three quarters of the 201 px
                // width, about 50 and 150, checking that the gray fill edge moved.
                Assert.Equal(gray, quarter.GetPixel(40, 10).ToArgb());
                Assert.NotEqual(gray, quarter.GetPixel(60, 10).ToArgb());
                Assert.Equal(gray, threeQuarters.GetPixel(140, 10).ToArgb());
                Assert.NotEqual(gray, threeQuarters.GetPixel(160, 10).ToArgb());
            }
        }

        [Fact]
        public void ContainerPanelAndWareTitle_PaintTheirBorderAndGradient()
        {
            ContainerPanel panel = new ContainerPanel { Location = new Point(10, 10), Size = new Size(100, 50) };
            WareTitle title = new WareTitle { Location = new Point(10, 100), Size = new Size(300, 20) };
            using (Show(panel, title))
            {
                Bitmap box = Screen(panel);
                Color inside = box.GetPixel(50, 25);
                foreach (Point edge in new[] { new Point(0, 25), new Point(50, 0), new Point(99, 25), new Point(50, 49) })
                {
                    Color border = box.GetPixel(edge.X, edge.Y);
                    // 70/255 of the dark teal (40, 79, 79) over the panel's own colour.
                    Assert.InRange(border.R, inside.R + (40 - inside.R) * 70 / 255 - 2, inside.R + (40 - inside.R) * 70 / 255 + 2);
                    Assert.InRange(border.G, inside.G + (79 - inside.G) * 70 / 255 - 2, inside.G + (79 - inside.G) * 70 / 255 + 2);
                }

                Bitmap line = Screen(title);
                Color left = line.GetPixel(1, 10);
                Color middle = line.GetPixel(150, 10);
                Color right = line.GetPixel(198, 10);
                // The title's gradient runs from a red near 121 on the left towards brighter red
                // on the right.
                Assert.InRange(left.R, 118, 124);
                Assert.InRange(right.R, 200, 231);
                Assert.True(left.R < middle.R && middle.R < right.R);
            }
        }
    }
}
