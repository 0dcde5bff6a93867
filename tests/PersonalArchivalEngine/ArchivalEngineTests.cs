using System;
using System.IO;
using System.Linq;
using Lorneno.Client.Base;
using Lorneno.Client.Log;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Xunit;
using static Lorneno.Tests.BusinessLayer.Local.LocalTestSupport;
using static Lorneno.Tests.PersonalArchivalEngine.PAETestSupport;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    [Collection("PAEDatabase")]
    public class ArchivalEngineTests
    {
        [Fact]
        public void AJobSavedWithItsLocationsFiltersAndScheduleReadsBack()
        {
            ArchivalJobManager manager = Reset();
            ArchivalJob job = manager.GetArchivalJob();
            string id = job.ArchivalJobID;
            // Documents is added before Desktop; only Documents includes subfolders and carries a
            // tag.
            manager.AddSourceLocations(new SourceLocations {
                new SourceLocation("/home/me/Documents") { SourceLocationID = "s1", ArchivalJobID = id, IncludeSubDirectories = true, Tag = "Personal;17" },
                new SourceLocation("/home/me/Desktop") { SourceLocationID = "s2", ArchivalJobID = id } });
            manager.AddExclusionLocations(new ExclusionLocations { new ExclusionLocation("/home/me/Documents/tmp") { ArchivalJobID = id } });
            manager.AddFilters(new Filters { new Filter(".doc") { ArchivalJobID = id }, new Filter(".txt") { ArchivalJobID = id } });
            // Weekly on days 1 and 3 at 22:15, plus incremental runs two days after each full one,
            // both under the ID p1 that the job then refers to.
            manager.AddRecurrencePattern(new FullRecurrencePattern { FullRecurrencePatternID = "p1", RecurrencePatternType = RecurrencPatternType.Weekly,
                DaysOfWeek = "1,3", Hours = 22, Minutes = 15, CurrentTimeZone = TimeZone.CurrentTimeZone });
            manager.AddIncrementalRecurrencePattern(new IncrementalRecurrencePattern { IncrementalRecurrencePatternID = "p1",
                IncrementalRecurrencePatternType = IncrementalRecurrencePatternType.Daily, DaysAfterFull = 2 });
            manager.AddArchivalMedia(new ArchivalMedia { ArchivalMediaID = "m1", ArchivalMediaType = MediaType.NetworkShare, MediaPath = @"\\server\archive" });
            job.RecurrencePatternID = "p1";
            job.ArchivalMediaID = "m1";
            job.IsEncryptionRequired = true;
            manager.UpdateArchivalJob(job);

            // ResetCache and a new manager make the checks below read what was saved rather than
            // the objects built above.
            ArchivalJobManager.ResetCache();
            var reread = new ArchivalJobManager();
            ArchivalJob saved = reread.GetArchivalJob();
            // Compression was never set here, yet it reads back true.
            Assert.True(saved.IsEncryptionRequired && saved.IsCompressionRequired);
            var sources = (SourceLocation[])reread.GetSourceLocations(id);
            // Sources come back Desktop first, the reverse of insertion, so sources[1] is
            // Documents with its subfolders flag and tag.
            Assert.Equal(new[] { "/home/me/Desktop", "/home/me/Documents" }, sources.Select(s => s.Path));
            Assert.Equal(new[] { false, true }, sources.Select(s => s.IncludeSubDirectories));
            Assert.Equal("Personal;17", sources[1].Tag);
            Assert.Equal("/home/me/Documents/tmp", ((ExclusionLocation[])reread.GetExclusionLocations(id)).Single().Path);
            Assert.Equal(new[] { ".doc", ".txt" }, reread.GetFilters(id).Select(f => f.FilterName));
            FullRecurrencePattern full = reread.GetRecurrencePattern(saved.RecurrencePatternID);
            Assert.Equal(new object[] { RecurrencPatternType.Weekly, "1,3", 22, 15 }, new object[] { full.RecurrencePatternType, full.DaysOfWeek, full.Hours, full.Minutes });
            Assert.Equal(2, reread.GetIncrementalRecurrencePattern(saved.RecurrencePatternID).DaysAfterFull);
            Assert.Equal(@"\\server\archive", reread.GetArchivalMedia(saved.ArchivalMediaID).MediaPath);
            Assert.Equal(MediaType.NetworkShare, reread.GetArchivalMedia(saved.ArchivalMediaID).ArchivalMediaType);
        }

        [Fact]
        public void AFullRunTakesTheSelectedTreeAndAnIncrementalRunOnlyTheChangedFile()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder(), destination = NewFolder();
            string a = Write(source, "a.txt", "alpha"), b = Write(source, "sub/b.txt", "bravo");
            Write(source, "c.doc", "charlie");
            Write(source, "skip/d.txt", "delta");
            ArchivalJob job = SetUp(manager, source, MediaType.HardDisk, destination);
            // The filter is given as "txt" without a dot; with it c.doc drops out, and skip/d.txt
            // drops out by the exclusion below.
            manager.AddFilters(new Filters { new Filter("txt") { ArchivalJobID = job.ArchivalJobID } });
            manager.AddExclusionLocations(new ExclusionLocations { new ExclusionLocation(Path.Combine(source, "skip")) { ArchivalJobID = job.ArchivalJobID } });
            var engine = new ArchivalEngine();

            ArchivalJobHistory full = engine.Archive(ArchivalType.Full, false);
            Assert.Equal(destination, Path.GetDirectoryName(full.ArchivalLocation));
            // The full archive holds only a and sub/b, each entry named by the file's
            // ArchivalFileID.
            Assert.Equal(new[] { "alpha", "bravo" }, Entries(full.ArchivalLocation).OrderBy(e => e.Value).Select(e => e.Value));
            Assert.Equal("bravo", Entries(full.ArchivalLocation)[Row(b).ArchivalFileID]);
            Assert.Equal(ArchivalFileState.Archived, Row(a).FileState);
            Assert.Equal(full.ArchivalLocation, Row(a).LastArchivedLocation);

            File.WriteAllText(b, "bravo, changed");
            // The write time a minute ahead is what marks b as changed.
            File.SetLastWriteTime(b, DateTime.Now.AddMinutes(1));
            ArchivalJobHistory incremental = engine.Archive(ArchivalType.Incremental, false);
            // The incremental archive holds b's entry alone, while a keeps the full archive as its
            // last location.
            Assert.Equal(new[] { Row(b).ArchivalFileID }, Entries(incremental.ArchivalLocation).Keys);
            Assert.Equal("bravo, changed", Entries(incremental.ArchivalLocation).Values.Single());
            Assert.Equal(incremental.ArchivalLocation, Row(b).LastArchivedLocation);
            Assert.Equal(full.ArchivalLocation, Row(a).LastArchivedLocation);
            // The job's last full and last run times match the two history rows within a
            // millisecond.
            Assert.Equal(full.ArchivalSetWriteTime, manager.GetLastFullArchivalTime(job.ArchivalJobID), TimeSpan.FromMilliseconds(1));
            Assert.Equal(incremental.ArchivalSetWriteTime, manager.GetLastArchivalTime(job.ArchivalJobID), TimeSpan.FromMilliseconds(1));
            // Two log entries report file counts: 2 files for the full run and 1 for the
            // incremental one.
            Assert.Equal(2, new ArchivalConfigurationManager().GetLogEntries().Count(e => e.Description.StartsWith("1 file") || e.Description.StartsWith("2 file")));
        }

        [Fact]
        public void ARestoreGivesTheEncryptedArchivesFilesBackToTheirPlaceOrToAFolder()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder(), destination = NewFolder(), elsewhere = NewFolder();
            string a = Write(source, "a.txt", "alpha"), b = Write(source, "sub/b.txt", "bravo");
            ArchivalJob job = SetUp(manager, source, MediaType.HardDisk, destination);
            job.IsEncryptionRequired = true;
            manager.UpdateArchivalJob(job);
            var engine = new ArchivalEngine();
            string archive = engine.Archive(ArchivalType.Full, false).ArchivalLocation;
            // With encryption on, the archive name ends in .zip.enc and a's plain text does not
            // appear in the file.
            Assert.EndsWith(".zip.enc", archive);
            Assert.DoesNotContain("alpha", File.ReadAllText(archive));
            // Kept so the restore can be checked to give back a's write time.
            DateTime written = File.GetLastWriteTime(a);
            File.Delete(a);
            File.WriteAllText(b, "overwritten");

            // Without a folder both go back to their own paths: the deleted a is written again and
            // the overwritten b gets its archived text back.
            Assert.Equal(2, engine.Restore(new[] { Row(a), Row(b) }, null));
            Assert.Equal("alpha", File.ReadAllText(a));
            Assert.Equal("bravo", File.ReadAllText(b));
            Assert.Equal(written, File.GetLastWriteTime(a), TimeSpan.FromSeconds(1));

            // With a folder given, b lands directly in it under its own name, without the sub
            // folder it came from.
            Assert.Equal(1, engine.Restore(new[] { Row(b) }, elsewhere));
            Assert.Equal("bravo", File.ReadAllText(Path.Combine(elsewhere, "b.txt")));
        }

        [Fact]
        public void TheNextFullAndIncrementalTimesFollowTheRecurrencePatterns()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder();
            Write(source, "a.txt", "alpha");
            ArchivalJob job = SetUp(manager, source, MediaType.HardDisk, NewFolder());
            DateTime tomorrow = DateTime.Today.AddDays(1);
            // Tomorrow's weekday number, with Sunday as 0, at 10:30; for a Monday today that is
            // DaysOfWeek "2".
            manager.AddRecurrencePattern(new FullRecurrencePattern { FullRecurrencePatternID = "p", RecurrencePatternType = RecurrencPatternType.Weekly,
                DaysOfWeek = ((int)tomorrow.DayOfWeek).ToString(), Hours = 10, Minutes = 30 });
            manager.AddIncrementalRecurrencePattern(new IncrementalRecurrencePattern { IncrementalRecurrencePatternID = "p",
                IncrementalRecurrencePatternType = IncrementalRecurrencePatternType.Hourly, HoursAfterFull = 6 });
            job.RecurrencePatternID = "p";
            manager.UpdateArchivalJob(job);
            Scheduler scheduler = Scheduler.CreateScheduler();
            // Before any full run there is nothing to count from, and DateTime.MinValue comes
            // back.
            Assert.Equal(DateTime.MinValue, scheduler.GetNextIncrementalArchivalTime(job.ArchivalJobID));

            new ArchivalEngine().Archive(ArchivalType.Full, false);
            Assert.Equal(tomorrow.AddHours(10).AddMinutes(30), scheduler.GetNextFullArchivalTime(job.ArchivalJobID));
            // The incremental time is the last full run, converted to local time, plus the
            // pattern's 6 hours.
            Assert.Equal(manager.GetLastFullArchivalTime(job.ArchivalJobID).ToLocalTime().AddHours(6), scheduler.GetNextIncrementalArchivalTime(job.ArchivalJobID));
        }

        [Fact]
        public void SearchFindsArchivedFilesByNameSizeAndDate()
        {
            ArchivalJobManager manager = Reset();
            string source = NewFolder();
            // report.txt holds 3000 bytes and notes.txt a single byte with a write time set in the
            // past.
            string report = Write(source, "report.txt", new string('r', 3000));
            string notes = Write(source, "notes.txt", "n");
            File.SetLastWriteTime(notes, new DateTime(2020, 1, 1, 12, 0, 0));
            SetUp(manager, source, MediaType.HardDisk, NewFolder());
            new ArchivalEngine().Archive(ArchivalType.Full, false);
            ArchivalListManager list = ArchivalListManager.CreateArchivalListManager();
            Func<ArchivalFiles, string[]> names = files => files.Cast<ArchivalFile>().Select(f => f.Name).OrderBy(n => n).ToArray();

            // The upper-case PORT still finds report.txt within the source folder.
            Assert.Equal(new[] { "report.txt" }, names(list.Search(source, false, "PORT", PAEComparisonType.NONE, PAEDateType.NONE, DateTime.MinValue, DateTime.MinValue, PAEComparisonType.NONE, 0, 0, null, false)));
            // Size greater than 1 keeps report.txt and drops the one-byte notes.txt.
            Assert.Equal(new[] { "report.txt" }, names(list.Search("", false, "", PAEComparisonType.NONE, PAEDateType.NONE, DateTime.MinValue, DateTime.MinValue, PAEComparisonType.GREATERTHAN, 1, 0, null, false)));
            // A modified-date range of one day either side of notes.txt's set write time finds
            // only that file.
            Assert.Equal(new[] { "notes.txt" }, names(list.Search("", false, "", PAEComparisonType.BETWEEN, PAEDateType.MODIFIED, new DateTime(2019, 12, 31), new DateTime(2020, 1, 2), PAEComparisonType.NONE, 0, 0, null, false)));
            // Both files were archived within the last hour.
            Assert.Equal(new[] { "notes.txt", "report.txt" }, names(list.Search("", false, "", PAEComparisonType.GREATERTHAN, PAEDateType.ARBUSSED, DateTime.Now.AddHours(-1), DateTime.MinValue, PAEComparisonType.NONE, 0, 0, null, false)));
        }

        [Fact]
        public void TheWriterStandInIsFoundAndTheArchiveIsBurntOntoItsDisc()
        {
            ArchivalJobManager manager = Reset();
            // The DVD-RW disc folder under the working directory is emptied first, so the file
            // counts below start from zero.
            string disc = Path.GetFullPath("PAEDiscs/DVD-RW");
            if (Directory.Exists(disc)) Directory.Delete(disc, true);
            // Exactly one writer is expected for the DVDRW type; its type and name become the
            // job's media.
            ArchivalMedia writer = new MediaManager().GetWritableMedia(new ArchivalMedia { ArchivalMediaType = MediaType.DVDRW }).Single();
            Assert.Equal("DVD-RW writer", writer.MediaPath);
            string source = NewFolder();
            string a = Write(source, "a.txt", "alpha");
            SetUp(manager, source, writer.ArchivalMediaType, writer.MediaPath);
            var engine = new ArchivalEngine();

            ArchivalJobHistory first = engine.Archive(ArchivalType.Full, false);
            // The archive lands in the disc folder, named after the set with .zip added.
            Assert.Equal(Path.Combine(disc, first.ArchivalSetName + ".zip"), Path.GetFullPath(first.ArchivalLocation));
            Assert.Equal("alpha", Entries(first.ArchivalLocation)[Row(a).ArchivalFileID]);
            // More than a second passes between runs, and the second run leaves a second file next
            // to the first.
            System.Threading.Thread.Sleep(1100);
            engine.Archive(ArchivalType.Full, false);
            Assert.Equal(2, Directory.GetFiles(disc).Length);
            System.Threading.Thread.Sleep(1100);
            // With the second argument true, the third run leaves a single file on the disc.
            engine.Archive(ArchivalType.Full, true);
            Assert.Single(Directory.GetFiles(disc));
        }
    }
}
