using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Lorneno.Common;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// To read/set the command attributes like a command should be enabled/disabled,
	/// visible or not etc we need to interact with the MenuCommandExecutor class, LinkLabelCommandExecutor class, 
	/// ButtonCommandExecutor class, ToolbarCommandExecutor class, TimerCommandExecutor etc but we do not need to know 
	/// what these classes deal with menus, buttons, toolbar buttonc or LinkLabel, 
	/// so to hide these details from the application this class CommadManager is created.
	/// To interect with an application we instantiate an object of commad manager
	/// </summary>
	public class CommandManager : System.ComponentModel.Component, ICommandManager
	{
		public CommandsList commands;

		//objects pairing a command string to a command executors implemetation
		private Hashtable hashCommandExecutors;//objects pairing a command string to a command executors implemetation

		//command instances routed through the command manager for
		//the execution of a command
		private Hashtable hashCommnadInstances;

        //command instances routed through the command manager
        private Hashtable pendingCommands;

		//events realted to the Command Execution 
		private static CommandMgrEventHandler OnStartCommandHandler;
		private static CommandMgrEventHandler OnFinishCommandHandler; 
		private static CommandMgrEventHandler OnProgressCommandHandler;

		private StateManager SM;

		private static CommandManager objCmdMgr;
		private CommandManager() //enforce singleton behaviour
		{
			SM = StateManager.CreateStatemanager();
			commands = new CommandsList(this);
			hashCommandExecutors=new Hashtable();
			hashCommnadInstances=new Hashtable();
            pendingCommands = new Hashtable();

			//attach the event handler/dispatcher to application
			Application.Idle += new EventHandler(OnIdle);

			//register current command execution strategy
			RegisterCommandExecutor("System.Windows.Forms.MenuItem", new MenuCommandExecutor());
			RegisterCommandExecutor("System.Windows.Forms.ToolBarButton", new ToolbarCommandExecutor());
			RegisterCommandExecutor("System.Windows.Forms.LinkLabel", new LinkLabelCommandExecutor());
		    RegisterCommandExecutor("System.Windows.Forms.Button", new ButtonCommandExecutor());
            RegisterCommandExecutor("Lorneno.Client.WinUI.ExtendedTimer", new TimerCommandExecutor());
            RegisterCommandExecutor("Lorneno.Windows.Controls.ColorButton", new CustomButtonCommandExecutor());
			
		}

		public static CommandManager CreateCommandManager()
		{
			// The first call builds the instance; every later call returns that same instance.
			if(objCmdMgr==null)
			{
				objCmdMgr=new CommandManager();
			}

			return objCmdMgr;
		}

		private CommandsList Commands
		{
			get
			{
				return this.commands;
			}
		}

        public Command GetCommand(string Command)
		{
			return commands[Command];
		}

		public string[] GetExclusionCommands(Command cmd)
		{
			return SM.GetExclusionCommands(cmd.Tag);
		}

		public bool IsCommandRunning(ApplicationCommand cmd)
		{
			string s = cmd.ToString();
			lock(commands.SyncRoot)
			{
				// GetCurrentlyRunningCommands locks the same SyncRoot again. Monitor locks are
				// reentrant, so this does not block the calling thread.
				foreach(string cmdString in GetCurrentlyRunningCommands())
				{
					// A match needs a running command's Tag text to equal this
					// ApplicationCommand's ToString().
					if(cmdString == s)
						return true;
				}
				return false;
			}
		}

		
		public void AddUIInstance(object item)
		{
			// Items are keyed by GetHashCode, so two items with equal hash codes share one entry
			// and the later one replaces the earlier.
			hashCommnadInstances[ item.GetHashCode()] = item;
		}
		
		public void RemoveUIInstance(object item)
		{
			hashCommnadInstances.Remove(item.GetHashCode());
		}

		/// <summary>
		/// This method is called just before any command is started
		/// Once the command completes its execution, this method is called
		/// to set the state of the toolbar back again.
		/// It is done so that say a toolbar button is disabled, not because
		/// a command which is reponsible for setting this button's state is not
		/// enabled but because any other command is running (for example in case of
		/// an import operation, backup operation is disabled). Once the backup operation
		/// completes this button's state is set back to where it was before the backup operation
		/// started.
		/// </summary>
		public void SetToolbarPreviousState1()
		{
			lock(hashCommnadInstances.SyncRoot)
			{
				foreach(int key in hashCommnadInstances.Keys)
				{
					object item = hashCommnadInstances[key];
					// Exact type match, so subclasses of ToolBarButton are never saved here, and
					// the same holds in the invalidate and reset passes.
					if(item.GetType() == typeof(System.Windows.Forms.ToolBarButton))
					{
						//arbitrarily save the tag property
						System.Windows.Forms.ToolBarButton btn = item as System.Windows.Forms.ToolBarButton;
						object objTag = btn.Tag;
						// The first save wraps a string Tag into {original tag, Enabled}. Later
						// saves find the array and only overwrite slot 1, so the original tag in
						// slot 0 is kept.
						if(objTag != null && objTag.GetType() == typeof(string))
						{
							object[] arr = new object[2];
							arr[0] = btn.Tag;
							arr[1] = btn.Enabled;
							btn.Tag = arr;
						}
						else if(objTag != null && objTag.GetType() == typeof(object[]))
						{
							// An object array Tag is taken as the two-slot array built by
							// an earlier save; any other Tag is left as it is.
							object[] arr = (object[])btn.Tag;
							arr[1] = btn.Enabled;
							btn.Tag = arr;
						}
					}
				}
			}
		}

        
		public void InvalidateToolbarPreviousState1()
		{
			lock(hashCommnadInstances.SyncRoot)
			{
				foreach(int key in hashCommnadInstances.Keys)
				{
					object item = hashCommnadInstances[key];
					if(item.GetType() == typeof(System.Windows.Forms.ToolBarButton))
					{
						System.Windows.Forms.ToolBarButton btn = item as System.Windows.Forms.ToolBarButton;
						if(btn.Tag != null)
						{
							object objTag = btn.Tag;
							if(objTag.GetType() == typeof(object[]))
							{
								object[] arr = (object[])btn.Tag;
								if(arr.Length == 2)
								{
									// A null slot makes the next reset skip this button, so the
									// button keeps whatever Enabled value it has now.
									arr[1] = null;
									btn.Tag = arr;
								}
							}
						}
					}
				}
			}
		}

		/// This method is called after a command completes its execution
		/// to set the state of the toolbar back to the way it was
		/// before the command started its execution.
		public void ResetToolbarPreviousState1()
		{
			lock(hashCommnadInstances.SyncRoot)
			{
				foreach(int key in hashCommnadInstances.Keys)
				{
					object item = hashCommnadInstances[key];
					if(item.GetType() == typeof(System.Windows.Forms.ToolBarButton))
					{
						System.Windows.Forms.ToolBarButton btn = item as System.Windows.Forms.ToolBarButton;
						if(btn.Tag != null)
						{
							object objTag = btn.Tag;
							if(objTag.GetType() == typeof(object[]))
							{
								object[] arr = (object[])btn.Tag;
								// Null means nothing was saved since the last reset or invalidate.
								// Clearing the slot after restoring lets a saved state be applied
								// only once.
								if(arr[1] != null)
								{
									btn.Enabled =  (bool) arr[1];
									arr[1] = null;
									btn.Tag = arr;
								}
							}
						}
					}
				}
			}
		}

		public ArrayList GetCurrentlyRunningCommands()
		{
			ArrayList commandsList = new ArrayList();
			IDictionaryEnumerator it = (IDictionaryEnumerator)commands.GetEnumerator();
			
			lock(commands.SyncRoot)
			{
				while(it.MoveNext())
				{
					Command c = it.Value as Command;
					if(c.IsRunning)
					{
						commandsList.Add(c.Tag.ToString());
					}
				}
			}
			return commandsList;
		}

		public string[] GetPendingCommands(Command cmd)
		{
			ArrayList commandsList = new ArrayList();
			lock(pendingCommands.SyncRoot)
			{
				foreach(string pendingCommand in pendingCommands.Keys)
				{
					Command c = (Command)pendingCommands[pendingCommand];
					// Compared with ==, so one command can collect several pending command names.
					if(c == cmd)
					{
						commandsList.Add(pendingCommand);
					}
				}
			} 
            string[] arr = new string[commandsList.Count];
			commandsList.CopyTo(arr);
			return arr;
		}

		public void StartCommand(ApplicationCommand cmd)
		{
			// The key is the enum's ToString(), so the command must have been added under that
			// same text.
			Command command = GetCommand(cmd.ToString());
			command.Start();
		}


		
		public void FinishCommand(ApplicationCommand cmd)
		{
			Command command = GetCommand(cmd.ToString());
			command.Finish();
		}

		public void AddPendingCommand(Command pendingCmd, Command cmd)
		{
			lock(pendingCommands.SyncRoot)
			{
				// Keyed by the pending command's text, so adding the same pending command twice
				// throws. The value is the command it is recorded against.
				pendingCommands.Add(pendingCmd.ToString(), cmd);
			}
		}

		public void RemovePendingCommand(Command pendingCmd)
		{
			lock(pendingCommands.SyncRoot)
			{
				// Removing a name that is not present does nothing.
				pendingCommands.Remove(pendingCmd.ToString());
			}
		}


		/// <summary>
		/// Normally an application will expose various UI instances for letting its users
		/// to perform its functionality. Using the CommandManager an application can 
		/// add commands for these UI instances and associate an application state with
		/// these so that the particular items can enabled / disabled automatically during
		/// the change of application state.
		/// </summary>
		
		public void AddCommand(Command cmd, ApplicationState State)
		{
			//add command to the internal command collection maintained 
			//by this class
			lock(commands.SyncRoot)
			{
				// SortedList.Add throws on a duplicate key, so adding the same command twice fails
				// before any state binding is touched.
				commands.Add(cmd);

				//add this command string to the state-command lists
				//available in the command manager
				StateCommandBindingInfo info = SM.GetBindingInfo(State);
				if(info != null)
				{
					//check if this command has already been added
					//just override it if present already.
					if(!info.HasCommand(cmd.Tag))
					{
						info.Commands.Add(cmd.Tag);
					}
				}
				else
				{
					// This local list hides the commands field inside this block only.
					ArrayList commands = new ArrayList();
					commands.Add(cmd.Tag);
					// The first command added for a state creates that state's binding.
					info = new StateCommandBindingInfo(State, commands);
					SM.AddBiniding(info);
				}
			}
		}

		internal void RegisterCommandExecutor(string strType,CommandExecutor executor)
		{
			lock(hashCommandExecutors.SyncRoot)
			{
				// Hashtable.Add throws on a duplicate key, so each type name can be registered
				// only once.
				hashCommandExecutors.Add(strType,executor);
			}
		}

		public CommandExecutor GetCommandExecutor(object instance)
		{
			CommandExecutor objCommandExecutor=null;
			lock(hashCommandExecutors.SyncRoot)
			{
				// Lookup uses the exact runtime type name, so an instance of a derived control
				// type gets null unless its own name was registered.
				objCommandExecutor=hashCommandExecutors[instance.GetType().ToString()] as CommandExecutor;
			}

			return objCommandExecutor;

		}
		

		public static event CommandMgrEventHandler OnStartCommand 
		{
			// Synchronized static accessors lock on the type, so adding and removing handlers are
			// serialized across threads.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add 
			{
				OnStartCommandHandler += value;
			}

			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove 
			{
				OnStartCommandHandler -= value;
			}
		}

		public static event CommandMgrEventHandler OnFinishCommand 
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add 
			{
				OnFinishCommandHandler += value;
			}

			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove 
			{
				OnFinishCommandHandler -= value;
			}
		}

		public static event CommandMgrEventHandler OnProgressCommand 
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add 
			{
				OnProgressCommandHandler += value;
			}

			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove 
			{
				OnProgressCommandHandler -= value;
			}
		}

		
		/// <summary>
		/// Handlers run synchronously on the calling thread, and an exception from one of them
		/// reaches the caller.
		/// </summary>
		public void FireOnStartCommand(Command cmd)
		{
			//Fire OnStartCommand Event
			if(OnStartCommandHandler != null)
				OnStartCommandHandler(cmd);
		}
		public void FireOnProgressCommand(Command cmd)
		{
			//Fire OnProgressCommand Event
			if(OnProgressCommandHandler!= null)
				OnProgressCommandHandler(cmd);

		}

		public void FireOnFinishCommand(Command cmd)
		{
			//Fire OnFinishCommand Event
			if(OnFinishCommandHandler!= null)
				OnFinishCommandHandler(cmd);
		}

		void ProcessDelegate(Delegate del, params object[] args)
		{
			if(del == null)
			{
				return;
			}

			// Each handler is called separately, so one that throws does not stop the rest.
			Delegate[] delList = del.GetInvocationList();
			foreach(Delegate d in delList)
			{
				InvokeDelegate(d, args);
			}
		}

		void InvokeDelegate(Delegate del, object[] args)
		{
			try
			{
				// if event consumer is UI code, be sure to call Invoke
				ISynchronizeInvoke invoke = del.Target as ISynchronizeInvoke;
				if(invoke != null)
				{
					if(!invoke.InvokeRequired)
					{
						del.DynamicInvoke(args);
					}
					else
					{
						try
						{
							// Invoke blocks until the target's UI thread has run the handler.
							invoke.Invoke(del, args);
						}
						catch(Exception e)
						{
							ExceptionPublisher.Publish(e);
						}
					}
				}
				else
				{
					//If not a UI object, just call it directly.
					del.DynamicInvoke(args);
				}
			}
			catch(Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
		}

		
		private	void OnIdle(object sender, EventArgs args)
		{
			// On each idle pass every registered command processes its queued updates, in the
			// sorted order of the keys.
			IDictionaryEnumerator it = (IDictionaryEnumerator)commands.GetEnumerator();
			while(it.MoveNext())
			{
				Command c = it.Value as Command;
				if(c != null)
				{
					c.ProcessUpdates();
				}
			}
		}

        #region commands collection class

        public class CommandsList : ICollection
        {
            private SortedList commands;
            private CommandManager cmdmgr;

            internal CommandsList(CommandManager amgr)
            {
                cmdmgr = amgr;
                this.commands = new SortedList();
            }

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
                    // This is the inner SortedList's SyncRoot, so the manager's locks and the
                    // list's own locks use one object.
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

            /// <summary>
            /// Manager is set before insertion so the command points back to the owning manager.
            /// The key is command.ToString().
            /// </summary>
            public void Add(Command command)
            {
                //OK. Here is the trick to get this command attached
                //with the CommandManager.
                command.Manager = this.Manager;
                lock(commands.SyncRoot)
                {
                    commands.Add(command.ToString(),command);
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
                lock(commands.SyncRoot)
                {
                    return commands.Contains(cmdTag);
                }
            }

            public Command this[string cmdTag]
            {
                get
                {
                    lock(commands.SyncRoot)
                    {
                        // An unknown tag returns null.
                        return  commands[cmdTag] as Command;
                    }
                }
            }
        }	
        #endregion
    }

}
