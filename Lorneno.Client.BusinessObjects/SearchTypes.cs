namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// How LornenoListManager.Search compares a file's size or date with the bounds it is given.
	/// </summary>
	public enum ComparisonType
	{
		NONE,
		EQUALS,
		GREATERTHAN,
		LESSTHAN,
		BETWEEN
	}

	/// <summary>
	/// Which date of a file LornenoListManager.Search compares.
	/// </summary>
	public enum DateType
	{
		NONE,
		ARBUSSED,
		CREATED,
		MODIFIED,
		ACCESSED
	}
}
