/*
 * A Panel that paints a one-pixel, partly transparent dark border around its client area on every
 * paint. Its constructor sets a fixed starting name and size.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace UpgradeCollector.Controls.Component
{
    public class ContainerPanel : Panel
    {
        public ContainerPanel()
        {
            Init_ContainerPanel();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // All four sides use the same colour at alpha 70 of 255, so the border blends with the
            // background. It is drawn before base.OnPaint, so Paint event handlers draw over it.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                 Color.FromArgb(70, 40, 79, 79), 1, ButtonBorderStyle.Solid,   // 左边   
                 Color.FromArgb(70, 40, 79, 79), 1, ButtonBorderStyle.Solid,   // 上边   
                 Color.FromArgb(70, 40, 79, 79), 1, ButtonBorderStyle.Solid,   // 右边   
                 Color.FromArgb(70, 40, 79, 79), 1, ButtonBorderStyle.Solid);  // 底边 
            base.OnPaint(e);
        }

   
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        

        /// <summary>
        /// 初始化面板
        /// </summary>

        #region 组件设计器生成的代码

        private void Init_ContainerPanel()
        {
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.Name = "ContainerPanel";
            // This is only the starting size; the designer or callers can change it later.
            // ResumeLayout(false) skips an immediate layout pass.
            this.Size = new System.Drawing.Size(387, 210);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
