/*
 * Declares an ApplicationException subtype whose constructors pass an optional message and inner
 * exception straight to the base class.
 */
using System;

namespace Lorneno.Client.WinUI
{
	public class DataTableNotFoundException : ApplicationException
	{
		public DataTableNotFoundException()
		{
		}
		public DataTableNotFoundException(string Message) : base(Message)
		{
		}
		public DataTableNotFoundException(string Message, Exception ex) : base(Message, ex)
		{
		}
	}
}
