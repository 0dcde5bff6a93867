using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Log;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI.Changed_UI;
using Lorneno.Client.WinUI.Confirmation;
using Lorneno.Common;
using PAE = Lorneno.Client.PersonalArchivalEngine.WinUI;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The program's main window. It lists the backup list, the parking files, the modified files
	/// and, in the modes with the archival engine, the archived files. Its toolbar, menu and link
	/// are bound to the agent's commands; before a command starts, the user's selection is put into
	/// the Globals arrays that the command reads. The other screens are opened from its menu.
	/// </summary>
	public class MainPanel : Lorneno.Windows.Forms.LonghornForm
	{
		#region Fields

		private const long MaxExceptionFileSize = 1024 * 1024;

		// The main window open now: the archival agent's dialogs belong to it
		private static MainPanel objOpenPanel;

		private ApplicationMode objApplicationMode;
		private CommandManager objCmdMgr;
		private LornenoListManager objLornenoListMgr;
		// Each bound control, keyed to the ApplicationCommand it starts
		private Hashtable htCommandOfItem = new Hashtable();

		private MainMenu mnuMain;
		private MenuItem mnuFile, mnuBackup, mnuServer, mnuShare, mnuArchive, mnuHelp;
		private ToolBar tlbMain;
		private LinkLabel lnkRescan;
		private TabControl tabMain;
		private TabPage tpgBackup, tpgParking, tpgModified, tpgArchive;
		private ListView lvwBackup, lvwParking, lvwModified, lvwArchive;

		#endregion

		#region Constructor

		/// <summary>
		/// Builds the window for the mode and shows the side asked for: tab 0 the backup list, tab 1
		/// the archived files (where the mode has them).
		/// </summary>
		public MainPanel(ApplicationMode mode, int tab)
		{
			objApplicationMode = mode;
			objOpenPanel = this;
			objCmdMgr = CommandManager.CreateCommandManager();
			InitializeComponent();
			BindCommands();
			if (HasBackup)
			{
				objLornenoListMgr = LornenoListManager.CreateLornenoListManager();
				objLornenoListMgr.OnAddLornenoFile += new LornenoListEventHandler(objLornenoListMgr_OnAddLornenoFile);
				objLornenoListMgr.OnBulkAddLornenoFile += new LornenoListBulkEventHandler(objLornenoListMgr_OnBulkAddLornenoFile);
				objLornenoListMgr.OnDeleteLornenoFile += new LornenoListEventHandler(objLornenoListMgr_OnDeleteLornenoFile);
				objLornenoListMgr.OnBulkDeleteLornenoFile += new LornenoListBulkEventHandler(objLornenoListMgr_OnBulkDeleteLornenoFile);
				objLornenoListMgr.OnUpdateLornenoFile += new LornenoListEventHandler(objLornenoListMgr_OnUpdateLornenoFile);
			}
			LornenoAgent.bd += new EventHandler(ListsChanged);
			LornenoAgent.be += new EventHandler(ListsChanged);
			CommandManager.OnFinishCommand += new CommandMgrEventHandler(CommandManager_OnFinishCommand);
			PAE.CommandManager.OnFinishCommand += new PAE.CommandMgrEventHandler(PAECommandManager_OnFinishCommand);
			if (tab == 1 && HasArchive)
				tabMain.SelectedTab = tpgArchive;
			RefreshLists();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Every mode but the archive-only one backs up to the server.
		/// </summary>
		private bool HasBackup
		{
			get { return objApplicationMode != ApplicationMode.NormalBackup; }
		}

		/// <summary>
		/// The online-only modes have no archival engine.
		/// </summary>
		private bool HasArchive
		{
			get { return objApplicationMode != ApplicationMode.OnLine && objApplicationMode != ApplicationMode.PCE; }
		}

		private PAE.ArchivalAgent ArchivalAgent
		{
			get { return PAE.ArchivalAgent.Create(new PAE.MainPanelHandler(GetOpenPanel)); }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Writes the application's end time into the monitor information file.
		/// </summary>
		public void PersistEndTime(DateTime dtEndTime)
		{
			string strServiceInfoPath = Helper.GetMonitorInformationFilePath();
			MBackMonitorInfo objMBackMonitorInfo = Globals.ReadServiceInfo(strServiceInfoPath);
			if (objMBackMonitorInfo == null)
			{
				objMBackMonitorInfo = new MBackMonitorInfo();
				objMBackMonitorInfo.ShouldVerify = true;
			}
			objMBackMonitorInfo.ApplicationEndTime = dtEndTime;
			Globals.PersistServiceInfo(strServiceInfoPath, objMBackMonitorInfo);
		}

		/// <summary>
		/// Keeps the exception log from growing without end: a log past 1 MB is moved to
		/// Exceptions.txt.bak (replacing the older one) and a new log starts.
		/// </summary>
		public static void RecycleExceptionFile()
		{
			try
			{
				string strPath = Helper.GetExceptionFilePath();
				if (File.Exists(strPath) && new FileInfo(strPath).Length > MaxExceptionFileSize)
				{
					if (File.Exists(strPath + ".bak"))
						File.Delete(strPath + ".bak");
					File.Move(strPath, strPath + ".bak");
				}
			}
			catch (IOException ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}

		/// <summary>
		/// A window disposed without being closed lets go of the commands and events as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				MainPanel_Closed(this, EventArgs.Empty);
			base.Dispose(disposing);
		}

		#endregion

		#region Building the window

		private void InitializeComponent()
		{
			this.Text = FormStrings.MainPanel_lblHeading;
			this.ClientSize = new System.Drawing.Size(760, 520);
			this.StartPosition = FormStartPosition.CenterScreen;

			// The window's own handlers are attached before the commands are bound, so that they
			// put the selection in place before the command executor starts the command.
			tlbMain = new ToolBar();
			tlbMain.Appearance = ToolBarAppearance.Flat;
			tlbMain.TextAlign = ToolBarTextAlign.Right;
			tlbMain.ButtonClick += new ToolBarButtonClickEventHandler(tlbMain_ButtonClick);
			AddTool(ApplicationCommand.Arbussing, FormStrings.MainPanel_tbtnLornenoNow);
			AddTool(ApplicationCommand.RetrievingParkingFilesSelective, FormStrings.MainPanel_tbtnRetrieve);
			AddTool(ApplicationCommand.RetrievingParkingFiles, FormStrings.MainPanel_tbtnRetrieveAll);
			AddTool(ApplicationCommand.RetrievingModifiedFilesSelective, FormStrings.MainPanel_tbtnSync);
			AddTool(ApplicationCommand.RetrievingModifiedFiles, FormStrings.MainPanel_tbtnSyncAll);
			AddTool(ApplicationCommand.DeletingServerFiles, FormStrings.MainPanel_tbtnDeleteOnServer);
			AddTool(ApplicationCommand.Customizing, FormStrings.MainPanel_tbtnCustomize);

			mnuMain = new MainMenu();
			mnuFile = AddMenu(mnuMain.MenuItems, FormStrings.MainPanel_mnuFile, null);
			AddMenu(mnuFile.MenuItems, FormStrings.MainPanel_mnuAccountInformation, new EventHandler(mnuAccountInformation_Click));
			AddMenu(mnuFile.MenuItems, FormStrings.MainPanel_mnuFindFiles, new EventHandler(mnuFindFiles_Click));
			AddMenu(mnuFile.MenuItems, FormStrings.MainPanel_mnuProperties, new EventHandler(mnuProperties_Click));
			AddMenu(mnuFile.MenuItems, FormStrings.MainPanel_mnuClose, new EventHandler(mnuClose_Click));
			mnuBackup = AddMenu(mnuMain.MenuItems, FormStrings.MainPanel_mnuBackup, null);
			AddCommandMenu(mnuBackup, ApplicationCommand.Arbussing, FormStrings.MainPanel_tbtnLornenoNow);
			AddCommandMenu(mnuBackup, ApplicationCommand.Scanning, FormStrings.MainPanel_lnkRescan);
			AddCommandMenu(mnuBackup, ApplicationCommand.Customizing, FormStrings.MainPanel_tbtnCustomize);
			AddCommandMenu(mnuBackup, ApplicationCommand.WorkOffline, FormStrings.MainPanel_mnuWorkOffline);
			AddCommandMenu(mnuBackup, ApplicationCommand.WorkOnline, FormStrings.MainPanel_mnuWorkOnline);
			mnuServer = AddMenu(mnuMain.MenuItems, FormStrings.MainPanel_mnuServer, null);
			AddCommandMenu(mnuServer, ApplicationCommand.RetrievingParkingFilesSelective, FormStrings.MainPanel_tbtnRetrieve);
			AddCommandMenu(mnuServer, ApplicationCommand.RetrievingParkingFiles, FormStrings.MainPanel_tbtnRetrieveAll);
			AddCommandMenu(mnuServer, ApplicationCommand.RetrievingModifiedFilesSelective, FormStrings.MainPanel_tbtnSync);
			AddCommandMenu(mnuServer, ApplicationCommand.RetrievingModifiedFiles, FormStrings.MainPanel_tbtnSyncAll);
			AddCommandMenu(mnuServer, ApplicationCommand.DeletingServerFiles, FormStrings.MainPanel_tbtnDeleteOnServer);
			mnuShare = AddMenu(mnuMain.MenuItems, FormStrings.MainPanel_mnuShare, null);
			AddMenu(mnuShare.MenuItems, FormStrings.MainPanel_mnuPublish, new EventHandler(mnuPublish_Click));
			AddMenu(mnuShare.MenuItems, FormStrings.MainPanel_mnuQuickShare, new EventHandler(mnuQuickShare_Click));
			AddMenu(mnuShare.MenuItems, FormStrings.MainPanel_mnuManageShares, new EventHandler(mnuManageShares_Click));
			mnuArchive = AddMenu(mnuMain.MenuItems, FormStrings.MainPanel_mnuArchive, null);
			AddMenu(mnuArchive.MenuItems, FormStrings.MainPanel_mnuArchiveNow, new EventHandler(mnuArchiveNow_Click));
			AddMenu(mnuArchive.MenuItems, FormStrings.MainPanel_mnuRestore, new EventHandler(mnuRestore_Click));
			AddMenu(mnuArchive.MenuItems, FormStrings.MainPanel_mnuConfigureArchive, new EventHandler(mnuConfigureArchive_Click));
			AddMenu(mnuArchive.MenuItems, FormStrings.MainPanel_mnuLog, new EventHandler(mnuLog_Click));
			mnuHelp = AddMenu(mnuMain.MenuItems, FormStrings.MainPanel_mnuHelp, null);
			AddMenu(mnuHelp.MenuItems, FormStrings.MainPanel_mnuAbout, new EventHandler(mnuAbout_Click));
			mnuBackup.Visible = mnuServer.Visible = mnuShare.Visible = HasBackup;
			mnuArchive.Visible = HasArchive;
			this.Menu = mnuMain;

			lnkRescan = new LinkLabel();
			lnkRescan.Text = FormStrings.MainPanel_lnkRescan;
			lnkRescan.Dock = DockStyle.Bottom;
			lnkRescan.Visible = HasBackup;
			lnkRescan.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkRescan_LinkClicked);
			htCommandOfItem[lnkRescan] = ApplicationCommand.Scanning;

			tabMain = new TabControl();
			tabMain.Dock = DockStyle.Fill;
			lvwBackup = AddList(out tpgBackup, FormStrings.MainPanel_tpgBackup, HasBackup);
			lvwParking = AddList(out tpgParking, FormStrings.MainPanel_tpgParking, HasBackup);
			lvwModified = AddList(out tpgModified, FormStrings.MainPanel_tpgModified, HasBackup);
			lvwArchive = AddList(out tpgArchive, FormStrings.MainPanel_tpgArchive, HasArchive);

			this.Controls.Add(tabMain);
			this.Controls.Add(lnkRescan);
			this.Controls.Add(tlbMain);
			this.Closed += new EventHandler(MainPanel_Closed);
		}

		private void AddTool(ApplicationCommand cmd, string strText)
		{
			ToolBarButton tbtn = new ToolBarButton(strText);
			tlbMain.Buttons.Add(tbtn);
			htCommandOfItem[tbtn] = cmd;
		}

		private MenuItem AddMenu(Menu.MenuItemCollection items, string strText, EventHandler handler)
		{
			MenuItem mnu = new MenuItem(strText);
			if (handler != null)
				mnu.Click += handler;
			items.Add(mnu);
			return mnu;
		}

		private void AddCommandMenu(MenuItem parent, ApplicationCommand cmd, string strText)
		{
			MenuItem mnu = AddMenu(parent.MenuItems, strText, new EventHandler(mnuCommand_Click));
			htCommandOfItem[mnu] = cmd;
		}

		private ListView AddList(out TabPage tpg, string strText, bool bShow)
		{
			tpg = new TabPage(strText);
			ListView lvw = new ListView();
			lvw.Dock = DockStyle.Fill;
			lvw.View = View.Details;
			lvw.FullRowSelect = true;
			lvw.HideSelection = false;
			lvw.Columns.Add(FormStrings.MainPanel_colName, 180, HorizontalAlignment.Left);
			lvw.Columns.Add(FormStrings.MainPanel_colFolder, 300, HorizontalAlignment.Left);
			lvw.Columns.Add(FormStrings.MainPanel_colSize, 90, HorizontalAlignment.Right);
			lvw.Columns.Add(FormStrings.MainPanel_colModified, 140, HorizontalAlignment.Left);
			tpg.Controls.Add(lvw);
			if (bShow)
				tabMain.TabPages.Add(tpg);
			return lvw;
		}

		/// <summary>
		/// Binds each toolbar button, menu item and link to the agent's command of its name. A
		/// command the agent has not made in this mode leaves its control disabled.
		/// </summary>
		private void BindCommands()
		{
			foreach (DictionaryEntry entry in htCommandOfItem)
			{
				Command cmd = objCmdMgr.GetCommand(entry.Value.ToString());
				if (cmd != null)
					cmd.CommandInstances.Add(entry.Key);
				else if (entry.Key is MenuItem)
					((MenuItem)entry.Key).Enabled = false;
				else if (entry.Key is ToolBarButton)
					((ToolBarButton)entry.Key).Enabled = false;
				else
					((Control)entry.Key).Enabled = false;
			}
		}

		private void UnbindCommands()
		{
			foreach (DictionaryEntry entry in htCommandOfItem)
			{
				Command cmd = objCmdMgr.GetCommand(entry.Value.ToString());
				if (cmd != null)
					cmd.CommandInstances.Remove(entry.Key);
			}
		}

		#endregion

		#region Lists

		private static MainPanel GetOpenPanel(object sender, EventArgs e)
		{
			return objOpenPanel;
		}

		/// <summary>
		/// Fills the lists again from the backup list, the parking and modified files and the
		/// archive list. Safe to call from any thread.
		/// </summary>
		public void RefreshLists()
		{
			if (InvokeRequired)
			{
				if (IsHandleCreated && !IsDisposed)
					BeginInvoke(new MethodInvoker(RefreshLists));
				return;
			}
			if (HasBackup)
			{
				FillList(lvwBackup, objLornenoListMgr.GetLornenoFiles());
				FillList(lvwParking, Globals.arrParkingFiles);
				FillList(lvwModified, Globals.arrModifiedFiles);
			}
			if (HasArchive)
			{
				lvwArchive.Items.Clear();
				try
				{
					ArchivalFiles objArchivalFiles = ArchivalListManager.CreateArchivalListManager().Search(string.Empty, false, string.Empty, PAEComparisonType.NONE, PAEDateType.NONE, DateTime.MinValue, DateTime.MinValue, PAEComparisonType.NONE, 0, 0, null, false);
					if (objArchivalFiles != null)
					{
						foreach (ArchivalFile objFile in objArchivalFiles)
							AddRow(lvwArchive, objFile, objFile.Name, Path.GetDirectoryName(objFile.ClientLocation), objFile.FileSize, objFile.Modified);
					}
				}
				catch (Exception ex)
				{
					ExceptionPublisher.Publish(ex);
				}
			}
		}

		private void FillList(ListView lvw, IEnumerable files)
		{
			lvw.BeginUpdate();
			lvw.Items.Clear();
			if (files != null)
			{
				foreach (LornenoFile objFile in files)
					AddRow(lvw, objFile, objFile.Name, Path.GetDirectoryName(objFile.ClientLocation), objFile.Size, objFile.Modified);
			}
			lvw.EndUpdate();
		}

		private void AddRow(ListView lvw, object tag, string strName, string strFolder, long lSize, DateTime dtModified)
		{
			ListViewItem lvi = new ListViewItem(new string[] { strName, strFolder, lSize.ToString(), dtModified.ToString() });
			lvi.Tag = tag;
			lvw.Items.Add(lvi);
		}

		private LornenoFile[] SelectedFiles(ListView lvw)
		{
			LornenoFile[] arrFiles = new LornenoFile[lvw.SelectedItems.Count];
			for (int i = 0; i < arrFiles.Length; i++)
				arrFiles[i] = (LornenoFile)lvw.SelectedItems[i].Tag;
			return arrFiles;
		}

		private LornenoFilesEx SelectedFilesEx(ListView lvw)
		{
			LornenoFilesEx objFiles = new LornenoFilesEx();
			foreach (LornenoFile objFile in SelectedFiles(lvw))
				objFiles.Add(objFile);
			return objFiles;
		}

		private static LornenoFile[] ToArray(LornenoFilesEx objFiles)
		{
			LornenoFile[] arrFiles = new LornenoFile[objFiles == null ? 0 : objFiles.Count];
			if (objFiles != null)
				objFiles.CopyTo(arrFiles, 0);
			return arrFiles;
		}

		private ArchivalFiles SelectedArchivalFiles()
		{
			ArchivalFiles objFiles = new ArchivalFiles();
			foreach (ListViewItem lvi in lvwArchive.SelectedItems)
				objFiles.Add((ArchivalFile)lvi.Tag);
			return objFiles;
		}

		#endregion

		#region Putting the selection in place for a command

		private void tlbMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (htCommandOfItem.ContainsKey(e.Button))
				PrepareCommand((ApplicationCommand)htCommandOfItem[e.Button]);
		}

		private void mnuCommand_Click(object sender, EventArgs e)
		{
			PrepareCommand((ApplicationCommand)htCommandOfItem[sender]);
		}

		private void lnkRescan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PrepareCommand(ApplicationCommand.Scanning);
		}

		/// <summary>
		/// Runs just before the command executor starts the command: puts what the user chose
		/// into the Globals arrays the agent's start handler reads. A command that is running is
		/// being stopped by this click, and needs nothing.
		/// </summary>
		private void PrepareCommand(ApplicationCommand enCommand)
		{
			Command cmd = objCmdMgr.GetCommand(enCommand.ToString());
			if (cmd == null || cmd.IsRunning)
				return;
			switch (enCommand)
			{
				case ApplicationCommand.Arbussing:
					// The selected files, or every file not yet backed up; a cancelled
					// confirmation leaves an empty selection, which the backup finishes at once.
					LornenoFile[] arrFiles = tabMain.SelectedTab == tpgBackup && lvwBackup.SelectedItems.Count > 0 ? SelectedFiles(lvwBackup) : null;
					LornenoFilesEx objPending = arrFiles == null ? PendingFiles() : SelectedFilesEx(lvwBackup);
					using (ConfirmLorneno frmConfirm = new ConfirmLorneno(objPending.Count, objPending.TotalData))
					{
						if (frmConfirm.ShowDialog(this) != DialogResult.OK)
							arrFiles = new LornenoFile[0];
					}
					Globals.arrSelectiveArbussableFiles = arrFiles;
					break;
				case ApplicationCommand.RetrievingParkingFilesSelective:
					Globals.arrSelectiveParkingFiles = SelectedFiles(lvwParking);
					break;
				case ApplicationCommand.RetrievingParkingFiles:
					Globals.arrSelectiveParkingFiles = ToArray(Globals.arrParkingFiles);
					break;
				case ApplicationCommand.RetrievingModifiedFilesSelective:
					Globals.arrSelectiveModifiedFiles = SelectedFiles(lvwModified);
					break;
				case ApplicationCommand.RetrievingModifiedFiles:
					Globals.arrSelectiveModifiedFiles = ToArray(Globals.arrModifiedFiles);
					break;
				case ApplicationCommand.DeletingServerFiles:
					Globals.arrSelectiveServerDeletionParkingFiles = null;
					Globals.arrSelectiveServerDeletionModifiedFiles = null;
					if (tabMain.SelectedTab == tpgModified)
						Globals.arrSelectiveServerDeletionModifiedFiles = SelectedFiles(lvwModified);
					else
						Globals.arrSelectiveServerDeletionParkingFiles = SelectedFiles(lvwParking);
					break;
				case ApplicationCommand.Scanning:
					// A rescan of every watch location with the configured filters; the finish
					// handler reads State as "validate the archive too".
					Globals.arrSelectiveScanLocations = null;
					Globals.arrFilters = null;
					cmd.State = false;
					break;
				case ApplicationCommand.Customizing:
					// The settings open once the command has started, and finishing the command
					// makes the agent read the schedule again.
					BeginInvoke(new MethodInvoker(ShowConfigureLorneno));
					break;
			}
		}

		private LornenoFilesEx PendingFiles()
		{
			LornenoFilesEx objPending = new LornenoFilesEx();
			foreach (LornenoFile objFile in objLornenoListMgr.GetLornenoFiles())
			{
				if (objFile.FileState != LornenoFileState.ARBUSSED)
					objPending.Add(objFile);
			}
			return objPending;
		}

		private void ShowConfigureLorneno()
		{
			Command cmd = objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString());
			if (!cmd.IsRunning)
				return;
			try
			{
				// Saved settings go to the agent with the command, whose end applies them.
				using (ConfigureLorneno frmConfigure = new ConfigureLorneno())
					if (frmConfigure.ShowDialog(this) == DialogResult.OK)
						cmd.State = frmConfigure;
			}
			finally
			{
				cmd.Finish();
			}
		}

		#endregion

		#region Screens opened from the menu

		private void mnuAccountInformation_Click(object sender, EventArgs e)
		{
			using (AccountInformation frm = new AccountInformation(tabMain.SelectedTab == tpgArchive ? 1 : 0))
				frm.ShowDialog(this);
		}

		/// <summary>
		/// FindFiles searches the stores its mode names: the backup list, the archive, or both.
		/// </summary>
		private void mnuFindFiles_Click(object sender, EventArgs e)
		{
			new FindFiles(!HasBackup ? ApplicationMode.OFFLINE_ONLY : HasArchive ? ApplicationMode.BOTH : ApplicationMode.ONLINE_ONLY).Show();
		}

		/// <summary>
		/// The properties of the selected archived files, or of the selected backed-up files.
		/// </summary>
		private void mnuProperties_Click(object sender, EventArgs e)
		{
			Form frm = null;
			if (tabMain.SelectedTab == tpgArchive)
			{
				ArchivalFiles objFiles = SelectedArchivalFiles();
				if (objFiles.Count == 1)
					frm = new ArchiveFileProperties((ArchivalFile)lvwArchive.SelectedItems[0].Tag);
				else if (objFiles.Count > 1)
					frm = new ArchiveFileProperties(objFiles);
			}
			else if (tabMain.SelectedTab == tpgBackup)
			{
				LornenoFilesEx objFiles = SelectedFilesEx(lvwBackup);
				if (objFiles.Count == 1)
					frm = new LornenoFileProperties(SelectedFiles(lvwBackup)[0]);
				else if (objFiles.Count > 1)
					frm = new LornenoFileProperties(objFiles);
			}
			if (frm != null)
			{
				frm.ShowDialog(this);
				frm.Dispose();
			}
		}

		private void mnuClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		// With no file selected the screens offer every backed-up file.
		private void mnuPublish_Click(object sender, EventArgs e)
		{
			LornenoFilesEx objSelected = SelectedFilesEx(lvwBackup);
			(objSelected.Count > 0 ? new LornenoPublish(objSelected) : new LornenoPublish()).Show();
		}

		private void mnuQuickShare_Click(object sender, EventArgs e)
		{
			Globals.arrCourierFiles = SelectedFiles(lvwBackup);
			LornenoFilesEx objSelected = SelectedFilesEx(lvwBackup);
			(objSelected.Count > 0 ? new LornenoQuickShare(objSelected) : new LornenoQuickShare()).Show();
		}

		private void mnuManageShares_Click(object sender, EventArgs e)
		{
			new ManageShares().Show();
		}

		private void mnuArchiveNow_Click(object sender, EventArgs e)
		{
			ArchivalAgent.StartCommand(PAE.PAEApplicationCommand.Archiving);
		}

		/// <summary>
		/// Restores the selected archived files, or all of them when none is selected.
		/// </summary>
		private void mnuRestore_Click(object sender, EventArgs e)
		{
			PAE.ArchivalAgent objAgent = ArchivalAgent;
			PAE.CommandManager.CreateCommandManager().GetCommand(PAE.PAEApplicationCommand.RestoringSelectiveFiles.ToString()).State = SelectedArchivalFiles();
			objAgent.StartCommand(PAE.PAEApplicationCommand.RestoringSelectiveFiles);
		}

		private void mnuConfigureArchive_Click(object sender, EventArgs e)
		{
			ArchivalAgent.StartCommand(PAE.PAEApplicationCommand.Customizing);
		}

		private void mnuLog_Click(object sender, EventArgs e)
		{
			using (PAE.LogView frm = new PAE.LogView())
				frm.ShowDialog(this);
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			using (AboutPanel frm = new AboutPanel())
				frm.ShowDialog(this);
		}

		#endregion

		#region Changes of the lists

		private void ListsChanged(object sender, EventArgs e)
		{
			RefreshLists();
		}

		private void CommandManager_OnFinishCommand(Command cmd)
		{
			RefreshLists();
		}

		private void PAECommandManager_OnFinishCommand(Command cmd)
		{
			RefreshLists();
		}

		private void objLornenoListMgr_OnUpdateLornenoFile(object sender, LornenoListEventArgs e)
		{
			RefreshLists();
		}

		// While the window is open the agent leaves the parking list to it: a file back in the
		// backup list is no longer parked, and a deleted file that was backed up is queued for
		// deletion on the server.
		private void objLornenoListMgr_OnAddLornenoFile(object sender, LornenoListEventArgs e)
		{
			Unpark(e.LornenoFile);
			RefreshLists();
		}

		private void objLornenoListMgr_OnBulkAddLornenoFile(object sender, LornenoListBulkEventArgs e)
		{
			foreach (LornenoFile objFile in e.LornenoFiles)
				Unpark(objFile);
			RefreshLists();
		}

		private void objLornenoListMgr_OnDeleteLornenoFile(object sender, LornenoListEventArgs e)
		{
			Park(e.LornenoFile);
			RefreshLists();
		}

		private void objLornenoListMgr_OnBulkDeleteLornenoFile(object sender, LornenoListBulkEventArgs e)
		{
			if (Globals.arrSelectiveServerDeletionFilters == null || Globals.arrSelectiveServerDeletionFilters.Length == 0)
			{
				foreach (LornenoFile objFile in e.LornenoFiles)
					Park(objFile);
			}
			RefreshLists();
		}

		private void Unpark(LornenoFile objFile)
		{
			if (Globals.arrParkingFiles != null && Globals.arrParkingFiles[objFile.LornenoFileID] != null)
				Globals.arrParkingFiles.Remove(objFile);
		}

		private void Park(LornenoFile objFile)
		{
			if (Globals.arrParkingFiles != null && objFile.LastArbussed != DateTime.MinValue
				&& Globals.arrParkingFiles[objFile.LornenoFileID] == null)
			{
				LornenoFile objParked = (LornenoFile)objFile.Clone();
				objParked.FileState = LornenoFileState.ServerDeleted;
				Globals.arrParkingFiles.Add(objParked);
			}
		}

		private void MainPanel_Closed(object sender, EventArgs e)
		{
			if (objOpenPanel == this)
				objOpenPanel = null;
			UnbindCommands();
			LornenoAgent.bd -= new EventHandler(ListsChanged);
			LornenoAgent.be -= new EventHandler(ListsChanged);
			CommandManager.OnFinishCommand -= new CommandMgrEventHandler(CommandManager_OnFinishCommand);
			PAE.CommandManager.OnFinishCommand -= new PAE.CommandMgrEventHandler(PAECommandManager_OnFinishCommand);
			if (objLornenoListMgr != null)
			{
				objLornenoListMgr.OnAddLornenoFile -= new LornenoListEventHandler(objLornenoListMgr_OnAddLornenoFile);
				objLornenoListMgr.OnBulkAddLornenoFile -= new LornenoListBulkEventHandler(objLornenoListMgr_OnBulkAddLornenoFile);
				objLornenoListMgr.OnDeleteLornenoFile -= new LornenoListEventHandler(objLornenoListMgr_OnDeleteLornenoFile);
				objLornenoListMgr.OnBulkDeleteLornenoFile -= new LornenoListBulkEventHandler(objLornenoListMgr_OnBulkDeleteLornenoFile);
				objLornenoListMgr.OnUpdateLornenoFile -= new LornenoListEventHandler(objLornenoListMgr_OnUpdateLornenoFile);
			}
		}

		#endregion
	}
}
