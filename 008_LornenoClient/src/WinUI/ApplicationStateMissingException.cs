/*
 * A sealed, serializable exception type adding no state to ApplicationException; its constructors
 * pass message and cause to the base.
 */
using System;

namespace Lorneno.Client.WinUI
{

	/// <summary>
	/// Summary description for ApplicationStateMissingException.
	/// </summary>
	[Serializable]
	public sealed class ApplicationStateMissingException: ApplicationException
	{
		public ApplicationStateMissingException() {}
		public ApplicationStateMissingException(string Message) : base(Message) {}
		/// <summary>
		/// The inner exception becomes InnerException, keeping the underlying cause available.
		/// </summary>
		public ApplicationStateMissingException(string Message, Exception ex) : base(Message, ex) {}
	}
}
