/*
 * Ties a ColorButton to its command: a left mouse button press on the control looks up the command
 * bound to that control, records the control as StartedBy and starts the command.
 */
#region Using Directives

using System.Windows.Forms;
using Lorneno.Windows.Controls;
#endregion

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Summary description for CustomButtonCommandExecutor.
	/// </summary>
	public class CustomButtonCommandExecutor : CommandExecutor
	{
		#region CommandExecutor Overrides
		public override void InstanceAdded(object item, Command cmd)
		{
			ColorButton btn = (ColorButton)item;
			// Removing first means adding the same button twice leaves only one handler, since
			// delegates with the same target and method compare equal.
			btn.MouseDown -= new MouseEventHandler(this.btn_MouseDown);
			
			btn.MouseDown += new MouseEventHandler(this.btn_MouseDown);
			base.InstanceAdded(item, cmd);
		}

		public override void InstanceRemoved(object item, Command cmd)
		{
			ColorButton btn = (ColorButton)item;
			btn.MouseDown -= new MouseEventHandler(this.btn_MouseDown);
			base.InstanceRemoved (item, cmd);
		}
		
		public override void Enable(object item, bool bEnable)
		{
			ColorButton btn = (ColorButton)item;
			// Both Active and Enabled follow the command's enabled state.
			btn.Active  =bEnable;
			btn.Enabled= bEnable;
		}

		public override void Check(object item, bool bCheck)
		{
	
		}

		public override void SetText(object item, string Text)
		{
			ColorButton btn = (ColorButton)item;
			btn.Text = Text;
		}
		#endregion

		// This is the entry point for starting a command. Typically one of these is added
		// for each command executor type.
		private void btn_MouseDown(object sender, MouseEventArgs e)
		{
			// Other mouse buttons are ignored, and the command starts on the press, not on the
			// release.
			if(e.Button == MouseButtons.Left)
			{
				Command cmd = GetCommandForInstance(sender);
				if(cmd != null) 
				{
					cmd.StartedBy = sender;
					cmd.Start();
				}
			}

		}
	}
}
