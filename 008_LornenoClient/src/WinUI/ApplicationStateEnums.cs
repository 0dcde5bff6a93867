using System;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// ApplicationType
	/// This enumeration teh type of the application
	/// </summary>
	public enum ApplicationType
	{
		LornenoWorld=0,
		LornenoEnterprise=1
	}
	/// <summary>
	/// ApplicationState
	/// This enumeration include the state of the application
	/// </summary>
	[Flags]
	public enum ApplicationState 
	{
		/// <summary>
		/// Each state is a single bit, so several can be set at once. Test them with a bitwise AND.
		/// </summary>
		Snoozing = 0x00000001,
		Arbussing = 0x00000002,
		Disconnected = 0x00000004,
		Connected = 0x00000008,
		Scanning = 0x00000010,
		RetrievingParkingFiles = 0x00000020,
		RetrievingModifiedFiles = 0x00000040,
		Loading = 0x00000080,
		ServerDeletion = 0x00000100,
		RetrievingServerImage = 0x00000200,
		Exiting = 0x00000400,
		/// <summary>
		/// None is a bit of its own, not zero, so a default ApplicationState of 0 is not None.
		/// </summary>
		None = 0x00000800,
		Validating = 0x00001000,
		Customizing = 0x00002000
	}

	/// <summary>
	/// ApplicationCommand
	/// This enumeration include the commands used in the application
	/// </summary>
	public enum ApplicationCommand
	{
		/// <summary>
		/// Later members take implicit values, from Snoozing 0 to Validate 14. Inserting a member
		/// shifts every value after it.
		/// </summary>
		Snoozing=0,
		Loading,
		Arbussing,
		Scanning,
		Customizing,
		Exiting,
		RetrievingParkingFiles,
		RetrievingParkingFilesSelective,
		RetrievingModifiedFiles,
		RetrievingModifiedFilesSelective,
		DeletingServerFiles,
		RetrievingServerImage,
		WorkOffline,
		WorkOnline,
		Validate
	}
	/// <summary>
	/// LornenoAgentErrorType
	/// This error type defines the the type of error when an LornenoAgent error occurs
	/// </summary>
	public enum LornenoAgentErrorType
	{
		/// <summary>
		/// This enum is not marked [Flags], and DeleteServerFiles is 0, so it cannot be tested as a
		/// bit.
		/// </summary>
		DeleteServerFiles=0,
		Arbussing=1,
		RetrievingParkingFiles=2,
		RetrievingModifiedFiles=4,
		RetrieveServerImage=8,
		GetMemberShipStatus=16,
		GetFilters=32,
		None=64
	}
}
