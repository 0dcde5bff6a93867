/*
 * Drives the agent's main window as a person would, then checks each job's effect on disk, in the
 * file list or in the server's storage. A test builds its files through the session and StandIn,
 * opens a MainPanel and picks a file with Select. It registers any dialog's answer with
 * Driver.Answer before the click that opens that dialog, then polls with Driver.WaitFor.
 * Completion is read from CommandManager through IsRunning, and Run also waits for
 * AgentSession.IsIdle before starting a command. All tests here share one AgentSession from the
 * Agent collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI;
using Lorneno.Client.WinUI.Confirmation;
using Lorneno.Server.Stub;
using Lorneno.Tests.Online;
using Xunit;

namespace Lorneno.Tests.Screens
{
    /// <summary>
    /// The main window's jobs, through the agent that opened it and the server stand-in: what a
    /// person selects in a list and the toolbar button, menu item or link clicked.
    /// </summary>
    [Collection("Agent")]
    public class MainPanelJobTests
    {
        private readonly AgentSession session;

        public MainPanelJobTests(AgentSession session)
        {
            this.session = session;
        }

        /// <summary>A file backed up, then gone from this machine and from the backup list.</summary>
        private LornenoFile ParkedFile(string name, string text)
        {
            // Backs the file up first so the server keeps a copy, then removes its list entry and
            // its local file; once RetrievingServerImage has run, callers expect it in lvwParking.
            LornenoFile file = session.NewListFile(name, text);
            StandIn.BackUp(file);
            LornenoListManager list = LornenoListManager.CreateLornenoListManager();
            list.DeleteLornenoFile(list.GetLornenoFile(file.LornenoFileID));
            File.Delete(file.ClientLocation);
            return file;
        }

        /// <summary>Starts the command once the agent is idle (as its timer would), and waits for its end.</summary>
        private static void Run(ApplicationCommand command)
        {
            CommandManager manager = CommandManager.CreateCommandManager();
            // Waiting for idle keeps the command from starting while the agent is busy with work
            // of its own; a false from WaitFor fails the test here.
            Assert.True(Driver.WaitFor(AgentSession.IsIdle));
            manager.StartCommand(command);
            Assert.True(Driver.WaitFor(() => !IsRunning(command)));
        }

        private static bool IsRunning(ApplicationCommand command)
        {
            return CommandManager.CreateCommandManager().IsCommandRunning(command);
        }

        private static void Click(MainPanel panel, string tool)
        {
            // The toolbar button is found by the FormStrings value passed in, so callers pass that
            // resource value rather than a control name.
            Driver.Click(Driver.Tool(Driver.Get<ToolBar>(panel, "tlbMain"), tool));
        }

        private static void Select(MainPanel panel, string list, LornenoFile file)
        {
            ListView view = Driver.Get<ListView>(panel, list);
            // The list's parent is cast to TabPage and made the selected tab, so each list given
            // must sit directly on a page of tabMain.
            Driver.Get<TabControl>(panel, "tabMain").SelectedTab = (TabPage)view.Parent;
            // The list may fill after the window opens, so the test waits for an item whose Tag
            // has the file's LornenoFileID; items are matched by that ID, not by reference.
            Assert.True(Driver.WaitFor(() => view.Items.Cast<ListViewItem>().Any(i => ((LornenoFile)i.Tag).LornenoFileID == file.LornenoFileID)));
            Driver.Select(view, item => ((LornenoFile)item.Tag).LornenoFileID == file.LornenoFileID);
        }

        private ServerFile OnServer(LornenoFile file)
        {
            return session.Server.Storage.GetFile(session.Server.MemberID, file.LornenoFileID);
        }

        [Fact]
        public void BackUpNowUploadsTheSelectedFiles()
        {
            LornenoFile chosen = session.NewListFile("chosen.txt", "to the server"), other = session.NewListFile("other.txt", "stays here");
            using (MainPanel panel = session.OpenMainPanel())
            {
                // other is made the same way but left unselected, so finding it absent shows that
                // only the selection was uploaded.
                Select(panel, "lvwBackup", chosen);
                // The confirmation form opens on the click below, so its answer, pressing
                // btnContinue, is registered first.
                Driver.Answer<ConfirmLorneno>(f => Driver.Click(Driver.Get<Control>(f, "btnContinue")));
                Click(panel, FormStrings.MainPanel_tbtnLornenoNow);
                Assert.True(Driver.WaitFor(() => !IsRunning(ApplicationCommand.Arbussing)));
                Assert.NotNull(OnServer(chosen));
                Assert.Null(OnServer(other));
            }
        }

        [Fact]
        public void RetrieveBringsTheSelectedParkingFileBack()
        {
            LornenoFile parked = ParkedFile("parked.txt", "kept on the server");
            Run(ApplicationCommand.RetrievingServerImage);
            using (MainPanel panel = session.OpenMainPanel())
            {
                Select(panel, "lvwParking", parked);
                Click(panel, FormStrings.MainPanel_tbtnRetrieve);
                Assert.True(Driver.WaitFor(() => File.Exists(parked.ClientLocation) && !IsRunning(ApplicationCommand.RetrievingParkingFilesSelective)));
                Assert.Equal("kept on the server", File.ReadAllText(parked.ClientLocation));
            }
        }

        [Fact]
        public void SyncOverwritesAFileWithTheServersLaterVersion()
        {
            LornenoFile file = session.NewListFile("synced.txt", "the server's text");
            StandIn.BackUp(file);
            // This machine holds an older copy: another device backed the file up since.
            LornenoListManager list = LornenoListManager.CreateLornenoListManager();
            // The stored record is cloned, its LastArbussed moved back one hour and written back,
            // so the local entry looks older; the disk gets different text to tell the copies
            // apart.
            LornenoFile older = (LornenoFile)list.GetLornenoFile(file.LornenoFileID).Clone();
            older.LastArbussed = older.LastArbussed.AddHours(-1);
            list.UpdateLornenoFile(older);
            File.WriteAllText(file.ClientLocation, "an old text");
            Run(ApplicationCommand.RetrievingServerImage);
            using (MainPanel panel = session.OpenMainPanel())
            {
                Select(panel, "lvwModified", file);
                // Registered before the Sync click that opens it: every conflict row is checked,
                // Overwrite is chosen, and Done closes the window.
                Driver.Answer<ConflictPanel>(f =>
                {
                    foreach (ListViewItem item in Driver.Get<ListView>(f, "lvwFileConflict").Items)
                        item.Checked = true;
                    Driver.Click(Driver.Get<MenuItem>(f, "mnuOverwrite"));
                    Driver.Click(Driver.Get<Control>(f, "btnDone"));
                });
                Click(panel, FormStrings.MainPanel_tbtnSync);
                // The sync replaces the file: while it does, there may be none to read.
                Assert.True(Driver.WaitFor(() => { try { return File.ReadAllText(file.ClientLocation) == "the server's text"; } catch (IOException) { return false; } }));
            }
        }

        [Fact]
        public void DeleteOnServerRemovesTheSelectedParkingFile()
        {
            LornenoFile parked = ParkedFile("unwanted.txt", "to be deleted");
            Run(ApplicationCommand.RetrievingServerImage);
            using (MainPanel panel = session.OpenMainPanel())
            {
                Select(panel, "lvwParking", parked);
                Click(panel, FormStrings.MainPanel_tbtnDeleteOnServer);
                Assert.True(Driver.WaitFor(() => OnServer(parked) == null && !IsRunning(ApplicationCommand.DeletingServerFiles)));
                // The parking collection in Globals is indexed by file ID and yields null once the
                // entry has been removed.
                Assert.Null(Globals.arrParkingFiles[parked.LornenoFileID]);
                Assert.True(Driver.WaitFor(() => !Driver.Get<ListView>(panel, "lvwParking").Items.Cast<ListViewItem>().Any(i => ((LornenoFile)i.Tag).LornenoFileID == parked.LornenoFileID)));
            }
        }

        [Fact]
        public void ANewScheduleSavedInTheSettingsIsTheAgentsBackupTimer()
        {
            using (MainPanel panel = session.OpenMainPanel())
            {
                Driver.Answer<ConfigureLorneno>(f =>
                {
                    // Index 0 of the scheduler combo is expected to give 300000 ms (5 × 60000).
                    Driver.Get<ComboBox>(f, "cmbLornenoScheduler").SelectedIndex = 0;
                    Driver.Click(Driver.Get<Control>(f, "btnSave"));
                });
                Click(panel, FormStrings.MainPanel_tbtnCustomize);
                Assert.True(Driver.WaitFor(() => !IsRunning(ApplicationCommand.Customizing) && Application.OpenForms.OfType<ConfigureLorneno>().Count() == 0));
            }
            // Read after the window is disposed: the agent's running timer and the saved scheduler
            // configuration must both hold the new interval.
            Assert.Equal(5 * 60000.0, Driver.Get<ExtendedTimer>(session.Agent, "objArbussingTimer").Interval);
            Assert.Equal(5 * 60000.0, ConfigurationManager.CreateConfiguration(Lorneno.Common.Helper.GetConfigXMLPath()).GetSchedulerConfiguration().ArbussingInterval);
        }

        [Fact]
        public void TheShredderDropsTheWatchersAtItsStartMutexAndReEngagesThemAtItsEndMutex()
        {
            WatchManager watches = LornenoAgentHelper.Create().CreateWatchManager();
            // Counted before the shredder signals, so the same count can be expected once the
            // watchers come back.
            int engaged = watches.GetWatchers().Length;
            Assert.True(engaged > 0);
            // Both mutexes are created owned, and end is held for the whole sequence, so the
            // watchers are expected to stay down until it is released.
            using (var end = new System.Threading.Mutex(true, "SHRED_DRV_END"))
            {
                using (var start = new System.Threading.Mutex(true, "SHRED_DRV_START"))
                {
                    // The agent's shredder thread looks for the start mutex twice a second.
                    System.Threading.Thread.Sleep(1500);
                    // Holding start across several of those checks and then releasing it is the
                    // signal on which the watchers drop.
                    start.ReleaseMutex();
                }
                Assert.True(Driver.WaitFor(() => watches.GetWatchers().Length == 0));
                // With the watchers down, the agent lets go of its watch mutex.
                using (var watch = new System.Threading.Mutex(false, "MBK_DRV_WATCH"))
                {
                    // Getting the watch mutex within 5 s shows the agent has let it go; it is
                    // released at once so the agent can take it back.
                    Assert.True(watch.WaitOne(5000));
                    watch.ReleaseMutex();
                }
                end.ReleaseMutex();
            }
            Assert.True(Driver.WaitFor(() => watches.GetWatchers().Length == engaged));
        }

        [Fact]
        public void AParkingFileWhoseFolderIsGoneIsRestoredIntoTheFolderMappedForIt()
        {
            // The N-format Guid makes the folder unique per run; the mapped folder is the same
            // path with a suffix, and the test never creates it.
            string gone = Path.Combine(Path.GetTempPath(), "lorneno-gone-" + Guid.NewGuid().ToString("N")), mapped = gone + "-mapped";
            Directory.CreateDirectory(gone);
            LornenoFile parked = StandIn.NewListFile(gone, "moved.txt", System.Text.Encoding.UTF8.GetBytes("mapped back"));
            StandIn.BackUp(parked);
            LornenoListManager list = LornenoListManager.CreateLornenoListManager();
            // The list entry goes and the whole folder is deleted, so the parked file's own
            // location no longer exists.
            list.DeleteLornenoFile(list.GetLornenoFile(parked.LornenoFileID));
            Directory.Delete(gone, true);
            Run(ApplicationCommand.RetrievingServerImage);
            using (MainPanel panel = session.OpenMainPanel())
            {
                Select(panel, "lvwParking", parked);
                Driver.Answer<MountWatchLocationPanel>(f =>
                {
                    // The first watch location row's second column is set to the mapped folder,
                    // ending in a separator, before OK is pressed.
                    Driver.Get<ListView>(f, "lvwWatchLocations").Items[0].SubItems[1].Text = mapped + Path.DirectorySeparatorChar;
                    Driver.Click(Driver.Get<Control>(f, "btnOK"));
                });
                Click(panel, FormStrings.MainPanel_tbtnRetrieve);
                string restored = Path.Combine(mapped, "moved.txt");
                Assert.True(Driver.WaitFor(() => File.Exists(restored) && !IsRunning(ApplicationCommand.RetrievingParkingFilesSelective)));
                Assert.Equal("mapped back", File.ReadAllText(restored));
            }
        }

        [Fact]
        public void AFileTypeAddedInTheSettingsIsScannedIntoTheListAndLeavesItWhenRemoved()
        {
            string report = Path.Combine(session.Watched, "report.rtf");
            File.WriteAllText(report, "a new type");
            LornenoListManager list = LornenoListManager.CreateLornenoListManager();
            // Two passes, each in a fresh window: true ticks the rtf type and expects report.rtf
            // in the list, and false unticks it and expects the entry gone.
            foreach (bool added in new[] { true, false })
            {
                using (MainPanel panel = session.OpenMainPanel())
                {
                    Driver.Answer<ConfigureLorneno>(f =>
                    {
                        // Each type node's Tag is an XmlNode whose Name attribute is matched;
                        // every matching node under every category is set.
                        TreeView types = Driver.Get<TreeView>(Driver.Get<Control>(f, "ctlPCEFileTypes"), "tvwXMlTree");
                        foreach (TreeNode category in types.Nodes)
                            foreach (TreeNode type in category.Nodes)
                                if (((System.Xml.XmlNode)type.Tag).Attributes["Name"].Value == "rtf")
                                    type.Checked = added;
                        Driver.Click(Driver.Get<Control>(f, "btnSave"));
                    });
                    Click(panel, FormStrings.MainPanel_tbtnCustomize);
                    // The agent must also be idle, so the next pass does not start while it is
                    // still busy.
                    Assert.True(Driver.WaitFor(() => (list.GetLornenoFileByPath(report) != null) == added && AgentSession.IsIdle()));
                }
            }
        }

        [Fact]
        public void WorkOfflineThenWorkOnlineBringsTheAgentBackOnline()
        {
            using (MainPanel panel = session.OpenMainPanel())
            {
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuWorkOffline));
                // Checked right after the click with no wait, so WorkOffline must already be
                // running and WorkOnline not by the time Click returns.
                Assert.True(IsRunning(ApplicationCommand.WorkOffline) && !IsRunning(ApplicationCommand.WorkOnline));
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuWorkOnline));
                Assert.True(IsRunning(ApplicationCommand.WorkOnline) && !IsRunning(ApplicationCommand.WorkOffline));
            }
        }
    }
}
