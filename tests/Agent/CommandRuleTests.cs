/*
 * Tests CommandManager and Command without running the agent, each command under a name of its
 * own. The first test registers commands under three states. While the one under Arbussing runs,
 * the Scanning command is disabled and ignores Start, but the Disconnected one stays enabled;
 * after Finish the scan runs. The second test shows that an ExtendedTimer in CommandInstances
 * starts its command only once the command is enabled, and that StartedBy records the timer.
 */
using System.Threading;
using Lorneno.Client;
using Lorneno.Client.WinUI;
using Xunit;

namespace Lorneno.Tests.Agent
{
    /// <summary>
    /// The rules the agent's jobs rest on: the state matrix (ApplicationState.DataSheet) keeps the
    /// commands of excluded states from starting while a command runs, and a timer among a command's
    /// instances starts it.
    /// </summary>
    public class CommandRuleTests
    {
        [Fact]
        public void ARunningCommandDisablesTheCommandsItsStateExcludesUntilItFinishes()
        {
            CommandManager manager = CommandManager.CreateCommandManager();
            int scans = 0;
            var backup = new Command("RulesTest.Backup", c => { }, null, c => { });
            var scan = new Command("RulesTest.Scan", c => scans++, null, null);
            var offline = new Command("RulesTest.Offline", c => { }, null, null);
            manager.AddCommand(backup, ApplicationState.Arbussing);
            manager.AddCommand(scan, ApplicationState.Scanning);
            manager.AddCommand(offline, ApplicationState.Disconnected);

            backup.Start();

            Assert.True(backup.IsRunning);
            Assert.False(scan.Enabled);
            Assert.True(offline.Enabled);
            // Start on a disabled command does not run its action, so scans stays 0.
            scan.Start();
            Assert.Equal(0, scans);

            backup.Finish();

            Assert.False(backup.IsRunning);
            Assert.True(scan.Enabled);
            scan.Start();
            Assert.Equal(1, scans);
        }

        [Fact]
        public void ATimerAmongTheInstancesStartsTheCommandWhileItIsEnabled()
        {
            CommandManager manager = CommandManager.CreateCommandManager();
            var started = new ManualResetEvent(false);
            var timed = new Command("RulesTest.Timed", c => started.Set(), null, null);
            manager.AddCommand(timed, ApplicationState.Snoozing);
            // Disabled before the timer starts, so a full second of 100 ms ticks must not start
            // it.
            timed.Enabled = false;
            using (var timer = new ExtendedTimer(0))
            {
                timer.Interval = 100;
                timed.CommandInstances.Add(timer);
                timer.Enable = true;
                Assert.False(started.WaitOne(1000));

                timed.Enabled = true;

                Assert.True(started.WaitOne(5000));
                Assert.Same(timer, timed.StartedBy);
                // The timer is removed before Finish so it cannot start the command again before
                // it is disposed.
                timed.CommandInstances.Remove(timer);
                timed.Finish();
            }
        }
    }
}
