/*
 * An ApplicationException subtype with no members of its own; each constructor only forwards its
 * arguments to the base.
 */
namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	using System;

	public class ResourceInitializationException : ApplicationException
	{
		public ResourceInitializationException() : base() {}

		public ResourceInitializationException(string message) : base(message) {}

		public ResourceInitializationException(string message, Exception innerException) : base(message, innerException) {}
	}
}
