using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>
	/// A list view that shows a message (<see cref="_msg"/>) in its middle while it holds no items,
	/// for example "No files".
	/// </summary>
	public class ExtListView : ListView
	{
		/// <summary>Text shown while the list is empty.</summary>
		public string _msg;

		private readonly Label lblEmpty = new Label();

		public ExtListView()
		{
			lblEmpty.AutoSize = false;
			lblEmpty.TextAlign = ContentAlignment.MiddleCenter;
			lblEmpty.ForeColor = SystemColors.GrayText;
			lblEmpty.BackColor = SystemColors.Window;
			lblEmpty.Visible = false;
			Controls.Add(lblEmpty);
		}

		/// <summary>
		/// Shows or hides the message after every change to the items; run when the application
		/// goes idle, since a list view raises no event when items are added or removed.
		/// </summary>
		private void UpdateMessage(object sender, EventArgs e)
		{
			bool show = Items.Count == 0 && !string.IsNullOrEmpty(_msg);
			if (show)
			{
				int top = View == View.Details && HeaderStyle != ColumnHeaderStyle.None ? Font.Height + 8 : 0;
				lblEmpty.Text = _msg;
				lblEmpty.Font = Font;
				lblEmpty.Bounds = new Rectangle(1, top + 1, Math.Max(0, ClientSize.Width - 2), Math.Max(0, Math.Min(ClientSize.Height - top - 2, 3 * Font.Height)));
			}
			if (lblEmpty.Visible != show)
				lblEmpty.Visible = show;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Application.Idle += new EventHandler(UpdateMessage);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= new EventHandler(UpdateMessage);
			base.OnHandleDestroyed(e);
		}
	}
}
