// Stand-in for the XtraProgressBar control of the third-party GotXtraCC library (not served by any
// package registry): only the members the client's screens use, written from those screens.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GotXtraCC
{
	/// <summary>
	/// A progress bar: BarImage (or BarColor1) stretched over the share of the width that BarValue
	/// takes between BarMin and BarMax (0 to 100 unless set), on BackImage, with the text
	/// TextBegin + per cent + "%" + TextEnd in TextFont across it.
	/// </summary>
	public class XtraProgressBar : Control
	{
		private int barValue, barMin, barMax = 100;
		private Color barColor1 = SystemColors.Highlight;
		private Image backImage, barImage;
		private BorderStyle borderStyle = BorderStyle.FixedSingle;
		private string textBegin = string.Empty, textEnd = string.Empty;
		private Font textFont;

		public XtraProgressBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw, true);
		}

		/// <summary>Value shown, kept within BarMin and BarMax.</summary>
		public int BarValue { get { return barValue; } set { barValue = value; Invalidate(); } }
		public int BarMin { get { return barMin; } set { barMin = value; Invalidate(); } }
		public int BarMax { get { return barMax; } set { barMax = value; Invalidate(); } }
		public Color BarColor1 { get { return barColor1; } set { barColor1 = value; Invalidate(); } }

		private int Percent
		{
			get { return barMax <= barMin ? 0 : (int)(100L * (Math.Max(barMin, Math.Min(barMax, barValue)) - barMin) / (barMax - barMin)); }
		}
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
			int percent = Percent;
			Rectangle bar = new Rectangle(0, 0, all.Width * percent / 100, all.Height);
			if (bar.Width > 0)
			{
				if (barImage != null)
					g.DrawImage(barImage, bar);
				else
					using (Brush fill = new SolidBrush(barColor1))
						g.FillRectangle(fill, bar);
			}
			using (StringFormat format = new StringFormat())
			using (Brush text = new SolidBrush(ForeColor))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(textBegin + percent + "%" + textEnd, TextFont, text, all, format);
			}
			if (borderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(g, all, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			else if (borderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(g, all, Border3DStyle.Sunken);
			base.OnPaint(e);
		}
	}
}
