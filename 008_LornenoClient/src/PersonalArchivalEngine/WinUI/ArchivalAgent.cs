#region Using Directives

using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI;
using Lorneno.Client.WinUI.PAE_Application;
using Lorneno.Common;
using Lorneno.Windows.Controls;

#endregion

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// The archival engine's agent: one per process (Create). It registers the PAE commands with
	/// the archival command manager and runs them over the archival business objects: loading
	/// (the archive list, the scheduler and its reminders), validating and scanning, archiving
	/// (ConfirmArchival, TempDriveInput when the staging drive lacks room, ConfirmOverwrite for a
	/// used disc, then the run), restoring (MountWatchLocationPanel, ConflictPanel,
	/// ReadOnlyConflictPanel, then the restore), customizing and exiting. Its notices go to the
	/// tray through OnNotify; the main window, when it is open, is reached through the handler
	/// it was created with and owns the dialogs.
	/// </summary>
	public class ArchivalAgent
	{
		#region Fields

		/// <summary>
		/// A notice for the tray balloon.
		/// </summary>
		public static event NotifyHandler OnNotify;

		private const int NotifyTimeout = 10000;
		// Reminders are looked for once a minute
		private const int ReminderCheckInterval = 60000;

		private static ArchivalAgent objArchivalAgent;

		private MainPanelHandler objMainPanelHandler;
		private CommandManager objCmdMgr;
		private Timer tmrReminder;
		// A snoozed or started reminder is not shown again before this time
		private DateTime dtNextReminder = DateTime.MinValue;
		// The due time of the reminder last dismissed, not shown again
		private DateTime dtDismissedDue = DateTime.MinValue;

		#endregion

		#region Creation

		private ArchivalAgent(MainPanelHandler mainPanelHandler)
		{
			objMainPanelHandler = mainPanelHandler;
			objCmdMgr = CommandManager.CreateCommandManager();
			tmrReminder = new Timer();
			tmrReminder.Interval = ReminderCheckInterval;
			tmrReminder.Tick += new EventHandler(tmrReminder_Tick);
		}

		/// <summary>
		/// The first call makes the agent, registers its commands and starts Loading; every call
		/// returns that one agent.
		/// </summary>
		public static ArchivalAgent Create(MainPanelHandler mainPanelHandler)
		{
			if (objArchivalAgent == null)
			{
				objArchivalAgent = new ArchivalAgent(mainPanelHandler);
				objArchivalAgent.CreateCommands();
				objArchivalAgent.StartCommand(PAEApplicationCommand.Loading);
			}
			return objArchivalAgent;
		}

		private void CreateCommands()
		{
			lock (objCmdMgr.commands.SyncRoot)
			{
				AddCommand(PAEApplicationCommand.Loading, new Command.CommandHandler(LoadingStartHandler), new Command.CommandHandler(LoadingFinishHandler), PAEApplicationState.Loading);
				AddCommand(PAEApplicationCommand.Validate, new Command.CommandHandler(ValidateStartHandler), new Command.CommandHandler(ValidateFinishHandler), PAEApplicationState.Validating);
				AddCommand(PAEApplicationCommand.Scanning, new Command.CommandHandler(ScanningStartHandler), null, PAEApplicationState.Scanning);
				AddCommand(PAEApplicationCommand.Archiving, new Command.CommandHandler(ArchivingStartHandler), null, PAEApplicationState.Archiving);
				AddCommand(PAEApplicationCommand.RestoringSelectiveFiles, new Command.CommandHandler(RestoringStartHandler), null, PAEApplicationState.RestoringArchivedFiles);
				AddCommand(PAEApplicationCommand.Customizing, new Command.CommandHandler(CustomizingStartHandler), null, PAEApplicationState.Customizing);
				AddCommand(PAEApplicationCommand.Exiting, new Command.CommandHandler(ExitingStartHandler), null, PAEApplicationState.Exiting);
			}
		}

		private void AddCommand(PAEApplicationCommand enCommand, Command.CommandHandler startHandler, Command.CommandHandler finishHandler, PAEApplicationState enState)
		{
			objCmdMgr.AddCommand(new Command(enCommand.ToString(), startHandler, null, finishHandler), enState);
		}

		#endregion

		#region Public Methods

		public void StartCommand(PAEApplicationCommand enCommand)
		{
			objCmdMgr.StartCommand(enCommand);
		}

		/// <summary>
		/// Whether the program may exit now: while an archive run or a restore is going on, the
		/// user is asked.
		/// </summary>
		public bool IsExitPAE()
		{
			if (objCmdMgr.IsCommandRunning(PAEApplicationCommand.Archiving) || objCmdMgr.IsCommandRunning(PAEApplicationCommand.RestoringSelectiveFiles))
			{
				return MessageBox.Show(OwnerForm, UserMessages.ARCHIVALAGENT_EXIT_WHILE_ARCHIVING, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			}
			return true;
		}

		#endregion

		#region Loading, validating and scanning

		private Form OwnerForm
		{
			get { return objMainPanelHandler == null ? null : objMainPanelHandler(this, EventArgs.Empty); }
		}

		private void LoadingStartHandler(Command cmd)
		{
			try
			{
				ArchivalListManager.CreateArchivalListManager();
				Scheduler.CreateScheduler();
				tmrReminder.Start();
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				Notify(UserMessages.ARCHIVALAGENT_ERR_LOADING, NotifyInfoFlags.NIIF_ERROR);
			}
			finally
			{
				cmd.Finish();
			}
		}

		private void LoadingFinishHandler(Command cmd)
		{
			StartCommand(PAEApplicationCommand.Validate);
		}

		/// <summary>
		/// Brings the protection status up to date with the archive list.
		/// </summary>
		private void ValidateStartHandler(Command cmd)
		{
			try
			{
				ArchivalListManager.CreateArchivalListManager().ChangeProtectionStatus();
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			finally
			{
				cmd.Finish();
			}
		}

		private void ValidateFinishHandler(Command cmd)
		{
			StartCommand(PAEApplicationCommand.Scanning);
		}

		/// <summary>
		/// Tells the tray how many files of the archive list wait for the next run (new or
		/// changed since they were archived).
		/// </summary>
		private void ScanningStartHandler(Command cmd)
		{
			try
			{
				ArchivalListManager objListManager = ArchivalListManager.CreateArchivalListManager();
				long lCount = objListManager.GetArchivableFilesCount(ArchivalFileState.UnArchived) + objListManager.GetArchivableFilesCount(ArchivalFileState.Modified);
				if (lCount > 0)
					Notify(string.Format(UserMessages.ARCHIVALAGENT_FILES_TO_ARCHIVE, lCount), NotifyInfoFlags.NIIF_INFO);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			finally
			{
				cmd.Finish();
			}
		}

		#endregion

		#region Reminders

		private void tmrReminder_Tick(object sender, EventArgs e)
		{
			CheckReminders();
		}

		/// <summary>
		/// Shows ArchivalReminder when the job's next full or incremental archive is due, and acts
		/// on the answer: start the archive, snooze until the time chosen, or dismiss until the
		/// next due time.
		/// </summary>
		public void CheckReminders()
		{
			if (DateTime.Now < dtNextReminder || objCmdMgr.IsCommandRunning(PAEApplicationCommand.Archiving))
				return;
			try
			{
				ArchivalJob objJob = new ArchivalJobManager().GetArchivalJob();
				if (objJob == null)
					return;
				Scheduler objScheduler = Scheduler.CreateScheduler();
				DateTime dtFull = objScheduler.GetNextFullArchivalTime(objJob.ArchivalJobID);
				DateTime dtIncremental = objScheduler.GetNextIncrementalArchivalTime(objJob.ArchivalJobID);
				Reminder objReminder = new Reminder();
				objReminder.ArchivalJobID = objJob.ArchivalJobID;
				if (IsDue(dtFull))
				{
					objReminder.ReminderType = ReminderType.FullArchivalReminder;
					objReminder.ReminderTime = dtFull;
				}
				else if (IsDue(dtIncremental))
				{
					objReminder.ReminderType = ReminderType.IncrementalArchivalReminder;
					objReminder.ReminderTime = dtIncremental;
				}
				else
					return;
				DateTime dtDue = objReminder.ReminderTime;
				if (dtDue == dtDismissedDue)
					return;

				tmrReminder.Stop();
				ArchivalReminder frmReminder = new ArchivalReminder(objReminder);
				frmReminder.ShowDialog(OwnerForm);
				switch (frmReminder.Action)
				{
					case ReminderAction.StartArchive:
						// Started: that due time is answered, as a dismiss answers it
						dtDismissedDue = dtDue;
						objCmdMgr.GetCommand(PAEApplicationCommand.Archiving.ToString()).State =
							frmReminder.Reminder.ReminderType == ReminderType.FullArchivalReminder ? ArchivalType.Full : ArchivalType.Incremental;
						StartCommand(PAEApplicationCommand.Archiving);
						break;
					case ReminderAction.Snooze:
						dtNextReminder = frmReminder.Reminder.ReminderTime;
						break;
					default:
						// Not again before the next due time comes round
						dtDismissedDue = dtDue;
						break;
				}
				frmReminder.Dispose();
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			finally
			{
				tmrReminder.Start();
			}
		}

		private static bool IsDue(DateTime dtDue)
		{
			return dtDue != DateTime.MinValue && dtDue <= DateTime.Now;
		}

		#endregion

		#region Archiving

		/// <summary>
		/// The archive run: the command's State is the ArchivalType (full when none is given).
		/// The user confirms the size and options (ConfirmArchival saves them to the job), picks
		/// a staging drive when the temporary folder's drive lacks room, and says whether a used
		/// disc is overwritten; then the archival engine runs the job and the tray is told.
		/// </summary>
		private void ArchivingStartHandler(Command cmd)
		{
			ArchivalType enType = cmd.State is ArchivalType ? (ArchivalType)cmd.State : ArchivalType.Full;
			cmd.State = null;
			try
			{
				ArchivalJobManager objJobManager = new ArchivalJobManager();
				ArchivalJob objJob = objJobManager.GetArchivalJob();
				if (objJob == null)
				{
					Notify(UserMessages.ARCHIVALAGENT_NO_ARCHIVAL_JOB, NotifyInfoFlags.NIIF_WARNING);
					return;
				}
				ArchivalMedia objMedia = objJobManager.GetArchivalMedia(objJob.ArchivalMediaID);
				if (objMedia == null)
				{
					MessageBox.Show(OwnerForm, UserMessages.DESTINATIONMEDIA_SELECT_DESTINATION, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				ArchivalEngine objEngine = new ArchivalEngine();
				// The size of every file the job selects: an incremental run takes at most that
				long lSize = 0;
				foreach (string sPath in objEngine.SelectFiles(objJob.ArchivalJobID))
					lSize += new FileInfo(sPath).Length;

				bool bRemovable = objMedia.ArchivalMediaType == MediaType.CD || objMedia.ArchivalMediaType == MediaType.DVD;
				using (ConfirmArchival frmConfirm = bRemovable
					? new ConfirmArchival(lSize, DiscsFor(lSize, "CDSize"), DiscsFor(lSize, "DVDSize"), objMedia, objJob.IsCompressionRequired, objJob.IsEncryptionRequired)
					: new ConfirmArchival(lSize, FreeSpace(objMedia.MediaPath), objMedia, objJob.IsCompressionRequired, objJob.IsEncryptionRequired, false))
				{
					if (frmConfirm.ShowDialog(OwnerForm) != DialogResult.OK)
						return;
				}
				if (FreeSpace(Helper.GetApplicationTempDirectory()) < lSize)
				{
					using (TempDriveInput frmDrive = new TempDriveInput(lSize))
					{
						if (frmDrive.ShowDialog(OwnerForm) != DialogResult.OK)
							return;
						objEngine.StagingFolder = frmDrive.SelectedTempDrive + Path.VolumeSeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString();
					}
				}

				bool bOverwrite = false;
				if (bRemovable && !IsBlank(objMedia))
				{
					using (ConfirmOverwrite frmOverwrite = new ConfirmOverwrite(true))
					{
						frmOverwrite.ShowDialog(OwnerForm);
						if (frmOverwrite.OverwriteOperation == OverwriteOperation.Cancel)
							return;
						bOverwrite = frmOverwrite.OverwriteOperation == OverwriteOperation.Overwrite;
					}
				}

				Notify(UserMessages.ARCHIVALAGENT_ARCHIVING_STARTED, NotifyInfoFlags.NIIF_INFO);
				ArchivalJobHistory objHistory = objEngine.Archive(enType, bOverwrite);
				Notify(objHistory == null ? UserMessages.ARCHIVALAGENT_NOTHING_TO_ARCHIVE : string.Format(UserMessages.ARCHIVALAGENT_ARCHIVING_DONE, objHistory.ArchivalLocation), NotifyInfoFlags.NIIF_INFO);
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				Notify(UserMessages.ARCHIVALAGENT_ERR_ARCHIVING + " " + ex.Message, NotifyInfoFlags.NIIF_ERROR);
			}
			finally
			{
				cmd.Finish();
			}
		}

		/// <summary>
		/// Whether the disc in the writer the media names holds nothing yet.
		/// </summary>
		private static bool IsBlank(ArchivalMedia objMedia)
		{
			foreach (DiscBurning.DiscWriter objWriter in DiscBurning.DiscWriter.GetWriters())
			{
				if (objWriter.Name == objMedia.MediaPath)
					return objWriter.IsBlank;
			}
			return true;
		}

		private static int DiscsFor(long lSize, string sSizeSetting)
		{
			// The setting is the disc's size in megabytes
			long lDisc = Convert.ToInt64(System.Configuration.ConfigurationSettings.AppSettings[sSizeSetting]) * 1024 * 1024;
			return lDisc <= 0 ? 1 : Math.Max(1, (int)Math.Ceiling((double)lSize / lDisc));
		}

		private static long FreeSpace(string sPath)
		{
			try
			{
				return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(sPath))).AvailableFreeSpace;
			}
			catch (Exception)
			{
				return long.MaxValue;
			}
		}

		#endregion

		#region Restoring

		/// <summary>
		/// Restores the archived files in the command's State (every archived file when it holds
		/// none) to their places: missing folders are mapped or made (MountWatchLocationPanel),
		/// existing files are overwritten or skipped as the user says (ConflictPanel), read-only
		/// ones with ReadOnlyConflictPanel first.
		/// </summary>
		private void RestoringStartHandler(Command cmd)
		{
			ArchivalFiles objFiles = cmd.State as ArchivalFiles;
			cmd.State = null;
			try
			{
				ArchivalListManager objListManager = ArchivalListManager.CreateArchivalListManager();
				if (objFiles == null || objFiles.Count == 0)
					objFiles = objListManager.Search(string.Empty, false, string.Empty, Lorneno.Client.Log.PAEComparisonType.NONE, Lorneno.Client.Log.PAEDateType.NONE, DateTime.MinValue, DateTime.MinValue, Lorneno.Client.Log.PAEComparisonType.NONE, 0, 0, null, false);
				if (objFiles == null || objFiles.Count == 0)
					return;

				ArchivalFiles objWritable = new ArchivalFiles();
				ArchivalFiles objExisting = new ArchivalFiles();
				ArchivalFiles objMissingFolder = new ArchivalFiles();
				Hashtable htMissingFolders = new Hashtable();
				foreach (ArchivalFile objFile in objFiles)
				{
					string sFolder = Path.GetDirectoryName(objFile.ClientLocation);
					if (!Directory.Exists(sFolder))
					{
						htMissingFolders[sFolder] = new SourceLocation(sFolder);
						objMissingFolder.Add(objFile);
					}
					else if (File.Exists(objFile.ClientLocation))
						objExisting.Add(objFile);
					else
						objWritable.Add(objFile);
				}

				if (htMissingFolders.Count > 0)
				{
					using (MountWatchLocationPanel frmMount = new MountWatchLocationPanel(htMissingFolders, objMissingFolder))
					{
						frmMount.ShowDialog(OwnerForm);
						if (!frmMount.DialogResultOK)
							return;
						foreach (DictionaryEntry entry in frmMount.WatchLocations)
							Directory.CreateDirectory((string)entry.Key);
						foreach (ArchivalFile objFile in frmMount.WritableFiles)
							objWritable.Add(objFile);
					}
				}

				if (objExisting.Count > 0)
				{
					ArchivalFiles objReadOnly = new ArchivalFiles();
					ArchivalFiles objOverwritable = new ArchivalFiles();
					foreach (ArchivalFile objFile in objExisting)
					{
						if ((File.GetAttributes(objFile.ClientLocation) & FileAttributes.ReadOnly) != 0)
							objReadOnly.Add(objFile);
						else
							objOverwritable.Add(objFile);
					}
					if (!ResolveConflicts(objOverwritable, ConflictOption.OverWritable, objWritable))
						return;
					if (objReadOnly.Count > 0)
					{
						ReadOnlyFormResult enResult;
						using (ReadOnlyConflictPanel frmReadOnly = new ReadOnlyConflictPanel())
						{
							frmReadOnly.ShowDialog(OwnerForm);
							enResult = frmReadOnly.oResult;
						}
						if (enResult == ReadOnlyFormResult.OverwriteAll)
							AddAll(objReadOnly, objWritable);
						else if (enResult == ReadOnlyFormResult.ChangeSelection && !ResolveConflicts(objReadOnly, ConflictOption.ReadOnly, objWritable))
							return;
					}
				}

				if (objWritable.Count > 0)
				{
					foreach (ArchivalFile objFile in objWritable)
					{
						if (File.Exists(objFile.ClientLocation))
							File.SetAttributes(objFile.ClientLocation, FileAttributes.Normal);
					}
					ArrayList arrWritable = new ArrayList();
					foreach (ArchivalFile objFile in objWritable)
						arrWritable.Add(objFile);
					int iRestored = new ArchivalEngine().Restore((ArchivalFile[])arrWritable.ToArray(typeof(ArchivalFile)), null);
					Notify(string.Format(UserMessages.ARCHIVALAGENT_RESTORE_DONE, iRestored), NotifyInfoFlags.NIIF_INFO);
				}
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
				Notify(UserMessages.ARCHIVALAGENT_ERR_RESTORING + " " + ex.Message, NotifyInfoFlags.NIIF_ERROR);
			}
			finally
			{
				cmd.Finish();
			}
		}

		/// <summary>
		/// Asks file by file (ConflictPanel); the files to overwrite or write go into
		/// objWritable. False when the user cancelled the restore.
		/// </summary>
		private bool ResolveConflicts(ArchivalFiles objFiles, ConflictOption enOption, ArchivalFiles objWritable)
		{
			if (objFiles.Count == 0)
				return true;
			using (ConflictPanel frmConflict = new ConflictPanel(objFiles, enOption, RetrievalType.Missing))
			{
				frmConflict.ShowDialog(OwnerForm);
				if (!frmConflict.DialogResultOK)
					return false;
				AddAll(frmConflict.OverWritableFiles, objWritable);
				AddAll(frmConflict.WritableFiles, objWritable);
			}
			return true;
		}

		private static void AddAll(ArchivalFiles objFrom, ArchivalFiles objTo)
		{
			if (objFrom != null)
			{
				foreach (ArchivalFile objFile in objFrom)
					objTo.Add(objFile);
			}
		}

		#endregion

		#region Customizing and exiting

		/// <summary>
		/// The archive settings; the job and its schedule are read again once they close.
		/// </summary>
		private void CustomizingStartHandler(Command cmd)
		{
			try
			{
				using (Lorneno.Client.WinUI.ConfigureArchive frmConfigure = new Lorneno.Client.WinUI.ConfigureArchive())
				{
					frmConfigure.ShowDialog(OwnerForm);
					// The destination chosen on the screen is handed on: saved and made the job's.
					ArchivalMedia objMedia = frmConfigure.GetPAEArchivalMedia();
					if (frmConfigure.IsArchivalJobChanged() && objMedia != null && frmConfigure.IsArchivalMediaChanged())
					{
						ArchivalJobManager objJobManager = new ArchivalJobManager();
						objJobManager.AddArchivalMedia(objMedia);
						ArchivalJob objJob = objJobManager.GetArchivalJob();
						objJob.ArchivalMediaID = objMedia.ArchivalMediaID;
						objJobManager.UpdateArchivalJob(objJob);
					}
				ArchivalJobManager.ResetCache();
				dtNextReminder = DateTime.MinValue;
				}
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			finally
			{
				cmd.Finish();
			}
		}

		private void ExitingStartHandler(Command cmd)
		{
			tmrReminder.Stop();
			cmd.Finish();
		}

		#endregion

		private void Notify(string sMessage, NotifyInfoFlags enFlag)
		{
			if (OnNotify != null)
				OnNotify(UserMessages.GLOBALS_APPLICATION_NAME, sMessage, enFlag, NotifyTimeout);
		}
	}
}
