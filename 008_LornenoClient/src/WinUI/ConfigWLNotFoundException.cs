using System;
using Lorneno.Common;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The watch location a file to restore belongs to is not in the configuration (the conflict
	/// screen finds none for the file).
	/// </summary>
	public class ConfigWLNotFoundException : BaseApplicationException
	{
		public ConfigWLNotFoundException() : base()
		{
		}

		public ConfigWLNotFoundException(string Message) : base(Message)
		{
		}
	}
}
