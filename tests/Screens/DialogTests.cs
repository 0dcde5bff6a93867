/*
 * Opens single screens in the test process and drives them through Driver. Each test arms
 * Driver.Answer before the call that shows the form, because ShowDialog returns only once the form
 * closes. The answer's timer fires from the message loop that the shown form runs. Asserts then
 * read what the screen leaves in its properties or fields.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using PAEStateMatrix = Lorneno.Client.PersonalArchivalEngine.PersonalArchivalEngine_Base.ApplicationStateMatrix;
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
                // Captures the title and closes the panel with OK; if no AboutPanel opens, shown
                // stays null and the assert fails.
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
                Driver.Answer<MountFiltersPanel>(f =>
                {
                    // Unticking index 1, "avi", leaves only "mp3" allowed after OK.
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
                // Cancel leaves no filters at all, not the ones offered.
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
                // Each row's named button must set oResult to the matching ReadOnlyFormResult.
                Driver.Answer<ReadOnlyConflictPanel>(f => Driver.Click(Driver.Get<Control>(f, button)));
                panel.ShowDialog();
                Assert.Equal(expected, panel.oResult);
            }
        }

        [Fact]
        public void TheStateMatrixDesignerEntersTheStateOfAStartButtonTheMatrixAllows()
        {
            using (var designer = new StatematrixDesigner())
            {
                designer.Show();
                // button1 is clicked before panel1 is searched; Single throws unless exactly one
                // check box there reads Snoozing-Loading.
                Driver.Click(Driver.Get<Control>(designer, "button1"));
                Driver.Get<Panel>(designer, "panel1").Controls.OfType<CheckBox>().Single(c => c.Text == "Snoozing-Loading").Checked = true;
                Driver.Click(Driver.Get<Control>(designer, "btnLoad"));
                // That check box's two names must become the combined flags Snoozing | Loading as
                // the state matrix's current state.
                Assert.Equal(PAEApplicationState.Snoozing | PAEApplicationState.Loading, Driver.Get<PAEStateMatrix>(designer, "objASM").CurrentState);
            }
        }
    }
}
