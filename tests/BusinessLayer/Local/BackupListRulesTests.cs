/*
 * Tests the backup list manager's rules without file watchers: saving and reloading, size totals
 * and their events, folder operations, search, and the screen queries. CreateLornenoListManager
 * returns one list per process, backed by a file in the application data directory, so all tests
 * share it and run one at a time in the "LornenoList" collection. To stay independent of other
 * tests' entries, each test works in a fresh temp folder, filters results to it, or compares
 * against totals taken at its start. BackedUp is the shared step that marks an entry backed up the
 * way the backup would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Xunit;
using static Lorneno.Tests.BusinessLayer.Local.LocalTestSupport;

namespace Lorneno.Tests.BusinessLayer.Local
{
    [Collection("LornenoList")]
    public class BackupListRulesTests
    {
        /// <summary>
        /// Clones the stored entry, sets ARBUSSED and the current UTC time, and writes it back.
        /// Going through UpdateLornenoFile is what raises the size and last-time events that the
        /// size test counts.
        /// </summary>
        static LornenoFile BackedUp(LornenoListManager list, string path)
        {
            var file = (LornenoFile)list.GetLornenoFileByPath(path).Clone();
            file.FileState = LornenoFileState.ARBUSSED;
            file.LastArbussed = DateTime.UtcNow;
            list.UpdateLornenoFile(file);
            return file;
        }

        [Fact]
        public void TheListIsReadBackFromItsFileAndFailuresToWriteOrReadItAreReported()
        {
            string folder = NewFolder();
            string a = Write(folder, "a.doc", "a");
            var list = LornenoListManager.CreateLornenoListManager();
            list.AddLornenoFile(a);
            var backedUp = BackedUp(list, a);
            File.Delete(a);
            // The deleted entry was backed up, so it moves to the recycle list with its ID and
            // state kept, as checked after the reload.
            list.DeleteLornenoFile(backedUp);

            // No Save call comes before this, so the reloaded list shows that the delete was
            // already written to the list file.
            var reloaded = ReloadList();
            Assert.NotSame(list, reloaded);
            Assert.Null(reloaded.GetLornenoFileByPath(a));
            var recycled = reloaded.GetRecycleLornenoFileByPath(a);
            Assert.Equal(backedUp.LornenoFileID, recycled.LornenoFileID);
            Assert.Equal(LornenoFileState.ARBUSSED, recycled.FileState);

            string listFile = Path.Combine(Helper.GetApplicationDataDirectory(), LornenoListManager.ListFileName);
            string saved = File.ReadAllText(listFile);
            // The list is written through ActiveLornenoList.tmp; when that cannot be written the
            // list file stays as it was.
            Directory.CreateDirectory(listFile + ".tmp");
            try
            {
                // The save failure surfaces as LornenoListSaveException, and the assertion after
                // it shows the list file was left untouched.
                Assert.Throws<LornenoListSaveException>(() => reloaded.Save());
                Assert.Equal(saved, File.ReadAllText(listFile));
            }
            finally
            {
                // Removing the directory in finally lets later saves in other tests succeed.
                Directory.Delete(listFile + ".tmp");
            }
            try
            {
                // Text that is not valid XML makes loading throw LornenoListLoadException. A
                // second reload fails again, asserted only as LornenoListMgrInitException or a
                // subtype.
                File.WriteAllText(listFile, "<not a list");
                Assert.Throws<LornenoListLoadException>(() => ReloadList());
                Assert.ThrowsAny<LornenoListMgrInitException>(() => ReloadList());
            }
            finally
            {
                // Restoring the saved text and reloading leaves the shared singleton on a good
                // list for the tests that follow.
                File.WriteAllText(listFile, saved);
                ReloadList();
            }
        }

        [Fact]
        public void TheSizesAndEventsFollowTheBackupState()
        {
            string folder = NewFolder();
            var list = LornenoListManager.CreateLornenoListManager();
            // Entries other tests left are dropped quietly, so that no MODIFIED size remains.
            list.DeleteLornenoFolder(Path.GetTempPath(), null, false);
            // Baselines are taken after the purge, so the checks below are deltas and do not
            // depend on what other tests left.
            long baseTotal = list.GetTotalData(), baseUnarbussed = list.GetUnArbussedData();
            string a = Write(folder, "a.doc", "12345"), b = Write(folder, "b.doc", "123");
            // a holds 5 bytes and b holds 3 bytes.
            list.AddLornenoFiles(new[] { new LornenoFile { ClientLocation = a }, new LornenoFile { ClientLocation = b } });
            var sizes = new List<long[]>();
            var lastArbussed = new List<DateTime>();
            OnSizeChangeHandler onSize = (s, total, arbussed, unarbussed, modified) => sizes.Add(new[] { total, arbussed, unarbussed, modified });
            OnLastArbussedTimeChangeHandler onTime = (s, t) => lastArbussed.Add(t);
            list.OnSizeChange += onSize;
            list.OnLastArbussedTimeChange += onTime;
            try
            {
                var backedUp = BackedUp(list, a);
                Assert.Equal(new[] { backedUp.LastArbussed }, lastArbussed);
                // 5 + 3 = 8 bytes are added to the total. Only b, 3 bytes, is not backed up after
                // a is marked.
                Assert.Equal(baseTotal + 8, list.GetTotalData());
                Assert.Equal(baseUnarbussed + 3, list.GetUnArbussedData());
                // The handler's values come in the order total, backed-up, not backed-up,
                // modified. The last event matches the current totals, with nothing modified yet.
                Assert.Equal(new[] { baseTotal + 8, list.GetArbussedData(), baseUnarbussed + 3, 0L }, sizes.Last());
                // The LornenoNone query returns entries not yet backed up: b but not a.
                Assert.Contains(list.GetLornenoFileByPath(b), list.GetLornenoFiles(LornenoFileState.LornenoNone).Cast<LornenoFile>());
                Assert.DoesNotContain(list.GetLornenoFileByPath(a), list.GetLornenoFiles(LornenoFileState.LornenoNone).Cast<LornenoFile>());

                // A backed-up file that grows is MODIFIED, and counts as not backed up.
                File.AppendAllText(a, "678");
                var changed = (LornenoFile)list.GetLornenoFileByPath(a).Clone();
                // Invalidate refreshes the clone from disk, where a is now 5 + 3 = 8 bytes. That
                // is the modified size the last event reports.
                changed.Invalidate();
                list.UpdateLornenoFile(changed);
                Assert.Equal(LornenoFileState.MODIFIED, list.GetLornenoFileByPath(a).FileState);
                Assert.Equal(8L, sizes.Last()[3]);
                // Moving to MODIFIED raises no new last-backed-up time event, so there is still
                // only one.
                Assert.Single(lastArbussed);

                var stranger = new LornenoFile { LornenoFileID = "not-in-the-list", ClientLocation = Path.Combine(folder, "x.doc") };
                var batch = new LornenoFilesEx();
                batch.Add(stranger);
                batch.Add((LornenoFile)list.GetLornenoFileByPath(b).Clone());
                // The batch fails because one entry's ID is not in the list, and the message names
                // that file's path.
                var error = Assert.Throws<LornenoFileUpdateException>(() => list.UpdateLornenoFiles(batch));
                Assert.Contains("x.doc", error.Message);
                Assert.Throws<LornenoFileUpdateException>(() => list.UpdateLornenoFile(stranger));
            }
            finally
            {
                // The list outlives this test, so handlers left attached would keep filling these
                // local lists during other tests.
                list.OnSizeChange -= onSize;
                list.OnLastArbussedTimeChange -= onTime;
            }
        }

        [Fact]
        public void FolderRulesRenameDeleteAndFindMovedFiles()
        {
            string folder = NewFolder();
            string top = Write(folder, "top.doc", "t"), topXls = Write(folder, "top.xls", "x");
            string inner = Write(folder, "in/inner.doc", "i");
            var list = LornenoListManager.CreateLornenoListManager();
            list.AddLornenoFiles(new[] { top, topXls, inner }.Select(p => new LornenoFile { ClientLocation = p }).ToArray());
            // Only inner is marked backed up, which decides what the recycle list keeps at the
            // end.
            string innerID = BackedUp(list, inner).LornenoFileID;

            // A folder renamed on disk takes its entries along.
            string renamedFolder = Path.Combine(folder, "out");
            Directory.Move(Path.Combine(folder, "in"), renamedFolder);
            // The rename follows the move on disk. It returns exactly the one entry moved, still
            // carrying its ID.
            var renamed = list.RenameLornenoFolder(Path.Combine(folder, "in"), renamedFolder);
            string movedInner = Path.Combine(renamedFolder, "inner.doc");
            Assert.Equal(innerID, renamed.Cast<LornenoFile>().Single().LornenoFileID);
            Assert.Equal(innerID, list.GetLornenoFileByPath(movedInner).LornenoFileID);

            // A file moved away is found again by its size and write time, until it is re-added.
            string elsewhere = Path.Combine(NewFolder(), "renamed.doc");
            File.Move(top, elsewhere);
            var real = list.GetRealFile(elsewhere);
            Assert.Equal(list.GetLornenoFileByPath(top).LornenoFileID, real.LornenoFileID);
            // movedInner's own entry is already at that path, and for it GetRealFile returns null.
            Assert.Null(list.GetRealFile(movedInner));

            // Shallow deletion takes only the folder's own files of the filter's types.
            list.DeleteLornenoShallowFolder(folder, new[] { "xls" });
            Assert.Null(list.GetLornenoFileByPath(topXls));
            Assert.NotNull(list.GetLornenoFileByPath(top));
            Assert.NotNull(list.GetLornenoFileByPath(movedInner));

            // Deleting the backed-up file keeps it in the recycle list until its type is purged.
            list.DeleteLornenoFilesByWatchLocation(new WatchLocation(folder) { IncludeSubDirectories = true });
            Assert.Null(list.GetLornenoFileByPath(top));
            Assert.Equal(innerID, list.GetRecycleLornenoFilesByPath(folder).Cast<LornenoFile>().Single().LornenoFileID);
            // Purging the doc type removes the recycled entry for good.
            list.DeleteLornenoFileByTypePermanently(new Filters(new[] { "doc" }));
            Assert.Empty(list.GetRecycleLornenoFilesByPath(folder).Cast<LornenoFile>());
        }

        [Fact]
        public void SearchSelectsByFolderNameTypeSizeAndDate()
        {
            string folder = NewFolder();
            string small = Write(folder, "plan/Small report.doc", "x");
            string big = Write(folder, "big report.doc", new string('x', 3000));
            string other = Write(folder, "plan/other.xls", "y");
            File.SetLastWriteTime(big, new DateTime(2020, 5, 17, 10, 0, 0));
            var list = LornenoListManager.CreateLornenoListManager();
            list.AddLornenoFiles(new[] { small, big, other }.Select(p => new LornenoFile { ClientLocation = p }).ToArray());
            // The shared list holds other tests' entries, so results are narrowed to this folder
            // and sorted to compare without regard to order.
            Func<LornenoFilesEx, string[]> paths = r => r.Cast<LornenoFile>().Select(f => f.ClientLocation).Where(p => p.StartsWith(folder)).OrderBy(p => p).ToArray();
            var none = DateTime.MinValue;

            // With no folder, the name REPORT matches both report files regardless of case.
            Assert.Equal(new[] { big, small }, paths(list.Search("", false, "REPORT", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.NONE, 0, 0, null, false)));
            Assert.Equal(new[] { other, small }, paths(list.Search(Path.Combine(folder, "plan"), false, "", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.NONE, 0, 0, null, false)));
            // The folder argument here is the folder's name minus its first two characters,
            // upper-cased, plus a separator and "PL". It still selects the plan folder, so folder
            // text is matched as a case-insensitive part of the path.
            Assert.Equal(new[] { other, small }, paths(list.Search(Path.GetFileName(folder).Substring(2).ToUpper() + Path.DirectorySeparatorChar + "PL", false, "", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.NONE, 0, 0, null, false)));
            // With the second argument true, the name "report.doc" matches neither file, though
            // both names contain it.
            Assert.Empty(paths(list.Search("", true, "report.doc", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.NONE, 0, 0, null, false)));
            Assert.Equal(new[] { other }, paths(list.Search(folder, false, "", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.NONE, 0, 0, new[] { "xls" }, false)));
            // With GREATERTHAN and a bound of 1, only the 3000-byte file is chosen. The 1-byte
            // files are left out.
            Assert.Equal(new[] { big }, paths(list.Search(folder, false, "", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.GREATERTHAN, 1, 0, null, false)));
            // LESSTHAN uses the second size bound, here 1, and picks the two 1-byte files.
            Assert.Equal(new[] { other, small }, paths(list.Search(folder, false, "", ComparisonType.NONE, DateType.NONE, none, none, ComparisonType.LESSTHAN, 0, 1, null, false)));
            // big's write time was set to 10:00, and EQUALS with 23:00 on that same day still
            // selects it. The test expects this match to be by calendar day.
            Assert.Equal(new[] { big }, paths(list.Search(folder, false, "", ComparisonType.EQUALS, DateType.MODIFIED, new DateTime(2020, 5, 17, 23, 0, 0), none, ComparisonType.NONE, 0, 0, null, false)));
            // big's write time was moved away from now, so only the two files written moments ago
            // fall in the hour either side.
            Assert.Equal(new[] { other, small }, paths(list.Search(folder, false, "", ComparisonType.BETWEEN, DateType.MODIFIED, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), ComparisonType.NONE, 0, 0, null, false)));
        }

        [Fact]
        public void TheShareAndPublishScreensAreOfferedTheBackedUpFiles()
        {
            string folder = NewFolder();
            string sent = Write(folder, "sent.doc", "a"), waiting = Write(folder, "waiting.doc", "b");
            var list = LornenoListManager.CreateLornenoListManager();
            list.AddLornenoFiles(new[] { new LornenoFile { ClientLocation = sent }, new LornenoFile { ClientLocation = waiting } });
            BackedUp(list, sent);

            // Each of the three screen states offers only the backed-up file from this folder,
            // never the one still waiting.
            foreach (LornenoFileState screen in new[] { LornenoFileState.PROCESSED, LornenoFileState.SharedFiles, LornenoFileState.Waiting2BeSent })
                Assert.Equal(new[] { sent }, list.GetLornenoFiles(screen).Cast<LornenoFile>().Select(f => f.ClientLocation).Where(p => p.StartsWith(folder)).ToArray());
        }
    }
}
