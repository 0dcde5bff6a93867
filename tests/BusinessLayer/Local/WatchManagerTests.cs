/*
 * Tests WatchManager, which keeps one watcher per WatchInfo and raises events for files, folders
 * and the watched locations themselves. The Watch helper builds a WatchInfo for .doc files with
 * every change type, file-name, directory-name and last-write notifications, and optional deep
 * exclusions. The tests check that a path must be valid and must exist, that exclusions, depth,
 * filters, hidden files and a duplicate path are respected, and that one location's events reach a
 * handler one at a time. A final test has a watched folder renamed, deleted and re-created, each
 * reported until the drive watcher is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Xunit;
using static Lorneno.Tests.BusinessLayer.Local.LocalTestSupport;

namespace Lorneno.Tests.BusinessLayer.Local
{
    public class WatchManagerTests
    {
        /// <summary>
        /// Each excluded path becomes a deep WatchLocation; passing null means no exclusions.
        /// </summary>
        static WatchInfo Watch(string path, bool deep, string[] excluded = null)
        {
            var info = new WatchInfo(new WatchLocation(path) { IncludeSubDirectories = deep });
            info.AddFilter(new Filters(new[] { "doc" }));
            foreach (string e in excluded ?? new string[0])
                info.AddExcludedWatchLocation(new WatchLocation(e) { IncludeSubDirectories = true });
            info.AddChangeType(WatcherChangeTypes.All);
            info.AddNotifyFilter(NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite);
            info.AddAttribute(FileAttributes.ReadOnly | FileAttributes.Archive);
            return info;
        }

        [Fact]
        public void AWatchNeedsAPathThatExists()
        {
            var manager = new WatchManager();
            // A blank path and a path that does not exist throw different exceptions, and neither
            // leaves a watcher behind.
            Assert.Throws<InvalidWatchLocationException>(() => manager.AddWatch(Watch(" ", true)));
            Assert.Throws<WatchLocationNotFoundException>(() => manager.AddWatch(Watch(Path.Combine(NewFolder(), "gone"), true)));
            Assert.Empty(manager.GetWatchers());
        }

        [Fact]
        public void OnlyTheFilesTheWatchTakesAreReported()
        {
            string folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "skip"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            var created = new List<string>();
            var folders = new List<string>();
            var manager = new WatchManager();
            var creations = new List<WatchInfo>();
            // Watcher-lifecycle events carry WatcherEventArgs, so the cast reaches the WatchInfo.
            manager.OnWatcherCreation += (s, e) => creations.Add(((WatcherEventArgs)e).WatchInfo);
            manager.OnFileCreate += (s, e) => { lock (created) created.Add(e.Path); };
            manager.OnFolderCreate += (s, e) => { lock (folders) folders.Add(e.Path); };
            // A shallow watch that excludes skip: only files directly in folder can be reported.
            var info = Watch(folder, false, new[] { Path.Combine(folder, "skip") });
            manager.AddWatch(info);
            // The same folder with a trailing slash counts as the same location, so the next two
            // asserts expect one watcher and one creation event for the first WatchInfo.
            manager.AddWatch(Watch(folder + "/", false));
            try
            {
                Assert.Single(manager.GetWatchers());
                Assert.Same(info, creations.Single());
                // Each of these four writes is one the watch must pass over: an excluded folder, a
                // subfolder of a shallow watch, a wrong extension and a hidden file.
                Write(folder, "skip/no.doc", "x");
                Write(folder, "sub/below.doc", "x");
                Write(folder, "no.txt", "x");
                Write(folder, ".hidden.doc", "x");
                // The new folder is expected on OnFolderCreate rather than on OnFileCreate.
                Directory.CreateDirectory(Path.Combine(folder, "new"));
                string yes = Write(folder, "yes.doc", "x");
                Assert.True(WaitFor(() => { lock (created) return created.Contains(yes); }));
                Assert.True(WaitFor(() => { lock (folders) return folders.Count == 1; }));
                // Gives late notifications time to arrive, so their absence in the next assert
                // means something.
                System.Threading.Thread.Sleep(300);
                // Distinct lets repeated reports of the same path pass; only the set of reported
                // paths is checked.
                lock (created) Assert.Equal(new[] { yes }, created.Distinct());
                Assert.Equal(Path.Combine(folder, "new"), folders.Single());
            }
            finally
            {
                // Runs even on failure so no file-system watcher outlives the test; the list of
                // watchers is empty afterwards.
                manager.DeleteAllWatchers();
            }
            Assert.Empty(manager.GetWatchers());
        }

        [Fact]
        public void OneLocationsEventsAreHandedOnOneAtATime()
        {
            string folder = NewFolder();
            string file = Write(folder, "notes.doc", "x");
            int running = 0, most = 0, handled = 0;
            var manager = new WatchManager();
            // running counts the handlers in flight and most keeps the highest count seen; the 100
            // ms sleep makes any overlap between calls visible.
            manager.OnFileChange += (s, e) =>
            {
                int now = System.Threading.Interlocked.Increment(ref running);
                // The lock guards the read-compare-write of most against another handler doing the
                // same.
                lock (manager) most = Math.Max(most, now);
                System.Threading.Thread.Sleep(100);
                System.Threading.Interlocked.Decrement(ref running);
                System.Threading.Interlocked.Increment(ref handled);
            };
            manager.AddWatch(Watch(folder, false));
            try
            {
                // Four appends 20 ms apart arrive faster than a handler finishes, so a manager
                // that did not serialise them would run two handlers at once.
                for (int i = 0; i < 4; i++)
                {
                    File.AppendAllText(file, "more");
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True(WaitFor(() => handled >= 2));
                System.Threading.Thread.Sleep(500);
                // A peak of one means no two change handlers for this location ever ran together.
                Assert.Equal(1, most);
            }
            finally
            {
                manager.DeleteAllWatchers();
            }
        }

        [Fact]
        public void AWatchLocationDeletedRenamedOrMadeAgainIsReported()
        {
            string parent = NewFolder();
            string folder = Path.Combine(parent, "docs");
            Directory.CreateDirectory(folder);
            var manager = new WatchManager();
            var events = new List<string>();
            manager.OnWatcherDeletion += (s, e) => { lock (events) events.Add("deleted " + ((WatcherEventArgs)e).WatchInfo.WatchLocation.Path); };
            manager.OnWatcherCreation += (s, e) => { var w = ((WatcherEventArgs)e).WatchInfo; lock (events) events.Add((w.IsReCreated ? "re-created " : "created ") + w.WatchLocation.Path); };
            manager.OnWatcherRename += (s, e) => { var r = (WatcherRenameEventArgs)e; lock (events) events.Add("renamed " + r.WatchInfo.WatchLocation.Path + " " + r.NewWatchInfo.WatchLocation.Path); };
            // Adding the watch raises "created " + folder, the first of the four events expected
            // below.
            manager.AddWatch(Watch(folder, true));
            try
            {
                string moved = Path.Combine(parent, "papers");
                Directory.Move(folder, moved);
                // Two events: the creation from AddWatch and the rename caused by the move.
                Assert.True(WaitFor(() => { lock (events) return events.Count == 2; }));
                // The renamed watcher keeps the old one's depth and filters under its new path.
                var renamed = manager.GetWatchers().Single().WatchInfo;
                Assert.Equal(moved, renamed.WatchLocation.Path);
                Assert.True(renamed.WatchLocation.IncludeSubDirectories);
                Assert.Equal(new[] { "doc" }, renamed.Filters.ToArray());

                Directory.Delete(moved);
                // Deleting the folder raises a deletion event and removes its watcher.
                Assert.True(WaitFor(() => { lock (events) return events.Count == 3; }));
                Assert.Empty(manager.GetWatchers());
                Directory.CreateDirectory(moved);
                // Creating the folder again raises a creation event whose WatchInfo has
                // IsReCreated set, so it is recorded as "re-created".
                Assert.True(WaitFor(() => { lock (events) return events.Count == 4; }));
                Assert.Equal(new[] { "created " + folder, "renamed " + folder + " " + moved, "deleted " + moved, "re-created " + moved }, events);
                Assert.Single(manager.GetWatchers());

                // With the drive watcher removed, the location's own fate goes unreported.
                manager.RemoveDrivewatcher();
                Directory.Delete(moved);
                // Half a second lets any late event arrive before the count is checked.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(4, events.Count);
            }
            finally
            {
                manager.DeleteAllWatchers();
            }
        }
    }
}
