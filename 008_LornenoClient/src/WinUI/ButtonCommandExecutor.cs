using System;
using System.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Represents the button item command executor.
	/// </summary>
	public class ButtonCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// This is called by the parent object when an item was added.
		/// </summary>
		/// <param name="item">The object added.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceAdded(object item, Command cmd)
		{
			((Button)item).Click -= new EventHandler(btn_Click);
			((Button)item).Click += new EventHandler(btn_Click);

			// Removing the handler before adding it leaves exactly one click handler, even if the
			// same button is added twice.
			base.InstanceAdded (item, cmd);
		}

		/// <summary>
		/// This is called by the parent object when an item was removed.
		/// </summary>
		/// <param name="item">The object removed.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceRemoved(object item, Command cmd)
		{
			((Button)item).Click -= new EventHandler(btn_Click);

			base.InstanceRemoved (item, cmd);
		}

		/// <summary>
		/// This method enables or disables the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bEnable">Enable.</param>
		public override void Enable(object item, bool bEnable)
		{
			((Button)item).Enabled = bEnable;
		}

		/// <summary>
		/// This method checks or unchecks the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bCheck">Check.</param>
		public override void Check(object item, bool bCheck)
		{
			// nothing right now
		}

		/// <summary>
		/// This method sets the button's Text.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="Text">The text.</param>
		public override void SetText(object item, string Text)
		{
			((Button) item).Text = Text;
		}

		/// <summary>
		/// This method handles the button click event.
		/// </summary>
		/// <param name="sender">The object sending the message.</param>
		/// <param name="e">Arguments for event.</param>
		private void btn_Click(object sender, EventArgs e)
		{
			// This returns null for a button no longer linked to a command, and the click is then
			// ignored.
			Command cmd = GetCommandForInstance(sender);
			if(cmd != null)
			{
				// StartedBy is set before Start so the command can tell which button started it.
				cmd.StartedBy = sender;
				cmd.Start();
			}
		}
	}
}
