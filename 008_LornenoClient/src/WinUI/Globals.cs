/*
 * Holds process-wide static state for the WinUI client: login, connection and archiving flags,
 * backup file selections and chunk counters, and the single-instance mutex. Assigning IsLoggedIn
 * or IsArchiving raises a matching static event so listeners can re-read the flag. Assigning true
 * to IsApplicationValidated, once both backup validation flags are true, reads the monitor info
 * XML file and writes it back with ShouldVerify cleared. GetApplicationMode works out Remote or
 * Demo from the registry, and MinimizeWorkingSet trims process memory.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Data;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;

using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Contains Global variables declaration.
	/// </summary>
	public class Globals
	{
		//member variables needed for the backup, selective validation, and the download
		//if a member needs to be added for a validation/download/backup feature, please add it 
		//within that specific section of regions

		#region Common for all
		private static bool _IsLoggedIn = false;
		public static bool IsConnected = false;
		#endregion

		#region Backup	
		public static bool IsSelectiveValidate = false;
		public static LornenoFile[] arrSelectiveArbussableFiles;
		public static LornenoFilesEx arrParkingFiles;
		public static LornenoFilesEx arrModifiedFiles;
		public static LornenoFile[] arrSelectiveParkingFiles;
		public static LornenoFile[] arrSelectiveModifiedFiles;
		public static LornenoFile[] arrCourierFiles; 
		public static int ArbussingTimer = 0;
		public static long ArbussedChunkSize=0;
		public static int ArbussingChunkSize=0;
		public static WatchLocations objExcludedWLsToAdd;
		public static LornenoFile[] arrSelectiveServerDeletionParkingFiles;
		public static LornenoFile[] arrSelectiveServerDeletionModifiedFiles;
		public static string[] arrSelectiveServerDeletionFilters;
		public static WatchLocation[] arrSelectiveScanLocations;
		public static string[] arrFilters;
		public static bool IsServerImagePending = false;
		public static bool IsServerImageCalledNormal = false;
		public static DateTime LastParkingRefresh;
		
		#endregion

		#region Validation
		private static bool _IsApplicationValidated = false;
		public static bool IsOnlineBackUpValidated = false;
		public static bool IsOfflineBackUpValidated = false;

		/// <summary>
		/// Write-only: the assignment exists only for the side effect below. Assigning false, or
		/// true while either backup flag is still false, does nothing.
		/// </summary>
		public static bool IsApplicationValidated
		{
			set
			{
				if(value == true && IsOnlineBackUpValidated == true && IsOfflineBackUpValidated == true)
				{
					string strServiceInfoFilePath;
					
					strServiceInfoFilePath = Helper.GetMonitorInformationFilePath();

					// ShouldValidate reads the file once and ReadServiceInfo reads it again here.
					// If the file is missing or unreadable, ShouldValidate returns true, but the
					// second read gives null, so nothing is written.
					if(ShouldValidate(strServiceInfoFilePath))
					{
						MBackMonitorInfo objMBackMonitorMonitorInfo = null;
						try
						{
							objMBackMonitorMonitorInfo = ReadServiceInfo(strServiceInfoFilePath);
							if(objMBackMonitorMonitorInfo != null)
							{
								objMBackMonitorMonitorInfo.ShouldVerify = false;
								// Any exception while writing or reading is swallowed, so the
								// setter never throws to the caller.
								try
								{
									PersistServiceInfo(strServiceInfoFilePath, objMBackMonitorMonitorInfo); 
								}
								catch{}
							}
						}
						catch{}
					}
				}
			}
		}
		#endregion

		#region Download
		#endregion
		
		#region IsArchiving 
		static private bool _IsArchiving;
		
		public static bool IsArchiving
		{
			get
			{
				return _IsArchiving;
			}
			set
			{
				// The field is stored before the event fires, so handlers that read IsArchiving
				// see the new value. The event fires on every assignment, even when the value is
				// unchanged.
				_IsArchiving = value;
				
				if(IsArchivingEvent != null)
				{
					IsArchivingEvent(null,null);
				}
			}
		}
		#endregion

		#region should Validate
		/// <summary>
		/// Returns true in three cases: the file cannot be read or deserialized (null),
		/// ShouldVerify is set, or ServiceEndTime still holds DateTime.MinValue. Only a readable
		/// file with ShouldVerify false and a real end time returns false.
		/// </summary>
		public static bool ShouldValidate(string strServiceInfoFilePath)
		{
			MBackMonitorInfo objMBackMonitorInfo;
			objMBackMonitorInfo = ReadServiceInfo(strServiceInfoFilePath);
			if (objMBackMonitorInfo == null)
			{
				//off-line backup may not be inialized properly
				return true;
			}
			if(objMBackMonitorInfo.ShouldVerify || objMBackMonitorInfo.ServiceEndTime == DateTime.MinValue)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// FileMode.Create creates the file or truncates an existing one, and FileShare.None blocks
		/// other access while writing. Exceptions reach the caller, and the stream is always closed
		/// in finally.
		/// </summary>
		internal static void PersistServiceInfo(string strInfoFile,  MBackMonitorInfo objMBackMonitorInfo )
		{
			FileStream objFileStream = null;
			try
			{
				objFileStream = new FileStream(strInfoFile,FileMode.Create, 
					FileAccess.Write, FileShare.None );

				if (objFileStream != null)
				{
					XmlSerializer objXmlSerializer = new XmlSerializer( typeof(MBackMonitorInfo) );
				
					objXmlSerializer.Serialize(objFileStream , objMBackMonitorInfo );
				}
			}
			finally
			{
				if(objFileStream!=null )
				{
					objFileStream.Close();
					objFileStream = null;
				}
			}
		}

		/// <summary>
		/// Every exception is swallowed and null is returned, including a missing file, a sharing
		/// conflict or malformed XML, so callers cannot tell these cases apart.
		/// </summary>
		public static MBackMonitorInfo ReadServiceInfo( string strInfoFile)
		{
			FileStream objFileStream = null;
			MBackMonitorInfo objMBackMonitorInfo = null;

			try
			{
				objFileStream = new FileStream(strInfoFile,FileMode.Open, 
					FileAccess.Read, FileShare.Read );

				if (objFileStream != null)
				{

					XmlSerializer objXmlSerializer = new XmlSerializer( typeof(MBackMonitorInfo) );
					objMBackMonitorInfo = (MBackMonitorInfo )objXmlSerializer.Deserialize(objFileStream );
				}
			}
			catch(Exception )
			{
			}
			finally
			{
				if(objFileStream!=null )
				{
					objFileStream.Close();
					objFileStream = null;
				}
			}
			return objMBackMonitorInfo;
		}

		#endregion

		#region  LoginRelated
		public static bool IsLoggedIn
		{
			get
			{
				return _IsLoggedIn;
			}
			// Like IsArchiving, this stores the value first and then raises IsLoggedInEvent on
			// every assignment.
			set
			{
				_IsLoggedIn = value;
				
				if(IsLoggedInEvent != null)
				{
					IsLoggedInEvent(null,null);
				}
			}
		}
		#endregion

		#region static mutex for singleinstance
		/// <summary>
		/// Kept in a static field so the mutex object stays referenced for as long as the process
		/// runs.
		/// </summary>
		static private Mutex objServiceMutex;

		public static Mutex ServiceMutex
		{
			get
			{
				return objServiceMutex;
			}
			set
			{
				objServiceMutex = value;
			}
		}
		#endregion

		#region Event to notify
		/// <summary>
		/// Both events are raised with a null sender and null EventArgs, so handlers must read the
		/// Globals properties to learn the new state.
		/// </summary>
		static public event EventHandler IsLoggedInEvent;
		static public event EventHandler IsArchivingEvent;
		#endregion

		#region Get/Minimize Working Set
		/// <summary>
		/// Returns Demo unless write access to HKLM\Software is granted and the Remote value
		/// converts to exactly 1. Example: a value of 1 gives Remote, 2 gives Demo, and -1 makes
		/// Convert.ToUInt32 throw, which is caught and gives Demo.
		/// </summary>
		public static ApplicationMode GetApplicationMode()
		{
			ApplicationMode enuAppMode = ApplicationMode.Normal;
			RegistryPermission objRegPermission;
			try
			{
				objRegPermission = new RegistryPermission(RegistryPermissionAccess.Write, @"HKEY_LOCAL_MACHINE\Software");
				objRegPermission.Demand();
			}
			catch(SecurityException objException)
			{
				Lorneno.Common.ExceptionPublisher.Publish(objException);	
				enuAppMode = ApplicationMode.Demo;
				return enuAppMode;
			}
			RegistryKey objRegKey;
			object objAppMode;
			uint intAppMode;
			try
			{
				objRegKey = Registry.LocalMachine.OpenSubKey("Software\\ZenleRen\\MBK\\Remote");
				// A missing key or a missing value also means Demo, with nothing published.
				if(objRegKey==null)
				{
					enuAppMode = ApplicationMode.Demo;
					return enuAppMode;
				}
				objAppMode = objRegKey.GetValue("Remote");
				if(objAppMode==null)
				{
					enuAppMode = ApplicationMode.Demo;
					return enuAppMode;
				}
				intAppMode = Convert.ToUInt32(objAppMode);
				if(intAppMode==1)
				{
					enuAppMode = ApplicationMode.Remote;
				}
				else 
				{
					enuAppMode = ApplicationMode.Demo;
				}
			}
			catch(Exception objException)
			{
				Lorneno.Common.ExceptionPublisher.Publish(objException);				
				enuAppMode = ApplicationMode.Demo;
			}
			return enuAppMode;
		}

		[DllImport("kernel32.dll")]
		static extern int SetProcessWorkingSetSize (IntPtr hProcess, int dwMiniumWorkingSetSize, int dwmaximumWorkingSetSize);
		public static void MinimizeWorkingSet()
		{
			try
			{
				System.GC.Collect();
				// Collecting first frees managed garbage before trimming. Passing -1 for both
				// sizes asks Windows to remove as many pages as possible from the process working
				// set.
				SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
			}
			catch(Exception exp)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exp);	
			}
		}
		#endregion

		public Globals()
		{
		}
	}
}
