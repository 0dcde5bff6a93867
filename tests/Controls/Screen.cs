/*
 * Helpers for the control tests. Show places controls on a 400x300 form, shows it and pumps
 * pending messages so the controls are created and laid out; the caller disposes the returned
 * form. Paint renders one control into a bitmap of its own size for pixel checks. IsDark and
 * DarkBounds find the box that encloses dark pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorneno.Tests.Controls
{
    /// <summary>Shows controls on a real form (under Xvfb) and reads back what they paint.</summary>
    internal static class Screen
    {
        public static Form Show(params Control[] controls)
        {
            var form = new Form { ClientSize = new Size(400, 300), StartPosition = FormStartPosition.Manual };
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static Bitmap Paint(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        /// <summary>
        /// A pixel is dark when its three channels sum below 200: black (0) counts, grey
        /// 100,100,100 (300) does not.
        /// </summary>
        public static bool IsDark(Color c) => c.R + c.G + c.B < 200;

        /// <summary>Bounds of the dark pixels (the text) in a bitmap.</summary>
        public static Rectangle DarkBounds(Bitmap bmp)
        {
            int l = int.MaxValue, t = int.MaxValue, r = -1, b = -1;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (IsDark(bmp.GetPixel(x, y)))
                    {
                        l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); b = Math.Max(b, y);
                    }
            // r stays -1 when no pixel is dark, giving Rectangle.Empty. The +1 makes right and
            // bottom exclusive, so a single dark pixel at (3, 4) yields a 1x1 rectangle at (3, 4).
            return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r + 1, b + 1);
        }
    }
}
