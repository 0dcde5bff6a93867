/*
 * Tests NotifyIconEx and IconList. The first test checks that clicking the balloon form opened by
 * ShowBalloon raises BalloonClick with the tray icon itself as sender. The second checks that
 * IconList keeps one image per extension, matching extensions without regard to case.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorneno.Client;
using Lorneno.Windows.Controls;
using Xunit;

namespace Lorneno.Tests.Controls
{
    public class TrayAndIconTests
    {
        [Fact]
        public void ClickingABalloonRaisesBalloonClickFromTheTrayIcon()
        {
            using (var tray = new NotifyIconEx { Icon = SystemIcons.Information, Text = "Lorneno" })
            {
                object sender = null;
                tray.BalloonClick += (s, e) => sender = s;
                tray.ShowBalloon("Lorneno", "Could not delete the files on the server.", NotifyInfoFlags.NIIF_ERROR, 10000);

                // The user clicks the balloon window that is now open.
                Form balloon = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name.Contains("Balloon"));
                // OnMouseDown is protected, so reflection on Control invokes it on the balloon
                // form, which was found among the open forms by its type name.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(balloon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

                Assert.Same(tray, sender);
            }
        }

        [Fact]
        public void IconsAreCachedOncePerExtensionWhateverItsCase()
        {
            IconList icl = IconList.GetIconList();
            // A random extension means nothing earlier can have cached an icon for it, so the
            // first lookup must miss and return -1.
            string ext = "t" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.False(icl.IsIconPresent(ext));
            Assert.Equal(-1, icl.Get(ext));

            icl.Set(ext, SystemIcons.Warning);
            int index = icl.Get(ext.ToUpperInvariant());
            Assert.True(icl.IsIconPresent(ext.ToUpperInvariant()));
            // The first Set appends the icon, so its index is the last image in the list.
            Assert.Equal(icl.GetImageList().Images.Count - 1, index);

            // Setting the upper-case extension replaces the icon in place: the index stays the
            // same, the image count does not grow, and GetIcon returns the new icon.
            icl.Set(ext.ToUpperInvariant(), SystemIcons.Error);
            Assert.Equal(index, icl.Get(ext));
            Assert.Equal(index + 1, icl.GetImageList().Images.Count);
            Assert.Same(SystemIcons.Error, icl.GetIcon(ext));
        }
    }
}
