using System.Windows.Forms;

using Lorneno.Client.WinUI;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for SelectiveProcess.
	/// </summary>
	/// 
	#region Enumerable Classes

	public enum SummaryOperationType
	{
		/// <summary>
		/// If the summary being served for Arbussing
		/// </summary>
		Arbussing ,
		/// <summary>
		/// If the summary being served for 
		/// Retrieval
		/// </summary>
		Retrieval ,
		/// <summary>
		/// If the summary being served for
		/// Archiving
		/// </summary>
		Archiving ,
		/// <summary>
		/// If the summary being served for
		/// Restoration
		/// </summary>
		Restoration ,
		/// <summary>
		/// If the summary being served for
		/// Loading
		/// </summary>
		Loading
	}

	/// <summary>
	/// UpdateType
	/// </summary>
	public enum UpdateType
	{
		Patch = 0,
		/// <summary>
		/// Takes 1 implicitly, so any stored or compared value depends on this order.
		/// </summary>
		NewVersion ,	
	}
	#endregion
}
