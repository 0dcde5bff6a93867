using System.IO;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI;
using Lorneno.Tests.PersonalArchivalEngine;
using Lorneno.Tests.BusinessLayer.Local;
using Xunit;

namespace Lorneno.Tests.Screens
{
    /// <summary>The archive side of the main window, over the archival database (its tests run alone).</summary>
    [Collection("PAEDatabase")]
    public class ArchiveScreenTests
    {
        [Fact]
        public void AnArchiveRunStartedFromTheMainWindowAndARestoreFromIt()
        {
            var manager = PAETestSupport.Reset();
            string source = LocalTestSupport.NewFolder(), destination = LocalTestSupport.NewFolder();
            string file = LocalTestSupport.Write(source, "report.txt", "quarterly figures");
            PAETestSupport.SetUp(manager, source, MediaType.HardDisk, destination);
            using (var panel = new MainPanel(ApplicationMode.Demo, 1))
            {
                panel.Show();
                Driver.Answer<ConfirmArchival>(f => Driver.Click(Driver.Get<Control>(f, "btnContinue")));
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuArchiveNow));
                Assert.Single(Directory.GetFiles(destination));
                ListView archived = Driver.Get<ListView>(panel, "lvwArchive");
                Assert.True(Driver.WaitFor(() => archived.Items.Count == 1));

                File.Delete(file);
                Driver.Select(archived, item => true);
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuRestore));
                Assert.Equal("quarterly figures", File.ReadAllText(file));
            }
        }
    }
}
