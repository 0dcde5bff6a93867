using System;
using System.ComponentModel;
using System.Threading;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Message formatting and delegate invocation shared by the agent, the providers and the
	/// configuration classes.
	/// </summary>
	internal sealed class Helper
	{
		private Helper()
		{
		}

		/// <summary>
		/// Joins action, description, subject and code into one message, for example
		/// "Compression Error: Argument is Invalid,  Zip|1. Error Code=149".
		/// </summary>
		internal static string ExceptionFormatter(string strAction, string strErrorOccuredDescription, string strVariable, string strErrorCode)
		{
			return strAction + " " + strErrorOccuredDescription + " " + strVariable + ". Error Code=" + strErrorCode;
		}

		/// <summary>
		/// Calls each target of the delegate with the arguments. A target that is a control (an
		/// ISynchronizeInvoke needing it) is called on its own thread. With bAsync the calls are
		/// queued and this returns at once.
		/// </summary>
		internal static void InvokeDelegate(Delegate dlgToInvoke, object[] arrobjArgs, bool bAsync)
		{
			if (dlgToInvoke == null)
			{
				return;
			}
			foreach (Delegate dlgTarget in dlgToInvoke.GetInvocationList())
			{
				ISynchronizeInvoke objSynch = dlgTarget.Target as ISynchronizeInvoke;
				if (objSynch != null && objSynch.InvokeRequired)
				{
					if (bAsync)
					{
						objSynch.BeginInvoke(dlgTarget, arrobjArgs);
					}
					else
					{
						objSynch.Invoke(dlgTarget, arrobjArgs);
					}
				}
				else if (bAsync)
				{
					Delegate dlgQueued = dlgTarget;
					ThreadPool.QueueUserWorkItem(delegate { dlgQueued.DynamicInvoke(arrobjArgs); });
				}
				else
				{
					try
					{
						dlgTarget.DynamicInvoke(arrobjArgs);
					}
					catch (System.Reflection.TargetInvocationException e)
					{
						throw e.InnerException;
					}
				}
			}
		}
	}
}
