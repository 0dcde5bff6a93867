/*
 * Tests ColorButton's Active flag and its painting. Plain builds a 120 by 40 rectangular button
 * whose fill and border use one colour for the normal state and one for hover, with no text, so
 * the centre pixel at (60, 20) shows which state was painted. MouseButton exposes OnMouseEnter so
 * a test can put the button in its hover state. The tests check that an inactive button swallows
 * clicks, which colours each state paints, and how the TextAlignment flags place the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorneno.Windows.Controls;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class ColorButtonTests
    {
        private class MouseButton : ColorButton
        {
            public void Enter() => OnMouseEnter(EventArgs.Empty);
        }

        /// <summary>
        /// Both gradient ends and the border share one colour, so any inner pixel shows the plain
        /// fill of the state.
        /// </summary>
        private static MouseButton Plain(Color normal, Color hover)
        {
            return new MouseButton
            {
                Size = new Size(120, 40), ButtonStyle = ButtonStyles.Rectangle, Text = "",
                NormalColorA = normal, NormalColorB = normal, NormalBorderColor = normal,
                HoverColorA = hover, HoverColorB = hover, HoverBorderColor = hover,
            };
        }

        [Fact]
        public void AnInactiveButtonRaisesNoClickAndLeavesTheFormsResult()
        {
            var btn = Plain(Color.White, Color.White);
            btn.DialogResult = DialogResult.OK;
            int clicks = 0;
            btn.Click += (s, e) => clicks++;
            using (Form form = Screen.Show(btn))
            {
                // While inactive, PerformClick neither raises Click nor hands the button's OK to
                // the form.
                btn.Active = false;
                btn.PerformClick();
                Assert.Equal(0, clicks);
                Assert.Equal(DialogResult.None, form.DialogResult);

                btn.Active = true;
                // Once the button is active and set as AcceptButton, a click raises Click and sets
                // the form's DialogResult to OK.
                form.AcceptButton = btn;
                btn.PerformClick();
                Assert.Equal(1, clicks);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void PaintsNormalHoverAndInactiveColours()
        {
            var btn = Plain(Color.Red, Color.Blue);
            using (Screen.Show(btn))
            {
                // The centre pixel is red in the normal state and blue after the mouse enters.
                Assert.Equal(Color.Red.ToArgb(), Screen.Paint(btn).GetPixel(60, 20).ToArgb());
                btn.Enter();
                Assert.Equal(Color.Blue.ToArgb(), Screen.Paint(btn).GetPixel(60, 20).ToArgb());
                btn.Active = false;
                // An inactive button that still has the mouse over it must be drawn in a grey with
                // equal red, green and blue, not in blue.
                Color grey = Screen.Paint(btn).GetPixel(60, 20);
                Assert.True(grey.R == grey.G && grey.G == grey.B, "an inactive button is drawn grey, not in its hover colour");
            }
        }

        [Fact]
        public void TheFourAlignmentFlagsTogetherCentreTheTextBothWays()
        {
            var btn = Plain(Color.White, Color.White);
            btn.ForeColor = Color.Black;
            btn.Text = "OK";
            using (Screen.Show(btn))
            {
                // All four flags together centre the text: the middle of the dark pixels must lie
                // within 5 pixels of (60, 20).
                btn.TextAlignment = TextAlign.MiddleLeft | TextAlign.MiddleRight | TextAlign.TopCenter | TextAlign.BottomCenter;
                Rectangle centred = Screen.DarkBounds(Screen.Paint(btn));
                Assert.InRange(centred.Left + centred.Width / 2, 55, 65);
                Assert.InRange(centred.Top + centred.Height / 2, 15, 25);

                btn.TextAlignment = TextAlign.MiddleLeft;
                // MiddleLeft puts the text within 10 pixels of the left edge, Far within 10 of the
                // right, and NearTop in the top-left corner.
                Assert.True(Screen.DarkBounds(Screen.Paint(btn)).Left < 10);
                btn.TextAlignment = TextAlign.Far;
                Assert.True(Screen.DarkBounds(Screen.Paint(btn)).Right > 110);
                btn.TextAlignment = TextAlign.NearTop;
                Rectangle nearTop = Screen.DarkBounds(Screen.Paint(btn));
                Assert.True(nearTop.Left < 10 && nearTop.Top < 10);
            }
        }
    }
}
