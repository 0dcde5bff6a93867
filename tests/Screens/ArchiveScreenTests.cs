/*
 * Drives the main window in demo mode through archive runs, restores, disc counting, archive
 * settings and reminders. Each test runs over an archival database reset by PAETestSupport.Reset,
 * with a job set up on temporary folders. The dialogs a menu click opens are answered by handlers
 * registered with Driver.Answer, so each Answer comes before the Click that opens its dialog.
 * Results are read from the disk, from the archive list view, from private fields reached by
 * reflection, or from the job manager.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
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
            // The job archives the source folder to a destination folder on a hard disk.
            PAETestSupport.SetUp(manager, source, MediaType.HardDisk, destination);
            using (var panel = new MainPanel(ApplicationMode.Demo, 1))
            {
                panel.Show();
                // The confirmation that the archive run asks for is answered with Continue.
                Driver.Answer<ConfirmArchival>(f => Driver.Click(Driver.Get<Control>(f, "btnContinue")));
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuArchiveNow));
                // The destination is checked right after the click, so the run has written its one
                // file by then; the archive list is polled with WaitFor instead.
                Assert.Single(Directory.GetFiles(destination));
                ListView archived = Driver.Get<ListView>(panel, "lvwArchive");
                Assert.True(Driver.WaitFor(() => archived.Items.Count == 1));

                // Deleting the original before the restore makes the read below prove the content
                // came back from the archive.
                File.Delete(file);
                // The predicate accepts every item, which here is the single archived file.
                Driver.Select(archived, item => true);
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuRestore));
                Assert.Equal("quarterly figures", File.ReadAllText(file));
            }
        }

        [Fact]
        public void AFileWhoseFolderIsGoneIsRestoredIntoTheFolderMappedForIt()
        {
            var manager = PAETestSupport.Reset();
            string source = LocalTestSupport.NewFolder(), mapped = source + "-mapped";
            LocalTestSupport.Write(source, "report.txt", "quarterly figures");
            PAETestSupport.SetUp(manager, source, MediaType.HardDisk, LocalTestSupport.NewFolder());
            using (var panel = new MainPanel(ApplicationMode.Demo, 1))
            {
                panel.Show();
                Driver.Answer<ConfirmArchival>(f => Driver.Click(Driver.Get<Control>(f, "btnContinue")));
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuArchiveNow));
                ListView archived = Driver.Get<ListView>(panel, "lvwArchive");
                Assert.True(Driver.WaitFor(() => archived.Items.Count == 1));

                // With the whole source folder gone, the restore opens MountWatchLocationPanel.
                // The answer writes the mapped folder, with a trailing separator, into the second
                // column of its first row and confirms.
                Directory.Delete(source, true);
                Driver.Select(archived, item => true);
                Driver.Answer<Lorneno.Client.PersonalArchivalEngine.WinUI.MountWatchLocationPanel>(f =>
                {
                    Driver.Get<ListView>(f, "lvwWatchLocations").Items[0].SubItems[1].Text = mapped + Path.DirectorySeparatorChar;
                    Driver.Click(Driver.Get<Control>(f, "btnOK"));
                });
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuRestore));
                // The file arrives under the mapped folder with its own name.
                Assert.Equal("quarterly figures", File.ReadAllText(Path.Combine(mapped, "report.txt")));
            }
        }

        [Fact]
        public void ADiscRunAsksForTheDiscsTheSizeNeedsInMegabytes()
        {
            var manager = PAETestSupport.Reset();
            string source = LocalTestSupport.NewFolder();
            LocalTestSupport.Write(source, "small.txt", new string('x', 1024));
            LocalTestSupport.Write(source, "large.txt", new string('x', 1536 * 1024));
            // The destination is a CD-RW writer, so the confirmation dialog works out how many
            // discs the run needs.
            PAETestSupport.SetUp(manager, source, MediaType.CDRW, "CD-RW writer");
            using (var panel = new MainPanel(ApplicationMode.Demo, 1))
            {
                panel.Show();
                int discs = 0;
                Driver.Answer<ConfirmArchival>(f =>
                {
                    // The count is read from the dialog's private field, and the run is then
                    // cancelled.
                    discs = (int)typeof(ConfirmArchival).GetField("iCDMediaRequired", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                    Driver.Click(Driver.Get<Control>(f, "btnCancel"));
                });
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuArchiveNow));
                // The test's CDSize is 1 MB: 1.5 MB and 1 KB take two discs.
                Assert.True(Driver.WaitFor(() => discs != 0));
                Assert.Equal(2, discs);
            }
        }

        [Fact]
        public void ADestinationChosenInTheArchiveSettingsBecomesTheJobsMedia()
        {
            var manager = PAETestSupport.Reset();
            using (var panel = new MainPanel(ApplicationMode.Demo, 1))
            {
                panel.Show();
                // The answers nest: settings, then destination media, then network share. Each one
                // is registered inside the handler of the dialog that opens the next, before the
                // click that opens it.
                Driver.Answer<ConfigureArchive>(settings =>
                {
                    Driver.Answer<DestinationMedia>(media =>
                    {
                        Driver.Answer<NetworkShare>(share =>
                        {
                            // The share dialog receives its UNC path directly through its selector
                            // control.
                            Driver.Get<NetworkSelect>(share, "ctlNeworkSelect").SelectedPath = @"\\fileserver\archives";
                            Driver.Click(Driver.Get<Control>(share, "btnOK"));
                        });
                        // The network location link opens the share dialog answered above, and OK
                        // then closes the media dialog.
                        Driver.Click(Driver.Get<Control>(media, "lnkNetworkLocation"));
                        Driver.Click(Driver.Get<Control>(media, "btnOK"));
                    });
                    Driver.Click(Driver.Get<LinkLabel>(settings, "lnkChangeArchiveMedia"));
                    Driver.Get<CheckBox>(settings, "cbArchiveOnMonday").Checked = true;
                    Driver.Click(Driver.Get<Control>(settings, "btnSave"));
                });
                Driver.Click(Driver.Menu(panel, FormStrings.MainPanel_mnuConfigureArchive));
                // The job manager's cache is reset so the job and media read next come from what
                // the save stored, not from values held in memory.
                Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalJobManager.ResetCache();
                ArchivalMedia chosen = manager.GetArchivalMedia(manager.GetArchivalJob().ArchivalMediaID);
                Assert.Equal(MediaType.NetworkPath, chosen.ArchivalMediaType);
                Assert.Contains("fileserver", chosen.MediaPath);
            }
        }

        [Fact]
        public void AReminderAnsweredWithStartIsNotShownAgainForItsDueTime()
        {
            var manager = PAETestSupport.Reset();
            string source = LocalTestSupport.NewFolder();
            LocalTestSupport.Write(source, "report.txt", "quarterly figures");
            ArchivalJob job = PAETestSupport.SetUp(manager, source, MediaType.HardDisk, LocalTestSupport.NewFolder());
            // The daily schedule is due from half an hour ago.
            PAETestSupport.ScheduleDaily(manager, job, DateTime.Now.AddMinutes(-30));
            // The last full archive is two days old: a full one is due, and a quick one may be chosen.
            new ArchivalEngine().Archive(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalType.Full, false);
            // The full run leaves a history row, and both that row's write time and the full
            // pattern's MISC1 are then dated two days back in UTC.
            DBManager db = DBManager.CreateInstance(DBManager.GetPAEConnectionString());
            db.Execute("UPDATE ARCHIVALJOBHISTORY SET ARCHIVALSETWRITETIME = @p0", DateTime.UtcNow.AddDays(-2));
            db.Execute("UPDATE FULLRECURRENCEPATTERN SET MISC1 = @p0", DateTime.UtcNow.AddDays(-2).ToString("o"));
            using (var panel = new MainPanel(ApplicationMode.Demo, 1))
            {
                panel.Show();
                // The panel's archival agent and its next-reminder time are reached by reflection;
                // setting that time to DateTime.MinValue makes CheckReminders due at once.
                var agent = (ArchivalAgent)typeof(MainPanel).GetProperty("ArchivalAgent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel, null);
                FieldInfo nextCheck = typeof(ArchivalAgent).GetField("dtNextReminder", BindingFlags.Instance | BindingFlags.NonPublic);
                nextCheck.SetValue(agent, DateTime.MinValue);
                // The reminder is answered by choosing the incremental archive and starting it,
                // and the confirmation that follows is continued; both answers are in place before
                // the check runs.
                Driver.Answer<ArchivalReminder>(f =>
                {
                    Driver.Get<RadioButton>(f, "rdbIncrementalArchive").Checked = true;
                    Driver.Click(Driver.Get<Control>(f, "btnStartArchive"));
                });
                Driver.Answer<ConfirmArchival>(f => Driver.Click(Driver.Get<Control>(f, "btnContinue")));
                agent.CheckReminders();

                // A minute later the full archive is as due as before: its reminder was answered.
                nextCheck.SetValue(agent, DateTime.MinValue);
                bool again = false;
                // This answer only records that a reminder appeared and dismisses it, and its
                // using block limits it to this one check; again must stay false.
                using (Driver.Answer<ArchivalReminder>(f => { again = true; Driver.Click(Driver.Get<Control>(f, "btnDismiss")); }))
                    agent.CheckReminders();
                Assert.False(again);
            }
        }
    }
}
