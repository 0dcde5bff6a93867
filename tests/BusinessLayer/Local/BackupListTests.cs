/*
 * Runs the backup list against real watcher events from WatchManager and checks that it follows a
 * file's create, change, rename and delete. It also checks that ValidateLornenoList prunes entries
 * no longer covered. Watcher events arrive on other threads and out of step with the test, so
 * results are polled with WaitFor. The create, change and delete handlers, and the test's own
 * update, take one shared lock, so their read-clone-update steps on the list do not interleave.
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
    [Collection("LornenoList")]
    public class BackupListTests
    {
        /// <summary>
        /// Builds a watch on one folder for the given extensions. It has no excluded locations,
        /// reports all change types, and notifies on file name, directory name and last-write
        /// changes.
        /// </summary>
        static WatchInfo Watch(string folder, bool deep, params string[] filters)
        {
            var location = new WatchLocation(folder) { IncludeSubDirectories = deep };
            var info = new WatchInfo(location);
            info.AddFilter(new Filters(filters));
            info.AddExcludedWatchLocation(new WatchLocations());
            info.AddChangeType(WatcherChangeTypes.All);
            info.AddNotifyFilter(NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite);
            info.AddAttribute(FileAttributes.ReadOnly | FileAttributes.Archive);
            return info;
        }

        [Fact]
        public void TheBackupListFollowsAWatchedFolder()
        {
            string folder = NewFolder();
            var list = LornenoListManager.CreateLornenoListManager();
            var manager = new WatchManager();
            // Joined as the agent joins them (LornenoAgent.ListAndWatchers.cs).
            var sync = new object();
            manager.OnFileCreate += (s, e) =>
            {
                lock (sync)
                {
                    // An entry already at the path is left alone, so a second create for the same
                    // file adds no duplicate.
                    if (list.GetLornenoFileByPath(e.Path) != null) return;
                    // A watcher may report a rename as a create and a delete, in either order:
                    // the entry is found again, in the list or in the recycle list.
                    var moved = list.GetRealFile(e.Path) ?? list.GetRealFileInRecycleList(e.Path);
                    if (moved == null) { list.AddLornenoFile(e.Path); return; }
                    var file = (LornenoFile)moved.Clone();
                    file.ClientLocation = e.Path;
                    // The matched entry keeps its ID but takes the new path and a refresh from
                    // disk before it is stored.
                    file.Invalidate();
                    list.UpdateAndAddLornenoFile(file);
                }
            };
            manager.OnFileChange += (s, e) =>
            {
                lock (sync)
                {
                    var stored = list.GetLornenoFileByPath(e.Path);
                    // Change events for unlisted paths, or for a file already gone from disk, are
                    // dropped.
                    if (stored == null || !File.Exists(e.Path)) return;
                    var file = (LornenoFile)stored.Clone();
                    // The list is updated only when Invalidate reports a difference. This is why
                    // late events for an unchanged file change nothing.
                    if (file.Invalidate()) list.UpdateLornenoFile(file);
                }
            };
            manager.OnFileRename += (s, e) =>
            {
                var stored = list.GetLornenoFileByPath(e.Path);
                if (stored == null) return;
                var file = (LornenoFile)stored.Clone();
                // Updating the same entry's path is what keeps its ID across the rename, as
                // checked below.
                file.ClientLocation = e.NewPath;
                file.Invalidate();
                list.UpdateLornenoFile(file);
            };
            // The list's own delete chooses the recycle list for a backed-up entry, as the last
            // assertion shows.
            manager.OnFileDelete += (s, e) => { lock (sync) { var f = list.GetLornenoFileByPath(e.Path); if (f != null) list.DeleteLornenoFile(f); } };
            // The watch covers subfolders but only the doc type.
            manager.AddWatch(Watch(folder, true, "doc"));
            try
            {
                string doc = Write(folder, "report.doc", "one");
                Write(folder, "notes.tmp", "not backed up");
                // The condition needs the stored size to equal the size on disk, so it holds only
                // once the entry reflects the full write.
                Assert.True(WaitFor(() => list.GetLornenoFileByPath(doc)?.Size == new FileInfo(doc).Length), "created");
                Assert.Equal(LornenoFileState.UNARBUSSED, list.GetLornenoFileByPath(doc).FileState);
                // The tmp file is outside the doc filter, so it never enters the list.
                Assert.Null(list.GetLornenoFileByPath(Path.Combine(folder, "notes.tmp")));
                // As the backup marks it (the online part, a later issue); the watcher's late events
                // for the first write change nothing, before or after.
                var backedUp = (LornenoFile)list.GetLornenoFileByPath(doc).Clone();
                backedUp.FileState = LornenoFileState.ARBUSSED;
                backedUp.LastArbussed = DateTime.UtcNow;
                // Taking the lock keeps this update from interleaving with a handler's read, clone
                // and update of the same entry.
                lock (sync) list.UpdateLornenoFile(backedUp);
                string id = backedUp.LornenoFileID;

                File.AppendAllText(doc, " and two");
                Assert.True(WaitFor(() => list.GetLornenoFileByPath(doc).Size == new FileInfo(doc).Length), "changed");
                Assert.Equal(LornenoFileState.MODIFIED, list.GetLornenoFileByPath(doc).FileState);

                string renamed = Path.Combine(folder, "final.doc");
                File.Move(doc, renamed);
                Assert.True(WaitFor(() => list.GetLornenoFileByPath(renamed) != null), "renamed");
                Assert.Equal(id, list.GetLornenoFileByPath(renamed).LornenoFileID);
                Assert.Null(list.GetLornenoFileByPath(doc));

                File.Delete(renamed);
                // The lookup is by ID, so it ends only once the entry has left the main list.
                Assert.True(WaitFor(() => list.GetLornenoFile(id) == null), "deleted");
                // Its server copy is still there, so it waits in the recycle list.
                Assert.Equal(id, list.GetRecycleLornenoFileByPath(renamed).LornenoFileID);
            }
            finally
            {
                manager.DeleteAllWatchers();
            }
        }

        [Fact]
        public void ValidationDropsWhatTheWatchLocationsAndFiltersNoLongerCoverAndRefreshesTheRest()
        {
            string folder = NewFolder();
            string kept = Write(folder, "kept.doc", "a");
            string gone = Write(folder, "gone.doc", "b");
            string backedUpGone = Write(folder, "old.doc", "c");
            string deep = Write(folder, "sub/deep.doc", "d");
            string wrongType = Write(folder, "sheet.xls", "e");
            var list = LornenoListManager.CreateLornenoListManager();
            // Five entries: kept, a file to be deleted, a backed-up file to be deleted, one in a
            // subfolder, and one of the wrong type.
            list.AddLornenoFiles(new[] { kept, gone, backedUpGone, deep, wrongType }.Select(p => new LornenoFile { ClientLocation = p }).ToArray());
            var backedUp = (LornenoFile)list.GetLornenoFileByPath(backedUpGone).Clone();
            backedUp.FileState = LornenoFileState.ARBUSSED;
            backedUp.LastArbussed = DateTime.UtcNow;
            list.UpdateLornenoFile(backedUp);
            File.Delete(gone);
            File.Delete(backedUpGone);
            // kept grows from 1 byte to 6, and validation must refresh the stored size to match.
            File.AppendAllText(kept, "grown");
            var bulkDeleted = new List<string>();
            // Only paths in this folder are collected, because the shared list may drop other
            // tests' entries in the same call.
            LornenoListBulkEventHandler onBulkDelete = (s, e) => { foreach (LornenoFile f in e.LornenoFiles) if (f.ClientLocation.StartsWith(folder)) bulkDeleted.Add(f.ClientLocation); };
            list.OnBulkDeleteLornenoFile += onBulkDelete;
            try
            {
                // The shallow location excludes sub/deep.doc, the doc filter excludes sheet.xls,
                // and gone.doc and old.doc no longer exist on disk.
                list.ValidateLornenoList(new[] { new WatchLocation(folder) { IncludeSubDirectories = false } }, new[] { "doc" });
            }
            finally
            {
                list.OnBulkDeleteLornenoFile -= onBulkDelete;
            }

            Assert.Equal(new FileInfo(kept).Length, list.GetLornenoFileByPath(kept).Size);
            foreach (string path in new[] { gone, backedUpGone, deep, wrongType })
                Assert.Null(list.GetLornenoFileByPath(path));
            // All four removals are reported through the bulk delete event.
            Assert.Equal(new[] { backedUpGone, deep, gone, wrongType }.OrderBy(p => p), bulkDeleted.OrderBy(p => p));
            // Only the file with a server copy waits in the recycle list.
            Assert.Equal(backedUp.LornenoFileID, list.GetRecycleLornenoFileByPath(backedUpGone).LornenoFileID);
            // gone.doc was never backed up, so it is dropped outright.
            Assert.Null(list.GetRecycleLornenoFileByPath(gone));
        }
    }
}
