/*
 * Checks the sorted archival list: ordering by file size in either direction, its total as files
 * are added, replaced and removed, case-insensitive lookup through an indexer, and the argument
 * checks on keys, property names and sort direction.
 */
using System;
using System.Linq;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Xunit;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    public class SortedArchivalFilesTests
    {
        static ArchivalFile File(string id, ArchivalFileState state, long size)
        {
            return new ArchivalFile { ArchivalFileID = id, ClientLocation = @"C:\Docs\" + id + ".doc", FileState = state, FileSize = size };
        }

        [Fact]
        public void TheSortedListOrdersBySizeAndKeepsTotalsAndIndexers()
        {
            var files = new SortedArchivalFiles();
            files.AddIndexer("ClientLocation");
            files.Add(File("a", ArchivalFileState.Archived, 300));
            files.Add(File("b", ArchivalFileState.UnArchived, 200));
            files.Add(File("c", ArchivalFileState.Modified, 50));

            // Sorting goes by FileSize, so ascending gives c (50), b (200), a (300).
            files.Sort("Ascending");

            Assert.Equal(new[] { "c", "b", "a" }, files.Cast<ArchivalFile>().Select(f => f.ArchivalFileID));
            Assert.Equal(500, files.TotalData);
            Assert.Equal("b", files["ClientLocation", @"c:\docs\B.doc"].ArchivalFileID);
            // Adding b again replaces the 200-byte entry with a 250-byte one instead of throwing,
            // so the total rises by 50 to 550.
            files.Add(File("b", ArchivalFileState.UnArchived, 250));
            Assert.Equal(550, files.TotalData);
            // Descending order is now a (300), b (250), c (50).
            files.Sort("Descending");
            Assert.Equal(new[] { "a", "b", "c" }, files.Cast<ArchivalFile>().Select(f => f.ArchivalFileID));
            // Removing a's 300 from 550 leaves 250.
            files.Remove(files["a"]);
            Assert.Equal(250, files.TotalData);
        }

        [Fact]
        public void TheSortedListRefusesMissingNamesAndValues()
        {
            var files = new SortedArchivalFiles();

            // A null key, an empty property name, an unknown property and an unknown sort
            // direction are each refused with an argument exception.
            Assert.Throws<ArgumentNullException>(() => files[null]);
            Assert.Throws<ArgumentException>(() => files["", "x"]);
            Assert.Throws<ArgumentException>(() => files.AddIndexer("NoSuchProperty"));
            Assert.Throws<ArgumentException>(() => files.Sort("Sideways"));
        }
    }
}
