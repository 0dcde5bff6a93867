/*
 * Draws a tilted pie chart with a legend and shows a tool tip for the slice under the mouse.
 * Painting and hit-testing share PieBounds and Angles, so what is drawn and what is hit stay in
 * step. Negative values count as zero in the total and in every sweep. The side of the pie is
 * built from darker copies of each slice, the top is drawn over it, and the legend comes last. The
 * tool tip text is reset only when the pointer moves onto a different slice or off the pie.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls.PieChart
{
	/// <summary>Colour of the slice edges: the control's ForeColor, or a darker shade of each slice.</summary>
	public enum EdgeColorType
	{
		SystemColor,
		FantasySliceColor
	}

	/// <summary>
	/// A tilted (3D) pie chart with a legend on its right. Slice i has Values[i] of the whole,
	/// Colors[i], the legend line Texts[i] and, under the mouse, the tool tip ToolTips[i]. Slices
	/// start at InitialAngle (degrees, clockwise from three o'clock). With every value zero only
	/// the empty outline is drawn. The pie keeps the margins unless FitChart is set.
	/// </summary>
	public class PieChartControl : Control
	{
		/// <summary>
		/// Setters turn null into empty arrays, so the paint loops never see null; toolTips alone
		/// may stay null, which OnMouseMove checks.
		/// </summary>
		private decimal[] values = new decimal[0];
		private Color[] colors = new Color[0];
		private string[] texts = new string[0];
		private string[] toolTips;
		private bool fitChart;
		private float leftMargin, rightMargin, topMargin, bottomMargin;
		private float sliceRelativeHeight, initialAngle, edgeLineWidth = 1;
		private EdgeColorType edgeColorType = EdgeColorType.SystemColor;
		private readonly ToolTip tip = new ToolTip();
		/// <summary>
		/// Slice whose tip is set, or -1 for none.
		/// </summary>
		private int tipSlice = -1;

		public PieChartControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public decimal[] Values { get { return values; } set { values = value != null ? value : new decimal[0]; Invalidate(); } }
		public Color[] Colors { get { return colors; } set { colors = value != null ? value : new Color[0]; Invalidate(); } }
		public string[] Texts { get { return texts; } set { texts = value != null ? value : new string[0]; Invalidate(); } }
		/// <summary>
		/// No Invalidate here because tips are not painted.
		/// </summary>
		public string[] ToolTips { get { return toolTips; } set { toolTips = value; } }
		public bool FitChart { get { return fitChart; } set { fitChart = value; Invalidate(); } }
		public float LeftMargin { get { return leftMargin; } set { leftMargin = value; Invalidate(); } }
		public float RightMargin { get { return rightMargin; } set { rightMargin = value; Invalidate(); } }
		public float TopMargin { get { return topMargin; } set { topMargin = value; Invalidate(); } }
		public float BottomMargin { get { return bottomMargin; } set { bottomMargin = value; Invalidate(); } }
		/// <summary>Thickness of the pie as a fraction of its height.</summary>
		public float SliceRelativeHeight { get { return sliceRelativeHeight; } set { sliceRelativeHeight = value; Invalidate(); } }
		public float InitialAngle { get { return initialAngle; } set { initialAngle = value; Invalidate(); } }
		public float EdgeLineWidth { get { return edgeLineWidth; } set { edgeLineWidth = value; Invalidate(); } }
		public EdgeColorType EdgeColorType { get { return edgeColorType; } set { edgeColorType = value; Invalidate(); } }

		private decimal Total
		{
			get
			{
				// Negative values are left out, so {3, -2, 1} totals 4.
				decimal total = 0;
				foreach (decimal v in values)
					total += Math.Max(0, v);
				return total;
			}
		}

		private Color SliceColor(int i)
		{
			// Colors may be shorter than Values; slices without a colour are gray.
			return i < colors.Length ? colors[i] : Color.Gray;
		}

		/// <summary>The pie's square, left of the legend, and its thickness.</summary>
		private RectangleF PieBounds(out float depth)
		{
			RectangleF area = fitChart ? new RectangleF(0, 0, Width, Height)
				: new RectangleF(leftMargin, topMargin, Width - leftMargin - rightMargin, Height - topMargin - bottomMargin);
			// The pie takes the smaller side of the area, at least 1 pixel; the top ellipse gives
			// up the depth so top and side fit the square. Example: a 200x150 area with
			// SliceRelativeHeight 0.2 gives size 150, depth 30 and a 150x120 ellipse.
			float size = Math.Max(1, Math.Min(area.Width, area.Height));
			depth = size * sliceRelativeHeight;
			return new RectangleF(area.X, area.Y, size, Math.Max(1, size - depth));
		}

		/// <summary>Start and sweep of each slice, in degrees.</summary>
		private float[] Angles()
		{
			float[] angles = new float[values.Length * 2];
			decimal total = Total;
			float start = initialAngle;
			for (int i = 0; i < values.Length; i++)
			{
				// Values {1, 3} give sweeps of 90 and 270, the second starting 90 degrees after
				// InitialAngle; a zero total gives zero sweeps and no division.
				float sweep = total == 0 ? 0 : (float)(360m * Math.Max(0, values[i]) / total);
				angles[2 * i] = start;
				angles[2 * i + 1] = sweep;
				start += sweep;
			}
			return angles;
		}

		private Color Edge(Color c)
		{
			// The slice colour is made opaque before it is darkened.
			return edgeColorType == EdgeColorType.FantasySliceColor ? ControlPaint.Dark(Color.FromArgb(255, c)) : ForeColor;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			float depth;
			RectangleF pie = PieBounds(out depth);
			float[] angles = Angles();
			// Layers go from the lowest offset up to 1 pixel; the top, drawn afterwards at offset
			// 0, covers all but the rim.
			for (float y = depth; y > 0; y -= 1)
			{
				for (int i = 0; i < values.Length; i++)
				{
					if (angles[2 * i + 1] <= 0)
						continue;
					using (Brush side = new SolidBrush(ControlPaint.Dark(SliceColor(i))))
						g.FillPie(side, pie.X, pie.Y + y, pie.Width, pie.Height, angles[2 * i], angles[2 * i + 1]);
				}
			}
			for (int i = 0; i < values.Length; i++)
			{
				if (angles[2 * i + 1] <= 0)
					continue;
				using (Brush top = new SolidBrush(SliceColor(i)))
					g.FillPie(top, pie.X, pie.Y, pie.Width, pie.Height, angles[2 * i], angles[2 * i + 1]);
				using (Pen edge = new Pen(Edge(SliceColor(i)), edgeLineWidth))
					g.DrawPie(edge, pie.X, pie.Y, pie.Width, pie.Height, angles[2 * i], angles[2 * i + 1]);
			}
			// No slice was drawn, so the outline alone marks the chart.
			if (Total == 0)
			{
				using (Pen edge = new Pen(ForeColor, edgeLineWidth))
					g.DrawEllipse(edge, pie);
			}
			float x = pie.Right + 8, line = Font.GetHeight(g) + 2;
			// The legend block is centred on the pie including its depth; a 120 pixel ellipse,
			// depth 30 and three 15 pixel lines give ty = pie.Y + 52.5.
			float ty = pie.Y + (pie.Height + depth - line * texts.Length) / 2;
			using (Brush text = new SolidBrush(ForeColor))
			{
				for (int i = 0; i < texts.Length; i++, ty += line)
				{
					using (Brush box = new SolidBrush(SliceColor(i)))
						g.FillRectangle(box, x, ty + 2, line - 4, line - 4);
					g.DrawString(texts[i], Font, text, x + line, ty);
				}
			}
			base.OnPaint(e);
		}

		/// <summary>Slice under a point of the pie's top, or -1.</summary>
		private int SliceAt(Point p)
		{
			float depth;
			RectangleF pie = PieBounds(out depth);
			// The point is scaled to the unit circle of the top ellipse; the side is never hit.
			double dx = (p.X - (pie.X + pie.Width / 2)) / (pie.Width / 2);
			double dy = (p.Y - (pie.Y + pie.Height / 2)) / (pie.Height / 2);
			if (dx * dx + dy * dy > 1)
				return -1;
			// Scaling back to pixels gives the screen angle, clockwise as y grows downward, like
			// the slice angles.
			double angle = Math.Atan2(dy * pie.Height, dx * pie.Width) * 180 / Math.PI;
			float[] angles = Angles();
			for (int i = 0; i < values.Length; i++)
			{
				// The offset from the slice start is wrapped into 0 to 360: angle -30 against
				// start 300 gives 30.
				double from = ((angle - angles[2 * i]) % 360 + 360) % 360;
				if (angles[2 * i + 1] > 0 && from < angles[2 * i + 1])
					return i;
			}
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int slice = SliceAt(e.Location);
			if (slice == tipSlice)
				return;
			tipSlice = slice;
			// Off the pie, or past the end of ToolTips, the text is null, which clears the tip.
			tip.SetToolTip(this, toolTips != null && slice >= 0 && slice < toolTips.Length ? toolTips[slice] : null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tip.Dispose();
			base.Dispose(disposing);
		}
	}
}
