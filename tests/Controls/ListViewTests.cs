/*
 * Tests two list view extensions. ListViewEx keeps an embedded editor over one details cell and
 * moves it when column widths change. ExtListView shows a Label with its message only while it
 * holds no items. Both lists are shown on a form first, so item bounds and idle processing behave
 * as they do at run time.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorneno.Windows.Controls;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class ListViewTests
    {
        [Fact]
        public void AnEmbeddedEditorCoversItsCellAndFollowsTheColumnsUntilRemoved()
        {
            var list = new ListViewEx { View = View.Details, Size = new Size(380, 200) };
            list.Columns.Add("Name", 100);
            list.Columns.Add("Keywords", 120);
            list.Items.Add(new ListViewItem(new[] { "a.doc", "one" }));
            list.Items.Add(new ListViewItem(new[] { "b.doc", "two" }));
            var editor = new TextBox { BorderStyle = BorderStyle.None };
            using (Screen.Show(list))
            {
                // Uses index 1 for both the column and the row, i.e. the second row's Keywords
                // cell. The assertions below expect the editor to be left-offset by column 0's
                // width of 100 and as wide as column 1's 120.
                list.AddEmbeddedControl(editor, 1, 1, DockStyle.Fill);
                Rectangle row = list.Items[1].Bounds;
                Assert.Same(list, editor.Parent);
                Assert.Equal(row.Left + 100, editor.Left);
                Assert.Equal(row.Top, editor.Top);
                Assert.Equal(120, editor.Width);

                // Widening column 0 by 50 is expected to move the editor right by the same 50
                // without re-adding it.
                list.Columns[0].Width = 150;
                Assert.Equal(list.Items[1].Bounds.Left + 150, editor.Left);

                list.RemoveEmbeddedControl(editor);
                Assert.Null(editor.Parent);
            }
        }

        [Fact]
        public void AnEmptyExtListViewShowsItsMessageUntilItHoldsItems()
        {
            var list = new ExtListView { View = View.Details, Size = new Size(300, 150) };
            list.Columns.Add("Name", 200);
            list._msg = "No files";
            using (Screen.Show(list))
            {
                // The label's visibility is checked only after the idle event, so idle is raised
                // by hand after each change to the list.
                Application.RaiseIdle(System.EventArgs.Empty);
                Label message = list.Controls.OfType<Label>().Single();
                Assert.True(message.Visible);
                Assert.Equal("No files", message.Text);

                list.Items.Add("a.doc");
                Application.RaiseIdle(System.EventArgs.Empty);
                Assert.False(message.Visible);
            }
        }
    }
}
