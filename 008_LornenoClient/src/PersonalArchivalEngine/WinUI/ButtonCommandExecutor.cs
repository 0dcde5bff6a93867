#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Summary description for ButtonCommandExecutor.
	/// </summary>
	public class ButtonCommandExecutor : CommandExecutor
	{
		#region CommandExecutor Overrides
		public override void InstanceAdded(object item, Command cmd)
		{
			Button btn = (Button)item;
			// Removing first keeps a button that is added twice from starting its command twice
			// per click.
			btn.Click -= new System.EventHandler(this.btn_Click);
			
			btn.Click += new System.EventHandler(this.btn_Click);
			base.InstanceAdded(item, cmd);
		}

		public override void InstanceRemoved(object item, Command cmd)
		{
			Button btn = (Button)item;
			btn.Click -= new System.EventHandler(this.btn_Click);
			base.InstanceRemoved (item, cmd);
		}
		
		public override void Enable(object item, bool bEnable)
		{
			Button btn = (Button)item;
			btn.Enabled = bEnable;
		}

		public override void Check(object item, bool bCheck)
		{
	
		}

		public override void SetText(object item, string Text)
		{
			Button btn = (Button)item;
			btn.Text = Text;
		}
		#endregion

		// This is the entry point for starting a command. Typically one of these is added
		// for each command executor type.
		private void btn_Click(object sender, System.EventArgs e)
		{
			Command cmd = GetCommandForInstance(sender);
			if(cmd != null) 
			{
				// StartedBy is set before Start so the command can see which control started it.
				cmd.StartedBy = sender;
				cmd.Start();
			}
		}
	}
}
