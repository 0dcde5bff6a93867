/*
 * Keeps the one shared registry of commands for the WinUI layer and ties them to UI controls and
 * to the state manager. The constructor registers one executor per control type name, and
 * GetCommandExecutor later picks an executor by the exact runtime type name of a control. Commands
 * live in the nested CommandsList, a SortedList keyed by each command's ToString text, and
 * AddCommand also records each command's tag under a state in StateManager. The static start,
 * progress, disable and finish events go out through ProcessDelegate, and Application.Idle drives
 * ProcessUpdates on each stored command.
 */
#region Using Directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using Lorneno.Common;
using Lorneno.Windows.Controls;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.WinUI;
using StateManager = Lorneno.Client.PersonalArchivalEngine.BusinessObjects.StateManager;
using StateCommandBindingInfo = Lorneno.Client.PersonalArchivalEngine.BusinessObjects.StateCommandBindingInfo;
#endregion

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	public class CommandManager :System.ComponentModel.Component, ICommandManager
	{
		#region EventHandlers Declarations

		/// <summary>
		/// These events are static, so subscribers hear about every command in the process; the
		/// FireOn methods below raise them only when a subscriber exists.
		/// </summary>
		public static event CommandMgrEventHandler OnStartCommand;
		public static event CommandMgrEventHandler OnFinishCommand;
		public static event CommandMgrEventHandler OnProgressCommand;
		public static event DisableCommandEventHandler OnDisableCommand;


		#endregion
        	
		#region Private Memeber Variables

		// We hold all the commands in here
		public CommandsList commands;

		// This hashtable holds the UI Execution Handller Per type
		private Hashtable hashCommandExecutors;

		// This hashtable holds the pointers for all UI objects wich are created for commands
		private Hashtable hashCommnadInstances;

		// This holds reference to all the pending commands
		private Hashtable pendingCommands;

		// Singleton manager instance
		private static CommandManager objCmdMgr;

		#endregion

		private StateManager SM;

		#region Private Consturctors

		private CommandManager() 
		{
			SM = StateManager.CreateStatemanager();
            commands = new CommandsList(this);
			hashCommandExecutors = new Hashtable();
			hashCommnadInstances = new Hashtable();
			pendingCommands = new Hashtable();

			// Application.Idle is a static event, so this keeps the manager reachable, and OnIdle
			// runs on the UI thread whenever its message queue empties.
			Application.Idle +=new EventHandler(OnIdle);

			// Register the command handlers
			RegisterCommandExecutor("System.Windows.Forms.MenuItem", new MenuCommandExecutor());
			// Keys are full type names that GetCommandExecutor compares with
			// instance.GetType().ToString(), so a subclass of one of these controls finds no
			// executor; Hashtable.Add throws if a name is registered twice.
			RegisterCommandExecutor("System.Windows.Forms.ToolBarButton", new ToolbarCommandExecutor());
            RegisterCommandExecutor("System.Windows.Forms.LinkLabel", new LinkLabelCommandExecutor());
            RegisterCommandExecutor("System.Windows.Forms.Button", new ButtonCommandExecutor());
            RegisterCommandExecutor("Lorneno.Client.WinUI.ExtendedTimer", new TimerCommandExecutor());
			RegisterCommandExecutor("Lorneno.Windows.Controls.ColorButton", new CustomButtonCommandExecutor());
			
		}

		#endregion

		#region Public Consturctors

		public static CommandManager CreateCommandManager() 
		{
			// The instance is created on the first call and returned on every later call, so all
			// callers share one command list and one set of executors.
			if ( objCmdMgr == null ) 
			{
				objCmdMgr = new CommandManager ();
			}
			return objCmdMgr;
		}
		
		#endregion

		#region Public Propeties

		private CommandsList Commands 
		{
			get { return commands; }
		}

		#endregion

		#region Public Methods

		public Command GetCommand(string Command) 
		{
			// The lookup uses the CommandsList key, which is the command's ToString text; an
			// unknown name yields null instead of throwing.
			return commands[Command];
		}

		public string[] GetExclusionCommands(Command cmd) 		
		{
			return SM.GetExclusionCommands(cmd.Tag);
		}

		public bool IsCommandRunning(PAEApplicationCommand cmd)
		{
		    // Monitor locks are reentrant, so holding SyncRoot here does not block the same lock
		    // inside GetCurrentlyRunningCommands; the text of cmd is compared with the text of
		    // each running command's tag.
		    lock (commands.SyncRoot)
            {
                foreach (string cmdTag in GetCurrentlyRunningCommands())
                {
                    if (cmdTag == cmd.ToString())
                    {
                        return true;
                    }
                }
                return false;
            }
		}
		
		public ArrayList GetCurrentlyRunningCommands() 
		{
			ArrayList cmds = new ArrayList();
			// The result holds tag texts, not Command objects, for the commands whose IsRunning is
			// true, and it is empty when none are running.
			IDictionaryEnumerator enumera = (IDictionaryEnumerator)commands.GetEnumerator();
			Command cmd = null;
			lock(commands.SyncRoot)
			{
				while(enumera.MoveNext())
				{
					cmd = enumera.Value as Command;
					if(cmd.IsRunning) 
					{
						cmds.Add(cmd.Tag.ToString());
					}
				}
			}

			return cmds;
		}

		public string[] GetPendingCommands(Command cmd)
		{
			ArrayList pendingCmds = new ArrayList();
			Command pCmd;
			string[] strPcmds ;
			lock (pendingCommands.SyncRoot)
			{
				// The table maps each pending command's text to the command it was added with, so
				// every key is scanned; keys whose value is cmd are returned as a string array,
				// which is empty when there are none.
				foreach(string key in pendingCommands.Keys)
				{
				  pCmd = (Command)pendingCommands[key];
					if(pCmd == cmd) 
					{
						pendingCmds.Add(key);
					}
				}
			}

			strPcmds = new string[pendingCmds.Count];
			pendingCmds.CopyTo(strPcmds);
			return strPcmds;
		}

		public void StartCommand(PAEApplicationCommand cmd) 
		{
			Command requestedCmd = GetCommand(cmd.ToString());

			requestedCmd.Start();
		}

		public void FinishCommand(PAEApplicationCommand cmd) 
		{
			Command requestedCmd = GetCommand(cmd.ToString());

			requestedCmd.Finish();
		}

		public void AddPendingCommand(Command pendingCmd, Command cmd)
		{
			lock(pendingCommands.SyncRoot)
			{
				// Entries are keyed by the pending command's ToString text; Hashtable.Add throws
				// if that text is already present, so RemovePendingCommand must run before the
				// same command is added again.
				pendingCommands.Add(pendingCmd.ToString(), cmd);
			}
		}

		public void RemovePendingCommand(Command pendingCmd)
		{
			lock(pendingCommands.SyncRoot)
			{
				pendingCommands.Remove(pendingCmd.ToString());
			}
		}

		public void AddCommand(Command cmd, PAEApplicationState State)
		{
			lock(commands.SyncRoot) 
			{
				// CommandsList.Add throws on a duplicate key, and then no state binding is made.
				// Otherwise the tag joins the existing binding for State unless it is already
				// there, or a new binding holding just this tag is registered.
				commands.Add(cmd);

				StateCommandBindingInfo info = SM.GetBindingInfo(State);
				if(info != null) 
				{
					if(!info.HasCommand(cmd.Tag)) 
					{
						info.Commands.Add(cmd.Tag);
					}
				}
				else 
				{
					ArrayList arr = new ArrayList();
					arr.Add(cmd.Tag);  
					info = new StateCommandBindingInfo(State, arr);
					SM.AddBiniding(info);
				}
			}
		}

		#region internal members

		internal void RegisterCommandExecutor(string strType, CommandExecutor executor)
		{
			lock(hashCommandExecutors.SyncRoot)
			{
				hashCommandExecutors.Add(strType, executor);
			}
		}

		public CommandExecutor GetCommandExecutor(object instance
			) 
		{
			CommandExecutor exec = null;
			lock(hashCommandExecutors.SyncRoot)
			{
				// The match is on the exact runtime type name, and the result is null when no
				// executor is registered for that type.
				exec = hashCommandExecutors[instance.GetType().ToString()] as CommandExecutor;
			}

			return exec;
		}

		#endregion

		public void AddUIInstance(object item) 
		{
			// Entries are keyed by hash code, so two objects with equal hash codes share one slot
			// and the later one replaces the earlier; RemoveUIInstance removes whatever is stored
			// under that code.
			hashCommnadInstances[item.GetHashCode()] = item;
		}

		public void RemoveUIInstance(object item) 
		{
			hashCommnadInstances.Remove(item.GetHashCode());
		}

		#endregion

		#region Event Firing Members
		public void FireOnStartCommand(Command cmd) 
		{
			if(OnStartCommand != null) 
			{
				ProcessDelegate(OnStartCommand, cmd);
			}
		}

		public void FireOnProgressCommand(Command cmd) 
		{
			if(OnProgressCommand != null) 
			{
				ProcessDelegate(OnProgressCommand, cmd);
			}
		}

		public void FireOnDisableCommand(Command cmd, bool bEnable) 
		{
			if(OnDisableCommand != null) 
			{
				ProcessDelegate(OnDisableCommand, cmd, bEnable);
			}
		}

		public void FireOnFinishCommand(Command cmd) 
		{
			if(OnFinishCommand != null) 
			{
				ProcessDelegate(OnFinishCommand, cmd);
			}
		}

		private void ProcessDelegate(Delegate del, params object[] args)
		{
			Delegate delEventTarget = del;
			if ( delEventTarget == null ) 
				return;

			// Each subscriber is invoked separately, so if one throws, InvokeDelegate publishes
			// the exception and the remaining subscribers still run.
			Delegate[] arrCallees = delEventTarget.GetInvocationList();
			foreach ( Delegate  delCallee in arrCallees ) 
			{
				InvokeDelegate(delCallee, args);
			}
		}
		
		private void InvokeDelegate ( Delegate del, object[] args ) 
		{
			try
			{
				// A subscriber whose target implements ISynchronizeInvoke, such as a control, is
				// marshalled to that target's thread when it reports InvokeRequired. Static
				// handlers, whose Target is null, and all other targets run on the caller's
				// thread. DynamicInvoke wraps handler exceptions in TargetInvocationException,
				// which the outer catch publishes.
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
			catch ( Exception ex )
			{
				ExceptionPublisher.Publish ( ex );
			}
		}
		#endregion

		// Lets every command refresh its UI state while the application is idle
		private void OnIdle(object sender, EventArgs args)
		{
			// This runs on the UI thread when Application.Idle fires, and any value that is not a
			// Command is skipped.
			IDictionaryEnumerator enumera = (IDictionaryEnumerator)commands.GetEnumerator();
			while(enumera.MoveNext())
			{
				Command cmd = enumera.Value as Command;
				if(cmd != null)
				{
					cmd.ProcessUpdates();
				}
			}
		}

		#region class CommandsList
		public class CommandsList : ICollection 
		{
			// Member Variables
			SortedList commands;

			private CommandManager cmdmgr;

			internal CommandsList(CommandManager amgr) 
			{
				cmdmgr = amgr;
				commands = new SortedList();
			}

			// Internal Accessors
			internal CommandManager Manager 
			{
				get 
				{
					return cmdmgr;
				}
				
				set 
				{
					cmdmgr = value;
				}
			}

			public object SyncRoot 
			{
				get 
				{
					return commands.SyncRoot;
				}
			}

			public bool IsSynchronized
			{
				get 
				{
					return commands.IsSynchronized;
				}
			}

			public int Count
			{
				get 
				{
					
					return commands.Count;
				}
			}

			public void CopyTo(Array array, int index)
			{
				commands.CopyTo(array, index);
			}

			public IEnumerator GetEnumerator()
			{
				return commands.GetEnumerator();
			}

			public void Add(Command command) 
			{
                // The command is bound to this list's manager before it is stored. The key is
                // command.ToString(), so entries enumerate in key order and SortedList.Add throws
                // on a duplicate key.
                command.Manager = Manager;
				lock(commands.SyncRoot) 
				{	
					commands.Add(command.ToString(), command);
				}
			}

			public void Remove(string cmdTag)
			{
				lock(commands.SyncRoot)
				{
					commands.Remove(cmdTag);
				}
			}

			public bool Contains(string cmdTag) 
			{
				bool result = false;
				lock(commands.SyncRoot) 
				{
					result = commands.Contains(cmdTag);
				} 
				
				return result;
			}

			public Command this[string cmdTag] 
			{
				get 
				{
					Command cmd = null;
					lock(commands.SyncRoot)
					{
						cmd = commands[cmdTag] as Command;
					}
					
					return cmd;
				}
			}
		} 
		#endregion
	}
}
