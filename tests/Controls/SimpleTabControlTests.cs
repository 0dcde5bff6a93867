/*
 * Tests SimpleTabControl selection through a subclass that feeds mouse downs straight to
 * OnMouseDown. One test sets SelectedIndex inside BeginInit/EndInit before any page exists, then
 * checks that the index is applied once the pages arrive. It also checks that removing an earlier
 * page keeps the same page selected with one change event. The other test checks that clicking a
 * header selects its page and a click inside the page does not.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorneno.Windows.Controls;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class SimpleTabControlTests
    {
        private class ClickableTabs : SimpleTabControl
        {
            /// <summary>
            /// Calls the protected handler directly with client coordinates, with no real mouse
            /// input.
            /// </summary>
            public void ClickAt(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void AnIndexSetBeforeThePagesArriveAndRemovalsKeepTheSelectionOnAPage()
        {
            // The account screen's sequence: SelectedIndex = 1, then the pages, then one removed.
            var tabs = new ClickableTabs { Size = new Size(300, 200), TabHeight = 20 };
            var backup = new SimpleTabPage { Text = "Backup" };
            var archive = new SimpleTabPage { Text = "Archive" };
            int changes = 0;
            tabs.SelectedIndexChanged += (s, e) => changes++;
            using (Screen.Show(tabs))
            {
                ((System.ComponentModel.ISupportInitialize)tabs).BeginInit();
                // Index 1 is set while no pages exist; after EndInit the second page is expected
                // to be the visible one.
                tabs.SelectedIndex = 1;
                tabs.Tabs.AddRange(new[] { backup, archive });
                ((System.ComponentModel.ISupportInitialize)tabs).EndInit();
                Assert.True(archive.Visible);
                Assert.False(backup.Visible);
                // The page sits one pixel inside the border and below the 20-pixel header: 300 - 2
                // = 298 wide and 200 - 21 - 1 = 178 high.
                Assert.Equal(new Rectangle(1, 21, 298, 178), archive.Bounds);

                changes = 0;
                // Removing page 0 shifts archive down to index 0, so SelectedIndex is expected to
                // follow it and raise SelectedIndexChanged exactly once.
                tabs.Tabs.RemoveAt(0);
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.Equal(1, changes);
                Assert.True(archive.Visible);
                Assert.Null(backup.Parent);
            }
        }

        [Fact]
        public void ClickingAHeaderShowsItsPage()
        {
            var tabs = new ClickableTabs { Size = new Size(300, 200), TabHeight = 20 };
            var first = new SimpleTabPage { Text = "One" };
            var second = new SimpleTabPage { Text = "Two" };
            tabs.Tabs.AddRange(new[] { first, second });
            using (Screen.Show(tabs))
            {
                tabs.SelectedIndex = 1;
                // (3, 10) lies within the 20-pixel header strip at its left end, on the first
                // header.
                tabs.ClickAt(3, 10);
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.True(first.Visible);
                Assert.False(second.Visible);

                tabs.ClickAt(150, 100);   // in the page, not on a header
                Assert.Equal(0, tabs.SelectedIndex);
            }
        }
    }
}
