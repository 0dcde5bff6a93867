/*
 * Round-trip tests for CompressionAgent: files and byte arrays are compressed and decompressed
 * back, directly and through Begin/End pairs, and bad names, files and data must fail with set
 * error codes. Each test works in its own temporary folder, which Dispose deletes with its
 * contents. Sample gives repetitive ASCII text that compresses well, and ZipArchiveTests uses it
 * too.
 */
using System;
using System.IO;
using System.Text;
using Lorneno.Utility.Compression;
using Xunit;

namespace Lorneno.Tests.Compression
{
    /// <summary>
    /// CompressionAgent with the Zip provider the test host's .config names as default.
    /// </summary>
    public class CompressionAgentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own uniquely named
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lorneno-agent-" + Guid.NewGuid());

        public CompressionAgentTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        internal static byte[] Sample(int size)
        {
            var text = new StringBuilder();
            for (int i = 0; text.Length < size; i++)
            {
                text.Append("line ").Append(i % 97).Append(" of the backup list\n");
            }
            return Encoding.ASCII.GetBytes(text.ToString(0, size));
        }

        [Fact]
        public void CompressFileThenDeCompressFileGivesTheOriginalBack()
        {
            byte[] original = Sample(50000);
            string input = Path.Combine(dir, "in.txt"), packed = Path.Combine(dir, "in.lz"), back = Path.Combine(dir, "back.txt");
            File.WriteAllBytes(input, original);

            // The agent is disposed before the packed file is measured or read.
            using (var agent = new CompressionAgent(null))
            {
                agent.CompressFile(input, packed);
            }
            // For 50000 bytes of input, the packed file must be under 12500 bytes.
            Assert.True(new FileInfo(packed).Length < original.Length / 4);
            // A fresh agent finds the provider again from the header of the data
            using (var agent = new CompressionAgent("Zip"))
            {
                agent.DeCompressFile(packed, back);
            }
            Assert.Equal(original, File.ReadAllBytes(back));
        }

        [Fact]
        public void CompressBytesThenDeCompressBytesGivesTheOriginalBack()
        {
            byte[] original = Sample(30000), packed, back;
            using (var agent = new CompressionAgent("Zip"))
            {
                agent.CompressBytes(original, out packed);
                agent.DeCompressBytes(packed, out back);
            }
            Assert.Equal(original, back);
        }

        [Fact]
        public void BeginEndPairsCompressAndDeCompressFilesAndBytes()
        {
            byte[] original = Sample(20000), packed, back;
            string input = Path.Combine(dir, "in.txt"), packedFile = Path.Combine(dir, "in.lz"), backFile = Path.Combine(dir, "back.txt");
            File.WriteAllBytes(input, original);
            // An empty provider name is accepted, as null is in the first test.
            using (var agent = new CompressionAgent(""))
            {
                // Each End gets straight away the result of its own Begin, so the calls run in
                // order; no callbacks are given.
                agent.EndCompressionFile(agent.BeginCompressionFile(input, packedFile, null, null));
                agent.EndDeCompressFile(agent.BeginDeCompressFile(packedFile, backFile, null, null));
                // The array comes back through End's out parameter, which replaces what Begin's
                // out wrote.
                agent.EndCompressBytes(out packed, agent.BeginCompressionBytes(original, out packed, null, null));
                agent.EndDeCompressBytes(out back, agent.BeginDeCompressBytes(packed, out back, null, null));
            }
            Assert.Equal(original, File.ReadAllBytes(backFile));
            Assert.Equal(original, back);
        }

        [Fact]
        public void BadArgumentsAndDataAreRefusedWithTheirCodes()
        {
            // A name with extra "|" parts fails with 149 and an unknown provider with 144, both
            // already in the constructor.
            var name = Assert.Throws<CompressionException>(() => new CompressionAgent("Zip|1.0|1"));
            Assert.Equal("149", name.ErrorCode);
            Assert.Equal("144", Assert.Throws<CompressionException>(() => new CompressionAgent("NoSuchProvider")).ErrorCode);
            using (var agent = new CompressionAgent("Zip"))
            {
                byte[] result;
                // A missing input file gives 126, and bytes that lack a compression header give
                // 147.
                var missing = Assert.Throws<DeCompressionException>(() => agent.DeCompressFile(Path.Combine(dir, "none.lz"), Path.Combine(dir, "out")));
                Assert.Equal("126", missing.ErrorCode);
                var noHeader = Assert.Throws<DeCompressionException>(() => agent.DeCompressBytes(Sample(100), out result));
                Assert.Equal("147", noHeader.ErrorCode);
                // Ending a compression with the result of a decompression is refused with 149.
                var wrongResult = Assert.Throws<CompressionException>(() => agent.EndCompressionFile(agent.BeginDeCompressFile("a", "b", null, null)));
                Assert.Equal("149", wrongResult.ErrorCode);
                // A failure on the worker thread goes to the exception callback given to Begin
                Exception reported = null;
                Action<Exception> callback = e => reported = e;
                // End returns without throwing here; the FileNotFoundException reaches the test
                // only through the callback.
                agent.EndCompressionFile(agent.BeginCompressionFile(Path.Combine(dir, "none.txt"), Path.Combine(dir, "x.lz"), null, callback));
                Assert.IsType<FileNotFoundException>(reported);
            }
        }
    }
}
