/*
 * Adds nothing to ApplicationException; its three constructors forward an optional message and
 * inner exception.
 */
namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	using System;

	public class ResourceNotFoundException : ApplicationException
	{
		public ResourceNotFoundException() : base() {}

		public ResourceNotFoundException(string message) : base(message) {}

		public ResourceNotFoundException(string message, Exception innerException) : base(message, innerException) {}
	}
}
