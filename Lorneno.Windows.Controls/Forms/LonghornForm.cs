using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lorneno.Windows.Forms
{
	/// <summary>
	/// Base form of the client's screens. Its look: the client area is painted as a soft vertical
	/// gradient from white at the top to the form's BackColor at the bottom, double-buffered so
	/// the custom-painted controls on it do not flicker. With ShowCaption false the window has no
	/// title bar.
	/// </summary>
	public class LonghornForm : Form
	{
		private const int WS_CAPTION = 0x00C00000;
		private const int WS_BORDER = 0x00800000;
		private bool showCaption = true;
		private ColorBlend headerBlend;

		public LonghornForm()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		public bool ShowCaption
		{
			get { return showCaption; }
			set
			{
				if (showCaption == value)
					return;
				showCaption = value;
				if (IsHandleCreated)
					RecreateHandle();
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (!showCaption && (cp.Style & WS_CAPTION) != 0)
					cp.Style = (cp.Style & ~WS_CAPTION) | WS_BORDER;
				return cp;
			}
		}

		/// <summary>
		/// Loads the skin of the title header: a dark grey blend, lighter towards the bottom.
		/// </summary>
		protected void LoadSkinData()
		{
			headerBlend = new ColorBlend(3);
			headerBlend.Colors = new Color[] { Color.FromArgb(62, 62, 62), Color.FromArgb(100, 100, 100), Color.FromArgb(115, 115, 115) };
			headerBlend.Positions = new float[] { 0f, 0.4f, 1f };
		}

		/// <summary>
		/// Fills the header panel being painted with the skin's blend (loaded on first use).
		/// </summary>
		protected void FilleHeader(Graphics g)
		{
			if (headerBlend == null)
				LoadSkinData();
			RectangleF r = g.VisibleClipBounds;
			if (r.Width <= 0 || r.Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.Black, Color.Black, LinearGradientMode.Vertical))
			{
				brush.InterpolationColors = headerBlend;
				g.FillRectangle(brush, r);
			}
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
