/*
 * A plain ApplicationException subtype whose constructors simply pass their arguments to the base
 * class.
 */
namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	using System;
	
	public class ResourceTypeException : ApplicationException
	{
		public ResourceTypeException() : base() {}

		public ResourceTypeException(string message) : base(message) {}

		public ResourceTypeException(string message, Exception innerException) : base(message, innerException) {}
	}
}
