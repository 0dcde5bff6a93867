using System;

namespace Lorneno.Client
{
	/// <summary>
	/// An error the business objects report to the screens.
	/// </summary>
	public delegate void ErrorHandler(Exception ex);
}
