using System;
using System.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Client.WinUI;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
/// <summary>
/// ChangeElementForCommand
/// This delegates is used to show or hide the command button and menu item.
/// </summary>
public delegate void ChangeElementForCommand(object sender, Command cmd, bool enabled, string Text);
	/// <summary>
	/// Delegates for NotifyHandler
	/// </summary>
	public delegate void NotifyHandler(string title, string msg, NotifyInfoFlags flag,int timeout);
	
	/// <summary>
	/// Thic csc declares appilcation state change delegate
	/// </summary>
	public delegate void ApplicationStateChangHandler();
	
	/// <summary>
	/// This delegates is used to dynamically CommandMgr events.
	/// </summary>
	public delegate void CommandMgrEventHandler(Command cmd);

	/// <summary>
	/// This delegates is used to dynamicall Disable or Enable teh Command.
	/// </summary>
	public delegate void DisableCommandEventHandler(Command cmd, bool bEnable);
	
	/// <delegate>
	/// This delegate is used to get the Main Panel of the application.
	/// <delegate>
	public delegate MainPanel MainPanelHandler(object sender, System.EventArgs e);
	
	/// <summary>
	/// Summary description for GlobalDelegates.
	/// </summary>
	public delegate void PAEOperationStartHandler(string sPath);
	
	/// <summary>
	/// Has the same signature as CommandMgrEventHandler, but the two delegate types are distinct.
	/// An instance of one cannot be assigned to the other without wrapping.
	/// </summary>
	public delegate void PAEApplicationCommandHandler(Command cmd);
	
	/// <summary>
	/// Delegate for ParkingFilesHandler
	/// </summary>
	public delegate void ParkingFilesHandler(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles objArchivalFiles);

	/// <summary>
	/// Sharetype which shares(Files, Folder, Device) the the user
	/// </summary>
	[Flags()]
	public enum ShareType
	{
		/// <summary>
		/// Share for disk
		/// </summary>
		Disk = 0x0,

		/// <summary>
		/// Share for printer
		/// </summary>
		Printer = 0x1,

		/// <summary>
		/// Sharea for devices
		/// </summary>
		Device = 0x2,

		/// <summary>
		/// Share for Inter Process Communication
		/// </summary>
		IPC = 0x3,

		/// <summary>
		/// Share property for special properties
		/// </summary>
		Special = unchecked((int)0x80000000)
	} // ShareType
	
	/// <summary>
	/// The delegate shows/hides the Forms in UI thread
	/// </summary>
	public delegate void ShowOnUIThreadHandler(Form frmToShow,Form frmOwner);
	/// <summary>
	/// PAEApplicationCommand used to carry out the PAE operation
	/// </summary>
	public enum PAEApplicationCommand
	{
		/// <summary>
		/// Command to Snooze PAE
		/// </summary>
		Snoozing,
		/// <summary>
		/// Command to Load PAE
		/// </summary>
		Loading,
		/// <summary>
		/// Command to Archive Files
		/// </summary>
		Archiving,
		/// <summary>
		/// Command to compare and Archive files
		/// </summary>
		QuickArchiving,
		/// <summary>
		/// Command to Scan Files for Archiving
		/// </summary>
		Scanning,
		/// <summary>
		/// Command to Create an Archive Job
		/// </summary>
		CreatingArchivalJob,
		/// <summary>
		/// Command to Exit application
		/// </summary>
		Exiting,
		/// <summary>
		/// Restore Archive Files
		/// </summary>
		Restoring,
		/// <summary>
		/// Command to Restore selected Arbussed files
		/// </summary>
		RestoringSelectiveFiles,
		/// <summary>
		/// Command to retreive files
		/// </summary>
		RetrievingManually,
		/// <summary>
		/// Comman to validate files
		/// </summary>
		Validate,
		/// <summary>
		/// Commond to customize application
		/// </summary>
		Customizing,
		/// <summary>
		/// Command to delete files from parking
		/// </summary>
		DeletingParkingFiles
	}

	/// <summary>
	/// PAEApplication States refers to the state of PAE
	/// </summary>
	[Flags]
	public enum PAEApplicationState
	{
		/// <summary>
		/// Indicate that PAE is being Snoozed
		/// </summary>
		Snoozing = 0x00000001,
		/// <summary>
		/// Indicate that PAe is loaded
		/// </summary>
		Loading = 0x00000002,
		/// <summary>
		/// Indicate that PAE is Archiving Files
		/// </summary>
		Archiving = 0x00000004,
		/// <summary>
		/// Indicate that PAE is Scanning files
		/// </summary>
		Scanning = 0x00000008,
		/// <summary>
		/// Indicate that PAE is Creating an Archival Job
		/// </summary>
		CreatingArchivalJob = 0x00000010,
		/// <summary>
		/// Indicate that PAE is Restoring archive files
		/// </summary>
		RestoringArchivedFiles = 0x00000020,
		/// <summary>
		/// Indicate that PAE is Validating Archived files
		/// </summary>
		Validating = 0x00000040,
		/// <summary>
		/// Indicate that PAE is retreiving Archived files
		/// </summary>
		RetrievingArchivedList = 0x00000200,
		/// <summary>
		/// INdicate that PAE is Existing
		/// </summary>
		Exiting = 0x00000400,
		/// <summary>
		/// INdicate that PAE is not in any state
		/// </summary>
		None = 0x00000800,
		/// <summary>
		/// Indicate that PAE is being customized
		/// </summary>
		Customizing=0x00001000,
		/// <summary>
		/// Indicate that PAE is deleting parking files
		/// </summary>
		DeletingParkingFiles=0x00002000


	}
	
	/// <summary>
	/// Default type of join new watcher state with old watcher state.
	/// </summary>
	public enum StateJoin
	{
		/// <summary>
		/// Default operator is '&&'.
		/// </summary>
		True,
		/// <summary>
		/// Default operator is '||'.
		/// </summary>
		False,
	}



	/// <Summary>
	/// Describe the different type of conflict option
	/// </Summary>
	public enum ConflictOption
	{		
		/// <Summary>
		/// File is overwritable
		/// </Summary>				
		OverWritable=0,

		/// <Summary>
		/// File is futureoverwritable
		/// </Summary>				
		FutureOverWritable=1,


		/// <Summary>
		/// File is read only
		/// </Summary>		
		ReadOnly=2,					
	}	

	
	/// <Summary>
	/// Describe the different type of Reminder Action
	/// </Summary>
	public enum ReminderAction
	{		
		/// <Summary>
		/// Item is Dismissed
		/// </Summary>				
		Dismiss=0,

		/// <Summary>
		/// Item is Starting Archive process
		/// </Summary>				
		StartArchive=1,


		/// <Summary>
		/// Item is snoozed
		/// </Summary>		
		Snooze=2,					
	}	
	/// <Summary>
	/// Describe the different type of Restoration
	/// </Summary>
	public enum RestorationType
	{		
		/// <summary>
		/// No restoration type
		/// </summary>
		None=0,
		/// <Summary>
		/// Indicate that Restoration is Manual
		/// </Summary>				
		Manual=1,
		/// <Summary>
		/// Indicat that Restoration is Auto
		/// </Summary>						
		Auto=2
	}
	/// <Summary>
	/// Describe the different type of Retrieval
	/// </Summary>
	public enum RetrievalType
	{		
		/// <summary>
		/// No retrievaltype type
		/// </summary>
		None=0,
		/// <Summary>
		/// Indange that Retrieval is of type Missing
		/// </Summary>				
		Missing=1,
		/// <Summary>
		/// Indicat that Retrieval is of type Sync
		/// </Summary>						
		Sync=2
	}	

	/// <summary>
	/// This enum gives different types of actions in readonly mode.
	/// </summary>
	public enum ReadOnlyFormResult
	{
		/// <summary>
		/// if user has not yet taken any action
		/// </summary>
		None=0,
		/// <summary>
		/// if user has clicked on overwrite all option
		/// </summary>
		OverwriteAll=1,
		/// <summary>
		/// if user has clicked on skip all option
		/// </summary>
		SkipAll=2,
		/// <summary>
		/// if user wants to change the selection and uncheck the selection
		/// </summary>
		ChangeSelection=3
	}


}//end of namespace
