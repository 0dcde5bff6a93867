/*
 * Checks the personal archival engine's rules and error paths, all in the PAEDatabase collection,
 * whose tests share one database and do not run in parallel with each other. Each test that needs
 * a job starts from Reset, builds it with SetUp over temporary folders and calls
 * ArchivalEngine.Archive directly. Results are read back through the rows Row returns, the log
 * entries of ArchivalConfigurationManager, the scheduler, or raw SQL through DBManager. The cases
 * cover a run without destination or source, when scheduled runs fall due, an incremental run with
 * nothing to do, a disc too small for a file, storing without compression, list states after files
 * change or vanish, an unknown writer type and the database's own answers.
 */
using System;
using System.IO;
using System.Linq;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Log;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Xunit;
using static Lorneno.Tests.BusinessLayer.Local.LocalTestSupport;
using static Lorneno.Tests.PersonalArchivalEngine.PAETestSupport;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    [Collection("PAEDatabase")]
    public class ArchivalEngineRulesTests
    {
        [Fact]
        public void ARunNeedsADestinationAndASourceAndLogsItsFailure()
        {
            // Straight after Reset, before SetUp, the test expects Archive to throw
            // ArchivalJobManagerException.
            ArchivalJobManager manager = Reset();
            Assert.Throws<ArchivalJobManagerException>(() => new ArchivalEngine().Archive(ArchivalType.Full, false));

            ArchivalJob job = SetUp(manager, NewFolder(), MediaType.HardDisk, NewFolder());
            // Deletes the first source location of the new job, so the run has a destination but
            // is expected to find no source.
            manager.DeleteSourceLocations(new SourceLocations { (SourceLocation)manager.GetSourceLocations(job.ArchivalJobID)[0] });
            Assert.Throws<SourceLocationNotFoundException>(() => new ArchivalEngine().Archive(ArchivalType.Full, false));
            // The log is expected to hold exactly one entry, in the Error category.
            Assert.Equal("Error", new ArchivalConfigurationManager().GetLogEntries().Single().Category);
        }

        [Fact]
        public void AScheduledRunFallsDueFromTheTimeTheScheduleWasSavedOrFromTheLastRun()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder();
            Write(source, "a.txt", "alpha");
            ArchivalJob job = SetUp(manager, source, MediaType.HardDisk, NewFolder());
            // A daily schedule whose time of day lies 30 minutes in the past, saved now.
            ScheduleDaily(manager, job, DateTime.Now.AddMinutes(-30));
            Scheduler scheduler = Scheduler.CreateScheduler();
            // Saved just now: the daily time comes round tomorrow.
            Assert.True(scheduler.GetNextFullArchivalTime(job.ArchivalJobID) > DateTime.Now);

            // Saved two days ago and never run: the daily time has come round since.
            DBManager db = DBManager.CreateInstance(DBManager.GetPAEConnectionString());
            // Moves the saved time, which MISC1 holds as a round-trip "o" string, two days back,
            // so the daily time has come round since.
            db.Execute("UPDATE FULLRECURRENCEPATTERN SET MISC1 = @p0", DateTime.UtcNow.AddDays(-2).ToString("o"));
            Assert.True(scheduler.GetNextFullArchivalTime(job.ArchivalJobID) <= DateTime.Now);

            // After a run both next times lie ahead again, as the run itself becomes the
            // reference.
            new ArchivalEngine().Archive(ArchivalType.Full, false);
            Assert.True(scheduler.GetNextFullArchivalTime(job.ArchivalJobID) > DateTime.Now);
            Assert.True(scheduler.GetNextIncrementalArchivalTime(job.ArchivalJobID) > DateTime.Now);
            // The full run is two hours old: the hourly incremental one is due.
            db.Execute("UPDATE ARCHIVALJOBHISTORY SET ARCHIVALSETWRITETIME = @p0", DateTime.UtcNow.AddHours(-2));
            Assert.True(scheduler.GetNextIncrementalArchivalTime(job.ArchivalJobID) <= DateTime.Now);
        }

        [Fact]
        public void AnIncrementalRunWithNothingChangedWritesNoArchive()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder(), destination = NewFolder();
            Write(source, "a.txt", "alpha");
            SetUp(manager, source, MediaType.HardDisk, destination);
            var engine = new ArchivalEngine();
            engine.Archive(ArchivalType.Full, false);

            // With no file changed since the full run, Archive returns null instead of a history
            // row and writes nothing, so the destination keeps only the full run's archive.
            Assert.Null(engine.Archive(ArchivalType.Incremental, false));
            Assert.Single(Directory.GetFiles(destination));
            Assert.Equal("No file needed archiving.", new ArchivalConfigurationManager().GetLogEntries()[0].Description);
        }

        [Fact]
        public void AFileThatDoesNotFitOnTheDiscStaysUnArchived()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder();
            // 1536 * 1024 = 1572864 random bytes, which compression cannot shrink below the
            // 1048576-byte limit checked below.
            var noise = new byte[1536 * 1024];
            new Random(1).NextBytes(noise);
            File.WriteAllBytes(Path.Combine(source, "big.bin"), noise);
            string small = Write(source, "small.txt", "small");
            SetUp(manager, source, MediaType.CD, "CD-RW writer");

            ArchivalJobHistory run = new ArchivalEngine().Archive(ArchivalType.Full, true);
            // The archive must stay within 1024 * 1024 bytes: the small file goes in and the big
            // one stays UnArchived.
            Assert.True(new FileInfo(run.ArchivalLocation).Length <= 1024 * 1024);
            Assert.Equal(ArchivalFileState.Archived, Row(small).FileState);
            Assert.Equal(ArchivalFileState.UnArchived, Row(Path.Combine(source, "big.bin")).FileState);
        }

        [Fact]
        public void AJobWithoutCompressionStoresItsFiles()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder();
            string text = Write(source, "a.txt", new string('a', 10000));
            ArchivalJob job = SetUp(manager, source, MediaType.HardDisk, NewFolder());
            var engine = new ArchivalEngine();
            engine.Archive(ArchivalType.Full, false);
            // 10000 repeated letters compress under 1000 bytes while compression is on.
            Assert.True(Row(text).CompressedSize < 1000);

            job.IsCompressionRequired = false;
            manager.UpdateArchivalJob(job);
            engine.Archive(ArchivalType.Full, false);
            // Stored, the size falls between 10000 and 10100, leaving room for a little overhead,
            // and the row names StoringProvider as its compression version.
            Assert.InRange(Row(text).CompressedSize, 10000, 10100);
            Assert.Equal(ArchivalEngine.StoringProvider, Row(text).CompressionVersion);
        }

        [Fact]
        public void TheListFollowsTheDiskAndKeepsDeletedFilesInTheParkingLot()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder();
            string a = Write(source, "a.txt", "alpha"), b = Write(source, "b.txt", "bravo!");
            SetUp(manager, source, MediaType.HardDisk, NewFolder());
            new ArchivalEngine().Archive(ArchivalType.Full, false);
            ArchivalListManager list = ArchivalListManager.CreateArchivalListManager();
            long[] reported = null;
            OnDataChangeHandler handler = (s, total, archived, unarchived, modified, count) => reported = new[] { total, archived, unarchived, count };
            ArchivalListManager.OnDataChange += handler;
            try
            {
                // Grows a to 13 characters and moves its write time a minute ahead, so it reads as
                // changed since the full run.
                File.WriteAllText(a, "alpha, longer");
                File.SetLastWriteTime(a, DateTime.Now.AddMinutes(1));
                // Mono gives a file's last status change as its creation time: the row takes the one
                // the file has now, as Windows keeps a written file's creation time.
                ArchivalFile written = Row(a);
                written.Created = File.GetCreationTime(a);
                list.UpdateArchivalFiles(new ArchivalFiles { written });
                File.Delete(b);
                // After b is deleted on disk, the test expects this call to mark its row IsDirty.
                list.ChangeProtectionStatus();
            }
            finally
            {
                ArchivalListManager.OnDataChange -= handler;
            }
            Assert.Equal(ArchivalFileState.UnArchived, Row(a).FileState);
            Assert.Equal(ArchivalFileState.IsDirty, Row(b).FileState);
            // The last report: total 13 (a's new length), archived 0, unarchived 13, and a count
            // of 1.
            Assert.Equal(new long[] { 13, 0, 13, 1 }, reported);
            Assert.Equal(1, list.GetArchivableFilesCount(ArchivalFileState.Valid));

            ArchivalFile deleted = Row(b);
            // The first delete removes one row; the same call again finds nothing and returns 0.
            Assert.Equal(1, list.DeleteArchivalFile(deleted, true));
            Assert.Equal(0, list.DeleteArchivalFile(deleted, true));
            new PAEParkingLotManager().UpdateParkingFile(deleted);
            // With its last argument true the search reaches the parking lot and finds b as
            // Deleted; with false it finds nothing.
            ArchivalFiles found = list.Search("", true, "b.txt", PAEComparisonType.NONE, PAEDateType.NONE, DateTime.MinValue, DateTime.MinValue, PAEComparisonType.NONE, 0, 0, null, true);
            Assert.Equal(ArchivalFileState.Deleted, found.Cast<ArchivalFile>().Single().FileState);
            Assert.Empty(list.Search("", true, "b.txt", PAEComparisonType.NONE, PAEDateType.NONE, DateTime.MinValue, DateTime.MinValue, PAEComparisonType.NONE, 0, 0, null, false).Cast<ArchivalFile>());
        }

        [Fact]
        public void NoWriterOfAnotherMediaTypeIsFound()
        {
            // No writer exists for the USB type, and GetWritableMedia is expected to throw rather
            // than return an empty result.
            Assert.Throws<MediaManagerException>(() => new MediaManager().GetWritableMedia(new ArchivalMedia { ArchivalMediaType = MediaType.USB }));
        }

        [Fact]
        public void TheDatabaseAnswersForItsTablesAndRefusesOthers()
        {
            string connection = DBManager.GetPAEConnectionString();
            DBManager.CheckConnection(connection);
            DBManager db = DBManager.CreateInstance(connection);
            // "where 1=2" matches no row, so a known table answers with zero rows while an unknown
            // one throws.
            Assert.Equal(0, db.RunQuery("Select * from ARCHIVALJOB where 1=2").Rows.Count);
            Assert.ThrowsAny<Exception>(() => db.RunQuery("Select * from NOSUCHTABLE where 1=2"));
            // A database file in a folder that does not exist makes CheckConnection throw.
            Assert.ThrowsAny<Exception>(() => DBManager.CheckConnection("Data Source=" + Path.Combine(NewFolder(), "missing", "x.GDB")));
        }
    }
}
