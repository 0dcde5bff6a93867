using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lorneno.Windows.Forms
{
	/// <summary>
	/// Base form of the client's screens. Its look: the client area is painted as a soft vertical
	/// gradient from white at the top to the form's BackColor at the bottom, double-buffered so
	/// the custom-painted controls on it do not flicker.
	/// </summary>
	public class LonghornForm : Form
	{
		public LonghornForm()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (r.Width <= 0 || r.Height <= 0)
			{
				base.OnPaintBackground(e);
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.White, BackColor, LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, r);
		}
	}
}
