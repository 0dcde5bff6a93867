/*
 * Draws a column of picture buttons and turns mouse input into selection and click events. The
 * collection sets each item's Owner when the item is inserted and clears it when the item is
 * removed, so an item can repaint its bar and clear other buttons' selection only while it belongs
 * to a bar. ButtonRect works out each button's place from its index, ButtonWidth and ButtonHeight,
 * and both hit testing and painting use it. Mouse moves track the hot button and its tool tip, and
 * a left-button release selects the button under the pointer and then raises ItemClick.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Lorneno.Client.WinUI.Components;

namespace Lorneno.Client.WinUI.Components
{
	/// <summary>Tells an ItemClick handler which bar button was clicked.</summary>
	public class ItemClickEventArgs : EventArgs
	{
		private readonly ButtonListBarItem item;

		public ItemClickEventArgs(ButtonListBarItem item)
		{
			this.item = item;
		}

		public ButtonListBarItem Item
		{
			get { return item; }
		}
	}
}

namespace Lorneno.Client.WinUI
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	/// <summary>
	/// One button of a <see cref="ButtonListBar"/>: its caption, the index of its picture in the
	/// bar's ImageList and its tool tip. At most one button of a bar is selected.
	/// </summary>
	public class ButtonListBarItem
	{
		private string text;
		private string toolTip;
		private readonly int imageIndex;
		private bool selected;
		/// <summary>
		/// Set by the collection on insert and cleared on removal. While it is null, changes
		/// neither repaint the bar nor clear other selections.
		/// </summary>
		internal ButtonListBar Owner;

		public ButtonListBarItem(string text, int imageIndex, string toolTip)
		{
			this.text = text;
			this.imageIndex = imageIndex;
			this.toolTip = toolTip;
		}

		public string Text { get { return text; } set { text = value; Changed(); } }
		public string ToolTip { get { return toolTip; } set { toolTip = value; } }
		internal int ImageIndex { get { return imageIndex; } }

		/// <summary>Selecting a button clears the selection of the bar's other buttons.</summary>
		public bool Selected
		{
			get { return selected; }
			set
			{
				// Clears the field of every button, this one included, without a repaint for each.
				// Deselecting touches only this button.
				if (value && Owner != null)
				{
					foreach (ButtonListBarItem other in Owner.Items)
						other.selected = false;
				}
				selected = value;
				Changed();
			}
		}

		private void Changed()
		{
			if (Owner != null)
				Owner.Invalidate();
		}
	}

	/// <summary>The buttons of a <see cref="ButtonListBar"/>, top to bottom.</summary>
	public class ButtonListBarItemCollection : CollectionBase
	{
		private readonly ButtonListBar owner;

		internal ButtonListBarItemCollection(ButtonListBar owner)
		{
			this.owner = owner;
		}

		public ButtonListBarItem this[int index] { get { return (ButtonListBarItem)List[index]; } }

		/// <summary>
		/// Each item goes through List.Add, so OnInsertComplete gives it its owner and repaints the
		/// bar.
		/// </summary>
		public void Add(ButtonListBarItem[] items)
		{
			foreach (ButtonListBarItem item in items)
				List.Add(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ButtonListBarItem)value).Owner = owner;
			owner.Invalidate();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ButtonListBarItem)value).Owner = null;
			owner.Invalidate();
		}
	}

	/// <summary>
	/// A column of picture buttons, like the side bar of a settings window: each button shows its
	/// picture above its caption, ButtonWidth wide. Clicking a button selects it and raises
	/// ItemClick; resting the mouse on one shows its tool tip through the bar's ToolTip.
	/// </summary>
	public class ButtonListBar : Control
	{
		private readonly ButtonListBarItemCollection items;
		private int buttonWidth = 96;
		private ImageList imageList;
		private ToolTip toolTip;
		private ButtonListBarItem hot;

		public event ItemClickEventHandler ItemClick;

		public ButtonListBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw, true);
			items = new ButtonListBarItemCollection(this);
		}

		public ButtonListBarItemCollection Items { get { return items; } }
		public int ButtonWidth { get { return buttonWidth; } set { buttonWidth = value; Invalidate(); } }
		public ImageList ImageList { get { return imageList; } set { imageList = value; Invalidate(); } }
		public ToolTip ToolTip { get { return toolTip; } set { toolTip = value; } }

		private int ButtonHeight
		{
			// Picture height (32 without an ImageList), two caption lines and 12 pixels of
			// padding. With 32-pixel images and a 13-pixel font, that is 32 + 26 + 12 = 70.
			get { return (imageList != null ? imageList.ImageSize.Height : 32) + 2 * Font.Height + 12; }
		}

		private Rectangle ButtonRect(int i)
		{
			// Buttons are centred across the bar and stacked from y = 4 with 4-pixel gaps. With
			// height 70, button 2 starts at 4 + 2 * 74 = 152, and a bar 120 wide puts x at (120 -
			// 96) / 2 = 12.
			return new Rectangle((Width - buttonWidth) / 2, 4 + i * (ButtonHeight + 4), buttonWidth, ButtonHeight);
		}

		private ButtonListBarItem ItemAt(Point p)
		{
			for (int i = 0; i < items.Count; i++)
				if (ButtonRect(i).Contains(p))
					return items[i];
			return null;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Only a left-button release over a button counts. The item is selected before
			// ItemClick runs, so handlers already see it selected.
			ButtonListBarItem item = e.Button == MouseButtons.Left ? ItemAt(e.Location) : null;
			if (item == null)
				return;
			item.Selected = true;
			if (ItemClick != null)
				ItemClick(this, new ItemClickEventArgs(item));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ButtonListBarItem item = ItemAt(e.Location);
			// Moving within the same button keeps the tool tip and skips the repaint.
			if (item == hot)
				return;
			hot = item;
			if (toolTip != null)
				toolTip.SetToolTip(this, item != null ? item.ToolTip : null);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hot = null;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			for (int i = 0; i < items.Count; i++)
			{
				ButtonListBarItem item = items[i];
				Rectangle r = ButtonRect(i);
				// A selected button is drawn sunken on ControlLight even when hot. A button that
				// is only hot is drawn raised on ControlLightLight.
				if (item.Selected || item == hot)
				{
					g.FillRectangle(item.Selected ? SystemBrushes.ControlLight : SystemBrushes.ControlLightLight, r);
					ControlPaint.DrawBorder3D(g, r, item.Selected ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
				}
				int top = r.Y + 6;
				// Without a picture that can be drawn, the caption still starts 34 pixels lower,
				// the room of a 32-pixel picture and its 2-pixel gap.
				if (imageList != null && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
				{
					imageList.Draw(g, r.X + (r.Width - imageList.ImageSize.Width) / 2, top, item.ImageIndex);
					top += imageList.ImageSize.Height + 2;
				}
				else
					top += 34;
				using (StringFormat format = new StringFormat())
				using (Brush text = new SolidBrush(ForeColor))
				{
					format.Alignment = StringAlignment.Center;
					// The caption is centred and may wrap within the part of the button below the
					// picture.
					g.DrawString(item.Text, Font, text, new RectangleF(r.X, top, r.Width, r.Bottom - top), format);
				}
			}
			base.OnPaint(e);
		}
	}
}
