using System;

namespace Lorneno.Client
{
	/// <summary>
	/// The error event of a business object (backup, retrieval, server image, sign-in...): the
	/// error that ended or troubled its work.
	/// </summary>
	public delegate void ErrorHandler(Exception ex);
}
