using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Application state change delegate
	/// </summary>
	public delegate void ApplicationStateChangHandler();

	/// <summary>
	/// Delegate used to start a thread with a configuration file path
	/// </summary>
	public delegate void dlgThreadStart(string strConfigFilePath);

	/// <summary>
	/// Provides drive and enough information about a share folder.
	/// </summary>
	/// <see>ShareInformation</see>
	[Flags()]
	public enum ShareType
	{
		/// <summary>
		/// Disk is 0, so a bitwise test matches it for every value. Compare the low type values
		/// with ==.
		/// </summary>
		Disk = 0x0,

		Printer = 0x1,

		Device = 0x2,

		/// <summary>
		/// IPC equals Printer | Device (3 = 1 | 2).
		/// </summary>
		IPC = 0x3,

		/// <summary>
		/// This is the top bit, which as an int is -2147483648. It can be OR'd onto any of the type
		/// values above.
		/// </summary>
		Special = unchecked((int)0x80000000)
	} // ShareType

	/// <summary>
	/// Describe the different type of conflict option
	/// </summary>
	public enum ConflictOption
	{
		OverWritable=0,
		FutureOverWritable=1,
		ReadOnly=2,
	}

	/// <summary>
	/// Describe the different type of Retrieval
	/// </summary>
	public enum RetrievalType
	{
		None=0,
		Missing=1,
		Sync=2
	}

	/// <summary>
	/// Type of watch on a folder
	/// </summary>
	public enum enWatchType
	{
		ShallowWatch=0,
		DeepWatch=1,
		Empty=2
	}

	/// <summary>
	/// This struct provides information on teh PE of file which is used to shwow its icon
	/// </summary>
	public struct ShellExecuteInfo
	{
		/// <summary>
		/// Fields are marshalled in declaration order. The trailing numbers are byte offsets for a
		/// 32-bit process, and they shift where IntPtr is 8 bytes.
		/// </summary>
		public int Size;			//0 DWORD
		public uint fMask;			//4
		public IntPtr hwnd;			//8
		[MarshalAs(UnmanagedType.LPTStr)] 
		public string Verb;			//12
		[MarshalAs(UnmanagedType.LPTStr)] 
		public string File;			//16
		[MarshalAs(UnmanagedType.LPTStr)] 
		public string lpParameters;	//20
		[MarshalAs(UnmanagedType.LPTStr)] 
		public string lpDirectory;	//24
		public uint Show;			//28
		public int hInstApp; 		//32
		public int lpIDList;		//36
		[MarshalAs(UnmanagedType.LPTStr)] 
		public string lpClass;		//40
		public int hkeyClass;		//44
		public uint dwHotKey;		//48
		public int hIcon;			//52
		public int hProcess;		//56
	}
}
