using System;
using System.Data;
using Lorneno.Common;
using Lorneno.Client.WinUI;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using StateMatrixCell = Lorneno.Client.PersonalArchivalEngine.WinUI.StateMatrixCell;
using ApplicationStateMissingException = Lorneno.Client.PersonalArchivalEngine.WinUI.ApplicationStateMissingException;
using ApplicationStateChangHandler = Lorneno.Client.PersonalArchivalEngine.WinUI.ApplicationStateChangHandler;

namespace Lorneno.Client.PersonalArchivalEngine.PersonalArchivalEngine_Base
{
	/// <summary>
	/// The archival agent's state matrix (PAEApplicationState.DataSheet beside the program): from
	/// which state (row) the agent may enter which state (column).
	/// </summary>
	[Serializable]
	public class ApplicationStateMatrix
	{			
		public StateMatrixCell[][] _ActionMatrix;
		private PAEApplicationState _CurrentState;

		public PAEApplicationState CurrentState
		{
			get
			{
				return _CurrentState;
			}
		}
		
		public event ApplicationStateChangHandler OnApplicationStateChange;

		public ApplicationStateMatrix()
		{
			Initialize(AppDomain.CurrentDomain.BaseDirectory + System.IO.Path.DirectorySeparatorChar + @"PAEApplicationState." + "DataSheet");
		}

		/// <summary>
		/// upermost element row indicates new state
		/// leftmost element column indicates current state
		/// </summary>
		private void Initialize(string FileName)
		{
			string [] Names = Enum.GetNames(typeof(PAEApplicationState));
			int count = Names.Length;
			// There is one row and one column per enum name. Row j holds cells whose AppStateX is
			// the j-th name, column i holds cells whose AppStateY is the i-th name, and every cell
			// starts false.
			_ActionMatrix = new StateMatrixCell[count][];
			for(int j=0;j<(Names.Length);j++)
			{
				PAEApplicationState AppStateX; 
				AppStateX = (PAEApplicationState)Enum.Parse(typeof(PAEApplicationState),(string)Names.GetValue(j),true);
				_ActionMatrix[j] = new StateMatrixCell[count];
				for(int i=0;i<(Names.Length);i++)
				{	
					PAEApplicationState AppStateY;					
					AppStateY = (PAEApplicationState)Enum.Parse(typeof(PAEApplicationState),(string)Names.GetValue(i),true);
					StateMatrixCell cell =  new StateMatrixCell(AppStateX,AppStateY,false);
					_ActionMatrix[j][i]= cell;
				}
			}
			// Load replaces the matrix just built with the one read from the file, so the file's
			// layout decides the row and column indexes used below.
			Load(FileName);
			// The starting state is set only after a successful load. A failed load throws before
			// this line.
			_CurrentState = PAEApplicationState.Snoozing;
		}

		/// <summary>
		/// This method should only be called after successful update in state matrix using client api.
		/// </summary>
		/// <param name="FileName"></param>
		public void Load(string FileName)
		{		
			try
			{
				_ActionMatrix = (StateMatrixCell[][])XMLSerializationHelper.Deserialize(typeof(StateMatrixCell[][]),FileName);
			}
			catch(Exception exIgnore)
			{
				// Any read or parse error is rethrown as ApplicationStateMissingException, with
				// the cause kept as the inner exception.
				throw new ApplicationStateMissingException("Unable to load application state matrix.", exIgnore);
			}
		}

		public void Save(string FileName)
		{
			XMLSerializationHelper.Serialize(typeof(StateMatrixCell[][]),_ActionMatrix,FileName);
		}

		/// <summary>
		/// Set the state
		/// </summary>
		/// <param name="objState"></param>
		public void Enter(PAEApplicationState objState)
		{			
			if(IsStateChangeAllowed(_CurrentState, objState))
			{
				// States are combined as bit flags. Entering adds objState's bits to the current
				// ones rather than replacing them.
				_CurrentState |= objState;
				if(OnApplicationStateChange != null)
				{
					OnApplicationStateChange();
				}
			}
			else
			{
				throw new InvalidStateTransitionException("Invalid State Change");
			}
		}

		public bool CanChangeState(PAEApplicationState objState)
		{
			return IsStateChangeAllowed(_CurrentState, objState);
		}

		public PAEApplicationState[] GetExclusionStates(PAEApplicationState State)
		{
			System.Collections.ArrayList ListExclusionStates = new System.Collections.ArrayList();
			/// we will use enum to get all state so we
			/// wont depend on hard coded values.
			PAEApplicationState[] states = (PAEApplicationState[])Enum.GetValues(typeof(PAEApplicationState));
			foreach(PAEApplicationState state in states)
			{
				// A state is excluded when the matrix does not allow moving from State to it.
				// Every enum value, None included, is checked.
				if(IsStateChangeAllowed(State, state) == false)
				{
					ListExclusionStates.Add(state);
				}
			}

			PAEApplicationState [] ExclusionStates = new PAEApplicationState[ListExclusionStates.Count];
			ListExclusionStates.CopyTo(ExclusionStates,0);
			
			return ExclusionStates;
		}
		/// <summary>
		/// Leave the state
		/// </summary>
		/// <param name="objState"></param>
		public void Exit(PAEApplicationState objState)
		{				
			// This clears only objState's bits, so other active states stay set. The change event
			// fires even when none of those bits were set.
			_CurrentState = _CurrentState & ~(objState);
			if(OnApplicationStateChange != null)
			{
				OnApplicationStateChange();
			}	
		}

		private bool IsStateChangeAllowed(PAEApplicationState objStatePrevious, PAEApplicationState objStateAfter)
		{
			int headerAfterIndex = GetHorizontalHeaderIndex(objStateAfter);
			if(headerAfterIndex == -1)
			{
				throw new InvalidStateException("Invalid State");
			}
			int leftHeaderIndex = GetVerticalHeaderIndex(objStateAfter);
			if(leftHeaderIndex == -1)
			{
				throw new InvalidStateException("Invalid State");
			}

			// Every row whose header state contains all bits of objStatePrevious is consulted, and
			// one true cell in the target column is enough to allow the change.
			for(int stateRow=0;stateRow<=this._ActionMatrix.GetUpperBound(0);stateRow++)
			{
				bool IsRowForPreviousState = AreEqualStates(objStatePrevious, this._ActionMatrix[stateRow][0].AppStateX);				
				if(IsRowForPreviousState)
				{					
					bool cell = this._ActionMatrix[stateRow][headerAfterIndex].Value;
					if(cell)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// This method is used to check upreme most cell with states.
		/// can we opeate on current application in state received from caller.
		/// </summary>
		/// <param name="objState"></param>
		/// <returns></returns>
		private bool IsCurrentState(PAEApplicationState objState)
		{
			return AreEqualStates(this._CurrentState, objState);
		}

		/// <summary>
		/// This method is used to determine weather two state are equal or not.
		/// </summary>
		/// <param name="objState1"></param>
		/// <param name="objState2"></param>
		/// <returns></returns>
		private bool AreEqualStates(PAEApplicationState objState1, PAEApplicationState objState2)
		{
			// This is true when every bit of objState2 is also set in objState1. For example, 0x3
			// with 0x1 gives true, while 0x1 with 0x3 gives false.
			if(objState1 == (objState1 | objState2))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method gives back the indez of the current state in _ActionMatrix array.
		/// inside that array it finds index of particular state.
		/// </summary>
		/// <param name="objState"></param>
		/// <returns></returns>
		private int GetHorizontalHeaderIndex(PAEApplicationState objState)
		{			
			// This scans the first cell of each row and returns the row whose header is objState.
			// The result is then used as a column index, which relies on rows and columns listing
			// states in the same order.
			for(int columnIndex=0;columnIndex<=this._ActionMatrix.GetUpperBound(0);columnIndex++)
			{
				if(objState == _ActionMatrix[columnIndex][0].AppStateX)
				{
					return columnIndex;
				}
			}
			return -1;
		}

		/// <summary>
		/// This method gives back the indez of the current state in _ActionMatrix array.
		/// inside that array it finds index of particular state.
		/// </summary>
		/// <param name="objState"></param>
		/// <returns></returns>
		private int GetVerticalHeaderIndex(PAEApplicationState objState)
		{			
			// This returns -1 when no column header equals objState exactly, so combined flag
			// values that are not enum members are not found.
			for(int ColumnIndex=0;ColumnIndex<=this._ActionMatrix.GetUpperBound(0);ColumnIndex++)
			{
				if(objState == _ActionMatrix[0][ColumnIndex].AppStateY)
				{
					return ColumnIndex;
				}
			}
			return -1;
		}
	}
}
