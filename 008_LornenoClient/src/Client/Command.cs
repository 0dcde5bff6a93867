using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Lorneno.Common;

namespace Lorneno.Client
{
	/// <summary>
	/// What a command needs from the command manager it is added to: the executors of its user
	/// interface instances, the commands its state excludes, its pending commands and the command
	/// events.
	/// </summary>
	public interface ICommandManager
	{
		Command GetCommand(string Command);
		string[] GetExclusionCommands(Command cmd);
		string[] GetPendingCommands(Command cmd);
		void RemovePendingCommand(Command pendingCmd);
		CommandExecutor GetCommandExecutor(object instance);
		void FireOnStartCommand(Command cmd);
		void FireOnFinishCommand(Command cmd);
	}

	/// <summary>
	/// A named operation of the application (back up, scan, retrieve...). Its start and finish
	/// handlers do the work; the menu items, buttons, links and timers in CommandInstances start it
	/// and show its Text and Enabled. Starting a command disables the commands its state excludes
	/// (the state matrix of its command manager) until it finishes.
	/// </summary>
	public class Command
	{
		/// <summary>
		/// A start, update or finish handler of a command.
		/// </summary>
		public delegate void CommandHandler(Command cmd);

		private string strTag;
		private CommandHandler startHandler, updateHandler, finishHandler;
		private CommandInstances instances;
		private ICommandManager manager;
		private bool bEnabled = true;
		private bool bIsRunning;
		private bool bUpdatePending;
		private string strText;
		private object objState, objStartedBy;
		private int iCommandType;
		private Thread uiThread;
		// The commands this one disabled when it started, enabled again when it finishes.
		private string[] arrExcluded = new string[0];

		/// <summary>
		/// Creates a command. It is to be created on the thread of the user interface.
		/// </summary>
		/// <param name="strTag">The command's name, its key in the command manager.</param>
		/// <param name="startHandler">Called when the command starts.</param>
		/// <param name="updateHandler">Called when the application is idle, or null.</param>
		/// <param name="finishHandler">Called when the command finishes, or null.</param>
		public Command(string strTag, CommandHandler startHandler, CommandHandler updateHandler, CommandHandler finishHandler)
		{
			this.strTag = strTag;
			this.startHandler = startHandler;
			this.updateHandler = updateHandler;
			this.finishHandler = finishHandler;
			this.instances = new CommandInstances(this);
			this.uiThread = Thread.CurrentThread;
		}

		/// <summary>The command's name.</summary>
		public string Tag
		{
			get { return strTag; }
		}

		/// <summary>The user interface instances that start the command and show its state.</summary>
		public CommandInstances CommandInstances
		{
			get { return instances; }
		}

		/// <summary>The command manager the command is added to.</summary>
		public ICommandManager Manager
		{
			get { return manager; }
			set { manager = value; }
		}

		/// <summary>What the starter hands to the handlers.</summary>
		public object State
		{
			get { return objState; }
			set { objState = value; }
		}

		/// <summary>The instance (menu item, button, timer...) that started the command, or null.</summary>
		public object StartedBy
		{
			get { return objStartedBy; }
			set { objStartedBy = value; }
		}

		/// <summary>How the handlers are to treat the run (the exit sets it).</summary>
		public int CommandType
		{
			get { return iCommandType; }
			set { iCommandType = value; }
		}

		/// <summary>Whether the command has started and not finished.</summary>
		public bool IsRunning
		{
			get { return bIsRunning; }
			set { bIsRunning = value; }
		}

		/// <summary>Whether the command can be started; its instances are enabled alike.</summary>
		public bool Enabled
		{
			get { return bEnabled; }
			set
			{
				bEnabled = value;
				UpdateInstances();
			}
		}

		/// <summary>The text its instances show.</summary>
		public string Text
		{
			get { return strText; }
			set
			{
				strText = value;
				UpdateInstances();
			}
		}

		public override string ToString()
		{
			return strTag;
		}

		/// <summary>
		/// Starts the command: disables the commands its state excludes and calls the start
		/// handler. A running or disabled command is not started (a timer and its handler may both
		/// start it on one tick).
		/// </summary>
		public void Start()
		{
			if (bIsRunning || !bEnabled)
				return;
			bIsRunning = true;
			if (manager != null)
			{
				arrExcluded = manager.GetExclusionCommands(this);
				if (arrExcluded == null)
					arrExcluded = new string[0];
				foreach (string strCommand in arrExcluded)
				{
					Command cmd = manager.GetCommand(strCommand);
					if (cmd != null && cmd != this)
						cmd.Enabled = false;
				}
				manager.FireOnStartCommand(this);
			}
			Invoke(startHandler);
		}

		/// <summary>
		/// Finishes a running command: enables the commands it disabled (those no other running
		/// command excludes) and calls the finish handler.
		/// </summary>
		public void Finish()
		{
			if (!bIsRunning)
				return;
			bIsRunning = false;
			if (manager != null)
			{
				foreach (string strCommand in arrExcluded)
				{
					Command cmd = manager.GetCommand(strCommand);
					if (cmd != null && cmd != this && !IsExcludedByRunningCommand(strCommand))
						cmd.Enabled = true;
				}
				arrExcluded = new string[0];
			}
			Invoke(finishHandler);
			if (manager != null)
				manager.FireOnFinishCommand(this);
		}

		private bool IsExcludedByRunningCommand(string strCommand)
		{
			foreach (DictionaryEntry entry in GetCommands())
			{
				Command cmd = entry.Value as Command;
				if (cmd != null && cmd != this && cmd.IsRunning && Array.IndexOf(cmd.arrExcluded, strCommand) >= 0)
					return true;
			}
			return false;
		}

		private IEnumerable GetCommands()
		{
			Lorneno.Client.WinUI.CommandManager winuiManager = manager as Lorneno.Client.WinUI.CommandManager;
			if (winuiManager != null)
				return winuiManager.commands;
			Lorneno.Client.PersonalArchivalEngine.WinUI.CommandManager paeManager = manager as Lorneno.Client.PersonalArchivalEngine.WinUI.CommandManager;
			if (paeManager != null)
				return paeManager.commands;
			return new Hashtable();
		}

		/// <summary>
		/// Calls the update handler and shows the command's Text and Enabled on instances that
		/// were changed from another thread. The command manager calls it when the application
		/// is idle.
		/// </summary>
		public void ProcessUpdates()
		{
			if (updateHandler != null)
				updateHandler(this);
			if (bUpdatePending)
			{
				bUpdatePending = false;
				ApplyToInstances();
			}
		}

		/// <summary>
		/// Calls a handler on the thread of its form when it has one and is called from another.
		/// </summary>
		private void Invoke(CommandHandler handler)
		{
			if (handler == null)
				return;
			ISynchronizeInvoke invoker = handler.Target as ISynchronizeInvoke;
			if (invoker != null && invoker.InvokeRequired)
				invoker.Invoke(handler, new object[] { this });
			else
				handler(this);
		}

		private void UpdateInstances()
		{
			if (Thread.CurrentThread == uiThread)
				ApplyToInstances();
			else
				bUpdatePending = true;
		}

		internal void ApplyToInstances()
		{
			if (manager == null)
				return;
			foreach (object item in instances)
			{
				CommandExecutor executor = manager.GetCommandExecutor(item);
				executor.Enable(item, bEnabled);
				if (strText != null)
					executor.SetText(item, strText);
			}
		}
	}

	/// <summary>
	/// The user interface instances of a command. Adding one registers it with the executor for
	/// its type, so that it starts the command and shows the command's Text and Enabled.
	/// </summary>
	public class CommandInstances : IEnumerable
	{
		private Command command;
		private ArrayList items = new ArrayList();

		internal CommandInstances(Command command)
		{
			this.command = command;
		}

		/// <summary>
		/// Adds instances (menu items, toolbar buttons, links, buttons, timers) to the command,
		/// until they are removed or disposed.
		/// </summary>
		/// <exception cref="InvalidOperationException">The command is in no command manager, or
		/// no executor is registered for an instance's type.</exception>
		public void Add(params object[] instances)
		{
			foreach (object item in instances)
			{
				CommandExecutor executor = GetExecutor(item);
				lock (items.SyncRoot)
				{
					if (!items.Contains(item))
						items.Add(item);
				}
				IComponent component = item as IComponent;
				if (component != null)
				{
					component.Disposed -= new EventHandler(Instance_Disposed);
					component.Disposed += new EventHandler(Instance_Disposed);
				}
				executor.InstanceAdded(item, command);
				if (!command.Enabled)
					executor.Enable(item, false);
				if (command.Text != null)
					executor.SetText(item, command.Text);
			}
		}

		/// <summary>
		/// Removes instances from the command; they no longer start it.
		/// </summary>
		public void Remove(params object[] instances)
		{
			foreach (object item in instances)
			{
				lock (items.SyncRoot)
				{
					if (!items.Contains(item))
						continue;
					items.Remove(item);
				}
				IComponent component = item as IComponent;
				if (component != null)
					component.Disposed -= new EventHandler(Instance_Disposed);
				GetExecutor(item).InstanceRemoved(item, command);
			}
		}

		/// <summary>
		/// A disposed instance (a timer the agent replaced, a closed window's control) leaves the
		/// command.
		/// </summary>
		private void Instance_Disposed(object sender, EventArgs e)
		{
			Remove(sender);
		}

		/// <summary>The number of instances.</summary>
		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			lock (items.SyncRoot)
			{
				return ((ArrayList)items.Clone()).GetEnumerator();
			}
		}

		private CommandExecutor GetExecutor(object item)
		{
			if (command.Manager == null)
				throw new InvalidOperationException("The command " + command.Tag + " is in no command manager.");
			CommandExecutor executor = command.Manager.GetCommandExecutor(item);
			if (executor == null)
				throw new InvalidOperationException("No command executor is registered for " + item.GetType().FullName + ".");
			return executor;
		}
	}

	/// <summary>
	/// Joins the instances of one user interface type to their commands: it hooks the event that
	/// starts the command and shows the command's Enabled and Text on the instance.
	/// </summary>
	public abstract class CommandExecutor
	{
		private Hashtable hashInstances = new Hashtable();

		/// <summary>
		/// Records the instance's command. Executors hook the instance's event first.
		/// </summary>
		public virtual void InstanceAdded(object item, Command cmd)
		{
			lock (hashInstances.SyncRoot)
			{
				hashInstances[item] = cmd;
			}
		}

		/// <summary>
		/// Forgets the instance's command.
		/// </summary>
		public virtual void InstanceRemoved(object item, Command cmd)
		{
			lock (hashInstances.SyncRoot)
			{
				hashInstances.Remove(item);
			}
		}

		/// <summary>Gives the command of an instance, or null.</summary>
		protected Command GetCommandForInstance(object item)
		{
			lock (hashInstances.SyncRoot)
			{
				return hashInstances[item] as Command;
			}
		}

		public abstract void Enable(object item, bool bEnable);

		public abstract void Check(object item, bool bCheck);

		public abstract void SetText(object item, string Text);
	}
}
