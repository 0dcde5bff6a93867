/*
 * Tests the Scanner, which walks a set of watch locations and reports each matching file through
 * the static Scanner.OnFileScan event, and checks how its findings feed the backup list. The Scan
 * helper attaches handlers to the scanner's Completed, Cancelled and Failed events and to
 * OnFileScan, then starts the scan. It blocks for up to ten seconds and returns the collected
 * paths together with a word for how the scan ended. The tests cover extension filters, excluded
 * folders, hidden files, shallow and deep locations, cancelling from inside the callback, a
 * missing location and a star filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Xunit;
using static Lorneno.Tests.BusinessLayer.Local.LocalTestSupport;

namespace Lorneno.Tests.BusinessLayer.Local
{
    /// <summary>
    /// xUnit runs the classes that share this collection name one after another, so their
    /// subscribers to the static OnFileScan event do not overlap.
    /// </summary>
    [Collection("LornenoList")]
    public class ScannerTests
    {
        // The attributes the agent lets a file carry (LornenoAgent.ManagerEvents.cs, InitScanner).
        const FileAttributes Allowed = FileAttributes.ReadOnly | FileAttributes.Archive | FileAttributes.Device | FileAttributes.SparseFile | FileAttributes.ReparsePoint | FileAttributes.Compressed | FileAttributes.Offline | FileAttributes.NotContentIndexed | FileAttributes.Encrypted;

        /// <summary>
        /// Collects every reported path and maps the scanner's ending to "completed", "cancelled"
        /// or "failed: " plus the exception text, returned through outcome.
        /// </summary>
        static List<string> Scan(Location[] locations, string[] filters, Location[] excluded, out string outcome)
        {
            var found = new List<string>();
            string result = null;
            var done = new ManualResetEvent(false);
            // The scan reports from another thread while the test thread waits on done, so adds to
            // the list are locked.
            OnScanHandler onScan = path => { lock (found) found.Add(path); };
            var scanner = new Scanner(locations, filters, excluded, Allowed, null);
            scanner.Completed += (s, e) => { result = "completed"; done.Set(); };
            scanner.Cancelled += (s, e) => { result = "cancelled"; done.Set(); };
            scanner.Failed += (s, e) => { result = "failed: " + e.Exception; done.Set(); };
            // Subscribed before Start so no early file is missed, and detached in finally because
            // a static event would otherwise keep this handler for later tests.
            Scanner.OnFileScan += onScan;
            try
            {
                scanner.Start();
                // A timeout fails the test here, but the finally block still detaches the handler.
                Assert.True(done.WaitOne(10000), "the scan ends");
            }
            finally
            {
                Scanner.OnFileScan -= onScan;
            }
            outcome = result;
            return found;
        }

        [Fact]
        public void AScanOfAFolderTreeFillsTheBackupList()
        {
            // Only top.doc, nested.DOC, memo.doc and single.doc should be found: sheet.xls fails
            // the filter, private is excluded, .hidden.doc is hidden, and below/skipped.doc lies
            // under a shallow location.
            string root = NewFolder();
            string top = Write(root, "top.doc", "1");
            string nested = Write(root, "a/b/nested.DOC", "2");
            Write(root, "a/sheet.xls", "3");
            Write(root, "private/secret.doc", "4");
            Write(root, "a/.hidden.doc", "5");
            string shallowFolder = NewFolder();
            string shallowTop = Write(shallowFolder, "memo.doc", "6");
            Write(shallowFolder, "below/skipped.doc", "7");
            // A WatchLocation may name a single file instead of a folder.
            string single = Write(NewFolder(), "single.doc", "8");

            var locations = new Location[]
            {
                new WatchLocation(root) { IncludeSubDirectories = true },
                new WatchLocation(shallowFolder) { IncludeSubDirectories = false },
                new WatchLocation(single) { IncludeSubDirectories = false },
            };
            var found = Scan(locations, new[] { "doc" }, new[] { new Location(Path.Combine(root, "private")) }, out string outcome);

            Assert.Equal("completed", outcome);
            // Both sides are sorted because the order of reports is not fixed.
            Assert.Equal(new[] { top, nested, shallowTop, single }.OrderBy(p => p), found.OrderBy(p => p));

            // The agent hands what the scan found to the backup list (ScanningFinishHandler).
            var list = LornenoListManager.CreateLornenoListManager();
            // The same four files are added twice; the count of four afterwards shows that a
            // second add of a path does not make a duplicate.
            list.AddLornenoFiles(found.Select(p => new LornenoFile { ClientLocation = p }).ToArray());
            list.AddLornenoFiles(found.Select(p => new LornenoFile { ClientLocation = p }).ToArray());
            // Only entries whose paths this scan found are counted, since the list may already
            // hold files from other tests.
            Assert.Equal(4, list.GetLornenoFiles().Cast<LornenoFile>().Count(f => found.Contains(f.ClientLocation)));
            // The name keeps the file's upper-case extension, and a newly added file starts in
            // state UNARBUSSED.
            Assert.Equal("nested.DOC", list.GetLornenoFileByPath(nested).Name);
            Assert.Equal(LornenoFileState.UNARBUSSED, list.GetLornenoFileByPath(nested).FileState);
        }

        [Fact]
        public void ACancelledScanStopsAndSaysSo()
        {
            string root = NewFolder();
            for (int i = 0; i < 50; i++)
                Write(root, "d" + i + "/f.doc", "x");
            var done = new ManualResetEvent(false);
            string outcome = null;
            int reported = 0;
            // Declared first so the handler below can capture the variable before the scanner is
            // built.
            Scanner scanner = null;
            // Every report under root increments the count, but only the first one calls Cancel;
            // fifty subfolders leave enough work for the cancel to land before the walk ends.
            OnScanHandler onScan = path => { if (path.StartsWith(root) && Interlocked.Increment(ref reported) == 1) scanner.Cancel(); };
            scanner = new Scanner(new Location[] { new WatchLocation(root) { IncludeSubDirectories = true } }, new[] { "doc" }, null, Allowed, null);
            scanner.Completed += (s, e) => { outcome = "completed"; done.Set(); };
            scanner.Cancelled += (s, e) => { outcome = "cancelled"; done.Set(); };
            Scanner.OnFileScan += onScan;
            try
            {
                scanner.Start();
                Assert.True(done.WaitOne(10000));
            }
            finally
            {
                Scanner.OnFileScan -= onScan;
            }
            Assert.Equal("cancelled", outcome);
            // A count of exactly one shows that no file under root was reported after Cancel.
            Assert.Equal(1, reported);
        }

        [Fact]
        public void AMissingLocationIsPassedOverAndAStarFilterTakesEveryType()
        {
            string root = NewFolder();
            string a = Write(root, "a.xls", "1");
            string b = Write(root, "b", "2");
            // The missing "gone" location comes first; the scan must skip it and still complete
            // the real one.
            var found = Scan(new Location[] { new WatchLocation(Path.Combine(root, "gone")) { IncludeSubDirectories = true }, new WatchLocation(root) { IncludeSubDirectories = true } },
                new[] { "*.*" }, null, out string outcome);
            Assert.Equal("completed", outcome);
            // "*.*" takes both the .xls file and the file b, which has no extension.
            Assert.Equal(new[] { a, b }.OrderBy(p => p), found.OrderBy(p => p));
        }
    }
}
