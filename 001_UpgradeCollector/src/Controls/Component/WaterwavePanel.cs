using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace UpgradeCollector.Controls.Component
{
    /// <summary>
    /// 简单的波纹效果类.
    /// </summary>
    public class WaterwavePanel : Panel
    {
        #region 导入的类变量

        /// <summary>
        /// 定时器.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// 容器.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 施加波纹效果的图片.
        /// </summary>
        private Bitmap bmpImage;
		#endregion

		/// <summary>
		/// 把图像看成(ImageWidth/(2^Scale))*(ImageHeight/(2^Scale))的格点.
		/// Scale必须是一个非负整数.
		/// 这里的缩放系数是在动画效果上的, 图片本身不会缩放.
		/// </summary>
		private int scale;
		/// <summary>
		/// Size of the bitmap in pixels, not of the control. Inside this class these fields hide
		/// the inherited Width and Height.
		/// </summary>
		private int Width, Height;
		private int ImageWidth, ImageHeight;
		/// <summary>
		/// Amplitude grid with two frames selected by the third index. Index is the current frame.
		/// The other frame holds the one before it and is overwritten in place with the next one.
		/// </summary>
		private short[,,] Buffer;

		private int Index;
		private bool fStarted;

		/// <summary>
		/// Pixels of the undisturbed image. Refraction always samples from here, so distortion
		/// never builds up from frame to frame.
		/// </summary>
		private byte[] WaterImage;

		/// <summary>
		/// 必要的类构造器.
		/// </summary>
		public WaterwavePanel()
		{
			// This must run before the timer settings below, because it creates timer1.
			InitializeComponents();

			timer1.Enabled = true;
			timer1.Interval = 50;

			//    Control styles.
			//
			//    Note that because we intend to do all of our painting
			//    during WM_PAINT, we want to enable this control's
			//    double-buffering.  This means a back buffer will be
			//    created for us, and all drawing will be done first to
			//    the back buffer.  Then when Windows sends us a WM_PAINT
			//    message, the contents of the back buffer will be blasted
			//    to the screen.  This eliminates flicker that might occur
			//    if the contents of the screen were manually erased by our
			//    code and our code repainted the control from scratch in
			//    response to each WM_PAINT message.

			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );

			BackColor = Color.White;

			fStarted = false;
			// Scale is set before any ImageBitmap assignment, since that setter sizes the grid
			// from it. With 1, a 400x300 image gives a 200x150 grid.
			Scale = 1;

			//默认的临时图片(白板一块100*100)
			bmpImage = new Bitmap(100,100);
            Graphics graphics = Graphics.FromImage(bmpImage);
            graphics.Clear(Color.White);
            graphics.Dispose();
            ImageBitmap = bmpImage;
		}

		/// <summary>
		/// 必要的构造器.
		/// </summary>
		/// <param name="bmp">施加波纹效果的图片.</param>
		public WaterwavePanel(Bitmap bmp) : this()
		{
			ImageBitmap = bmp;
		}

		#region Base Class Overrides

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			components.Dispose();

			base.Dispose( disposing );
		}

		#endregion

		#region Private Methods
        /// <summary>
        /// 定时器触发扰动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
		{
			// Work only happens while waves are active. Once the whole grid reaches zero, the
			// panel stops repainting.
			if (fStarted)
			{
				// Invalidate only queues a paint, so the step below runs first and the paint shows
				// the new frame.
				Invalidate(); 
                //每隔一定时间, 在幅值图上引起一定的波动.
				ComputeWaveAmplitude();
			}
		}

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void WaterEffectControl_Paint(object sender, PaintEventArgs e)
		{
			// Distortion goes into a copy, so the source bitmap keeps its original pixels.
			using (Bitmap bm = (Bitmap)bmpImage.Clone())
			{
				if(fStarted)
				{
					int offX, offY;
					byte b;
					//锁定图片数据
					BitmapData data = bm.LockBits(new System.Drawing.Rectangle(0,0,Width,Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					byte[] ImageData = new byte[Width*Height*4];
					Marshal.Copy(data.Scan0, ImageData, 0, Width*Height*4);

					// The one-pixel border is skipped, and grid cells are clamped to 1..size-2 so
					// the ±1 neighbour reads stay inside Buffer.
					for (int x = 1; x < Width - 1; x++)
					{
						for (int y = 1; y < Height - 1; y++)
						{
							int xx, yy;
							// Pixel to grid cell: with Scale 1, pixel (101, 40) maps to cell (50,
							// 20).
							xx = x >> Scale;
							yy = y >> Scale;
							if (xx <= 0) xx = 1;
							if (yy <= 0) yy = 1;
							if (xx >= ImageWidth - 1) xx = ImageWidth - 2;
							if (yy >= ImageHeight - 1) yy = ImageHeight - 2;

							//高程近似成水深, 折射率近似成$n=1+h$
							//偏微分方程两边都已经除以了 $n$
							offX = (Buffer[xx - 1, yy, Index] - Buffer[xx + 1, yy, Index]) >> 3;
							offY = (Buffer[xx, yy - 1, Index] - Buffer[xx, yy + 1, Index]) >> 3;

							// Where the slope is zero, the pixel keeps its cloned value.
							if (offY != 0 || offX != 0)
							{
								// Keeps the sampled pixel inside the image.
								if (x + offX >= Width - 1) offX = Width - x - 1;
								if (y + offY >= Height - 1) offY = Height - y - 1;
								if (x + offX < 0) offX = -x;
								if (y + offY < 0) offY = -y;

								// Alpha follows the horizontal offset around 200, so offX 8 gives
								// 192.
								b = (byte)(200 - offX);

								if (b < 0)
									b = 0;

								if (b > 255)
									b = 254;

								// Bytes 0-2 of each pixel are the colour channels and byte 3 is
								// alpha.
								ImageData[(x + y * Width) * 4] = WaterImage[4 * (x + offX + (y + offY) * Width)];
								ImageData[(x + y * Width) * 4 + 1] = WaterImage[4 * (x + offX + (y + offY) * Width) + 1];
								ImageData[(x + y * Width) * 4 + 2] = WaterImage[4 * (x + offX + (y + offY) * Width) + 2];
								ImageData[(x + y * Width) * 4 + 3] = b;
							}
						}
					}

					// The copy back must come before UnlockBits, or the edits are not written into
					// bm.
					Marshal.Copy(ImageData, 0, data.Scan0,Width*Height*4);
					bm.UnlockBits(data);

				}

				// The image is stretched to the client area. The mouse handlers map positions by
				// the same ratio.
				e.Graphics.DrawImage(bm, 0, 0, ClientRectangle.Width, ClientRectangle.Height); //Drawing on the control
			}
		}

        /// <summary>
        /// 步进1
        /// </summary>
		private void ComputeWaveAmplitude()
		{
			// Next still holds the frame before Index. New value = (sum of 8 neighbours)/4 − that
			// older value.
			int Next;
            if (Index == 0)
                Next = 1;
            else
                Next = 0;

            bool fActive = false;

            for (int i = 1; i < ImageWidth - 1; i++)
            {
                for (int j = 1; j < ImageHeight - 1; j++)
                {
                    //偏微分方程
                    Buffer[i, j, Next] = (short)(((Buffer[i - 1, j - 1, Index] +
                                                    Buffer[i, j - 1, Index] +
                                                    Buffer[i + 1, j - 1, Index] +
                                                    Buffer[i - 1, j, Index] +
                                                    Buffer[i + 1, j, Index] +
                                                    Buffer[i - 1, j + 1, Index] +
                                                    Buffer[i, j + 1, Index] +
                                                    Buffer[i + 1, j + 1, Index]) >> 2) - Buffer[i, j, Next]);

                    // Each nonzero cell loses 1/16 of its value, so 160 becomes 150.
                    if(Buffer[i, j, Next]!=0)
                    {
                        Buffer[i, j, Next] -= (short)(Buffer[i, j, Next] >> 4);
                        fActive = true;
                    }
                }
            }

            // Stays true while any cell is nonzero. After an all-zero step the timer stops
            // repainting.
            fStarted = fActive;

            // The swap happens only after the full pass, so every new cell was computed from the
            // same current frame.
            Index = Next;
        }

        /// <summary>
        /// 添加一个扰动源
        /// </summary>
        /// <param name="XPos">X位置</param>
        /// <param name="YPos">y位置</param>
        /// <param name="Radius">振幅</param>
		private void AddWaveSource(int XPos, int YPos, short Radius)
		{
            // Radius is the peak amplitude and cRadius is the disc radius in cells. The cosine
            // profile gives Radius at the centre, 0 at 10 cells and close to −Radius near the rim.
            // Cells off the grid are skipped.
            fStarted = true;

            int cRadius = 20;

            for (int i = - cRadius; i <= cRadius; i++)
            {
                for (int j = - cRadius; j <= cRadius; j++)
                {                    
                    if ((XPos + i >= 0) && (XPos + i < ImageWidth - 1) && (YPos + j >= 0) && (YPos + j < ImageHeight - 1))
                    {
                        double n = Math.Sqrt(i * i + j * j);
                        if (n < cRadius)
                            Buffer[XPos + i, YPos + j, Index] = (short)(Math.Cos(n * Math.PI / cRadius) * Radius);
                    }
                }
            }

		}

        /// <summary>
        /// 添加扰动
        /// </summary>
		private void WaterEffectControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			// Control to grid: with client width 400 and a 200-cell grid, e.X 100 maps to cell 50.
			int XPos = (int)((double)e.X / ClientRectangle.Width * ImageWidth);
			int YPos = (int)((double)e.Y / ClientRectangle.Height * ImageHeight);

			AddWaveSource(XPos, YPos, 200);
		}

		#endregion

		public Bitmap ImageBitmap
		{
			get
			{
				return bmpImage;
			}
			set
			{
				bmpImage = value;
				Height = bmpImage.Height;
				Width = bmpImage.Width;

				// The shift truncates, so a 301-pixel width gives 150 cells.
				ImageWidth = Width >> Scale;
				ImageHeight = Height >> Scale;
				Buffer = new short[ImageWidth, ImageHeight, 2];
				WaterImage = new byte[Width * Height * 4];

				// The bitmap is locked only while its pixels are copied, so Paint can clone it.
				BitmapData data = bmpImage.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Marshal.Copy(data.Scan0, WaterImage, 0, Width * Height * 4);
				bmpImage.UnlockBits(data);
			}
		}

		public int Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}

		#region 界面生成代码

		/// <summary>
		/// 处理一次鼠标点击.
		/// </summary>
		private void WaterEffectControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clicks add a source only for the left button. MouseMove adds one on every move.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				int XPos = (int)((double)e.X / ClientRectangle.Width * ImageWidth);
				int YPos = (int)((double)e.Y / ClientRectangle.Height * ImageHeight);

				AddWaveSource(XPos, YPos, 200);
			}
		}

		/// <summary>
		/// 生成界面的函数.
		/// 完全没什么好看的代码.
		/// </summary>
		private void InitializeComponents()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);

            this.SuspendLayout();

            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.Paint += new PaintEventHandler(this.WaterEffectControl_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WaterEffectControl_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WaterEffectControl_MouseMove);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
