/*
 * Helpers that put the per-user archival database into a known state and read back what an archive
 * produced. Reset comes first, emptying the data tables and restoring the default job. SetUp then
 * attaches a source and a destination, and ScheduleDaily adds recurrence. Row and Entries inspect
 * the resulting file rows and zip archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    /// <summary>
    /// The archival database is one per user: its tests run alone, each from the shipped state
    /// (the default job alone).
    /// </summary>
    [Xunit.CollectionDefinition("PAEDatabase", DisableParallelization = true)]
    public class PAEDatabaseCollection
    {
    }

    static class PAETestSupport
    {
        /// <summary>
        /// Every table Reset empties; no job table is listed, so the default job's row survives and
        /// only what it refers to goes.
        /// </summary>
        static readonly string[] Tables = { "ARCHIVALFILE", "SOURCELOCATION", "EXCLUSIONLOCATION", "FILTER", "ARCHIVALMEDIA",
            "FULLRECURRENCEPATTERN", "INCREMENTALRECURRENCEPATTERN", "ARCHIVALJOBHISTORY", "LOG", "RECYCLEARCHIVALFILE", "APPLICATIONCONFIGURATION" };

        /// <summary>Empties the database but for the default job, set back as shipped.</summary>
        public static ArchivalJobManager Reset()
        {
            DBManager db = DBManager.CreateInstance(DBManager.GetPAEConnectionString());
            foreach (string table in Tables)
                db.Execute("DELETE FROM " + table);
            // Called between the deletes and the new manager's first read of the job.
            ArchivalJobManager.ResetCache();
            var manager = new ArchivalJobManager();
            ArchivalJob job = manager.GetArchivalJob();
            // The media and pattern rows it pointed at were just deleted, so its links are
            // cleared, and compression on and encryption off are saved.
            job.ArchivalMediaID = null;
            job.RecurrencePatternID = null;
            job.IsCompressionRequired = true;
            job.IsEncryptionRequired = false;
            manager.UpdateArchivalJob(job);
            return manager;
        }

        /// <summary>Points the job at a source folder (deep) and a destination.</summary>
        public static ArchivalJob SetUp(ArchivalJobManager manager, string source, MediaType type, string mediaPath)
        {
            ArchivalJob job = manager.GetArchivalJob();
            manager.AddSourceLocations(new SourceLocations { new SourceLocation(source) { ArchivalJobID = job.ArchivalJobID, IncludeSubDirectories = true } });
            var media = new ArchivalMedia { ArchivalMediaID = Guid.NewGuid().ToString(), ArchivalMediaType = type, MediaPath = mediaPath };
            // The media row is added before the job names its fresh GUID ID, and the job is saved
            // only after that.
            manager.AddArchivalMedia(media);
            job.ArchivalMediaID = media.ArchivalMediaID;
            manager.UpdateArchivalJob(job);
            return job;
        }

        /// <summary>Schedules the job: a full archive daily at the time given, a quick one an hour after.</summary>
        public static void ScheduleDaily(ArchivalJobManager manager, ArchivalJob job, DateTime daily)
        {
            // One fixed ID "d" serves both patterns and the job's link, which relies on the tables
            // being empty as Reset leaves them. Only hour and minute are kept, so 02:30 on any
            // date gives Hours 2, Minutes 30.
            manager.AddRecurrencePattern(new FullRecurrencePattern { FullRecurrencePatternID = "d", RecurrencePatternType = RecurrencPatternType.Daily,
                Hours = daily.Hour, Minutes = daily.Minute });
            manager.AddIncrementalRecurrencePattern(new IncrementalRecurrencePattern { IncrementalRecurrencePatternID = "d",
                IncrementalRecurrencePatternType = IncrementalRecurrencePatternType.Hourly, HoursAfterFull = 1 });
            job.RecurrencePatternID = "d";
            manager.UpdateArchivalJob(job);
        }

        public static ArchivalFile Row(string clientLocation)
        {
            // An exact, case-sensitive match on the client path, scanning every archival file; the
            // first hit wins, and null means no row.
            foreach (ArchivalFile file in ArchivalListManager.CreateArchivalListManager().GetAllArchivalFiles())
                if (file.ClientLocation == clientLocation)
                    return file;
            return null;
        }

        /// <summary>The archive's entries (named by file ID) and their bytes.</summary>
        public static Dictionary<string, string> Entries(string archive)
        {
            var entries = new Dictionary<string, string>();
            // Disposing the archive closes the file stream too. Each entry is read whole as text,
            // and a repeated entry name keeps the last one read.
            using (var zip = new ZipArchive(File.OpenRead(archive), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry entry in zip.Entries)
                    using (var reader = new StreamReader(entry.Open()))
                        entries[entry.FullName] = reader.ReadToEnd();
            return entries;
        }
    }
}
