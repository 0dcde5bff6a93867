/*
 * Checks that the silent installer's ExceptionPublisher appends an exception and its inner
 * exception to the shared Exceptions.txt under CommonApplicationData. Only the text added by this
 * call is read.
 */
using System;
using System.IO;
using Xunit;

namespace Lorneno.Tests.Library
{
    public class SilentInstallerExceptionPublisherTests
    {
        [Fact]
        public void PublishAppendsTheExceptionAndItsInnerChain()
        {
            string log = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zenleren\\MBK\\"), "Exceptions.txt");
            // The length before publishing lets the reader skip whatever earlier runs wrote.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            // Guids make both messages unique, so matches cannot come from older entries.
            string outer = "outer " + Guid.NewGuid(), inner = "inner " + Guid.NewGuid();

            MBKSilentInstaller.ExceptionPublisher.Publish(new InvalidOperationException(outer, new IOException(inner)));

            string added;
            using (var reader = new StreamReader(log))
            {
                reader.BaseStream.Seek(before, SeekOrigin.Begin);
                added = reader.ReadToEnd();
            }
            Assert.Contains(outer, added);
            Assert.Contains(inner, added);
            // The inner message must come after the first END OF EXCEPTION marker, so it is
            // written as a separate entry after the outer one.
            Assert.True(added.LastIndexOf(inner) > added.IndexOf("END OF EXCEPTION"), "the inner exception is its own entry");
        }
    }
}
