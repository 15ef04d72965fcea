/*
 * Extends the rich text box with one switch to display-only use: read-only and skipped when
 * tabbing.
 */
namespace UpgradeCollector.Controls.Component
{
    /// <summary>
    /// 富文本显示框
    /// </summary>
    public class TextRichBox : System.Windows.Forms.RichTextBox
    {
        /// <summary>
        /// 设置为只读显示模式
        /// </summary>
        public void SetReadMode()
        {
            this.ReadOnly = true;
            this.TabStop = false;
        }
    }
}
