/*
 * Uses a subclass that exposes CreateParams.Style to check that LonghornForm clears the
 * dialog-frame style bit once ShowCaption is false. It checks this both before the form is shown
 * and after it is shown and messages are pumped.
 */
using System.Windows.Forms;
using Lorneno.Windows.Forms;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class LonghornFormTests
    {
        private class Probe : LonghornForm
        {
            public int Style => CreateParams.Style;
        }

        [Fact]
        public void AFormWithoutCaptionHasNoTitleBar()
        {
            // Win32 window style bits; WS_CAPTION is WS_BORDER combined with WS_DLGFRAME, so
            // clearing WS_DLGFRAME removes the title bar.
            const int WS_CAPTION = 0x00C00000, WS_DLGFRAME = 0x00400000;
            using (var form = new Probe { FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                // A FixedDialog border starts with both caption bits set, which makes the later
                // check meaningful.
                Assert.Equal(WS_CAPTION, form.Style & WS_CAPTION);
                form.ShowCaption = false;
                Assert.Equal(0, form.Style & WS_DLGFRAME);
                form.Show();
                Application.DoEvents();
                Assert.Equal(0, form.Style & WS_DLGFRAME);
            }
        }
    }
}
