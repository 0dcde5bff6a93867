using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>How the tab headers are drawn: plain (Normal) or with a gradient per tab.</summary>
	public enum TabDrawMode
	{
		Normal,
		OwnerDrawFixed
	}

	/// <summary>Where the tab headers stand: in one row across the top.</summary>
	public enum TabsLayout
	{
		Horizontal
	}

	/// <summary>
	/// One page of a <see cref="SimpleTabControl"/>: a panel holding the page's controls, whose
	/// Text is the tab's caption.
	/// </summary>
	public class SimpleTabPage : Panel
	{
		private Color selectedTabGradientColor = Color.White;

		/// <summary>End colour of the header gradient while this page is selected.</summary>
		public Color SelectedTabGradientColor
		{
			get { return selectedTabGradientColor; }
			set { selectedTabGradientColor = value; if (Parent != null) Parent.Invalidate(); }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; if (Parent != null) Parent.Invalidate(); }
		}
	}

	/// <summary>
	/// A tab control drawn by itself: a row of TabHeight-high headers above the page area. Only the
	/// selected page is shown; clicking a header selects its page and raises SelectedIndexChanged.
	/// A SelectedIndex set before the pages are added is kept and applied when they arrive;
	/// removing pages keeps the selection within the remaining ones.
	/// </summary>
	public class SimpleTabControl : Control, ISupportInitialize
	{
		private readonly SimpleTabPageCollection tabs;
		private int selectedIndex = -1;
		private int tabHeight = 20;
		private Font selectedTabFont;
		private Color borderColor = Color.Black, tabColor = Color.WhiteSmoke, tabGradientColor = Color.White;
		private Color selectedTabColor = Color.White, tabsBackColor = Color.Transparent;
		private TabDrawMode drawMode = TabDrawMode.Normal;
		private TabsLayout tabsLayout = TabsLayout.Horizontal;

		public event EventHandler SelectedIndexChanged;

		public SimpleTabControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			tabs = new SimpleTabPageCollection(this);
		}

		public SimpleTabPageCollection Tabs { get { return tabs; } }
		public int TabHeight { get { return tabHeight; } set { tabHeight = value; LayoutPages(); Invalidate(); } }
		public Font SelectedTabFont { get { return selectedTabFont != null ? selectedTabFont : Font; } set { selectedTabFont = value; Invalidate(); } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
		public Color TabColor { get { return tabColor; } set { tabColor = value; Invalidate(); } }
		public Color TabGradientColor { get { return tabGradientColor; } set { tabGradientColor = value; Invalidate(); } }
		public Color SelectedTabColor { get { return selectedTabColor; } set { selectedTabColor = value; Invalidate(); } }
		public Color TabsBackColor { get { return tabsBackColor; } set { tabsBackColor = value; Invalidate(); } }
		public TabDrawMode DrawMode { get { return drawMode; } set { drawMode = value; Invalidate(); } }
		public TabsLayout TabsLayout { get { return tabsLayout; } set { tabsLayout = value; Invalidate(); } }

		/// <summary>
		/// Index of the shown page, -1 with no pages. A value past the pages is kept until the pages
		/// are there (designer code sets it before adding them).
		/// </summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < -1)
					throw new ArgumentOutOfRangeException("value");
				if (value == selectedIndex)
					return;
				selectedIndex = value;
				ShowSelected();
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout(true);
			ShowSelected();
		}

		internal void PageAdded(SimpleTabPage page)
		{
			Controls.Add(page);
			if (selectedIndex == -1)
				selectedIndex = 0;
			LayoutPages();
			ShowSelected();
		}

		internal void PageRemoved(SimpleTabPage page)
		{
			Controls.Remove(page);
			if (selectedIndex >= tabs.Count)
				SelectedIndex = tabs.Count - 1;
			else
				ShowSelected();
		}

		private void ShowSelected()
		{
			for (int i = 0; i < tabs.Count; i++)
				tabs[i].Visible = i == selectedIndex;
			Invalidate();
		}

		private void LayoutPages()
		{
			foreach (SimpleTabPage page in tabs)
				page.Bounds = new Rectangle(1, tabHeight + 1, Math.Max(0, Width - 2), Math.Max(0, Height - tabHeight - 2));
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutPages();
		}

		/// <summary>Header of page i: headers stand side by side, each as wide as its caption.</summary>
		private Rectangle TabRect(Graphics g, int i)
		{
			int x = 0;
			for (int j = 0; ; j++)
			{
				Font font = j == selectedIndex ? SelectedTabFont : Font;
				int w = (int)g.MeasureString(tabs[j].Text, font).Width + 16;
				if (j == i)
					return new Rectangle(x, 0, w, tabHeight);
				x += w;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			using (Graphics g = CreateGraphics())
			{
				for (int i = 0; i < tabs.Count; i++)
				{
					if (TabRect(g, i).Contains(e.Location))
					{
						SelectedIndex = i;
						return;
					}
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (Brush back = new SolidBrush(tabsBackColor))
				g.FillRectangle(back, 0, 0, Width, tabHeight);
			for (int i = 0; i < tabs.Count; i++)
			{
				Rectangle r = TabRect(g, i);
				bool selected = i == selectedIndex;
				Color a = selected ? selectedTabColor : tabColor;
				Color b = drawMode == TabDrawMode.Normal ? a : selected ? tabs[i].SelectedTabGradientColor : tabGradientColor;
				using (Brush brush = new LinearGradientBrush(new Rectangle(r.X, r.Y, r.Width, r.Height + 1), a, b, LinearGradientMode.Vertical))
					g.FillRectangle(brush, r);
				using (Pen pen = new Pen(borderColor))
					g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height);
				using (StringFormat format = new StringFormat())
				using (Brush text = new SolidBrush(ForeColor))
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					g.DrawString(tabs[i].Text, selected ? SelectedTabFont : Font, text, r, format);
				}
			}
			using (Pen pen = new Pen(borderColor))
				g.DrawRectangle(pen, 0, tabHeight, Width - 1, Height - tabHeight - 1);
			base.OnPaint(e);
		}
	}

	/// <summary>The pages of a <see cref="SimpleTabControl"/>, in header order.</summary>
	public class SimpleTabPageCollection : CollectionBase
	{
		private readonly SimpleTabControl owner;

		internal SimpleTabPageCollection(SimpleTabControl owner)
		{
			this.owner = owner;
		}

		public SimpleTabPage this[int index] { get { return (SimpleTabPage)List[index]; } }

		public int Add(SimpleTabPage page)
		{
			return List.Add(page);
		}

		public void AddRange(SimpleTabPage[] pages)
		{
			foreach (SimpleTabPage page in pages)
				Add(page);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			owner.PageAdded((SimpleTabPage)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			owner.PageRemoved((SimpleTabPage)value);
		}
	}
}
