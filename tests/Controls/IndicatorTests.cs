/*
 * Tests two indicator controls by painting them into bitmaps with Screen.Paint and checking pixel
 * colours. For the busy bar, the block's position is found by scanning the bar's middle row for
 * its fore colour. For the pie chart, fixed points are checked for the expected slice colour or
 * the back colour.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Windows.Controls.PieChart;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class IndicatorTests
    {
        /// <summary>Left edge of the busy bar's block, read from what it paints.</summary>
        private static int BlockLeft(BusyBar bar)
        {
            Bitmap bmp = Screen.Paint(bar);
            for (int x = 0; x < bmp.Width; x++)
                if (bmp.GetPixel(x, bar.Height / 2).ToArgb() == Color.Maroon.ToArgb())
                    return x;
            return -1;
        }

        [Fact]
        public void TheBusyBlockTurnsBackAtTheEndWithBounceAndStartsAgainWithout()
        {
            foreach (bool bounce in new[] { true, false })
            {
                // The fore colour and the outline colour are both Maroon, so the block's left edge
                // is the first Maroon pixel whatever the outline draws. The back colour is kept
                // distinct from Maroon.
                var painter = new PainterInstall { BackColor = Color.Gainsboro, ForeColor = Color.Maroon, ForeOutlineColor = Color.Maroon };
                var bar = new BusyBar { Size = new Size(100, 20), BorderStyle = BorderStyle.None, PainterObject = painter, Bounce = bounce };
                using (Screen.Show(bar))
                {
                    int last = BlockLeft(bar);
                    int steps = 0;
                    // Steps until the block stops moving right, so last holds its position before
                    // the step that turned it. The cap of 100 steps ends the loop if the block
                    // never turns.
                    do
                    {
                        last = BlockLeft(bar);
                        bar.PerformStep();
                        steps++;
                    } while (BlockLeft(bar) > last && steps < 100);
                    Assert.Equal(80, last);     // the block reached the right end (100 - 100/5)
                    int after = BlockLeft(bar);
                    // From 80, a bouncing block is expected to come back one step of 5 to 75,
                    // while a non-bouncing one restarts at the left edge, 0.
                    if (bounce)
                        Assert.Equal(75, after);
                    else
                        Assert.Equal(0, after);
                }
            }
        }

        [Fact]
        public void EachSliceTakesItsShareInItsOwnColour()
        {
            var pie = new PieChartControl { Size = new Size(224, 69), BackColor = Color.White };
            pie.Colors = new[] { Color.Red, Color.Green };
            pie.Texts = new[] { "Unused", "Used" };
            using (Screen.Show(pie))
            {
                // Slices run clockwise from three o'clock: a quarter unused makes the bottom-right
                // quarter red and the rest green.
                pie.Values = new decimal[] { 1, 3 };
                Bitmap bmp = Screen.Paint(pie);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(45, 50).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(20, 25).ToArgb());

                // With every value zero, the point at (34, 34) is expected to keep the back
                // colour, so a zero total paints no slice.
                pie.Values = new decimal[] { 0, 0 };
                bmp = Screen.Paint(pie);
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(34, 34).ToArgb());
            }
        }
    }
}
