// Stand-in for the XtraProgressBar control of the third-party GotXtraCC library (not served by any
// package registry): only the members the client's screens use, written from those screens.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GotXtraCC
{
	/// <summary>
	/// A percentage bar: BarImage (or the highlight colour) stretched over BarValue per cent of the
	/// width, on BackImage, with the text TextBegin + value + "%" + TextEnd in TextFont across it.
	/// </summary>
	public class XtraProgressBar : Control
	{
		private int barValue;
		private Image backImage, barImage;
		private BorderStyle borderStyle = BorderStyle.FixedSingle;
		private string textBegin = string.Empty, textEnd = string.Empty;
		private Font textFont;

		public XtraProgressBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw, true);
		}

		/// <summary>Per cent shown, kept within 0 to 100.</summary>
		public int BarValue { get { return barValue; } set { barValue = Math.Max(0, Math.Min(100, value)); Invalidate(); } }
		public Image BackImage { get { return backImage; } set { backImage = value; Invalidate(); } }
		public Image BarImage { get { return barImage; } set { barImage = value; Invalidate(); } }
		public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		public string TextBegin { get { return textBegin; } set { textBegin = value; Invalidate(); } }
		public string TextEnd { get { return textEnd; } set { textEnd = value; Invalidate(); } }
		public Font TextFont { get { return textFont != null ? textFont : Font; } set { textFont = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle all = ClientRectangle;
			if (backImage != null)
				g.DrawImage(backImage, all);
			else
				g.Clear(BackColor);
			Rectangle bar = new Rectangle(0, 0, all.Width * barValue / 100, all.Height);
			if (bar.Width > 0)
			{
				if (barImage != null)
					g.DrawImage(barImage, bar);
				else
					g.FillRectangle(SystemBrushes.Highlight, bar);
			}
			using (StringFormat format = new StringFormat())
			using (Brush text = new SolidBrush(ForeColor))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(textBegin + barValue + "%" + textEnd, TextFont, text, all, format);
			}
			if (borderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(g, all, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			else if (borderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(g, all, Border3DStyle.Sunken);
			base.OnPaint(e);
		}
	}
}
