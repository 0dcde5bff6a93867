/*
 * Each test starts a StandIn server and an AgentProcess client wired to it, then gives the server
 * a membership. Any Config changes are saved before Start, because the client reads Config.xml
 * only as it comes up. Once started, the test polls the running client until the expected state
 * shows up or the time limit passes. It does this through QuaveRen's AppController or through
 * AgentProcess.Ask questions, which AgentRunner answers. The using blocks nest the agent inside
 * the server, so the agent process is killed and its folders removed before the server is
 * disposed.
 */
using System;
using System.IO;
using System.Linq;
using Lorneno.Client.Resources;
using Lorneno.Server.Stub;
using Lorneno.Tests.Online;
using Xunit;

namespace Lorneno.Tests.Agent
{
    /// <summary>
    /// The agent's jobs, each through the real LornenoAgent started as Program.Main starts it, against
    /// the server stand-in, with no person at the screen.
    /// </summary>
    public class AgentJobTests
    {
        [Fact]
        public void TheAgentComesUpToTheTrayAndAnswersQuaveRen()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                // The membership is set before Start; AMissingMembershipEndsTheProgram leaves it
                // out and expects the program to end.
                server.SetMemberShip(1 << 30, DateTime.UtcNow.AddYears(1));
                agent.Start();

                Assert.True(agent.IsUp());
                // Queried only after IsUp has seen the status move past the loading message.
                var controller = new QuaveRen.AppController();
                Assert.Equal(UserMessages.APPLICATIONNAME, controller.GetAppName());
                Assert.Equal(UserMessages.GLOBALS_GOODSTATUS, controller.GetGoodStatus());
            }
        }

        [Fact]
        public void AScheduledBackupUploadsTheFilesOfTheList()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                server.SetMemberShip(1 << 30, DateTime.UtcNow.AddYears(1));
                File.WriteAllText(Path.Combine(agent.Watched, "a.txt"), "first file");
                File.WriteAllText(Path.Combine(agent.Watched, "b.txt"), "second file");
                // AgentProcess writes an hourly backup interval; this lowers it to 3000 ms and
                // saves it before Start, otherwise no backup would run within the two-minute wait.
                var scheduler = agent.Config.GetSchedulerConfiguration();
                scheduler.ArbussingInterval = 3000;
                agent.Config.SetSchedulerConfiguration(scheduler);
                agent.Config.Save();
                agent.Start();

                Assert.True(AgentProcess.Until(() =>
                {
                    // Exceptions thrown here, such as a storage query made before any upload, are
                    // swallowed by Until and count as a failed poll, so the check simply repeats.
                    string[] names = server.Storage.GetImage(server.MemberID, DateTime.MinValue).Select(f => f.Name).ToArray();
                    return names.Contains("a.txt") && names.Contains("b.txt");
                }, 120000));
            }
        }

        [Fact]
        public void AFileChangedInAWatchedFolderIsInTheList()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                server.SetMemberShip(1 << 30, DateTime.UtcNow.AddYears(1));
                string path = Path.Combine(agent.Watched, "notes.txt");
                File.WriteAllText(path, "0123456789");
                agent.Start();
                Assert.True(agent.IsUp());
                // "10" is the length of the ten-character text just written; it is polled because
                // the backup list fills only after the start scan reaches the watched folder.
                Assert.True(AgentProcess.Until(() => agent.Ask("size " + path) == "10", 60000));

                // Rewriting the same file with twenty characters must move the listed size to
                // "20", which shows the change was seen while the agent ran.
                File.WriteAllText(path, "01234567890123456789");

                Assert.True(AgentProcess.Until(() => agent.Ask("size " + path) == "20", 60000));
            }
        }

        [Fact]
        public void TheServerImageRefreshFillsTheParkingList()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                server.SetMemberShip(1 << 30, DateTime.UtcNow.AddYears(1));
                string fileID = Guid.NewGuid().ToString();
                // The chunk and the commit share the fileID and the "upload" tag, so the three
                // appended bytes become one stored file.
                server.Storage.AppendChunk(server.MemberID, fileID, "upload", new byte[] { 1, 2, 3 });
                // ClientLocation points into the watched folder, but no such file exists on disk,
                // so the name can reach the parking list only through the server image refresh.
                server.Storage.CommitUpload(server.MemberID, new ServerFile
                {
                    FileID = fileID,
                    ClientLocation = Path.Combine(agent.Watched, "elsewhere.txt"),
                    Name = "elsewhere.txt",
                    Size = 3,
                    Modified = DateTime.UtcNow
                }, "upload", "Full", 0);
                // The refresh interval drops from an hour to 3000 ms and is saved before Start so
                // the agent reads it at launch.
                var scheduler = agent.Config.GetSchedulerConfiguration();
                scheduler.ParkingRefreshInterval = 3000;
                agent.Config.SetSchedulerConfiguration(scheduler);
                agent.Config.Save();
                agent.Start();

                // The runner answers "parking " followed by names each ended with ';', so matching
                // "elsewhere.txt;" needs the whole name to end there.
                Assert.True(AgentProcess.Until(() => agent.Ask("parking").Contains("elsewhere.txt;"), 90000));
            }
        }

        [Fact]
        public void TheConnectionMonitorGoesOfflineWhenTheStandInStops()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                server.SetMemberShip(1 << 30, DateTime.UtcNow.AddYears(1));
                agent.Start();
                Assert.True(agent.IsUp());

                // The agent was already up against the running server; the status must now start
                // with the offline message within 30 s.
                server.Stop();

                Assert.True(AgentProcess.Until(() => new QuaveRen.AppController().GetStatus().StartsWith(UserMessages.AGENT_STATUS_OFFLINE), 30000));
            }
        }

        [Fact]
        public void AMissingMembershipEndsTheProgram()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                // No membership is set, so the runner's "answer" returns "ok" only once a
                // MessageBoxForm is open ("none" otherwise), and pressing its first button must
                // end the process.
                agent.Start();

                Assert.True(AgentProcess.Until(() => agent.Ask("answer") == "ok", 90000));
                Assert.True(agent.HasExited(30000));
            }
        }

        [Fact]
        public void ExitFromTheTrayAsksThenEndsTheProgramWithItsSettingsAndEndTimeSaved()
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                server.SetMemberShip(1 << 30, new DateTime(2031, 5, 1));
                agent.Start();
                Assert.True(agent.IsUp());
                // One second before now, so the later check on MonitorInfo.xml's write time still
                // passes for a timestamp slightly behind this clock.
                DateTime beforeExit = DateTime.Now.AddSeconds(-1);

                // The runner clicks the tray menu's Exit half a second after answering "ok", so
                // the reply is out before the program can end.
                Assert.Equal("ok", agent.Ask("exit"));
                Assert.True(AgentProcess.Until(() => agent.Ask("box").StartsWith(UserMessages.INFO_APP_EXIT_QUESTION), 20000));
                // Still running a second later shows the program waits on its exit question
                // instead of ending at once.
                Assert.False(agent.HasExited(1000));
                Assert.Equal("ok", agent.Ask("answer"));

                Assert.True(agent.HasExited(30000));
                Assert.Equal(0, agent.ExitCode);
                // Config.xml is read back from the profile after the process has ended, so it
                // holds what the program wrote on the way out.
                var config = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration(Path.Combine(agent.AppData, "Config.xml"));
                config.Load();
                // The stored ValidUpto date must equal the membership end given to SetMemberShip,
                // showing the membership end was saved on exit.
                Assert.Equal(new DateTime(2031, 5, 1), config.GetMemberShipConfiguration().ValidUpto.Date);
                Assert.True(File.GetLastWriteTime(Path.Combine(agent.AppData, "MonitorInfo.xml")) >= beforeExit);
            }
        }

        [Theory]
        [InlineData(30, true)]
        [InlineData(0, false)]
        public void TheNoBackupAlertShowsAfterTheStartScanOnlyWhenTheLastBackupIsOlderThanTheSetDays(int daysSinceBackup, bool shown)
        {
            using (var server = new StandIn())
            using (var agent = new AgentProcess(server))
            {
                server.SetMemberShip(1 << 30, DateTime.UtcNow.AddYears(1));
                var scheduler = agent.Config.GetSchedulerConfiguration();
                // The extra hour keeps the zero-day case just under the DaysOfNoBackup of 1 that
                // AgentProcess writes, while thirty days is well past it.
                scheduler.LastArbussed = DateTime.UtcNow.AddDays(-daysSinceBackup).AddHours(-1);
                agent.Config.SetSchedulerConfiguration(scheduler);
                agent.Config.Save();
                agent.Start();

                Assert.True(agent.IsUp());
                // Formatted with 1, the same day count AgentProcess writes as DaysOfNoBackup.
                string detail = string.Format(UserMessages.ALERT_NO_BACKUP_DETAIL, 1);
                // In the hidden case Until polls the full 15 s and returns false, which matches
                // shown.
                Assert.Equal(shown, AgentProcess.Until(() => agent.Ask("alert").Contains(detail), 15000));
            }
        }
    }
}
