using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Represents the label command executor.
	/// </summary>
	public class LinkLabelCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// This is called by the parent object when an item was added.
		/// </summary>
		/// <param name="item">The object added.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceAdded(object item, Command cmd)
		{
			((LinkLabel)item).MouseDown -= new MouseEventHandler(linkLabel_MouseDown);
			((LinkLabel)item).MouseDown += new MouseEventHandler(linkLabel_MouseDown);

			// Removing the handler before adding it leaves a single handler when the same label is
			// added more than once.
			base.InstanceAdded (item, cmd);
		}

		/// <summary>
		/// This is called by the parent object when an item was removed.
		/// </summary>
		/// <param name="item">The object removed.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceRemoved(object item, Command cmd)
		{
			((LinkLabel)item).MouseDown -= new MouseEventHandler(linkLabel_MouseDown);

			base.InstanceRemoved (item, cmd);
		}

		/// <summary>
		/// This method enables or disables the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bEnable">Enable.</param>
		public override void Enable(object item, bool bEnable)
		{
			((LinkLabel)item).Enabled = bEnable;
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
		/// This method sets the link label's Text.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="Text">The text.</param>
		public override void SetText(object item, string Text)
		{
            Control ctrl = item as Control;
            // A label that has already been disposed keeps its old text, and setting the text is
            // skipped.
            if (!ctrl.IsDisposed)
            {
                ((LinkLabel)item).Text = Text;
            }

		}

        protected delegate void dlgUIHandler(object Item, String Text);
        public void SetTextUIHandler(object item, string Text)
        {
            ((LinkLabel)item).Text = Text;
        }

		/// <summary>
		/// This method handles the label MouseDown event.
		/// </summary>
		/// <param name="sender">The object sending the message.</param>
		/// <param name="e">Arguments for event.</param>
		private void linkLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// The command starts when the left button is pressed, not on release or Click. Other
			// mouse buttons never start it.
			if(e.Button == MouseButtons.Left)
			{
				// This returns null when the label is no longer linked to a command, and the press
				// then does nothing.
				Command cmd = GetCommandForInstance(sender);
				if(cmd != null)
				{
					// StartedBy is set before Start so the command sees which label started it.
					cmd.StartedBy = sender;
					cmd.Start();
				}
			}
		}

        private void InvokeDelegate(Delegate del, object[] args)
        {
            ISynchronizeInvoke SyncObj = del.Target as ISynchronizeInvoke;

            if (SyncObj != null)
            {
                if (!SyncObj.InvokeRequired)
                {
                    del.DynamicInvoke(args);
                    return;
                }
                else
                {
                    try
                    {
                        SyncObj.Invoke(del, args);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Lorneno.Common.ExceptionPublisher.Publish(ex);
                    }
                }
            }
            else
            {
                del.DynamicInvoke(args);
            }
        }
        
	}
}
