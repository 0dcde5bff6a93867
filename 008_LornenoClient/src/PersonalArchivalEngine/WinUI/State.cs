/*
 * Binds WinForms menu items, toolbar buttons and link labels to Command objects, and also holds a
 * small pair of state flags. Each executor hooks a click-like event in InstanceAdded and unhooks
 * it in InstanceRemoved before handing the item to the base CommandExecutor. When the event fires,
 * the executor looks the command up with GetCommandForInstance, stores the sender in StartedBy and
 * calls Start. Enable and SetText cast the item to the executor's own control type, so each
 * executor serves only that type.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Carries two independent settable flags with no logic; both start false.
	/// </summary>
	public class StateInfo
	{
		private bool _IsScheduled;
		private bool _IsComingfromDelegate;

		public StateInfo()
		{

		}
		public bool IsSchedule
		{
			get
			{
				return this._IsScheduled;
			}
			set
			{
				this._IsScheduled = value;
			}
		}
		public bool IsComingFromDelegate
		{
			get
			{
				return this._IsComingfromDelegate;
			}
			set
			{
				this._IsComingfromDelegate = value;
			}
		}
	}
	#region UI Handlers
	public class MenuCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded(object item, Command cmd)
		{
			MenuItem mi = (MenuItem)item;
			// Removing before adding keeps a single subscription when the same item is added
			// twice, because removing a handler that was never attached does nothing.
			mi.Click -= new EventHandler(menuItem_Click);
			mi.Click += new EventHandler(menuItem_Click);

			base.InstanceAdded (item, cmd);
		}
		public override void InstanceRemoved(object item, Command cmd)
		{
			MenuItem mi = (MenuItem)item;
			mi.Click -= new EventHandler(menuItem_Click);

			base.InstanceRemoved (item, cmd);
		}
		public  override void Enable(object item, bool bEnable)
		{
			MenuItem mi = (MenuItem)item;
			mi.Enabled = bEnable;
		}
		public  override void Check(object item, bool bCheck)
		{
		}
		public override void SetText(object item, string Text)
		{
			MenuItem mi = (MenuItem)item;
			mi.Text = Text;
		}

		private void menuItem_Click(object sender, EventArgs e)
		{
			Command cmd = GetCommandForInstance(sender);
			if (cmd != null)
			{
				cmd.StartedBy = sender;
				cmd.Start();
			}
		}
	}
	public class ToolbarCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded(object item, Command cmd)
		{
			ToolBarButton tb = (ToolBarButton)item;
			// ToolBarButton has no click event of its own, so the handler is attached to the
			// parent ToolBar. Remove-then-add leaves one subscription per toolbar however many of
			// its buttons are registered.
			ToolBarButtonClickEventHandler h = new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
			tb.Parent.ButtonClick -= h;
			tb.Parent.ButtonClick += h;

			base.InstanceAdded (item, cmd);
		}
		public override void InstanceRemoved(object item, Command cmd)
		{
			ToolBarButton tb = (ToolBarButton)item;
			ToolBarButtonClickEventHandler h = new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
			// The toolbar handler stays attached while any other button on the same toolbar still
			// maps to a command. For example, with buttons A and B registered, removing A keeps
			// the handler for B, and removing B afterwards detaches it.
			bool bShared = false;
			foreach (ToolBarButton other in tb.Parent.Buttons)
			{
				if (other != tb && GetCommandForInstance(other) != null)
					bShared = true;
			}
			if (!bShared)
				tb.Parent.ButtonClick -= h;

			base.InstanceRemoved (item, cmd);
		}
		public  override void Enable(object item, bool bEnable)
		{
			ToolBarButton tb = (ToolBarButton)item;
			tb.Enabled = bEnable;
		}
		public  override void Check(object item, bool bCheck)
		{
		}
		public override void SetText(object item, string Text)
		{
			ToolBarButton tb = (ToolBarButton)item;
			tb.Text = Text;
		}

		public void Tag(object item, bool bEnable)
		{
			ToolBarButton tb = (ToolBarButton)item;
			tb.Tag = bEnable;
		}

		private void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs args)
		{
			// The toolbar's event reports the toolbar as sender, so the command is found through
			// args.Button, while StartedBy receives the toolbar.
			Command cmd = GetCommandForInstance(args.Button);
			if (cmd!= null)
			{
				cmd.StartedBy = sender;
				cmd.Start();
			}
		}
	}
	public class LinkLabelCommandExecutor : CommandExecutor
	{
		public override void InstanceAdded(object item, Command cmd)
		{
			LinkLabel link = (LinkLabel)item;
			((Control)link).MouseDown -= new MouseEventHandler(linkLabel_MouseDown);
			((Control)link).MouseDown += new MouseEventHandler(linkLabel_MouseDown);

			base.InstanceAdded (item, cmd);
		}
		public override void InstanceRemoved(object item, Command cmd)
		{
			LinkLabel link = (LinkLabel)item;
			((Control)link).MouseDown -= new MouseEventHandler(linkLabel_MouseDown);
			
			base.InstanceRemoved (item, cmd);
		}
		public  override void Enable(object item, bool bEnable)
		{
			LinkLabel link = (LinkLabel)item;
			((Control)link).Enabled = bEnable;
		}
		public  override void Check(object item, bool bCheck)
		{
		}
		public override void SetText(object item, string Text)
		{
			Control ctl = item as Control;
			
			// Text is written only while the label is not disposed.
			if(!ctl.IsDisposed)
			{
				LinkLabel link = (LinkLabel)item;
				((Control)link).Text = Text;
			}
		}
		public void SetTextUIHandler(object item, string Text)
		{
			LinkLabel link = (LinkLabel)item;
			((Control)link).Text = Text;
		}
		protected delegate void dlgUIHandler(object Item, string Text);

		private void linkLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a left-button press starts the command.
			if (e.Button == MouseButtons.Left)
			{
				Command cmd = GetCommandForInstance(sender);
				if (cmd != null)
				{
					cmd.StartedBy = sender;
					cmd.Start();
				}
			}
		}
		/// <summary>
		/// Marshals a call to the thread that owns the delegate's target when that target
		/// implements ISynchronizeInvoke and reports InvokeRequired. Exceptions from that
		/// marshalled call go to ExceptionPublisher. Direct DynamicInvoke calls let exceptions
		/// propagate.
		/// </summary>
		private void InvokeDelegate(Delegate del, object[] args)
		{
			ISynchronizeInvoke invoke = del.Target as ISynchronizeInvoke;
			if (invoke != null)
			{
				if (!invoke.InvokeRequired)
				{
					del.DynamicInvoke(args);
				}
				else
				{
					try
					{
						invoke.Invoke(del, args);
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
	#endregion UI_Handlers
	
}
