/*
 * Covers the per-file privacy state string, the privacy status provider that keeps shared and
 * published flags in a file under the application data directory, the reference pool that holds
 * local copies within a size bound, and the recording of an entry's watch location and
 * special-folder tag. The provider, the list and the pool's events are shared across the
 * collection. So the test that breaks the status file restores it in finally, and static handlers
 * are removed in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Xunit;
using static Lorneno.Tests.BusinessLayer.Local.LocalTestSupport;

namespace Lorneno.Tests.BusinessLayer.Local
{
    [Collection("LornenoList")]
    public class PrivacyAndPoolTests
    {
        [Fact]
        public void ThePrivacyStateStringKeepsOneFlagPerStatus()
        {
            string empty = LornenoFileStateParser.GetEmptyState();
            Assert.True(LornenoFileStateParser.ValidateStateString(empty));
            // A string one character longer, or one using '2' as a flag, is not a valid state.
            Assert.False(LornenoFileStateParser.ValidateStateString(empty + "0"));
            Assert.False(LornenoFileStateParser.ValidateStateString(empty.Replace('0', '2')));
            string published = LornenoFileStateParser.SetState(empty, FileStatus.PUBLISHED);
            // Setting a status already set returns the same string.
            Assert.Equal(published, LornenoFileStateParser.SetState(published, FileStatus.PUBLISHED));
            string both = LornenoFileStateParser.SetState(published, FileStatus.UNSHARED);
            Assert.NotEqual(published, both);
            // Unpublishing resets the file to the one status given.
            Assert.Equal(LornenoFileStateParser.SetState(empty, FileStatus.UNSHARED), LornenoFileStateParser.ResetState(both, FileStatus.UNSHARED));
            // A string that is not a valid state is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => LornenoFileStateParser.SetState("x", FileStatus.PUBLISHED));
        }

        [Fact]
        public void ThePrivacyStatusIsKeptInItsFile()
        {
            var provider = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
            string shared = Guid.NewGuid().ToString(), published = Guid.NewGuid().ToString(), both = Guid.NewGuid().ToString();
            provider.SetStatusShared(new[] { shared, both });
            provider.SetStatusPublished(new[] { published, both });
            // both ends up published but not shared, as the assertions after the reload show.
            provider.SetStatusUnShared(new[] { both });
            Assert.Throws<ArgumentNullException>(() => provider.SetStatusPublished(null));

            string file = Path.Combine(Helper.GetApplicationDataDirectory(), FilePrivacyStatusProvider.StatusFileName);
            string saved = File.ReadAllText(file);
            // Reloading reads the flags back from the file, so the checks below show what was
            // saved.
            provider.ReloadFilePrivacyStatus();
            Assert.True(provider.IsShared(shared) && !provider.IsPublished(shared));
            Assert.True(provider.IsPublished(published) && !provider.IsShared(published));
            Assert.True(provider.IsPublished(both) && !provider.IsShared(both));
            // An ID never given a status counts as private.
            Assert.True(provider.IsPrivate(Guid.NewGuid().ToString()));
            Assert.False(provider.IsPrivate(both));
            provider.SetStatusUnpublished(new[] { published, both });
            // both had already been unshared, so unpublishing it leaves it private.
            Assert.True(provider.IsPrivate(both));

            try
            {
                File.WriteAllText(file, "<broken");
                // Unreadable file content surfaces as the provider's own exception. The finally
                // block restores the saved text and reloads it for other tests.
                Assert.Throws<FilePrivacyStatusProviderException>(() => provider.ReloadFilePrivacyStatus());
            }
            finally
            {
                File.WriteAllText(file, saved);
                provider.ReloadFilePrivacyStatus();
            }
        }

        [Fact]
        public void TheReferencePoolEvictsTheLeastRecentCopiesToStayWithinItsSize()
        {
            string folder = NewFolder();
            string source = NewFolder();
            var events = new List<string>();
            ReferencePoolItemHandler onInsert = i => events.Add("insert " + i.ItemID);
            ReferencePoolItemHandler onUpdate = i => events.Add("update " + i.ItemID);
            ReferencePoolItemIDHandler onDelete = id => events.Add("delete " + id);
            ReferencePoolItemHandler onRefused = i => events.Add("refused " + i.ItemID);
            ReferencePoolManager.OnInsert += onInsert;
            ReferencePoolManager.OnUpdate += onUpdate;
            ReferencePoolManager.OnDelete += onDelete;
            ReferencePoolManager.OnRefItemInsertError += onRefused;
            try
            {
                // With a bound of 10, a and b take 4 + 4 = 8. Adding a again is an update, still
                // 8. c adds 3 for 11, so b, the least recently written, is evicted, leaving 7. d
                // alone is 11 bytes, so it is refused and the size stays 7.
                var pool = ArbussingReferencePool.CreateArbussingReferencePool(folder, 10);
                Assert.True(pool.AddItem("a", "a.doc", Write(source, "a.doc", "aaaa")));
                Assert.True(pool.AddItem("b", "b.doc", Write(source, "b.doc", "bbbb")));
                Assert.True(pool.AddItem("a", "a.doc", Write(source, "a.doc", "AAAA")));
                Assert.True(pool.AddItem("c", "c.doc", Write(source, "c.doc", "ccc")));
                Assert.False(pool.AddItem("d", "d.doc", Write(source, "d.doc", "ddddddddddd")));
                Assert.Equal(new[] { "insert a", "insert b", "update a", "delete b", "insert c", "refused d" }, events);
                Assert.Equal(7, pool.CurrentSize);
                // The update replaced a's stored copy with the new contents.
                Assert.Equal("AAAA", File.ReadAllText(pool.GetItemPath("a")));

                // The agent clears the pool of files deleted on the server (LornenoAgent.ManagerEvents.cs).
                var reopened = ArbussingReferencePool.CreateArbussingReferencePool(folder, 10);
                Assert.True(reopened.Contains("a") && reopened.Contains("c") && !reopened.Contains("b"));
                reopened.DeleteItem("a");
                // Deleting an ID the pool does not hold does not throw.
                reopened.DeleteItem("missing");
                Assert.False(File.Exists(reopened.GetItemPath("a")));
                // Only c remains once a is deleted.
                Assert.Equal(1, ArbussingReferencePool.CreateArbussingReferencePool(folder, 10).ItemCount);
            }
            finally
            {
                ReferencePoolManager.OnInsert -= onInsert;
                ReferencePoolManager.OnUpdate -= onUpdate;
                ReferencePoolManager.OnDelete -= onDelete;
                ReferencePoolManager.OnRefItemInsertError -= onRefused;
            }
        }

        [Fact]
        public void TheWatchLocationAndSpecialFolderOfAFileAreRecorded()
        {
            string folder = NewFolder();
            string config = Path.Combine(folder, "Config.xml");
            ConfigurationManager.CreateDefaultConfiguration(config);
            // The list takes its watch locations from this configuration when it records an
            // entry's location.
            var manager = ConfigurationManager.CreateConfiguration(config);
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string deep = Path.Combine(folder, "deep");
            manager.SetWatchLocationsConfiguration(new[]
            {
                new ConfigWatchLocation { Path = deep, IncludeSubDirectories = true },
                new ConfigWatchLocation { Path = Path.Combine(deep, "inner"), IncludeSubDirectories = false },
                new ConfigWatchLocation { Path = personal, IncludeSubDirectories = true },
            });
            var list = LornenoListManager.CreateLornenoListManager();

            var file = new LornenoFile { ClientLocation = Path.Combine(deep, "inner", "a.doc") };
            list.SetWatchLocation(file);
            // Reserved0 holds the length of the covering watch path and its IncludeSubDirectories
            // flag. A file directly in inner gets inner's location, not the wider deep one.
            Assert.Equal(Path.Combine(deep, "inner").Length + ";False", file.Reserved0);
            file.ClientLocation = Path.Combine(deep, "x", "b.doc");
            list.SetWatchLocation(file);
            // deep/x is not under inner, so the recursive deep location is recorded instead.
            Assert.Equal(deep.Length + ";True", file.Reserved0);
            list.SetTag(file);
            // A file in this temp folder lies in no special folder, so no tag is set.
            Assert.Null(file.Tag);
            file.ClientLocation = Path.Combine(personal, "c.doc");
            list.SetTag(file);
            // "<special folder>;<length of its path>", as ConflictPanel writes it.
            Assert.EndsWith(";" + personal.Length, file.Tag);
        }
    }
}
