/*
 * Ties an ExtendedTimer to its command so that each elapsed tick starts the command bound to that
 * timer, as long as the command is enabled. timer_Elapsed wraps SetTimerElapsedUIHandler in a
 * delegate and hands it to InvokeDelegate. InvokeDelegate marshals the call when the delegate's
 * target reports InvokeRequired and otherwise calls it directly.
 */
#region Using Directives

using System;
using System.Timers;

using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

#endregion

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Summary description for TimerCommandExecutor.
	/// </summary>
	public class TimerCommandExecutor : CommandExecutor
	{
		#region CommandExecutor Overrides

		public override void InstanceAdded(object item, Command cmd)
		{
			ExtendedTimer timer = (ExtendedTimer)item;
			timer.ExtendedElapsed -= new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			timer.ExtendedElapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			// When the timer is bound, its running state starts from the command's Enabled value.
			timer.Enabled = cmd.Enabled;	
			base.InstanceAdded (item, cmd);
		}

		public override void InstanceRemoved(object item, Command cmd)
		{
			ExtendedTimer timer = (ExtendedTimer)item;
			timer.ExtendedElapsed -= new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			base.InstanceRemoved (item, cmd);
		}
		public override void Enable(object item, bool bEnable)
		{
			ExtendedTimer timer = (ExtendedTimer)item;
			timer.Enable = bEnable;
		}

		public override void Check(object item, bool bCheck)
		{
	
		}

		public override void SetText(object item, string Text)
		{
	
		}
		#endregion

		// This is the entry point for starting a command. Typically one of these is added
		// for each command executor type.
		private void SetTimerElapsedUIHandler(object sender, ElapsedEventArgs e) 
		{ 
			Command cmd = GetCommandForInstance(sender);
			if(cmd != null) 
			{
				// A tick that arrives while the command is disabled is dropped, not queued.
				if(cmd.Enabled) 
				{
					cmd.StartedBy = sender;
					cmd.Start();
				}
			}
		}

		private void timer_Elapsed(object sender, ElapsedEventArgs e) 
		{
			dlgTimerElaspedUIHandler timerDelegate = new dlgTimerElaspedUIHandler(this.SetTimerElapsedUIHandler);
			InvokeDelegate ( timerDelegate, new object[]{sender, e} );
		}

		/// <summary>
		/// Unlike CommandManager's version, this has no outer catch. An exception from a direct
		/// DynamicInvoke, wrapped in TargetInvocationException, propagates back to timer_Elapsed's
		/// caller; only failures from ISynchronizeInvoke.Invoke are published.
		/// </summary>
		private void InvokeDelegate ( Delegate del, object[] args ) 
		{
			System.ComponentModel.ISynchronizeInvoke objInvoker = del.Target as System.ComponentModel.ISynchronizeInvoke;
			if ( objInvoker != null ) 
			{
				if ( ! objInvoker.InvokeRequired ) 
				{
					del.DynamicInvoke ( args );
				}
				else 
				{
					try 
					{
						objInvoker.Invoke ( del, args );
					}
					catch ( Exception exp )
					{
						ExceptionPublisher.Publish ( exp );
					}
				}
			}
			else 
			{
				del.DynamicInvoke ( args );		
			}
		}

		protected delegate void dlgTimerElaspedUIHandler (object sender, ElapsedEventArgs e) ;
	}
}
