using System.Collections;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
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
            // The About dialog is reached from the main window's menu, not built directly.
            using (var panel = new MainPanel(ApplicationMode.Demo, 0))
            {
                panel.Show();
                string shown = null;
                // The title is captured before OK closes the dialog.
                Driver.Answer<AboutPanel>(f => { shown = f.Text; Driver.Click(Driver.Get<Control>(f, "btnOK")); });
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuAbout));
                Assert.Equal(FormStrings.AboutPanel_Text, shown);
            }
        }
    
        [Fact]
        public void MountFiltersPanelAllowsOnlyTheTickedFileTypesAndCancelStopsTheRestore()
        {
            using (var panel = new MountFiltersPanel(new ArrayList { "mp3", "avi" }, ApplicationMode.OpenModel))
            {
                // ShowDialog blocks, so the answer must be registered before it.
                Driver.Answer<MountFiltersPanel>(f =>
                {
                    // Unticking index 1 (avi) leaves only mp3 allowed.
                    Driver.Get<CheckedListBox>(f, "lstFilters").SetItemChecked(1, false);
                    Driver.Click(Driver.Get<Control>(f, "btnOK"));
                });
                panel.ShowDialog();
                Assert.True(panel.DialogResultOK);
                Assert.Equal(new ArrayList { "mp3" }, panel.AllowedFilters);
            }
            using (var panel = new MountFiltersPanel(new ArrayList { "mp3" }, ApplicationMode.OpenModel))
            {
                Driver.Answer<MountFiltersPanel>(f => Driver.Click(Driver.Get<Control>(f, "btnCancel")));
                panel.ShowDialog();
                Assert.False(panel.DialogResultOK);
                // After Cancel, AllowedFilters is empty rather than the list that was offered.
                Assert.Empty(panel.AllowedFilters);
            }
        }

        [Theory]
        [InlineData("btnOverwriteAll", ReadOnlyFormResult.OverwriteAll)]
        [InlineData("btnSkipAll", ReadOnlyFormResult.SkipAll)]
        [InlineData("btnChangeSelection", ReadOnlyFormResult.ChangeSelection)]
        public void ReadOnlyConflictPanelAnswersTheButtonPressed(string button, ReadOnlyFormResult expected)
        {
            using (var panel = new ReadOnlyConflictPanel())
            {
                Driver.Answer<ReadOnlyConflictPanel>(f => Driver.Click(Driver.Get<Control>(f, button)));
                panel.ShowDialog();
                // oResult holds the answer for the button that was pressed.
                Assert.Equal(expected, panel.oResult);
            }
        }
    }
}
