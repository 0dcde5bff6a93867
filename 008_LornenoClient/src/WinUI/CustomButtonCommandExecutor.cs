using System.Windows.Forms;
using Lorneno.Windows.Controls;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Represents the button item command executor.
	/// </summary>
	public class CustomButtonCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// This is called by the parent object when an item was added.
		/// </summary>
		/// <param name="item">The object added.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceAdded(object item, Command cmd)
		{
			((ColorButton)item).MouseDown -= new MouseEventHandler(btn_MouseDown);
			((ColorButton)item).MouseDown += new MouseEventHandler(btn_MouseDown);

			// MouseDown is used rather than Click. Removing the handler first keeps a single
			// handler when the same button is added again.
			base.InstanceAdded (item, cmd);
		}

		/// <summary>
		/// This is called by the parent object when an item was removed.
		/// </summary>
		/// <param name="item">The object removed.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceRemoved(object item, Command cmd)
		{
			((ColorButton)item).MouseDown -= new MouseEventHandler(btn_MouseDown);

			base.InstanceRemoved (item, cmd);
		}

		/// <summary>
		/// This method enables or disables the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bEnable">Enable.</param>
		public override void Enable(object item, bool bEnable)
		{
            // Active and Enabled are always set together, so the two states of the button never
            // disagree.
            ColorButton btn = (ColorButton)item;
            btn.Active = bEnable;
			btn.Enabled = bEnable;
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
			((ColorButton) item).Text = Text;
		}

		/// <summary>
		/// This method handles the button MouseDown event.
		/// </summary>
		/// <param name="sender">The object sending the message.</param>
		/// <param name="e">Arguments for event.</param>
		private void btn_MouseDown(object sender, MouseEventArgs e)
		{
            // Only a left-button press starts the command, and it starts on press, not release.
            // Other mouse buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                // This returns null when the button is no longer linked to a command, and the
                // press then does nothing.
                Command cmd = GetCommandForInstance(sender);
                if (cmd != null)
                {
                    // StartedBy is set before Start so the command sees which button started it.
                    cmd.StartedBy = sender;
                    cmd.Start();
                }
            }
		}
	}
}
