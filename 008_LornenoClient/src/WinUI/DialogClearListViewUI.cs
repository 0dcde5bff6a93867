/*
 * Declares two delegate types: one that hands over a recycle archival file together with an enable
 * flag, and one parameterless callback that returns nothing.
 */
using System.Windows.Forms;

using Lorneno.Common;
using Lorneno.Windows.Controls;
using Lorneno.Interfacing.Library;
using Lorneno.Client.WinUI;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;


namespace Lorneno.Client.WinUI
{
	#region Delegates
	/// <summary>
	/// Summary description for DialogClearListViewUI.
	/// </summary>
	/// 

	public delegate void AddRecycleFileInParking(RecycleArchivalFile objAF, bool IsEnable);
	public delegate void DlgClearListViewUIHandler();
	#endregion
}
