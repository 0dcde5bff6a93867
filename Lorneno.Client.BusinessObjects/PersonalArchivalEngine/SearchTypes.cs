using System;

namespace Lorneno.Client.Log
{
	/// <summary>
	/// How ArchivalListManager.Search compares a file's size or date with the bounds it is given.
	/// </summary>
	public enum PAEComparisonType
	{
		NONE,
		EQUALS,
		GREATERTHAN,
		LESSTHAN,
		BETWEEN
	}

	/// <summary>
	/// Which date of an archived file ArchivalListManager.Search compares; ARBUSSED is the time
	/// the file was last archived.
	/// </summary>
	public enum PAEDateType
	{
		NONE,
		ARBUSSED,
		CREATED,
		MODIFIED,
		ACCESSED
	}

	/// <summary>
	/// The arguments of a change of one file of the archival list.
	/// </summary>
	public class ArchivalListEventArgs : EventArgs
	{
	}
}
