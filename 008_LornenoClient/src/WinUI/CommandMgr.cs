using System.Windows.Forms;
using Lorneno.Client.WinUI;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for CommandMgr.
	/// </summary>
	/// 

	#region Delegates
	// ItemClickEventHandler is built with ButtonListBar, which raises it (Lorneno.Windows.Controls).
	// public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
	public delegate void NetworkSeletedIndexChangedEventHandler(object sender, NetworkSeletedIndexChangedEventArgs e);
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
	public delegate void PCEApplicationCommandHandler(Command cmd);
	/// <summary>
	/// This delegate is also declared with the same signature in PersonalArchivalEngine.WinUI. A
	/// file importing both namespaces must qualify the name.
	/// </summary>
	public delegate void CommandMgrEventHandler(Command cmd);

	//Delegates with return type
	public delegate string StringHandler();
	public delegate AppInfo AppInfoHandler();

	public delegate void WizardEventHandler(Control ctrl,int counter);
	#endregion	

	#region Enumerable Class

	/// <summary>
	/// Same member names as the StateJoin in PersonalArchivalEngine.WinUI, but a separate type.
	/// Values do not convert between them without a cast.
	/// </summary>
	public enum StateJoin
	{	
		True,
		False,
	}

	/// <summary>
	/// Icon Size
	/// </summary>
	public enum IconSize : uint
	{
		Small = 0,
		Large = 1,
	}

	public enum SessionEndReason
	{
		None=0,
		LogOff=1,
		ShutDown=2
	}

	#endregion
}
