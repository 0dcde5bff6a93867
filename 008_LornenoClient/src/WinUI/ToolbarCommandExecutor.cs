using System.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Represents the toolbar item command executor.
	/// </summary>
	public class ToolbarCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// This is called by the parent object when an item was added.
		/// </summary>
		/// <param name="item">The object added.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceAdded(object item, Command cmd)
		{
			// ToolBarButton has no click event of its own, so the handler goes on the owning
			// toolbar. The button must already sit on a toolbar, or Parent is null. All buttons on
			// one toolbar share this handler, so it is removed first to keep a single attachment.
			ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
			((ToolBarButton)item).Parent.ButtonClick -= handler; // we do this to prevent double 
			((ToolBarButton)item).Parent.ButtonClick += handler; // attaches

			base.InstanceAdded (item, cmd);
		}

		/// <summary>
		/// This is called by the parent object when an item was removed.
		/// </summary>
		/// <param name="item">The object removed.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceRemoved(object item, Command cmd)
		{
			ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
			// The handler is shared by all buttons on the toolbar, so it stays while others use it.
			bool inUse = false;
			foreach(ToolBarButton button in ((ToolBarButton)item).Parent.Buttons)
			{
				if(button != item && GetCommandForInstance(button) != null)
				{
					inUse = true;
					break;
				}
			}
			if(!inUse)
				((ToolBarButton)item).Parent.ButtonClick -= handler;

			base.InstanceRemoved (item, cmd);
		}

		/// <summary>
		/// This method enables or disables the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bEnable">Enable.</param>
		public override void Enable(object item, bool bEnable)
		{
			((ToolBarButton)item).Enabled = bEnable;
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
		/// This method sets the toolbar button's Text.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="Text">The text.</param>
		public override void SetText(object item, string Text)
		{
			((ToolBarButton)item).Text = Text;
		}

		/// <summary>
		/// This method handles the toolbar button click event.
		/// </summary>
		/// <param name="sender">The object sending the message.</param>
		/// <param name="args">Arguments for event.</param>
		private void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs args)
		{
			// The sender here is the toolbar, so the clicked button is taken from the event
			// arguments to look up its command.
			Command cmd = GetCommandForInstance(args.Button);
			if(cmd != null)
			{
				// StartedBy receives the toolbar, not the button that was clicked.
				cmd.StartedBy = sender;
				cmd.Start();
			}
		}
	}
}
