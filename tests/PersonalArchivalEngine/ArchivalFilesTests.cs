/*
 * Checks the in-memory archival file index. Adds, replacements by ID and removals must raise their
 * events and keep running size totals per state, and a bulk Update must recount them. OnSizeChange
 * reports total, archived, unarchived and modified, which the test captures into one array.
 */
using System;
using System.Collections.Generic;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Xunit;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    public class ArchivalFilesTests
    {
        /// <summary>
        /// The ID is also the name stem and client path, so a file built later with the same ID can
        /// stand in for it through the indexer.
        /// </summary>
        static ArchivalFile File(string id, ArchivalFileState state, long size)
        {
            return new ArchivalFile { ArchivalFileID = id, Name = id + ".doc", ClientLocation = @"C:\Docs\" + id + ".doc", FileState = state, FileSize = size };
        }

        [Fact]
        public void TheIndexKeepsSizeTotalsPerStateAndRaisesItsEvents()
        {
            var files = new ArchivalFiles();
            var events = new List<string>();
            long[] sizes = null;
            files.OnAdd += (s, e) => events.Add("add");
            files.OnUpdate += (s, e) => events.Add("update");
            files.OnDelete += (s, e) => events.Add("delete");
            files.OnSizeChange += (s, total, archived, unarchived, modified) => sizes = new[] { total, archived, unarchived, modified };

            var archivedAt = new DateTime(2026, 1, 2, 3, 4, 5);
            var a = File("a", ArchivalFileState.Archived, 100);
            a.LastArchived = archivedAt;
            files.Add(a);
            files.Add(File("b", ArchivalFileState.Modified, 20));
            files.Add(File("c", ArchivalFileState.UnArchived, 30));
            // Traced: total 100+20+30 = 150, archived 100 (a), unarchived 30 (c), modified 20 (b).
            Assert.Equal(new long[] { 150, 100, 30, 20 }, sizes);
            Assert.Equal(archivedAt, files.LastFileArchivedTime);

            files["c"] = File("c", ArchivalFileState.Archived, 45);
            // Replacing c moves its 30 out of unarchived and puts 45 into archived: total
            // 100+20+45 = 165, archived 100+45 = 145.
            Assert.Equal(new long[] { 165, 145, 0, 20 }, sizes);
            files["b"] = File("b", ArchivalFileState.Archived, 25);
            Assert.Equal(new long[] { 170, 170, 0, 0 }, sizes);

            files.Remove(files["b"]);
            Assert.Equal(new long[] { 145, 145, 0, 0 }, sizes);
            Assert.Equal(new[] { "add", "add", "add", "update", "update", "delete" }, events);
            Assert.Equal(2, files.Count);
            Assert.Null(files["b"]);

            // A file still being archived in a bulk update leaves the rest of the batch counted.
            files.Add(File("d", ArchivalFileState.UnArchived, 10));
            files.Add(File("e", ArchivalFileState.Modified, 5));
            // Cleared so the next assert proves Update itself raised OnSizeChange; before the
            // batch the totals are 145+10+5 = 160.
            sizes = null;
            var batch = new ArchivalFiles();
            batch.Add(File("a", ArchivalFileState.Archiving, 100));
            batch.Add(File("d", ArchivalFileState.Archived, 10));
            batch.Add(File("e", ArchivalFileState.Archived, 5));
            files.Update(batch);
            // a arrives as Archiving, yet its 100 stays counted: a, c, d and e all archived gives
            // 100+45+10+5 = 160.
            Assert.Equal(new long[] { 160, 160, 0, 0 }, sizes);
        }
    }
}
