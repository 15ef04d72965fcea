/*
 * Shows one item's logo, name, version and read-only description, and when the update button is
 * clicked it passes the item's id to the handler the owner assigned.
 */
namespace UpgradeCollector.Controls.Component
{
    public partial class WarePanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Stays null until the owner sets it, and then a click does nothing.
        /// </summary>
        public System.Action<string> showWareDownLoadPnl;
        public WarePanel()
        {
            InitializeComponent();
            richTextBox_Data.SetReadMode();
        }

        public void setWareInfo(string wareName, string version, string description, System.Drawing.Image logo, string id)
        {
            pictureBox1.BackgroundImage = logo;
            label_title.Text = wareName;
            label_version.Text = version;
            richTextBox_Data.Text = description;
            // The id is kept in the button's Tag so the click handler can read it back.
            button_update.Tag = id;
        }

        private void Button_update_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string wareID = this.button_update.Tag.ToString();
            this.showWareDownLoadPnl?.Invoke(wareID);
        }
    }
}
