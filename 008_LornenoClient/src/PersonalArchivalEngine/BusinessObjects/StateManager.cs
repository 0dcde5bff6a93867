using System;
using System.Collections;
using Lorneno.Client.PersonalArchivalEngine.PersonalArchivalEngine_Base;
using Lorneno.Client.PersonalArchivalEngine.WinUI;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival agent's states and the commands bound to each: which commands a command
	/// excludes, after PAEApplicationState.DataSheet.
	/// </summary>
	public sealed class StateManager
	{
		ApplicationStateMatrix ASM;
		static StateManager SM;
		ArrayList Bindings;

		StateManager()
		{
			Bindings = new ArrayList();
			ASM = new ApplicationStateMatrix();
		}

		/// <summary>
		/// factory method creates a singleton object
		/// </summary>
		public static StateManager CreateStatemanager()
		{
			// The instance is created on the first call. The state matrix file is read then, so a
			// missing or unreadable file shows up here as ApplicationStateMissingException.
			if( SM == null )
			{
				SM = new StateManager();
			}
			return SM;
		}

		/// <summary>
		/// Add the new binding for state to command.
		/// </summary>
		/// <param name="scbi"></param>
		public void AddBiniding( StateCommandBindingInfo scbi )
		{
			// A state may be bound to only one command list. None is rejected because GetState
			// returns None to mean a command belongs to no state.
			if(HasState(scbi.State) || !IsValidState(scbi.State))
			{
				throw new InvalidOperationException("State Already Present Or invalid state.");
			}
			else
			{
				Bindings.Add(scbi);
			}
		}

		private bool IsValidState(PAEApplicationState state)
		{
			if(state == PAEApplicationState.None)
				return false;
			else
				return true;
		}

		private bool HasState(PAEApplicationState State)
		{
			if( GetBindingInfo(State) == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Gives back <code>StateCommandBindingInfo</code>. Which contain list of commands.
		/// </summary>
		/// <param name="State"></param>
		/// <returns></returns>
		public StateCommandBindingInfo GetBindingInfo(PAEApplicationState State)
		{
			// This is a linear scan that returns the first binding whose State matches, or null
			// when none does.
			lock(Bindings)
			{
				foreach(StateCommandBindingInfo scbi in Bindings)
				{
					if(scbi.State == State)
					{
						return scbi;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Remove the binding
		/// </summary>
		/// <param name="State"></param>
		public void RemoveBinding(PAEApplicationState State )
		{
			StateCommandBindingInfo scbi = GetBindingInfo(State);
			if(scbi != null)
			{
				// Removing a state that has no binding does nothing.
				Bindings.Remove(scbi);
			}
		}

		/// <summary>
		/// Check Whether <code>StateCommandBindingInfo</code> contains the command
		/// </summary>
		/// <param name="Command"></param>
		/// <returns></returns>
		public bool IsValidBinding(PAEApplicationState State, string Command)
		{
			StateCommandBindingInfo scbi = GetBindingInfo(State);
			if(scbi != null && scbi.HasCommand(Command))
				return true;
			return false;
		}

		/// <summary>
		/// Gives Back corrent <code>StateCommandBindingInfo</code> in which command is present
		/// </summary>	
		/// <param name="Command"></param>
		/// <returns></returns>
		private PAEApplicationState GetState(string Command)
		{
			lock(Bindings)
			{
				foreach(StateCommandBindingInfo scbi in Bindings)
				{
					// If a command appears in several bindings, only the first binding's state is
					// used.
					if(scbi.HasCommand(Command))
					{
						return scbi.State;
					}
				}
			}
			return PAEApplicationState.None;
		}

		/// <summary>
		/// Using <code>StateManager</code> give back exclusion states.
		/// Slow method
		/// </summary>
		/// <param name="Command"></param>
		/// <returns></returns>
		public string[] GetExclusionCommands( string Command )
		{
			// A command bound to no state gives null rather than an empty array, so callers must
			// check for null.
			PAEApplicationState state = GetState(Command);
			if(state != PAEApplicationState.None)
			{
				PAEApplicationState[] ExclusionState = null;
				ExclusionState = ASM.GetExclusionStates(state);
				ArrayList ListExclutionCommands = new ArrayList();
				StateCommandBindingInfo scbi;
				string [] ExclusionCommands;
				lock(ExclusionState)
				{
					foreach(PAEApplicationState excstate in ExclusionState)
					{
						scbi = GetBindingInfo(excstate);
						if(scbi != null)
						{
							lock(scbi.Commands)
							{
								foreach(string c in scbi.Commands)
								{
									// A command shared by several excluded states is listed once.
									// The order follows the exclusion states, then each binding's
									// own command order.
									if(!ListExclutionCommands.Contains(c))
									{
										ListExclutionCommands.Add(c);
									}
								}
							}
						}
					}
				}
				ExclusionCommands = new string[ListExclutionCommands.Count];
				ListExclutionCommands.CopyTo(ExclusionCommands,0);	
				return ExclusionCommands;
			}
			return null;
		}
	}

	/// <summary>
	/// Holds the binding for state with commands.
	/// </summary>
	public class StateCommandBindingInfo
	{
		private PAEApplicationState _State;
		private ArrayList _Commands;

		public StateCommandBindingInfo(PAEApplicationState State, ArrayList Commands)
		{
			_State = State;
			_Commands = Commands;
		}

		public PAEApplicationState State
		{
			get
			{
				return _State;
			}
		}

		public ArrayList Commands
		{
			get
			{
				return _Commands;
			}
		}

		/// <summary>
		/// Check wheter comman is present or not
		/// </summary>
		/// <param name="Command"></param>
		/// <returns></returns>
		public bool HasCommand( string Command )
		{
			lock(_Commands)
			{
				// Commands are compared through ToString, so non-string entries match by their
				// text. The comparison is case-sensitive.
				foreach(object cmd in _Commands)
				{
					if(cmd.ToString() == Command)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
