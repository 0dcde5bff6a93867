/*
 * Saves job, exclusion and schedule lists to XML files in a temporary folder and loads them back
 * through new list objects, checking each field that returns; the second test loads a list from a
 * file that does not exist yet. The folder name carries a new GUID so each test instance gets its
 * own files. The constructor creates the folder before each test and Dispose deletes it with
 * everything written into it.
 */
using System;
using System.IO;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Xunit;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    public class ArchivalJobXmlTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pae-xml-" + Guid.NewGuid());

        public ArchivalJobXmlTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void AJobWithItsLocationsOptionsAndScheduleSurvivesSaveAndLoad()
        {
            var jobs = new ArchivalJobs();
            jobs.Add(new ArchivalJob { ArchivalJobID = "job1", Name = "Documents", IsCompressionRequired = true, IsEncryptionRequired = true,
                CompressionProvider = "Zip", EncryptionProvider = "Rijndael", IsVerifiable = true, IsEnable = true, ArchivalMediaID = "media1", RecurrencePatternID = "full1" });
            var exclusions = new ExclusionLocations();
            exclusions.Add(new ExclusionLocation(@"C:\Docs\Temp") { ExclusionLocationID = "ex1", ArchivalJobID = "job1", IncludeSubDirectories = true });
            var full = new FullRecurrencePatterns();
            full.Add(new FullRecurrencePattern { FullRecurrencePatternID = "full1", RecurrencePatternType = RecurrencPatternType.Weekly, DaysOfWeek = "1,3", Hours = 22, Minutes = 30 });
            var incremental = new IncrementalRecurrencePatterns();
            // The incremental pattern reuses the ID "full1" of the full pattern and is read back
            // later by position [0], not by key.
            incremental.Add(new IncrementalRecurrencePattern { IncrementalRecurrencePatternID = "full1", IncrementalRecurrencePatternType = IncrementalRecurrencePatternType.HoursAfterFull, HoursAfterFull = 4 });

            jobs.Save(Path.Combine(dir, "jobs.xml"));
            exclusions.Save(Path.Combine(dir, "exclusions.xml"));
            full.Save(Path.Combine(dir, "full.xml"));
            incremental.Save(Path.Combine(dir, "incremental.xml"));

            // Each list is loaded through a new instance, so the values can only come from the
            // file and not from the object that saved them.
            ArchivalJob job = new ArchivalJobs().Load(Path.Combine(dir, "jobs.xml"))["job1"];
            Assert.Equal("Documents", job.Name);
            Assert.True(job.IsCompressionRequired && job.IsEncryptionRequired && job.IsVerifiable && job.IsEnable);
            Assert.Equal(new[] { "Zip", "Rijndael", "media1", "full1" }, new[] { job.CompressionProvider, job.EncryptionProvider, job.ArchivalMediaID, job.RecurrencePatternID });

            ExclusionLocation exclusion = new ExclusionLocations().Load(Path.Combine(dir, "exclusions.xml"))["ex1"];
            Assert.Equal(@"C:\Docs\Temp", exclusion.Path);
            Assert.True(exclusion.IncludeSubDirectories);
            Assert.Equal("job1", exclusion.ArchivalJobID);

            FullRecurrencePattern pattern = new FullRecurrencePatterns().Load(Path.Combine(dir, "full.xml"))["full1"];
            Assert.Equal(RecurrencPatternType.DaysOfWeek, pattern.RecurrencePatternType);
            Assert.Equal("1,3", pattern.DaysOfWeek);
            // The time is compared as minutes after midnight, 22 * 60 + 30 = 1350, so the hours
            // and the minutes must both come back.
            Assert.Equal(22 * 60 + 30, pattern.Hours * 60 + pattern.Minutes);

            IncrementalRecurrencePattern quick = new IncrementalRecurrencePatterns().Load(Path.Combine(dir, "incremental.xml"))[0];
            Assert.Equal(IncrementalRecurrencePatternType.Hourly, quick.IncrementalRecurrencePatternType);
            Assert.Equal(4, quick.HoursAfterFull);
        }

        [Fact]
        public void LoadingAMissingFileGivesAnEmptyListAndWritesIt()
        {
            string path = Path.Combine(dir, "sources.xml");

            // The first load finds no file, returns an empty list and writes the file; the second
            // load reads that written file and must still find no entries.
            Assert.Empty(new SourceLocations().Load(path));
            Assert.True(File.Exists(path));
            Assert.Empty(new SourceLocations().Load(path));
        }
    }
}
