using System;
using System.Text;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Reads and writes the privacy state a LornenoFile keeps in Reserved3: one character per
	/// FileStatus value, in the enum's order, '1' when the status holds and '0' when not.
	/// </summary>
	public sealed class LornenoFileStateParser
	{
		private const char StateOn = '1';
		private const char StateOff = '0';

		private LornenoFileStateParser()
		{
		}

		private static int Width
		{
			get { return Enum.GetValues(typeof(FileStatus)).Length; }
		}

		private static int IndexOf(FileStatus status)
		{
			return Array.IndexOf(Enum.GetValues(typeof(FileStatus)), status);
		}

		/// <summary>
		/// The state in which no status holds.
		/// </summary>
		public static string GetEmptyState()
		{
			return new string(StateOff, Width);
		}

		/// <summary>
		/// True for a string of the right width made of '0' and '1' only.
		/// </summary>
		public static bool ValidateStateString(string state)
		{
			if(state == null || state.Length != Width)
				return false;
			foreach(char c in state)
			{
				if(c != StateOn && c != StateOff)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the status to the state, keeping the others.
		/// </summary>
		public static string SetState(string state, FileStatus status)
		{
			CheckState(state);
			StringBuilder builder = new StringBuilder(state);
			builder[IndexOf(status)] = StateOn;
			return builder.ToString();
		}

		/// <summary>
		/// Resets the state so that the given status alone holds.
		/// </summary>
		public static string ResetState(string state, FileStatus status)
		{
			CheckState(state);
			return SetState(GetEmptyState(), status);
		}

		private static void CheckState(string state)
		{
			if(!ValidateStateString(state))
				throw new ArgumentException("The file state string is not valid.", "state");
		}
	}
}
