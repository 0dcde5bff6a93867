/*
 * Runs each online job of the client against a StandIn server that each test creates and disposes.
 * The jobs covered are sign-in, membership, devices, backup, restore, delta upload, server
 * deletion, and rename and keyword sync. SignIn, SetMemberShip, BackUp, NewListFile, NewFolder,
 * Content and Await come from StandIn through the static using. Asynchronous jobs report
 * completion through static events, so the helpers at the end subscribe a handler that sets a
 * ManualResetEvent, start the job, Await the signal and unsubscribe in finally. Membership of the
 * LornenoList collection makes xUnit run these tests one at a time, keeping the shared static
 * events and list from overlapping.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Server.Stub;
using Xunit;
using static Lorneno.Tests.Online.StandIn;

namespace Lorneno.Tests.Online
{
    /// <summary>
    /// Each job of the online managers, run against the LornenoServer stand-in.
    /// </summary>
    [Collection("LornenoList")]
    public class OnlineJobTests
    {
        [Fact]
        public void SignInTakesTheRightPasswordAndRefusesAWrongOne()
        {
            using (var server = new StandIn())
            {
                Member member = server.SignIn();
                Assert.Equal(server.MemberID, member.MemberID);
                Assert.NotNull(member.MemberShipID);

                // Nullable, so a login that never raises OnLogin leaves null and fails the
                // assertion instead of matching a default value.
                LoginStatus? status = null;
                ServiceManager.LoginStatusHandler failed = s => status = s;
                ServiceManager.OnLogin += failed;
                try
                {
                    new ServiceManager().Login(new Member { LoginID = server.Login, Password = Storage.HashPassword("wrong") });
                }
                finally
                {
                    // Removed in finally so a throwing Login cannot leave the handler attached to
                    // the static event for later tests.
                    ServiceManager.OnLogin -= failed;
                }
                Assert.Equal(LoginStatus.WrongCredentials, status);
            }
        }

        [Fact]
        public void MembershipIsNoneUntilOneIsWrittenAndNoneOnceItExpired()
        {
            using (var server = new StandIn())
            {
                Member member = server.SignIn();
                // No membership has been written yet, so none is returned.
                Assert.Null(new ServiceManager().GetMemberShipSync(member));

                DateTime expires = DateTime.UtcNow.AddDays(30);
                server.SetMemberShip(1000000, expires);
                MemberShip memberShip = new ServiceManager().GetMemberShipSync(member);
                Assert.Equal(1000000, memberShip.SpaceAllocated);
                Assert.Equal(1000000, memberShip.Balance);
                // The stored date is compared after conversion to UTC and must match exactly, so
                // the expiry has to survive the round trip at full precision.
                Assert.Equal(expires, memberShip.ExpirationDate.ToUniversalTime());

                // An expiry one day in the past must be treated the same as having no membership.
                server.SetMemberShip(1000000, DateTime.UtcNow.AddDays(-1));
                Assert.Null(new ServiceManager().GetMemberShipSync(member));
            }
        }

        [Fact]
        public void TheMembershipAskedAfterABackupKeepsTheSpaceUsedInTheSettings()
        {
            using (var server = new StandIn())
            {
                Member member = server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                // Backing up a 40,000-byte file gives the server some space in use, so
                // SpaceOccupied can be checked below.
                BackUp(NewListFile(NewFolder(), "used.txt", Content(40000, 3)));

                var answered = new ManualResetEvent(false);
                ServiceManager.MemberShipStatusHandler told = s => answered.Set();
                ServiceManager.OnGetMemberShipStatus += told;
                try
                {
                    // GetMemberShip answers through OnGetMemberShipStatus; the configuration is
                    // read only after that signal. SpaceLeft is expected to equal 10,000,000 minus
                    // the occupied space.
                    new ServiceManager().GetMemberShip(member);
                    Await(answered);
                }
                finally
                {
                    ServiceManager.OnGetMemberShipStatus -= told;
                }
                ConfigMemberShip kept = ConfigurationManager.CreateConfiguration().GetMemberShipConfiguration();
                Assert.Equal(10000000, kept.SpaceProvided);
                Assert.True(kept.SpaceOccupied > 0);
                Assert.Equal(kept.SpaceProvided - kept.SpaceOccupied, kept.SpaceLeft);
            }
        }

        [Fact]
        public void ADeviceIsRegisteredAndListed()
        {
            using (var server = new StandIn())
            {
                Member member = server.SignIn();
                var manager = new ServiceManager();
                manager.AddDevice(member, new Device { DeviceID = "d1", Name = "Desk", Description = "office", SystemName = "HOST" });
                // Single also asserts that exactly one device is registered.
                Device device = manager.GetDevices(member.MemberID).Single();
                Assert.Equal("d1", device.DeviceID);
                Assert.Equal("Desk", device.Name);
                Assert.Equal("office", device.Description);
            }
        }

        [Fact]
        public void ABackedUpFileIsListedByTheServerImageOnceItIsGoneFromThisMachine()
        {
            using (var server = new StandIn())
            {
                server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                LornenoFile file = NewListFile(NewFolder(), "report.doc", Content(200000, 1));

                ArbussingManager run = BackUp(file);
                Assert.Equal(1, run.GetArbussedFiles());
                Assert.Empty(run.GetErrors());
                Assert.Equal(LornenoFileState.ARBUSSED, LornenoListManager.CreateLornenoListManager().GetLornenoFile(file.LornenoFileID).FileState);
                Assert.Equal(file.ClientLocation, server.Storage.GetFile(server.MemberID, file.LornenoFileID).ClientLocation);

                // Once the local copy is deleted, the server image is expected to list the file
                // among its new files, with its original location and its 200,000-byte size.
                File.Delete(file.ClientLocation);
                LornenoFilesEx parking = ReadImage().GetNewFiles();
                Assert.Equal(file.ClientLocation, parking[file.LornenoFileID].ClientLocation);
                Assert.Equal(200000, parking[file.LornenoFileID].Size);
            }
        }

        [Fact]
        public void ARestoreGivesBackTheBytesBackedUp()
        {
            using (var server = new StandIn())
            {
                server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                byte[] content = Content(150000, 2);
                LornenoFile file = NewListFile(NewFolder(), "notes.txt", content);
                BackUp(file);
                File.Delete(file.ClientLocation);

                RetrievalManager retrieval = Restore(file);
                Assert.Equal(1, retrieval.GetRetrievedFiles());
                Assert.Equal(content, File.ReadAllBytes(file.ClientLocation));
                Assert.Equal(LornenoFileState.ARBUSSED, LornenoListManager.CreateLornenoListManager().GetLornenoFile(file.LornenoFileID).FileState);

                // Restored over a read-only copy that changed since.
                File.WriteAllText(file.ClientLocation, "changed");
                // Here the local copy has changed since the backup and is read-only; the restore
                // must still overwrite it with the backed-up bytes.
                File.SetAttributes(file.ClientLocation, FileAttributes.ReadOnly);
                Restore(file);
                Assert.Equal(content, File.ReadAllBytes(file.ClientLocation));
            }
        }

        [Fact]
        public void AChangedFileGoesUpAsADeltaAndIsRestoredChanged()
        {
            using (var server = new StandIn())
            {
                server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                byte[] content = Content(300000, 3);
                LornenoFile file = NewListFile(NewFolder(), "book.doc", content);
                BackUp(file);

                // Flipping one byte and appending 100 bytes gives a 300,100-byte file that differs
                // from the backup at offset 1000 and in its tail.
                content[1000] ^= 0xFF;
                File.WriteAllBytes(file.ClientLocation, content.Concat(Content(100, 4)).ToArray());
                var list = LornenoListManager.CreateLornenoListManager();
                // A clone is invalidated and written back through UpdateLornenoFile, which must
                // leave it MODIFIED so the next backup sends a delta against the first version.
                LornenoFile changed = (LornenoFile)list.GetLornenoFile(file.LornenoFileID).Clone();
                changed.Invalidate();
                list.UpdateLornenoFile(changed);
                Assert.Equal(LornenoFileState.MODIFIED, changed.FileState);
                BackUp(changed);

                ServerFile stored = server.Storage.GetFile(server.MemberID, file.LornenoFileID);
                // The server keeps a full first version followed by a delta; the delta must stay
                // under 10,000 bytes for a 300,100-byte file.
                Assert.Equal(new[] { "Full", "Delta" }, stored.Versions.Select(v => v.Kind));
                Assert.True(stored.Versions[1].StoredSize < 10000);

                // The changed content is read before deletion, so the restore must rebuild it from
                // the full version plus the delta.
                byte[] expected = File.ReadAllBytes(file.ClientLocation);
                File.Delete(file.ClientLocation);
                Restore(changed);
                Assert.Equal(expected, File.ReadAllBytes(file.ClientLocation));
            }
        }

        [Fact]
        public void ChosenFilesAndFilesOfAChosenTypeAreDeletedOnTheServer()
        {
            using (var server = new StandIn())
            {
                Member member = server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                string folder = NewFolder();
                LornenoFile doc = NewListFile(folder, "a.doc", Content(1000, 5));
                LornenoFile other = NewListFile(folder, "b.doc", Content(1000, 6));
                LornenoFile text = NewListFile(folder, "c.txt", Content(1000, 7));
                BackUp(doc, other, text);

                Delete(manager => manager.DeleteServerFiles(member, new[] { doc }));
                Assert.Null(server.Storage.GetFile(server.MemberID, doc.LornenoFileID));
                Assert.NotNull(server.Storage.GetFile(server.MemberID, other.LornenoFileID));

                // The extension is given without a leading dot; the .doc file b must survive this
                // deletion.
                Delete(manager => manager.DeleteServerFilesByExtension(member, new[] { "txt" }));
                Assert.Null(server.Storage.GetFile(server.MemberID, text.LornenoFileID));
                Assert.NotNull(server.Storage.GetFile(server.MemberID, other.LornenoFileID));

                // A restore of a deleted file names it as gone from the server.
                File.Delete(doc.ClientLocation);
                // Restore asserts no errors, so a file deleted on the server is reported through
                // GetServerDeletedFiles rather than as an error, and nothing is written locally.
                RetrievalManager retrieval = Restore(doc);
                Assert.Equal(doc.LornenoFileID, retrieval.GetServerDeletedFiles().Cast<LornenoFile>().Single().LornenoFileID);
                Assert.False(File.Exists(doc.ClientLocation));
            }
        }

        [Fact]
        public void ARenameAndNewKeywordsAreSentToTheServer()
        {
            using (var server = new StandIn())
            {
                server.SignIn();
                server.SetMemberShip(10000000, DateTime.UtcNow.AddDays(30));
                string folder = NewFolder();
                LornenoFile file = NewListFile(folder, "draft.doc", Content(1000, 8));
                BackUp(file);

                string renamed = Path.Combine(folder, "final.doc");
                File.Move(file.ClientLocation, renamed);
                // The list entry's location is updated by hand after the move; Synchronize then
                // carries the new path, name and keywords to the server.
                file.ClientLocation = renamed;
                file.Keywords = "contract";
                Synchronizer.CreateSynchronizer().Synchronize(file);

                ServerFile stored = server.Storage.GetFile(server.MemberID, file.LornenoFileID);
                Assert.Equal(renamed, stored.ClientLocation);
                Assert.Equal("final.doc", stored.Name);
                Assert.Equal("contract", stored.Keywords);
                // A rename and keyword change must not upload another version.
                Assert.Single(stored.Versions);
            }
        }

        /// <summary>
        /// Subscribes to both server-image events, because either one can report the load. The
        /// returned manager holds the loaded image, which GetNewFiles then reads.
        /// </summary>
        internal static ParkingLotManager ReadImage()
        {
            var manager = new ParkingLotManager();
            var done = new ManualResetEvent(false);
            OnServerImageDSHandler read = s => done.Set();
            ParkingLotManager.OnServerImageDS += read;
            ParkingLotManager.OnServerImageDSByTimeStamp += read;
            try
            {
                manager.GetServerImageDS();
                Await(done);
            }
            finally
            {
                ParkingLotManager.OnServerImageDS -= read;
                ParkingLotManager.OnServerImageDSByTimeStamp -= read;
            }
            return manager;
        }

        /// <summary>
        /// Retrieves a clone of the file so the job cannot alter the caller's object. It asserts
        /// that no errors occurred, so any retrieval error fails the calling test.
        /// </summary>
        internal static RetrievalManager Restore(LornenoFile file)
        {
            var manager = new RetrievalManager();
            var done = new ManualResetEvent(false);
            StaticEventHandler complete = () => done.Set();
            RetrievalManager.OnCompleteRetrieval += complete;
            try
            {
                var files = new LornenoFilesEx();
                files.Add((LornenoFile)file.Clone());
                manager.RetrieveNow(files, true);
                Await(done);
            }
            finally
            {
                RetrievalManager.OnCompleteRetrieval -= complete;
            }
            Assert.Empty(manager.GetErrors());
            return manager;
        }

        /// <summary>
        /// Takes the deletion call as a delegate so deleting by file and deleting by extension
        /// share one wait on OnServerFilesDeleted.
        /// </summary>
        static void Delete(Action<ServiceManager> delete)
        {
            var manager = new ServiceManager();
            var done = new ManualResetEvent(false);
            EventHandler deleted = (s, e) => done.Set();
            ServiceManager.OnServerFilesDeleted += deleted;
            try
            {
                delete(manager);
                Await(done);
            }
            finally
            {
                ServiceManager.OnServerFilesDeleted -= deleted;
            }
        }
    }
}
