/*
 * Checks the rules of the archival file index. It covers how the size totals follow each file's
 * state through single, bulk and cleared changes, and which events fire. It also covers
 * case-insensitive lookups by property, the rule that a failing update leaves the index unchanged,
 * binary serialization, and how a file judges itself against the disk. The helpers build files
 * whose client path is C:\Docs\<id>.doc, which the indexer tests look up.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Common;
using Xunit;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    public class ArchivalRulesTests
    {
        static ArchivalFile File(string id, ArchivalFileState state, long size)
        {
            return new ArchivalFile { ArchivalFileID = id, ClientLocation = @"C:\Docs\" + id + ".doc", FileState = state, FileSize = size };
        }

        static ArchivalFiles Set(params ArchivalFile[] files)
        {
            var set = new ArchivalFiles();
            foreach (var f in files) set.Add(f);
            return set;
        }

        [Fact]
        public void BulkChangesMoveTheTotalsByStateTransition()
        {
            // At the start a is 40 unarchived and b is 100 archived, giving a total of 140, with
            // 100 archived, 40 unarchived and 0 modified.
            var files = Set(File("a", ArchivalFileState.UnArchived, 40), File("b", ArchivalFileState.Archived, 100));
            ArchivalFiles oldSeen = null;
            files.OnBulkUpdate += (oldSet, newSet) => oldSeen = oldSet;

            // The deleted file d (1000) adds to no total: 140 + 7 = 147, and only ModifiedData
            // gains the 7.
            files.Add(Set(File("c", ArchivalFileState.Modified, 7), File("d", ArchivalFileState.Deleted, 1000)));
            Assert.Equal(new long[] { 147, 100, 40, 7 }, new[] { files.TotalData, files.ArchivedData, files.UnArchivedData, files.ModifiedData });

            // a becomes archived at 45 and b becomes dirty, which counts as unarchived: archived
            // goes 100 to 45, unarchived goes 40 to 100, and the total is 45 + 100 + 7 = 152.
            files.Update(Set(File("a", ArchivalFileState.Archived, 45), File("b", ArchivalFileState.IsDirty, 100)));
            Assert.Equal(new long[] { 152, 45, 100, 7 }, new[] { files.TotalData, files.ArchivedData, files.UnArchivedData, files.ModifiedData });
            // The bulk-update event receives the set as it was before the change, in which a is
            // still unarchived.
            Assert.Equal(ArchivalFileState.UnArchived, oldSeen["a"].FileState);

            // Removing a (45 archived) and c (7 modified) leaves only b's 100 unarchived; d stays
            // in the index with no size counted, so two files remain.
            files.Remove(Set(File("a", ArchivalFileState.Archived, 45), File("c", ArchivalFileState.Modified, 7)));
            Assert.Equal(new long[] { 100, 0, 100, 0 }, new[] { files.TotalData, files.ArchivedData, files.UnArchivedData, files.ModifiedData });
            Assert.Equal(2, files.Count);

            long[] sizes = null;
            // The size event passes total, archived, unarchived and modified in that order; after
            // Clear all four are zero.
            files.OnSizeChange += (s, total, archived, unarchived, modified) => sizes = new[] { total, archived, unarchived, modified };
            files.Clear();
            Assert.Equal(new long[4], sizes);
            Assert.Empty(files);
        }

        [Fact]
        public void AFileGoingToArchivingChangesNoTotalAndRaisesNothing()
        {
            var files = Set(File("a", ArchivalFileState.UnArchived, 40));
            bool raised = false;
            files.OnUpdate += (s, e) => raised = true;

            // Replacing an unarchived file with one in the Archiving state keeps its 40 counted as
            // unarchived and raises no update event, yet the stored state does change.
            files["a"] = File("a", ArchivalFileState.Archiving, 40);

            Assert.False(raised);
            Assert.Equal(40, files.UnArchivedData);
            Assert.Equal(ArchivalFileState.Archiving, files["a"].FileState);
        }

        [Fact]
        public void IndexersFindFilesByPropertyIgnoringCase()
        {
            var files = Set(File("a", ArchivalFileState.Archived, 1));
            // The indexer is added after a is already in the set and must still find a as well as
            // files added later; lookups ignore case, and a path with no file gives null.
            files.AddIndexer("ClientLocation");
            files.Add(File("b", ArchivalFileState.Archived, 2));

            Assert.Equal("a", ((ArchivalFile)files["ClientLocation", @"c:\docs\A.DOC"]).ArchivalFileID);
            Assert.Equal("b", ((ArchivalFile)files["ClientLocation", @"C:\Docs\b.doc"]).ArchivalFileID);
            Assert.Null(files["ClientLocation", @"C:\Docs\z.doc"]);
            // A second indexer on the same property is refused, and so is one on a property that
            // does not exist.
            Assert.Throws<IndexerAlreadyPresentException>(() => files.AddIndexer("ClientLocation"));
            Assert.Throws<ArgumentException>(() => files.AddIndexer("NoSuchProperty"));
        }

        [Fact]
        public void UpdatingAFileNotInTheIndexChangesNothing()
        {
            var files = Set(File("a", ArchivalFileState.UnArchived, 40));

            // The batch names x, which is not in the index, so the update throws and a keeps its
            // old state: no part of the batch is applied.
            Assert.Throws<ArgumentException>(() => files.Update(Set(File("a", ArchivalFileState.Archived, 40), File("x", ArchivalFileState.Archived, 1))));
            Assert.Equal(ArchivalFileState.UnArchived, files["a"].FileState);
            // Adding a file whose ID is already present is refused as well.
            Assert.Throws<ArgumentException>(() => files.Add(File("a", ArchivalFileState.Archived, 1)));
        }

        [Fact]
        public void TheIndexSerializesWithItsFilesTotalsAndIndexers()
        {
            var files = Set(File("a", ArchivalFileState.Archived, 100), File("b", ArchivalFileState.Modified, 20));
            files.AddIndexer("ClientLocation");
            var stream = new MemoryStream();
            // After the BinaryFormatter round trip, the copy must carry the totals (100 archived +
            // 20 modified = 120) and a ClientLocation indexer that works without being added
            // again.
            new BinaryFormatter().Serialize(stream, files);
            stream.Position = 0;

            var copy = (ArchivalFiles)new BinaryFormatter().Deserialize(stream);

            Assert.Equal(new long[] { 120, 100, 20 }, new[] { copy.TotalData, copy.ArchivedData, copy.ModifiedData });
            Assert.Equal(100, copy["a"].FileSize);
            Assert.Equal("b", ((ArchivalFile)copy["ClientLocation", @"C:\Docs\b.doc"]).ArchivalFileID);
        }

        [Fact]
        public void InvalidateMarksMissingFilesDirtyAndChangedFilesUnArchived()
        {
            // A real temporary file supplies actual creation and write times to compare against.
            string path = Path.GetTempFileName();
            try
            {
                var info = new FileInfo(path);
                // changed and modified record a write time one hour older than the file on disk,
                // unchanged matches it, and missing points at a path that does not exist.
                var changed = new ArchivalFile { ClientLocation = path, FileState = ArchivalFileState.Archived, Created = info.CreationTime, Modified = info.LastWriteTime.AddHours(-1) };
                var modified = new ArchivalFile { ClientLocation = path, FileState = ArchivalFileState.Modified, Created = info.CreationTime, Modified = info.LastWriteTime.AddHours(-1) };
                var unchanged = new ArchivalFile { ClientLocation = path, FileState = ArchivalFileState.Archived, Created = info.CreationTime, Modified = info.LastWriteTime };
                var missing = new ArchivalFile { ClientLocation = path + ".gone", FileState = ArchivalFileState.Archived };

                // Invalidate returns true when it finds a difference. An archived file changed on
                // disk becomes unarchived, a modified one keeps its state, and a missing one
                // becomes dirty. An unchanged file returns false and stays archived.
                Assert.True(changed.Invalidate());
                Assert.Equal(ArchivalFileState.UnArchived, changed.FileState);
                Assert.True(modified.Invalidate());
                Assert.Equal(ArchivalFileState.Modified, modified.FileState);
                Assert.False(unchanged.Invalidate());
                Assert.Equal(ArchivalFileState.Archived, unchanged.FileState);
                Assert.True(missing.Invalidate());
                Assert.Equal(ArchivalFileState.IsDirty, missing.FileState);
            }
            finally
            {
                // The helper named File hides System.IO.File inside this class, so the full name
                // is needed here.
                System.IO.File.Delete(path);
            }
        }
    }
}
