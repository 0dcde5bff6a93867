/*
 * Tests the archives of the Zip provider: one is created with a size cap, files are added under id
 * keys, and after closing it the ids are listed and the entries extracted in full or by id.
 * Provider sets synchronous events and records each per-file error in errors, which every test can
 * inspect. The tests check a plain round trip, entries that would pass the cap being taken back,
 * stopping in the middle of a batch, and the error codes for bad paths, wrong call order and a
 * level out of range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Compression.ZipNewProvider.Zip;
using Xunit;

namespace Lorneno.Tests.Compression
{
    /// <summary>
    /// The Zip provider's archives, as CompressionAgent.GetArchiveProvider hands them out.
    /// </summary>
    public class ZipArchiveTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lorneno-zip-" + Guid.NewGuid());
        /// <summary>
        /// Filled by the error handler that Provider attaches; xUnit makes a new instance per test,
        /// so it starts empty each time.
        /// </summary>
        private readonly List<ArchiveFileError> errors = new List<ArchiveFileError>();

        public ZipArchiveTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private ICompressionArchive Provider(string name)
        {
            ICompressionArchive archive = CompressionAgent.GetArchiveProvider(name);
            // The tests assert on the handlers' lists as soon as each call returns, so they rely
            // on the handlers having run by then.
            archive.IsSyncEvents = true;
            archive.OnArchiveFileCompressedError += (sender, error) => errors.Add(error);
            return archive;
        }

        /// <summary>
        /// Named File, so the static System.IO.File has to be written out in full inside.
        /// </summary>
        private string File(string name, byte[] content)
        {
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// Seeded with size, so equal sizes give equal bytes; random data barely compresses, which
        /// lets it push an archive past its cap.
        /// </summary>
        private static byte[] Random(int size)
        {
            var bytes = new byte[size];
            new Random(size).NextBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// Takes alternating key and value arguments and expects an even count. CompressFiles gets
        /// file paths mapped to ids, and DeCompressSelectedFiles gets ids mapped to null.
        /// </summary>
        private static Hashtable Table(params string[] pairs)
        {
            var table = new Hashtable();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                table[pairs[i]] = pairs[i + 1];
            }
            return table;
        }

        [Fact]
        public void ArchiveIsCreatedListedAndExtractedWholeOrInPart()
        {
            byte[] first = CompressionAgentTests.Sample(30000), second = Random(10000);
            string archivePath = Path.Combine(dir, "a.zip"), all = Path.Combine(dir, "all"), some = Path.Combine(dir, "some");
            Directory.CreateDirectory(all);
            Directory.CreateDirectory(some);
            ICompressionArchive archive = Provider("Zip");
            var compressed = new List<string>();
            archive.OnArchiveFileCompressed += (sender, file) => compressed.Add(file.FileName);

            // A cap of 1000000 bytes leaves ample room for both files.
            archive.CreateArchive(archivePath, 1000000);
            // The returned table lists the files that could not be stored; empty means both went
            // in.
            Hashtable failed = archive.CompressFiles(Table(File("first.txt", first), "11", File("second.bin", second), "12"));
            archive.CloseArchive();

            Assert.Empty(failed);
            Assert.Equal(2, compressed.Count);
            // Entries are stored and extracted under their ids, so the files come out named "11"
            // and "12".
            Assert.Equal(new[] { "11", "12" }, archive.GetArchiveFileIds(archivePath).Keys.Cast<string>().OrderBy(k => k));
            Assert.Empty(archive.DeCompressFiles(archivePath, all));
            Assert.Equal(first, System.IO.File.ReadAllBytes(Path.Combine(all, "11")));
            Assert.Equal(second, System.IO.File.ReadAllBytes(Path.Combine(all, "12")));
            Assert.Empty(archive.DeCompressSelectedFiles(archivePath, some, Table("12", null)));
            // Only the selected id is extracted into the second folder.
            Assert.Equal(new[] { Path.Combine(some, "12") }, Directory.GetFiles(some));
            Assert.Equal(second, System.IO.File.ReadAllBytes(Path.Combine(some, "12")));
        }
        [Fact]
        public void EntryThatWouldPassTheSizeCapIsTakenBackAndTheArchiveStillOpens()
        {
            byte[] small = CompressionAgentTests.Sample(1000), last = CompressionAgentTests.Sample(2000);
            string archivePath = Path.Combine(dir, "capped.zip"), all = Path.Combine(dir, "all");
            Directory.CreateDirectory(all);
            ICompressionArchive archive = Provider("Zip");

            // The 2000-byte cap holds 1000 and 2000 bytes of repetitive text but not the random
            // files.
            archive.CreateArchive(archivePath, 2000);
            Assert.Empty(archive.CompressFiles(Table(File("small.txt", small), "1")));
            // Passes the cap while its data is written
            string big = File("big.bin", Random(200000));
            // The failed file's path comes back as the only key of the returned table.
            Assert.Equal(new[] { big }, archive.CompressFiles(Table(big, "2")).Keys.Cast<string>());
            // Passes the cap only once its entry is closed
            string closing = File("closing.bin", Random(3000));
            Assert.Equal(new[] { closing }, archive.CompressFiles(Table(closing, "3")).Keys.Cast<string>());
            Assert.Empty(archive.CompressFiles(Table(File("last.txt", last), "4")));
            archive.CloseArchive();

            // Each of the two rejected files raised one error event carrying a ZipException with
            // code 1044, in the order they were added.
            Assert.Equal(new[] { "1044", "1044" }, errors.Select(e => ((ZipException)e.OccuredException).ErrorCode));
            Assert.Equal(new[] { big, closing }, errors.Select(e => e.FileName));
            // After both rejected entries are taken back, the closed archive is still below its
            // cap, holds only ids "1" and "4" and extracts cleanly.
            Assert.True(new FileInfo(archivePath).Length < 2000);
            Assert.Equal(new[] { "1", "4" }, archive.GetArchiveFileIds(archivePath).Keys.Cast<string>().OrderBy(k => k));
            Assert.Empty(archive.DeCompressFiles(archivePath, all));
            Assert.Equal(small, System.IO.File.ReadAllBytes(Path.Combine(all, "1")));
            Assert.Equal(last, System.IO.File.ReadAllBytes(Path.Combine(all, "4")));
            Assert.Empty(archive.DeCompressSelectedFiles(archivePath, all, Table("4", null)));
        }

        [Fact]
        public void StopTakesBackTheEntryBeingWrittenAndTheArchiveGoesOn()
        {
            byte[] a = CompressionAgentTests.Sample(20000), b = Random(20000), c = CompressionAgentTests.Sample(9000);
            string archivePath = Path.Combine(dir, "stopped.zip"), all = Path.Combine(dir, "all");
            Directory.CreateDirectory(all);
            ICompressionArchive archive = Provider("Zip");
            string done = null;
            bool stopped = false;
            // Stops after the first file is finished; which of the two comes first is not assumed,
            // so done records it.
            archive.OnArchiveFileCompressed += (sender, file) => { done = file.FileName; archive.StopArchiveCompression(); };
            archive.OnArchiveCompressionStop += (sender, e) => stopped = true;

            archive.CreateArchive(archivePath, 1000000);
            string fileA = File("a.txt", a), fileB = File("b.bin", b);
            Hashtable left = archive.CompressFiles(Table(fileA, "a", fileB, "b"));
            Assert.True(stopped);
            // The returned table holds the one file left unstored.
            Assert.Equal(new[] { done == fileA ? fileB : fileA }, left.Keys.Cast<string>());
            string kept = done == fileA ? "a" : "b";
            // After a stop the open archive still takes new files.
            Assert.Empty(archive.CompressFiles(Table(File("c.txt", c), "c")));
            archive.CloseArchive();

            Assert.Equal(new[] { kept, "c" }, archive.GetArchiveFileIds(archivePath).Keys.Cast<string>().OrderBy(k => k));
            Assert.Empty(archive.DeCompressFiles(archivePath, all));
            Assert.Equal(kept == "a" ? a : b, System.IO.File.ReadAllBytes(Path.Combine(all, kept)));
            Assert.Equal(c, System.IO.File.ReadAllBytes(Path.Combine(all, "c")));
        }

        [Fact]
        public void ArchivePathErrorsAndALevelOutOfRangeHaveTheirCodes()
        {
            ICompressionArchive archive = Provider("Zip");
            string locked = Path.Combine(dir, "locked.zip");
            // The stream holds the file with FileShare.None for the whole loop, so creating an
            // archive at that path fails with 1002.
            using (new FileStream(locked, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                // A 300-character name gives 1000, a missing folder 1001, a locked file 1002 and
                // an existing folder 1003.
                var cases = new Dictionary<string, string>
                {
                    { Path.Combine(dir, new string('a', 300)), "1000" },
                    { Path.Combine(Path.Combine(dir, "missing"), "a.zip"), "1001" },
                    { locked, "1002" },
                    { dir, "1003" },
                };
                foreach (var c in cases)
                {
                    Assert.Equal(c.Value, Assert.Throws<ZipException>(() => archive.CreateArchive(c.Key, 1000)).ErrorCode);
                }
            }
            archive.CreateArchive(Path.Combine(dir, "open.zip"), 1000);
            // A second CreateArchive while one is open gives 1005, and closing twice gives 1007.
            Assert.Equal("1005", Assert.Throws<ZipException>(() => archive.CreateArchive(Path.Combine(dir, "second.zip"), 1000)).ErrorCode);
            archive.CloseArchive();
            Assert.Equal("1007", Assert.Throws<ZipException>(() => archive.CloseArchive()).ErrorCode);

            // The provider name "ZipLevel12" fails only when CreateArchive is called, with 1006.
            Assert.Equal("1006", Assert.Throws<ZipException>(() => Provider("ZipLevel12").CreateArchive(Path.Combine(dir, "level.zip"), 1000)).ErrorCode);
        }
    }
}
