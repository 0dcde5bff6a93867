using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>
	/// A details list view that can hold editing controls inside its cells. A control embedded in
	/// a cell (column, row) is kept over that cell when the columns are resized and the list is
	/// scrolled or resized, and hidden while its row does not exist.
	/// </summary>
	public class ListViewEx : ListView
	{
		private const int WM_HSCROLL = 0x114;
		private const int WM_VSCROLL = 0x115;
		private const int WM_MOUSEWHEEL = 0x20A;

		private class EmbeddedControl
		{
			public Control Control;
			public int Column;
			public int Row;
			public DockStyle Dock;
		}

		private readonly ArrayList embedded = new ArrayList();

		public void AddEmbeddedControl(Control c, int col, int row, DockStyle dock)
		{
			if (c == null)
				throw new ArgumentNullException("c");
			if (col < 0 || col >= Columns.Count)
				throw new ArgumentOutOfRangeException("col");
			if (row < 0 || row >= Items.Count)
				throw new ArgumentOutOfRangeException("row");
			EmbeddedControl ec = new EmbeddedControl();
			ec.Control = c;
			ec.Column = col;
			ec.Row = row;
			ec.Dock = dock;
			embedded.Add(ec);
			Controls.Add(c);
			Place(ec);
			c.BringToFront();
		}

		public void RemoveEmbeddedControl(Control c)
		{
			for (int i = 0; i < embedded.Count; i++)
			{
				if (((EmbeddedControl)embedded[i]).Control == c)
				{
					embedded.RemoveAt(i);
					Controls.Remove(c);
					return;
				}
			}
		}

		private void Place(EmbeddedControl ec)
		{
			if (ec.Row >= Items.Count || ec.Column >= Columns.Count)
			{
				ec.Control.Visible = false;
				return;
			}
			Rectangle item = Items[ec.Row].Bounds;
			int x = item.Left;
			for (int i = 0; i < ec.Column; i++)
				x += Columns[i].Width;
			Rectangle cell = new Rectangle(x, item.Top, Columns[ec.Column].Width, item.Height);
			if (ec.Dock == DockStyle.Fill)
				ec.Control.Bounds = cell;
			else
				ec.Control.Location = cell.Location;
			ec.Control.Visible = true;
		}

		private void PlaceAll()
		{
			foreach (EmbeddedControl ec in embedded)
				Place(ec);
		}

		protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			PlaceAll();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PlaceAll();
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
				PlaceAll();
		}
	}
}
