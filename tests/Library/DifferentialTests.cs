/*
 * Tests DifferentialManager's delta encoding inside a temporary directory that Dispose deletes.
 * xUnit builds a new instance for each test, so each test gets its own directory and manager. The
 * tests cover a synchronous encode-then-decode round trip and a delta written through the
 * Begin/End pair. They also cover argument and path errors, and a corrupt delta that throws
 * DecodeException, leaves no output file and is logged to the application data directory.
 */
using System;
using System.IO;
using System.Linq;
using Lorneno.Differential;
using Xunit;

namespace Lorneno.Tests.Library
{
    public class DifferentialTests : IDisposable
    {
        /// <summary>
        /// The Guid keeps concurrent or leftover test directories apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "differential-" + Guid.NewGuid());
        private readonly DifferentialManager manager = new DifferentialManager();

        public DifferentialTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string WriteFile(string name, byte[] content)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// Seed 7 makes both versions identical on every run. The changed version keeps the first
        /// 50,000 bytes, inserts 5 new bytes, drops bytes 50,000 to 59,999 and keeps the rest:
        /// 50,000 + 5 + 140,000 = 190,005 bytes, most of it shared with the source.
        /// </summary>
        private static byte[] Versions(out byte[] changed)
        {
            var random = new Random(7);
            byte[] original = new byte[200000];
            random.NextBytes(original);
            changed = original.Take(50000).Concat(new byte[] { 1, 2, 3, 4, 5 }).Concat(original.Skip(60000)).ToArray();
            return original;
        }

        [Fact]
        public void EncodeThenDecodeRebuildsTheDestination()
        {
            byte[] changed;
            string source = WriteFile("v1.bin", Versions(out changed));
            string destination = WriteFile("v2.bin", changed);
            string encoded = Path.Combine(dir, "delta.bin");
            string decoded = Path.Combine(dir, "v2.decoded");

            manager.EncodeFile(source, destination, encoded);
            // The delta must stay under 95,002 bytes, half of the 190,005-byte destination.
            Assert.True(new FileInfo(encoded).Length < changed.Length / 2, "the delta reuses the source's blocks");
            manager.DecodeFile(source, encoded, decoded);

            Assert.Equal(changed, File.ReadAllBytes(decoded));
        }

        [Fact]
        public void BeginEndEncodeWritesTheSameDelta()
        {
            byte[] changed;
            string source = WriteFile("v1.bin", Versions(out changed));
            string destination = WriteFile("v2.bin", changed);
            string encoded = Path.Combine(dir, "delta.bin");

            // No callback or state is passed; EndEncodeFile is called straight away, so it must
            // wait for the encode to finish before the decode below.
            manager.EndEncodeFile(manager.BeginEncodeFile(source, destination, encoded, null, null));
            manager.DecodeFile(source, encoded, Path.Combine(dir, "out.bin"));

            Assert.Equal(changed, File.ReadAllBytes(Path.Combine(dir, "out.bin")));
        }

        [Fact]
        public void ErrorsTheCodeChecks()
        {
            string source = WriteFile("a.bin", new byte[] { 1, 2, 3 });
            string encoded = Path.Combine(dir, "delta.bin");

            Assert.Throws<FileNotFoundException>(() => manager.EncodeFile(source, Path.Combine(dir, "missing"), encoded));
            // A whitespace-only output path is expected to be rejected as an argument error.
            Assert.Throws<ArgumentException>(() => manager.EncodeFile(source, source, "  "));
            // A bare output name with no directory part is expected to throw
            // DirectoryNotFoundException.
            Assert.Throws<DirectoryNotFoundException>(() => manager.EncodeFile(source, source, "delta.bin"));
            Assert.Throws<DirectoryNotFoundException>(() => manager.DecodeFile(source, source, Path.Combine(dir, "none", "out.bin")));
            Assert.Throws<ArgumentNullException>(() => manager.EndEncodeFile(null));
            Func<int> other = () => 1;
            // An IAsyncResult that BeginEncodeFile did not produce is expected to be rejected as
            // an argument error.
            Assert.Throws<ArgumentException>(() => manager.EndEncodeFile(other.BeginInvoke(null, null)));
        }

        [Fact]
        public void DecodingSomethingThatIsNoDeltaFailsAndLogsWhy()
        {
            string source = WriteFile("a.bin", new byte[] { 1, 2, 3 });
            // Eight bytes that form no valid delta.
            string bogus = WriteFile("bogus.delta", new byte[] { 9, 9, 9, 9, 9, 9, 9, 9 });

            Assert.Throws<DecodeException>(() => manager.DecodeFile(source, bogus, Path.Combine(dir, "out.bin")));
            Assert.False(File.Exists(Path.Combine(dir, "out.bin")));
            // The log file is shared and not cleared, so the check looks for the message anywhere
            // in it.
            Assert.Contains("Decode failed", File.ReadAllText(Path.Combine(Lorneno.Common.Helper.GetApplicationDataDirectory(), "DifferentialExceptions.txt")));
        }
    }
}
