using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Server.Stub;
using Xunit;
using static Lorneno.Tests.Online.OnlineJobTests;
using static Lorneno.Tests.Online.StandIn;

namespace Lorneno.Tests.Online
{
    /// <summary>
    /// The rules and error paths the online jobs rest on.
    /// </summary>
    [Collection("LornenoList")]
    public class OnlineRuleTests
    {
        /// <summary>
        /// Changing the stored password after sign-in makes the next call's header invalid, and the
        /// test expects the refusal to be both reported through the static event and thrown.
        /// </summary>
        [Fact]
        public void ARefusedSoapHeaderIsReportedAndThrown()
        {
            using (var server = new StandIn())
            {
                Member member = server.SignIn();
                // The password changed on the server after this machine signed in.
                string accountFile = Path.Combine(server.Storage.MemberFolder(server.MemberID), "account.xml");
                // Swaps the stored hash in the account record for that of another password, so the
                // hash the client signed in with no longer matches.
                Account account = Storage.Read<Account>(accountFile);
                account.Password = Storage.HashPassword("changed");
                Storage.Write(accountFile, account);

                var faults = new List<Exception>();
                // Collects every report rather than setting a flag, so Assert.Single can tell one
                // report from none or several.
                ErrorHandler reported = ex => faults.Add(ex);
                WebCallManager.OnFaultySoapHeaderError += reported;
                try
                {
                    Assert.Throws<InvalidSoapHeaderException>(() => new ServiceManager().GetDevices(member.MemberID));
                }
                finally
                {
                    // Removed even when the assertion fails, or the static event would keep
                    // collecting reports in later tests.
                    WebCallManager.OnFaultySoapHeaderError -= reported;
                }
                Assert.Single(faults);
            }
        }

        /// <summary>
        /// Follows one stopped server through the pinger's disconnection event, the status passed
        /// to OnLogin and the exception a service call throws.
        /// </summary>
        [Fact]
        public void AServerThatIsNotRunningIsReportedByTheSignInTheCallsAndThePinger()
        {
            using (var server = new StandIn())
            {
                // Manual-reset events stay set once set, so a signal the pinger raises before the
                // wait starts is not lost.
                var connected = new ManualResetEvent(false);
                var disconnected = new ManualResetEvent(false);
                StaticEventHandler up = () => connected.Set(), down = () => disconnected.Set();
                ConnectionManager.OnConnection += up;
                ConnectionManager.OnDisconnection += down;
                try
                {
                    ConnectionManager.CreateInternetConnectionManager(200, "http://127.0.0.1:" + server.Port + "/LornenoServer/").Enable();
                    Await(connected);
                    // WaitOne(0) checks without waiting: while the server is up, no disconnection
                    // may have been signalled.
                    Assert.False(disconnected.WaitOne(0));

                    server.Stop();
                    Await(disconnected);

                    // Nullable, so that if OnLogin is never raised the comparison with
                    // ServerNotRunning fails instead of matching a default value.
                    LoginStatus? status = null;
                    ServiceManager.LoginStatusHandler failed = s => status = s;
                    ServiceManager.OnLogin += failed;
                    try
                    {
                        new ServiceManager().Login(new Member { LoginID = server.Login, Password = Storage.HashPassword(Password) });
                    }
                    finally
                    {
                        ServiceManager.OnLogin -= failed;
                    }
                    Assert.Equal(LoginStatus.ServerNotRunning, status);
                    Assert.Throws<WebAccessException>(() => new ServiceManager().GetMemberShipSync(new Member { MemberID = server.MemberID }));
                }
                finally
                {
                    // Runs whether the asserts pass or not, so later tests inherit neither these
                    // handlers nor a pinger aimed at the stopped port.
                    ConnectionManager.OnConnection -= up;
                    ConnectionManager.OnDisconnection -= down;
                    // A new manager, not enabled, stops this test's pinger.
                    ConnectionManager.CreateNetworkConnectionManager(60000, "http://127.0.0.1:1/");
                }
            }
        }

        /// <summary>
        /// The same file goes through two runs: first the offer is declined and the run stops
        /// without storing it, then the handler buys space and the second run stores it.
        /// </summary>
        [Fact]
        public void AFullSpaceOffersMoreAndStopsTheRunUnlessSpaceWasBought()
        {
            using (var server = new StandIn())
            {
                server.SignIn();
                server.SetMemberShip(1000, DateTime.UtcNow.AddDays(30));
                LornenoFile file = NewListFile(NewFolder(), "big.doc", Content(100000, 9));

                int offers = 0;
                bool buy = false;
                // Counts each offer; when buy is true it first raises the allocation to 10000000
                // on the server and then answers true, so the run can go on.
                UpSellAlertHandler upsell = (s, e) =>
                {
                    offers++;
                    if (buy)
                        server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                    return buy;
                };
                var exceeded = new ManualResetEvent(false);
                StaticEventHandler full = () => exceeded.Set();
                ArbussingManager.OnShowUpSellAlert += upsell;
                ArbussingManager.OnSpaceExcceded += full;
                try
                {
                    var run = new ArbussingManager();
                    var files = new LornenoFilesEx();
                    files.Add(file);
                    // Passes a null callback, unlike BackUp, whose callback always answers true;
                    // the run goes on in the background and the test waits for OnSpaceExcceded
                    // instead of completion.
                    run.LornenoNow(files, null);
                    Await(exceeded);
                    Assert.Equal(1, offers);
                    Assert.Equal(0, run.GetArbussedFiles());
                    Assert.Single(run.GetErrors().Cast<Error>());
                    Assert.Null(server.Storage.GetFile(server.MemberID, file.LornenoFileID));

                    buy = true;
                    // The second run is offered space again, so offers reaches 2, and after the
                    // purchase it stores the one file.
                    Assert.Equal(1, BackUp(file).GetArbussedFiles());
                    Assert.Equal(2, offers);
                    Assert.NotNull(server.Storage.GetFile(server.MemberID, file.LornenoFileID));
                }
                finally
                {
                    ArbussingManager.OnShowUpSellAlert -= upsell;
                    ArbussingManager.OnSpaceExcceded -= full;
                }
            }
        }

        /// <summary>
        /// The server gets a version this client never sent; the test expects the client to list
        /// the file as modified and to send its next change as a Full version.
        /// </summary>
        [Fact]
        public void AVersionFromAnotherMachineMakesTheFileModifiedAndTheNextChangeGoesUpWhole()
        {
            using (var server = new StandIn())
            {
                server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                LornenoFile file = NewListFile(NewFolder(), "shared.doc", Content(50000, 10));
                BackUp(file);
                Assert.Empty(ReadImage().GetModifiedFiles());

                // Another machine of the member sends a version of its own.
                Thread.Sleep(1100);
                ServerFile stored = server.Storage.GetFile(server.MemberID, file.LornenoFileID);
                // Stores a three-byte chunk under the name other and commits it as a Full version
                // of the stored file, as another machine's upload would.
                server.Storage.AppendChunk(server.MemberID, file.LornenoFileID, "other", new byte[] { 1, 2, 3 });
                server.Storage.CommitUpload(server.MemberID, stored, "other", "Full", 0);
                Assert.NotNull(ReadImage().GetModifiedFiles()[file.LornenoFileID]);

                File.AppendAllText(file.ClientLocation, "more");
                var list = LornenoListManager.CreateLornenoListManager();
                LornenoFile changed = (LornenoFile)list.GetLornenoFile(file.LornenoFileID).Clone();
                changed.Invalidate();
                list.UpdateLornenoFile(changed);
                BackUp(changed);
                // Three versions, each Full: the first backup, the other machine's version and
                // this change.
                Assert.Equal(new[] { "Full", "Full", "Full" }, server.Storage.GetFile(server.MemberID, file.LornenoFileID).Versions.Select(v => v.Kind));
            }
        }

        /// <summary>
        /// Needs no running server: the address points at port 1 of the loopback, and only local
        /// files and the resolver are checked.
        /// </summary>
        [Fact]
        public void TheResolverSortsFilesToRestoreByWhereTheyGo()
        {
            string folder = NewFolder();
            Configure("http://127.0.0.1:1/LornenoServer/arbusworld.asmx");
            string taken = Path.Combine(folder, "taken.doc"), readOnly = Path.Combine(folder, "locked.doc");
            File.WriteAllText(taken, "x");
            File.WriteAllText(readOnly, "x");
            File.SetAttributes(readOnly, FileAttributes.ReadOnly);
            string missingFolder = Path.Combine(folder, "gone");
            // A path that does not exist yet, one that does, and one under a missing folder; the
            // third also carries a Reserved0 value of the missing folder's path length and True,
            // joined by a semicolon.
            var files = new[]
            {
                new LornenoFile { LornenoFileID = "1", ClientLocation = Path.Combine(folder, "free.doc") },
                new LornenoFile { LornenoFileID = "2", ClientLocation = taken },
                new LornenoFile { LornenoFileID = "3", ClientLocation = Path.Combine(missingFolder, "sub", "x.pdf"), Reserved0 = missingFolder.Length + ";True" },
            };
            var resolver = new ParkingResolver();
            resolver.ResolveParkingList(files);
            Assert.Equal("1", resolver.GetWritableFiles().Cast<LornenoFile>().Single().LornenoFileID);
            Assert.Equal("2", resolver.GetOverwitableFiles().Cast<LornenoFile>().Single().LornenoFileID);
            Assert.Equal("3", resolver.GetNonWritableFiles().Cast<LornenoFile>().Single().LornenoFileID);
            Assert.Equal(true, resolver.GetInValidLocations()[missingFolder]);
            Assert.Equal(false, resolver.GetWatchLocationsToCreate()[folder]);
            // Configure wrote only the doc and txt filters, so pdf is expected as the one
            // non-allowed filter.
            Assert.Equal(new[] { "pdf" }, resolver.GetNonAllowedFilters().Cast<string>());
            Assert.Throws<InvalidLornenoFileException>(() => new ParkingResolver().ResolveParkingList(new[] { new LornenoFile { LornenoFileID = "5" } }));

            var confirmed = new LornenoFilesEx();
            confirmed.Add(files[1]);
            confirmed.Add(new LornenoFile { LornenoFileID = "4", ClientLocation = readOnly });
            // Given an already confirmed list, the constructor is expected to sort it without
            // ResolveParkingList: the existing file stays overwritable and the read-only one is
            // listed by its attribute.
            var recheck = new ParkingResolver(confirmed);
            Assert.Equal("2", recheck.GetOverwitableFiles().Cast<LornenoFile>().Single().LornenoFileID);
            Assert.Equal("4", recheck.GetReadOnlyAttributeFiles().Cast<LornenoFile>().Single().LornenoFileID);
            File.SetAttributes(readOnly, FileAttributes.Normal);
        }
    }
}
