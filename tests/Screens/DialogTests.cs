using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI;
using Xunit;

namespace Lorneno.Tests.Screens
{
    public class DialogTests
    {
        [Fact]
        public void AboutPanelOpensFromTheMainWindow()
        {
            using (var panel = new MainPanel(ApplicationMode.Demo, 0))
            {
                panel.Show();
                string shown = null;
                Driver.Answer<AboutPanel>(f => { shown = f.Text; Driver.Click(Driver.Get<Control>(f, "btnOK")); });
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuAbout));
                Assert.Equal(FormStrings.AboutPanel_Text, shown);
            }
        }
    }
}
