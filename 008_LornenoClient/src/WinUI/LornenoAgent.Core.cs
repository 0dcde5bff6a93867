using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using Microsoft.Win32;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using Lorneno.Windows.Controls;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The agent's own members: its fields, the tray icon and its menu, the remoting server that
	/// QuaveRen's AppController talks to, and the main window it opens.
	/// </summary>
	public partial class LornenoAgent : System.Windows.Forms.Form
	{
		#region Constants

		/// <summary>Registry value of the protection status when the files are backed up.</summary>
		private const string GOODSTATUS = "No";
		/// <summary>Registry value of the protection status when the backup has a problem.</summary>
		private const string PROBLEMSTATUS = "Yes";
		/// <summary>Mutex this program holds while its watchers run.</summary>
		private const string MBK_DRV_WATCH = "MBK_DRV_WATCH";
		/// <summary>Mutex the shredder creates when it starts shredding.</summary>
		private const string SHRED_DRV_START = "SHRED_DRV_START";
		/// <summary>Mutex the shredder creates when it has finished.</summary>
		private const string SHRED_DRV_END = "SHRED_DRV_END";
		/// <summary>Folder, beside the program, of the default file types and archive database.</summary>
		private const string sDefaultStore = "DefaultStore";
		private const string sPAEFileType = "PAEFileTypes.xml";
		private const string sPCEFileType = "PCEFileTypes.xml";
		private const string sPAEDatabase = "LornenoFile.GDB";
		/// <summary>Marker, in the all-users application data folder, of a finished upgrade.</summary>
		private const string sUpgradeInfo = "UpgradeInfo.xml";
		/// <summary>The port of the remoting server, on this machine only.</summary>
		private const int REMOTING_PORT = 9000;

		#endregion

		#region Fields

		private IContainer components;
		private NotifyIconEx niLorneno;
		private ContextMenu cmnuLornenoAgent;
		private MenuItem menuItem1;
		private MenuItem mnuAboutLorneno;
		private MenuItem mnuSendError;
		private MenuItem mnuLogoutExit;
		private MenuItem menuItem2;
		private MenuItem mnuExit;

		private ConfigurationManager objConfigMgr;
		private CommandManager objCmdMgr;
		private LornenoListManager objLornenoListMgr;
		private WatchManager objWatchManager;
		private Synchronizer objSynchronizer;
		private ConnectionManager objConnMgr;
		private Scanner objScanner;
		private ArrayList objScanFiles;
		private ArbussingManager objArbussingMgr;
		private ExtendedTimer objArbussingTimer;
		private ExtendedTimer objParkingTimer;
		private RetrievalManager objRetrievalMgr;
		private RetrievalManager objModifiedRetrievalMgr;
		private ServiceManager objDeleteServerFileManager;
		private ServiceManager objMemberShipServiceMgr;
		private ParkingLotManager objGetServerImageManager;
		private FilePrivacyStatusProvider objFilePrivacyStatusProvider;
		private ParkingResolver objPR;
		private LornenoFilesEx FinalOverWritableFiles;
		private LornenoFilesEx objModifiedOverWritableFiles;
		private Hashtable htWatchLocationToBeCreated;
		private ArrayList arrFiltersToAdd;
		private WatchLocations _DeepWLs;
		private WatchLocations _ShallowWLs;
		private WatchLocations _ExcludedWLs;
		private MainPanel frmMainPanel;
		private ApplicationMode objApplicationMode;
		private LornenoAgentHelper _LornenoAgentHelper;
		private MBackMonitorInfo _mbackMonitorInfo;
		private ResReader objResReader;
		private object objSync = new object();
		private object objSyncRoot = new object();
		private dlgCreateFile _dlgCreateFile;
		private bool bIsFirstTimeRun;
		private bool bIsLoadingDone;
		private bool bCheckForUpdates;
		private bool bIsRetrieveServerImageIsPending;
		private bool bIsShowUIPending;
		private bool bAlreadyDisplayedBackupAlert;
		private DialogResult drLornenoWizard;
		private DialogResult dlgLornenoWizard;
		private int manifestDownloaded;
		private TcpChannel objServerChannel;

		/// <summary>Raised with LornenoAgentErrorEventArgs when a job of the agent fails.</summary>
		public event EventHandler bb;
		/// <summary>Raised when a shallow-watched folder was deleted or renamed.</summary>
		public event EventHandler bc;
		/// <summary>Raised when files deleted on the server left the parking list.</summary>
		public static EventHandler bd;
		/// <summary>Raised when files deleted on the server left the modified list.</summary>
		public static EventHandler be;

		#endregion

		#region Construction

		/// <summary>
		/// Builds the hidden agent form and its tray icon, in the mode this installation runs in.
		/// </summary>
		public LornenoAgent()
		{
			InitializeComponent();
			objApplicationMode = ApplicationMode.Hybrid;
			objResReader = new ResReader("Lorneno.Client.Resources.LornenoRes", Assembly.GetAssembly(typeof(Lorneno.Client.Resources.CultureProvider)));
			SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);
		}

		/// <summary>
		/// Runs the agent on this thread until it exits; a copy of the program that is already
		/// running is brought forward instead (CheckAppExistence asks the message loop to end).
		/// </summary>
		internal static void StartAgent()
		{
			CheckAppExistence();
			Application.Run(new LornenoAgent());
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.niLorneno = new NotifyIconEx(this.components);
			this.cmnuLornenoAgent = new ContextMenu();
			this.menuItem1 = new MenuItem();
			this.mnuAboutLorneno = new MenuItem();
			this.mnuSendError = new MenuItem();
			this.mnuLogoutExit = new MenuItem();
			this.menuItem2 = new MenuItem();
			this.mnuExit = new MenuItem();
			// 
			// cmnuLornenoAgent
			// 
			this.cmnuLornenoAgent.MenuItems.AddRange(new MenuItem[] {
				this.menuItem1, this.mnuAboutLorneno, this.mnuSendError, this.mnuLogoutExit, this.menuItem2, this.mnuExit});
			this.cmnuLornenoAgent.Popup += new EventHandler(this.cmnuLornenoAgent_Popup);
			this.menuItem1.DefaultItem = true;
			this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
			this.mnuAboutLorneno.Click += new EventHandler(this.mnuAboutLorneno_Click);
			this.mnuSendError.Click += new EventHandler(this.mnuSendError_Click);
			this.mnuLogoutExit.Click += new EventHandler(this.mnuLogoutExit_Click);
			this.menuItem2.Text = "-";
			this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
			// 
			// niLorneno
			// 
			this.niLorneno.ContextMenu = this.cmnuLornenoAgent;
			this.niLorneno.Text = UserMessages.ARBUSAGENT_LOADING;
			this.niLorneno.Click += new EventHandler(this.niLorneno_Click);
			this.niLorneno.DoubleClick += new EventHandler(this.niLorneno_DoubleClick);
			// 
			// LornenoAgent
			// 
			this.ClientSize = new Size(1, 1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(-100, -100);
			this.Icon = Icon.FromHandle(new Bitmap(16, 16).GetHicon());
			this.Text = UserMessages.APPLICATIONNAME;
			this.Load += new EventHandler(this.LornenoAgent_Load);
			this.Closing += new CancelEventHandler(this.LornenoAgent_Closing);
			this.Paint += new PaintEventHandler(this.LornenoAgent_Paint);
			this.Activated += new EventHandler(this.LornenoAgent_Activated);
		}

		/// <summary>
		/// Stops the remoting server and lets go of the tray icon and the system events.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SystemEvents.SessionEnding -= new SessionEndingEventHandler(SystemEvents_SessionEnding);
				StopServer();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Puts the texts of the tray menu.
		/// </summary>
		private void LoadString()
		{
			this.menuItem1.Text = FormStrings.LornenoAgent_menuItem1;
			this.mnuAboutLorneno.Text = FormStrings.LornenoAgent_mnuAboutLorneno;
			this.mnuSendError.Text = FormStrings.LornenoAgent_mnuSendError;
			this.mnuLogoutExit.Text = FormStrings.LornenoAgent_mnuLogoutExit;
			this.mnuExit.Text = FormStrings.LornenoAgent_mnuExit;
		}

		/// <summary>
		/// Deletes what an earlier run left in the program's temporary folder (the compressed and
		/// encrypted copies of the files it sent or fetched).
		/// </summary>
		private void DoCleanUp()
		{
			try
			{
				DirectoryInfo diTemp = new DirectoryInfo(Helper.GetApplicationTempDirectory());
				if (!diTemp.Exists)
					return;
				foreach (FileInfo fi in diTemp.GetFiles())
					fi.Delete();
				foreach (DirectoryInfo di in diTemp.GetDirectories())
					di.Delete(true);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}

		/// <summary>
		/// Whether the service ended within the tolerance before the given time, as MonitorInfo
		/// records it: the service was only restarted and the last state still holds.
		/// </summary>
		private bool CheckServiceEndTimeDiffrenece(DateTime dtNow, TimeSpan tsTolerance)
		{
			MBackMonitorInfo objInfo = ReadServiceInfo(Helper.GetMonitorInformationFilePath());
			if (objInfo == null || objInfo.ServiceEndTime == DateTime.MinValue)
				return false;
			TimeSpan tsDifference = dtNow - objInfo.ServiceEndTime;
			return tsDifference.Duration() <= tsTolerance;
		}

		[DllImport("user32")]
		private static extern int ShowWindow(int hwnd, int nCmdShow);

		#endregion

		#region Main window

		/// <summary>
		/// Gives the main window, opened on its first tab in the agent's mode.
		/// </summary>
		public MainPanel CreateMainPanel()
		{
			return CreateMainPanel(objApplicationMode, 0);
		}

		/// <summary>
		/// Gives the main window, opened on its first tab in the given mode.
		/// </summary>
		public MainPanel CreateMainPanel(ApplicationMode mode)
		{
			return CreateMainPanel(mode, 0);
		}

		/// <summary>
		/// Gives the main window, opened on the given tab in the agent's mode.
		/// </summary>
		public MainPanel CreateMainPanel(int tab)
		{
			return CreateMainPanel(objApplicationMode, tab);
		}

		/// <summary>
		/// The open main window, or a new one that the agent keeps until it closes.
		/// </summary>
		private MainPanel CreateMainPanel(ApplicationMode mode, int tab)
		{
			if (frmMainPanel == null || frmMainPanel.IsDisposed)
			{
				frmMainPanel = new MainPanel(mode, tab);
				frmMainPanel.Closed += new EventHandler(frmMainPanel_Closed);
			}
			return frmMainPanel;
		}

		/// <summary>
		/// Opens the main window when asked through remoting, or once loading and validation are
		/// done when it is asked before.
		/// </summary>
		private void LornenoControllerImpl_OnLaunchUI(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(LornenoControllerImpl_OnLaunchUI), new object[] { sender, e });
				return;
			}
			if (!bIsLoadingDone)
			{
				bIsShowUIPending = true;
				return;
			}
			niLorneno_DoubleClick(sender, e);
		}

		#endregion

		#region Changes made in the settings and on the server

		/// <summary>
		/// Applies the backup settings ConfigureLorneno saved (its change sets, handed on by the
		/// Customizing command): removed and newly excluded folders and removed file types stop
		/// being watched and leave the backup list; new file types and folders are watched and
		/// scanned into it (a full scan when both changed).
		/// </summary>
		private void ApplySettings(ConfigureLorneno frmConfigure)
		{
			foreach (WatchLocation objWatch in frmConfigure.WatchLocationsToRemove)
			{
				DeleteWatch(objWatch);
				objLornenoListMgr.DeleteLornenoFilesByWatchLocation(objWatch);
			}
			foreach (WatchLocation objWatch in frmConfigure.ExcludedWatchLocationsToAdd)
			{
				AddExcludedWatchLocations(objWatch);
				objLornenoListMgr.DeleteLornenoFilesByWatchLocation(objWatch);
			}
			if (frmConfigure.AllowedFiltersToRemovePermanent.Count > 0)
			{
				DeleteFilters(frmConfigure.AllowedFiltersToRemovePermanent);
				objLornenoListMgr.DeleteLornenoFileByTypePermanently(frmConfigure.AllowedFiltersToRemovePermanent);
			}
			AddFilters(frmConfigure.AllowedFiltersToAdd);
			foreach (WatchLocation objWatch in frmConfigure.WatchLocationsToAdd)
				AddWatcher(objWatch);

			bool bNewLocations = frmConfigure.WatchLocationsToAdd.Count > 0;
			bool bNewFilters = frmConfigure.AllowedFiltersToAdd.Count > 0;
			if (bNewLocations || bNewFilters)
			{
				WatchLocation[] arrLocations = new WatchLocation[frmConfigure.WatchLocationsToAdd.Count];
				frmConfigure.WatchLocationsToAdd.CopyTo(arrLocations, 0);
				Globals.arrSelectiveScanLocations = bNewLocations && !bNewFilters ? arrLocations : null;
				Globals.arrFilters = bNewFilters && !bNewLocations ? frmConfigure.AllowedFiltersToAdd.ToArray() : null;
				StartCommand(ApplicationCommand.Scanning);
			}
		}

		/// <summary>
		/// The files just deleted on the server leave the parking and modified lists, which the
		/// main window shows when the deletion command finishes.
		/// </summary>
		private void DropServerDeletedFiles()
		{
			foreach (LornenoFile[] arrFiles in new LornenoFile[][] { Globals.arrSelectiveServerDeletionParkingFiles, Globals.arrSelectiveServerDeletionModifiedFiles })
			{
				if (arrFiles == null)
					continue;
				LornenoFilesEx objDeleted = new LornenoFilesEx();
				foreach (LornenoFile objFile in arrFiles)
					objDeleted.Add(objFile);
				if (Globals.arrParkingFiles != null)
					DeleteParkingFiles(objDeleted);
				if (Globals.arrModifiedFiles != null)
					DeleteModifiedFiles(objDeleted);
			}
		}

		#endregion

		#region Remoting server

		/// <summary>
		/// Serves LornenoControllerImpl on the tcp port 9000 of this machine, for the status
		/// scripts (QuaveRen's AppController), and answers its questions.
		/// </summary>
		private void StartServer()
		{
			IDictionary properties = new Hashtable();
			properties["name"] = "LornenoAgent";
			properties["port"] = REMOTING_PORT;
			properties["bindTo"] = "127.0.0.1";
			objServerChannel = new TcpChannel(properties, null, null);
			ChannelServices.RegisterChannel(objServerChannel, false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(LornenoControllerImpl), "LornenoControllerImpl", WellKnownObjectMode.Singleton);
			LornenoControllerImpl.OnLaunchUI += new EventHandler(LornenoControllerImpl_OnLaunchUI);
			LornenoControllerImpl.OnGetAppInfo += new AppInfoHandler(LornenoControllerImpl_OnGetAppInfo);
			LornenoControllerImpl.OnQueryProblem += new StringHandler(LornenoControllerImpl_OnQueryProblem);
			LornenoControllerImpl.OnProblem += new StringHandler(LornenoControllerImpl_OnProblem);
			LornenoControllerImpl.OnGetVersion += new StringHandler(LornenoControllerImpl_OnGetVersion);
			LornenoControllerImpl.OnGetGoodStatus += new StringHandler(LornenoControllerImpl_OnGetGoodStatus);
		}

		private void StopServer()
		{
			LornenoControllerImpl.OnLaunchUI -= new EventHandler(LornenoControllerImpl_OnLaunchUI);
			LornenoControllerImpl.OnGetAppInfo -= new AppInfoHandler(LornenoControllerImpl_OnGetAppInfo);
			LornenoControllerImpl.OnQueryProblem -= new StringHandler(LornenoControllerImpl_OnQueryProblem);
			LornenoControllerImpl.OnProblem -= new StringHandler(LornenoControllerImpl_OnProblem);
			LornenoControllerImpl.OnGetVersion -= new StringHandler(LornenoControllerImpl_OnGetVersion);
			LornenoControllerImpl.OnGetGoodStatus -= new StringHandler(LornenoControllerImpl_OnGetGoodStatus);
			if (objServerChannel != null)
			{
				objServerChannel.StopListening(null);
				ChannelServices.UnregisterChannel(objServerChannel);
				objServerChannel = null;
			}
		}

		/// <summary>
		/// The name, the update state and the backup and archive status, as the tray shows them.
		/// </summary>
		private AppInfo LornenoControllerImpl_OnGetAppInfo()
		{
			AppInfo appInfo = new AppInfo();
			appInfo.Name = UserMessages.APPLICATIONNAME;
			appInfo.IconUrl = string.Empty;
			appInfo.UpdateInfo = bCheckForUpdates ? UserMessages.AGENT_STATUS_CHECKING_FOR_UPDATES : string.Empty;
			appInfo.LornenoStatus = GetLornenoStatus();
			appInfo.ArchiveStatus = Globals.IsArchiving ? UserMessages.AGENT_STATUS_ARCHIVING : UserMessages.AGENT_STATUS_IDLE;
			return appInfo;
		}

		/// <summary>
		/// What the backup side is doing: the running command, offline, or idle.
		/// </summary>
		private string GetLornenoStatus()
		{
			if (objCmdMgr == null || !bIsLoadingDone)
				return UserMessages.ARBUSAGENT_LOADING;
			ArrayList arrRunning = objCmdMgr.GetCurrentlyRunningCommands();
			if (arrRunning.Contains(ApplicationCommand.Arbussing.ToString()))
				return UserMessages.AGENT_STATUS_ARBUSSING;
			if (arrRunning.Contains(ApplicationCommand.WorkOffline.ToString()))
				return UserMessages.AGENT_STATUS_OFFLINE;
			arrRunning.Remove(ApplicationCommand.WorkOnline.ToString());
			if (arrRunning.Count > 0)
				return arrRunning[0].ToString();
			return UserMessages.AGENT_STATUS_IDLE;
		}

		/// <summary>
		/// The protection status the last backup wrote: PROBLEMSTATUS or GOODSTATUS.
		/// </summary>
		private string LornenoControllerImpl_OnQueryProblem()
		{
			return ReadProtectionValue("ProtectionStatus", GOODSTATUS);
		}

		/// <summary>
		/// The text of the protection status the last backup wrote.
		/// </summary>
		private string LornenoControllerImpl_OnProblem()
		{
			return ReadProtectionValue("ProtectionStatusString", string.Empty);
		}

		private string LornenoControllerImpl_OnGetVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private string LornenoControllerImpl_OnGetGoodStatus()
		{
			return UserMessages.GLOBALS_GOODSTATUS;
		}

		private static string ReadProtectionValue(string strName, string strDefault)
		{
			try
			{
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\ZenleRen\\MBK"))
				{
					object objValue = rk == null ? null : rk.GetValue(strName);
					return objValue == null ? strDefault : objValue.ToString();
				}
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				return strDefault;
			}
		}

		#endregion
	}
}
