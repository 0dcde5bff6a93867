/*
 * Draws a busy indicator for work of unknown length. PainterInstall holds the four colours and
 * raises Changed whenever one is set; BusyBar subscribes to the painter it holds, so a colour
 * change repaints the bar. Callers drive the motion by calling PerformStep again and again. Each
 * call moves the block and invalidates the bar, and OnPaint then draws the track, the block and
 * the border from the painter and the current position. Position and direction persist between
 * calls and are the only motion state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>
	/// The colours a <see cref="BusyBar"/> is painted with: the track (Back) and the moving block
	/// (Fore), each with an outline.
	/// </summary>
	public class PainterInstall : Component
	{
		private Color backColor = Color.Gainsboro, backOutlineColor = Color.Silver;
		private Color foreColor = Color.SteelBlue, foreOutlineColor = Color.White;

		public event EventHandler Changed;

		/// <summary>
		/// Each setter raises Changed, even when the new colour equals the old one.
		/// </summary>
		public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
		public Color BackOutlineColor { get { return backOutlineColor; } set { backOutlineColor = value; OnChanged(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
		public Color ForeOutlineColor { get { return foreOutlineColor; } set { foreOutlineColor = value; OnChanged(); } }

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A busy indicator for work of unknown length: a block a fifth of the bar wide that moves one
	/// step along the track on each PerformStep. With Bounce it turns back at each end; without,
	/// it starts again from the left.
	/// </summary>
	public class BusyBar : Control, ISupportInitialize
	{
		/// <summary>Ready-made colour sets for the bar.</summary>
		public enum PainterPresets
		{
			Office2007
		}

		private PainterInstall painter;
		private PainterPresets painterPreset;
		private BorderStyle borderStyle = BorderStyle.FixedSingle;
		private bool bounce;
		private int position;
		private int direction = 1;

		public BusyBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw, true);
			PainterObject = new PainterInstall();
		}

		public bool Bounce { get { return bounce; } set { bounce = value; } }
		public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }

		public PainterInstall PainterObject
		{
			get { return painter; }
			set
			{
				// Detaching from the old painter stops its later colour changes from repainting
				// this bar.
				if (painter != null)
					painter.Changed -= new EventHandler(PainterChanged);
				// Null is replaced with a default painter, so OnPaint can always read colours from
				// painter.
				painter = value != null ? value : new PainterInstall();
				painter.Changed += new EventHandler(PainterChanged);
				Invalidate();
			}
		}

		/// <summary>Setting a preset replaces the painter with that preset's colours.</summary>
		public PainterPresets PainterPreset
		{
			get { return painterPreset; }
			set
			{
				painterPreset = value;
				PainterInstall preset = new PainterInstall();
				preset.BackColor = Color.FromArgb(227, 239, 255);
				preset.BackOutlineColor = Color.FromArgb(101, 147, 207);
				preset.ForeColor = Color.FromArgb(255, 189, 105);
				preset.ForeOutlineColor = Color.FromArgb(255, 231, 162);
				// The preset is assigned through PainterObject so that the Changed subscription
				// moves to the new painter.
				PainterObject = preset;
			}
		}

		private void PainterChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Track is the largest left edge of the block that keeps it inside the bar; every size is
		/// at least 1, so very narrow bars still move.
		/// </summary>
		private int Track { get { return Math.Max(1, Width - BlockWidth); } }
		private int BlockWidth { get { return Math.Max(1, Width / 5); } }
		private int Step { get { return Math.Max(1, Width / 20); } }

		public void PerformStep()
		{
			// Example: with Width 100, the block is 20 wide, Track is 80 and Step is 5.
			position += direction * Step;
			if (position > Track)
			{
				if (bounce)
				{
					// The block reflects off the right end. With Bounce, 78 + 5 = 83 becomes 160 -
					// 83 = 77 and the block then moves left; without Bounce it jumps to 0.
					position = Math.Max(0, 2 * Track - position);
					direction = -1;
				}
				else
					position = 0;
			}
			else if (position < 0)
			{
				// The block reflects off the left end, so -3 becomes 3 and the block moves right
				// again.
				position = Math.Min(Track, -position);
				direction = 1;
			}
			Invalidate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (Brush back = new SolidBrush(painter.BackColor))
				g.FillRectangle(back, ClientRectangle);
			using (Pen outline = new Pen(painter.BackOutlineColor))
				g.DrawRectangle(outline, 0, 0, Width - 1, Height - 1);
			// The block is inset by one pixel at the top and bottom, inside the track outline.
			Rectangle block = new Rectangle(position, 1, BlockWidth, Height - 2);
			using (Brush fore = new SolidBrush(painter.ForeColor))
				g.FillRectangle(fore, block);
			using (Pen outline = new Pen(painter.ForeOutlineColor))
				g.DrawRectangle(outline, block.X, block.Y, block.Width - 1, block.Height - 1);
			// The border is drawn last, so it covers the track outline along the edges.
			if (borderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			else if (borderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
			base.OnPaint(e);
		}
	}
}
