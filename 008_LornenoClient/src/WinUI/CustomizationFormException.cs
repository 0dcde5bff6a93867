using System;
using Lorneno.Common ;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Error type for the customization screen. It adds no state of its own, and every constructor
	/// passes its arguments unchanged to BaseApplicationException, which receives the code,
	/// severity, recoverability and resolution.
	/// </summary>
	public class CustomizationFormException : BaseApplicationException
	{
		/// <summary>
		/// Base constructor
		/// </summary>
		public CustomizationFormException() : base()
		{
		}

		/// <summary>
		/// Constructor with message parameter
		/// </summary>
		public CustomizationFormException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// Constructor with Message and Underlying parameter
		/// </summary>
		public CustomizationFormException(string Message, System.Exception ex) : base(Message, ex)
		{
		}		
		/// <summary>
		/// Constructor wiith Message, Underlying parameter, Error code, Exception Severity, Recoverable and Resolution parameters
		/// </summary>
		public CustomizationFormException(string message, System.Exception ex, string errrCode, string exceptionSeverity , bool IsRecoverable , string resolution) : base(message , ex , errrCode , exceptionSeverity , IsRecoverable , resolution)
		{
		}
	}
}
