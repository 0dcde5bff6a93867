/*
 * Checks the hit testing of ButtonListBar: a click on a button selects only that button and raises
 * ItemClick with it, while a click below the last button changes nothing. ClickableBar exposes the
 * protected OnMouseUp as a left click at a given point.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorneno.Client.WinUI;
using Lorneno.Client.WinUI.Components;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class ButtonListBarTests
    {
        private class ClickableBar : ButtonListBar
        {
            public void ClickAt(int x, int y) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void ClickingAButtonSelectsOnlyItAndRaisesItemClickWithIt()
        {
            // The settings screens' LoadBar: four buttons, the first selected.
            var bar = new ClickableBar { ButtonWidth = 96, Size = new Size(100, 500) };
            var schedule = new ButtonListBarItem("Schedule", 0, "Schedule.");
            var locations = new ButtonListBarItem("Watch Locations", 1, "Watch Locations.");
            var types = new ButtonListBarItem("File Types", 2, "File Types.");
            bar.Items.Add(new[] { schedule, locations, types });
            bar.Items[0].Selected = true;
            ButtonListBarItem clicked = null;
            bar.ItemClick += new ItemClickEventHandler((s, e) => clicked = e.Item);
            using (Screen.Show(bar))
            {
                // Button positions are not assumed; the loop clicks down the bar in 5-pixel steps
                // until the Watch Locations button is hit or the bar ends.
                for (int y = 10; y < 500 && clicked != locations; y += 5)
                    bar.ClickAt(50, y);
                Assert.Same(locations, clicked);
                Assert.True(locations.Selected);
                Assert.False(schedule.Selected);
                Assert.False(types.Selected);

                clicked = null;
                bar.ClickAt(50, 495);      // below the last button
                // No ItemClick is raised and the earlier selection stays.
                Assert.Null(clicked);
                Assert.True(locations.Selected);
            }
        }
    }
}
