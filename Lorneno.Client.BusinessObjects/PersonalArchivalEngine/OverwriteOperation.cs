namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// What to do with a rewritable disc that already holds archives: erase it, add to it, or
	/// stop. Cancel is the default, the answer of a dialog closed without a choice.
	/// </summary>
	public enum OverwriteOperation
	{
		Cancel,
		Overwrite,
		DoNotOverWrite
	}
}
