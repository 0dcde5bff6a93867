using System;
using System.ComponentModel;
using System.Timers;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Represents the timer item command executor.
	/// </summary>
	public class TimerCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// This is called by the parent object when an item was added.
		/// </summary>
		/// <param name="item">The object added.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceAdded(object item, Command cmd)
		{
			ExtendedTimer timer = (ExtendedTimer)item;
			timer.ExtendedElapsed -= new ElapsedEventHandler(timer_Elapsed);
			// Removing the handler before adding it keeps one handler per timer, even if the same
			// timer is added twice.
			timer.ExtendedElapsed += new ElapsedEventHandler(timer_Elapsed);

			// The timer only runs if the command is enabled when the timer is added. Later changes
			// arrive through Enable.
			timer.Enabled = cmd.Enabled;

			base.InstanceAdded (item, cmd);
		}

		/// <summary>
		/// This is called by the parent object when an item was removed.
		/// </summary>
		/// <param name="item">The object removed.</param>
		/// <param name="cmd">The command associated with the item.</param>
		public override void InstanceRemoved(object item, Command cmd)
		{
            ExtendedTimer timer = (ExtendedTimer)item;
			timer.ExtendedElapsed -= new ElapsedEventHandler(timer_Elapsed);

			base.InstanceRemoved (item, cmd);
		}

		/// <summary>
		/// This method activates or deactivates the timer.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bEnable">Enable.</param>
		public override void Enable(object item, bool bEnable)
		{
            ExtendedTimer timer = (ExtendedTimer)item;
			timer.Enable = bEnable;
		}

		/// <summary>
		/// This method is not applicable for timers.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="bCheck">Check.</param>
		public override void Check(object item, bool bCheck)
		{
			// nothing right now
		}

		/// <summary>
		/// This method is not applicable for timers.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="Text">The text.</param>
		public override void SetText(object item, string Text)
		{
			// nothing right now
		}

		/// <summary>
		/// This method handles the timer elapsed event.
		/// </summary>
		/// <param name="sender">The object sending the message.</param>
		/// <param name="e">Arguments for event.</param>
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
            // The elapsed event may arrive off the thread that owns the user interface. The
            // command is therefore started through InvokeDelegate rather than called directly.
            dlgTimerElaspedUIHandler timerElapsedUIHandlerDelegate = new dlgTimerElaspedUIHandler(SetTimerElapsedUIHandler);
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            InvokeDelegate(timerElapsedUIHandlerDelegate, args);
		}

        protected delegate void dlgTimerElaspedUIHandler(object sender, ElapsedEventArgs e);

        private void SetTimerElapsedUIHandler(object sender, ElapsedEventArgs e)
        {
            Command cmd = GetCommandForInstance(sender);
            // Enabled is checked again because a tick may already be under way when the command is
            // disabled. Such a tick then starts nothing.
            if (cmd != null && cmd.Enabled)
            {
                // StartedBy is set before Start so the command can see that this timer started it.
                cmd.StartedBy = sender;
                cmd.Start();
            }
        }

        private void InvokeDelegate(Delegate del, object[] args)
        {
            // The delegate's target is this executor. Marshalling happens only if it implements
            // ISynchronizeInvoke; otherwise the handler runs on the calling thread.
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
                        // Invoke blocks the calling thread until the handler has finished on the
                        // owning thread. Any exception it raises is published here and not
                        // rethrown.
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
