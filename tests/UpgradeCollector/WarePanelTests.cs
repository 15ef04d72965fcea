/*
 * Checks that a ware panel shows the title, version and description given to setWareInfo, keeps
 * the description read-only, and hands "iFlow" to its showWareDownLoadPnl callback when the update
 * button is clicked.
 */
using System.Reflection;
using System.Windows.Forms;
using UpgradeCollector.Controls.Component;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class WarePanelTests
    {
        [Fact]
        public void SetWareInfo_ShowsTheProduct_AndAClickHandsOnItsId()
        {
            WarePanel panel = new WarePanel();
            panel.setWareInfo("iFlow", "1.2.3.4", "iFlow 软件", null, "iFlow");
            Assert.Equal("iFlow", panel.Controls["label_title"].Text);
            Assert.Equal("1.2.3.4", panel.Controls["label_version"].Text);
            Assert.Equal("iFlow 软件", panel.Controls["richTextBox_Data"].Text);
            Assert.True(((TextRichBox)panel.Controls["richTextBox_Data"]).ReadOnly);

            // Starting at null makes the final assertion fail if the callback never runs.
            string clicked = null;
            panel.showWareDownLoadPnl = id => clicked = id;
            Control button = panel.Controls["button_update"];
            // OnMouseClick is protected, so reflection raises the button's MouseClick event as a
            // left click at (5,5) would, with no visible window.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Assert.Equal("iFlow", clicked);
        }
    }
}
