/*
 * Connects the agent form to the arbussing, retrieval, command, service and scanner managers, and
 * to two timers, by wiring their events to handler methods. The handlers keep one shared progress
 * counter, Globals.ArbussedChunkSize. A begin event loads the chunk size, each progress event adds
 * one chunk, and any end, cancel, stop or completion sets it back to zero. Most terminal events
 * close the matching application command through FinishCommand. The timers do not run work
 * themselves: the arbussing timer sets state on the Arbussing command, and the parking timer
 * starts server-image retrieval only while that command is enabled. Init methods must run before
 * the Start, Stop and Set methods that use the timer and scanner fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using System.Threading;
using System.Collections;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels;
using System.Runtime.InteropServices;

using Lorneno.Windows.Controls;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The Agent that takes care of all Arbussing related logic
	/// </summary>
	public partial class LornenoAgent : Form
	{
		#region Static Event Handlers

		/// <summary>
		/// Each Attach has a matching Detach that removes handlers built the same way. A newly
		/// created delegate with the same target and method counts as equal in C#, so the -= calls
		/// remove the handlers added here.
		/// </summary>
		private void AttachNormalArbussingManagerEvents() {
			NormalArbussingManager.OnFileCompressionStarted += new FileProcessHandler(this.NormalArbussingManager_OnFileCompressionStarted);
			NormalArbussingManager.OnFileCompressed += new FileProcessHandler(this.NormalArbussingManager_OnFileCompressed);
			NormalArbussingManager.OnCompressionProgress += new ProgressDelegate(this.NormalArbussingManager_OnCompressionProgress);
			NormalArbussingManager.OnCompressionStopped += new EventHandler(this.NormalArbussingManager_OnCompressionStopped);
			NormalArbussingManager.OnEncryptionStarted += new FileProcessHandler(this.NormalArbussingManager_OnEncryptionStarted);
			NormalArbussingManager.OnFileEncrypted += new FileProcessHandler(this.NormalArbussingManager_OnFileEncrypted);
			NormalArbussingManager.OnEncryptionProgress += new ProgressDelegate(this.NormalArbussingManager_OnEncryptionProgress);
			NormalArbussingManager.OnEncryptionStopped += new EventHandler(this.NormalArbussingManager_OnEncryptionStopped);
			NormalArbussingManager.OnFileError += new FileErrorHandler(this.NormalArbussingManager_OnFileError);
		}
		private void DetachNormalArbussingManagerEvents() {
			NormalArbussingManager.OnFileCompressionStarted -= new FileProcessHandler(this.NormalArbussingManager_OnFileCompressionStarted);
			NormalArbussingManager.OnFileCompressed -= new FileProcessHandler(this.NormalArbussingManager_OnFileCompressed);
			NormalArbussingManager.OnCompressionProgress -= new ProgressDelegate(this.NormalArbussingManager_OnCompressionProgress);
			NormalArbussingManager.OnCompressionStopped -= new EventHandler(this.NormalArbussingManager_OnCompressionStopped);
			NormalArbussingManager.OnEncryptionStarted -= new FileProcessHandler(this.NormalArbussingManager_OnEncryptionStarted);
			NormalArbussingManager.OnFileEncrypted -= new FileProcessHandler(this.NormalArbussingManager_OnFileEncrypted);
			NormalArbussingManager.OnEncryptionProgress -= new ProgressDelegate(this.NormalArbussingManager_OnEncryptionProgress);
			NormalArbussingManager.OnEncryptionStopped -= new EventHandler(this.NormalArbussingManager_OnEncryptionStopped);
			NormalArbussingManager.OnFileError -= new FileErrorHandler(this.NormalArbussingManager_OnFileError);
		}
		
		private void NormalArbussingManager_OnFileCompressionStarted(object sender, LornenoFileEventArgs evtArg)
		{
		}
		private void NormalArbussingManager_OnFileCompressed(object sender, LornenoFileEventArgs evtArg)
		{
		}
		private void NormalArbussingManager_OnCompressionProgress(object sender, ProcessProgressEventArgs evtArg)
		{
		}
		private void NormalArbussingManager_OnCompressionStopped(object sender, System.EventArgs e)
		{
		}

		private void NormalArbussingManager_OnEncryptionStarted(object sender, LornenoFileEventArgs evtArg) {
		}
		private void NormalArbussingManager_OnFileEncrypted(object sender, LornenoFileEventArgs evtArg)
		{
		}
		private void NormalArbussingManager_OnEncryptionProgress(object sender, ProcessProgressEventArgs evtArg) {
		}
		private void NormalArbussingManager_OnEncryptionStopped(object sender, System.EventArgs e)
		{
		}

		private void NormalArbussingManager_OnFileError(object sender, LornenoFileErrorEventArg evtArg)
		{
		}
		

		/// <summary>
		/// Subscribes to static manager events, so the handlers stay registered across manager
		/// instances. Nothing in this document removes them, so calling this twice would run each
		/// handler twice per event.
		/// </summary>
		private void AttachArbussingManagerHandlers() {
			ArbussingManager.OnLornenoProgress += new LornenoHandler(this.ArbussingManager_OnLornenoProgress);
			ArbussingManager.OnBeginLorneno += new LornenoHandler(this.ArbussingManager_OnBeginLorneno);
			ArbussingManager.OnBeginArbussing += new StaticEventHandler(this.ArbussingManager_OnBeginArbussing);
			ArbussingManager.OnCancelArbussing += new StaticEventHandler(this.ArbussingManager_OnCancelArbussing);
			ArbussingManager.OnCompleteArbussing += new StaticEventHandler(this.ArbussingManager_OnCompleteArbussing);
			ArbussingManager.OnEndLorneno += new LornenoHandler(this.ArbussingManager_OnEndLorneno);
			ArbussingManager.OnSpaceExcceded += new StaticEventHandler(this.ArbussingManager_OnSpaceExcceded);
			ArbussingManager.OnStop += new StaticEventHandler(this.ArbussingManager_OnStop);
			ArbussingManager.onNoArbussableFiles += new StaticEventHandler(this.ArbussingManager_onNoArbussableFiles);
			ArbussingManager.OnShowUpSellAlert += new UpSellAlertHandler(this.ArbussingManager_OnShowUpSellAlert);
		}

		private void AttachNormalArbussingManagerHandlers() {
			NormalArbussingManager.OnProcessError += new ProcessErrorHandler(this.NormalArbussingManager_OnProcessError);
		}
		private void DetachNormalArbussingManagerHandlers() {
			NormalArbussingManager.OnProcessError -= new ProcessErrorHandler(this.NormalArbussingManager_OnProcessError);
		}
		private void NormalArbussingManager_OnProcessError(object sender, ProcessErrorEventArgs evtArg) {
			// The cast with 'as' yields null for any other exception type, and that
			// exception's own Message is shown then.
			LornenoServerException ase = evtArg.Error as LornenoServerException;
			// ErrorMessage is used only for LornenoServerException. Any other error shows its
			// plain Message in a modal error box titled with the application name.
			System.Windows.Forms.MessageBox.Show(ase != null ? ase.ErrorMessage : evtArg.Error.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		/// <summary>
		/// Shows the upsell alert and returns false to whoever raised the event.
		/// </summary>
		private bool NormalArbussingManager_OnShowUpSellAlert(object sender, System.EventArgs e)
		{
			ShowUpsellAlert();
			return false;
		}

		private void AttachDiffArbussingManagerHandlers() {
			DiffArbussingManager.OnProcessError += new ProcessErrorHandler(this.DiffArbussingManager_OnProcessError);
		}
		private void DetachDiffArbussingManagerHandlers() {
			DiffArbussingManager.OnProcessError -= new ProcessErrorHandler(this.DiffArbussingManager_OnProcessError);
		}
		/// <summary>
		/// Works the same way as the normal manager's error handler, but for the diff manager's
		/// process errors.
		/// </summary>
		private void DiffArbussingManager_OnProcessError(object sender, ProcessErrorEventArgs evtArg) {
			LornenoServerException ase = evtArg.Error as LornenoServerException;
			System.Windows.Forms.MessageBox.Show(ase != null ? ase.ErrorMessage : evtArg.Error.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		private void ArbussingManager_OnLornenoProgress(LornenoFile objAF)
		{
			// Adds one chunk per progress event, so the counter is a running total and not a
			// percentage. For example, with a chunk size of 64, three progress events leave 192.
			// This depends on OnBeginLorneno having set ArbussingChunkSize first; otherwise the
			// old or default value is added.
			Globals.ArbussedChunkSize += Globals.ArbussingChunkSize;
		}
		
		private void ArbussingManager_OnBeginArbussing()
		{
		}

		private void ArbussingManager_OnBeginLorneno(LornenoFile objAF)
		{
			// Reads the chunk size from the arbussing configuration at the start of each file, so
			// a configuration change applies from the next file.
			Globals.ArbussingChunkSize = this.objConfigMgr.GetArbussingConfiguration().ArbussingChunkSize;
		}

		private void ArbussingManager_OnCancelArbussing()
		{
			// Clears the counter before FinishCommand, so anything reacting to the finished
			// command sees zero progress and not the amount left from the cancelled run.
			Globals.ArbussedChunkSize = 0;
			this.FinishCommand(ApplicationCommand.Arbussing);
		}

		private bool ArbussingManager_OnShowUpSellAlert(object sender, System.EventArgs e)
		{
			ShowUpsellAlert();
			return false;
		}

		private void ArbussingManager_onNoArbussableFiles() 
		{
			// Runs when a pass finds nothing to arbuss. The pass still counts as a run, so
			// LastArbussed is updated through the same load, modify, store and save sequence used
			// for a real run.
			ConfigScheduler objSchedulerConfiguration = this.objConfigMgr.GetSchedulerConfiguration();
			//Save last arbussed time in UTC
			objSchedulerConfiguration.LastArbussed = System.DateTime.Now.ToUniversalTime();
			this.objConfigMgr.SetSchedulerConfiguration(objSchedulerConfiguration);
			// A failed save is published and swallowed, so the in-memory scheduler configuration
			// keeps the new time even if it was not written to disk.
			try {
				this.objConfigMgr.Save();
			}
			catch (ConfigurationSaveException e) {
				ExceptionPublisher.Publish(e);
			}
		}
		
		private void ArbussingManager_OnCompleteArbussing()
		{
			// The inner catch publishes any registry write failure, so the outer finally usually
			// runs after a normal exit. The reset, FinishCommand and membership refresh run even
			// if publishing itself throws. In that case MinimizeWorkingSet below is skipped,
			// because it sits outside the finally.
			try {
				try {
					RegHelper.WriteQueryStatus(GOODSTATUS);
					string statusMessage = UserMessages.GLOBALS_GOODSTATUS;
					RegHelper.WriteQueryStatusString(statusMessage);
				} catch (Exception ex) {
					ExceptionPublisher.Publish(ex);
				}
			}
			finally {
				Globals.ArbussedChunkSize = 0;
				this.FinishCommand(ApplicationCommand.Arbussing);
				// Membership status is requested asynchronously after every completed arbussing
				// run, success or not.
				this.GetMemberShipStatusAsync();
			}
			// Trims the process working set only after a completed run, not after a cancel, stop
			// or space-exceeded event.
			Globals.MinimizeWorkingSet();
		}

		private void ArbussingManager_OnEndLorneno(LornenoFile objAF)
		{
			// Resets per file, so the counter tracks progress within the current file only.
			Globals.ArbussedChunkSize = 0;
		}

		private void ArbussingManager_OnSpaceExcceded()
		{
			// The modal dialog blocks this handler until it closes, so FinishCommand runs only
			// after the user dismisses the space-exceeded notice.
			Globals.ArbussedChunkSize = 0;
			SpaceExceeded spcExceeded = new SpaceExceeded();
			spcExceeded.ShowDialog(this.GetActiveForm());
			this.FinishCommand(ApplicationCommand.Arbussing);
		}

		private void ArbussingManager_OnStop()
		{
			Globals.ArbussedChunkSize = 0;
			this.FinishCommand(ApplicationCommand.Arbussing);
		}

		private void objArbussingMgr_OnError(Exception ex)
		{	
			// Publishes the exception and then raises the agent's own error event, tagged as an
			// arbussing error, so listeners get the original exception.
			ExceptionPublisher.Publish(ex);

			FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.Arbussing, ex));
		}

		#endregion Static Event Handlers

		#region Command Manager Event Handlers

		void AttachCommnadManagerHandler()
		{
			CommandManager.OnFinishCommand += new CommandMgrEventHandler(CommandManager_OnFinishCommand);
			CommandManager.OnProgressCommand += new CommandMgrEventHandler(CommandManager_OnProgressCommand);
		}

		#endregion Command Manager Event Handlers
	
		#region Retrieval Manager Event Handlers

		void AttachRetrievalManagerHandlers()
		{

			RetrievalManager.OnBeginRetrieve += new RetrieveHandler(this.RetrievalManager_OnBeginRetrieve);
			RetrievalManager.OnCancelRetrieval += new StaticEventHandler(this.RetrievalManager_OnCancelRetrieval);
			RetrievalManager.OnCompleteRetrieval += new StaticEventHandler(this.RetrievalManager_OnCompleteRetrieval); 
			RetrievalManager.OnEndRetrieve += new RetrieveHandler(this.RetrievalManager_OnEndRetrieve);
			RetrievalManager.OnRetrieveProgress += new RetrieveHandler(this.RetrievalManager_OnRetrieveProgress);
			RetrievalManager.OnStop += new StaticEventHandler(this.RetrievalManager_OnStop);
		}

		void CommandManager_OnProgressCommand(Command cmd)
		{
			// Runs on progress of any command, whatever cmd is. While Arbussing is running, the
			// scheduled arbussing timer is kept off so that no new scheduled run is requested.
			if (objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).IsRunning)
			{
				objArbussingTimer.Enable = false;
			}
		}

		void CommandManager_OnFinishCommand(Command cmd)
		{
			// Only in Backup or RestoreAndBackup mode. If Arbussing is still running when any
			// command finishes, the timer stays off and Customizing is disabled.
			if(objApplicationMode == ApplicationMode.Backup || objApplicationMode == ApplicationMode.RestoreAndBackup)
			{
				if (objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).IsRunning)
				{
					objArbussingTimer.Enable = false;
					objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = false;
				}
			}
		}

		private void RetrievalManager_OnBeginRetrieve(LornenoFile objAF)
		{
			// Retrieval uses the arbussing chunk size and the same shared counter, so retrieval
			// progress and arbussing progress cannot be told apart through
			// Globals.ArbussedChunkSize.
			Globals.ArbussingChunkSize = this.objConfigMgr.GetArbussingConfiguration().ArbussingChunkSize;
		}

		private void RetrievalManager_OnCancelRetrieval()
		{
			Globals.ArbussedChunkSize = 0;
		}

		private void RetrievalManager_OnCompleteRetrieval()
		{
			Globals.ArbussedChunkSize = 0;
			// Parking files that could not be overwritten in the first pass are retried with a
			// second RetrieveNow call; the command finishes only when none are left.
			if (FinalOverWritableFiles==null || FinalOverWritableFiles.Count==0)
			{
				this.FinishCommand(ApplicationCommand.RetrievingParkingFiles);
			}
			else
			{
				LornenoFilesEx objOverwritableFiles = new LornenoFilesEx();
				// The clone is taken before the field is cleared and set to null. A later
				// completion then finds null and takes the FinishCommand branch, so the retry runs
				// only once.
				objOverwritableFiles = (LornenoFilesEx) FinalOverWritableFiles.Clone();
				FinalOverWritableFiles.Clear();
				FinalOverWritableFiles = null;
				objRetrievalMgr.RetrieveNow(objOverwritableFiles, true);
			}

			// Handled separately from the parking files, so each retrieval command finishes
			// independently; one can finish while the other is retried.
			if (this.objModifiedOverWritableFiles==null || this.objModifiedOverWritableFiles.Count==0)
			{
				this.FinishCommand(ApplicationCommand.RetrievingModifiedFiles);
			}
			else
			{
				LornenoFilesEx objModifiedOverwritableFiles = new LornenoFilesEx();
				objModifiedOverwritableFiles = (LornenoFilesEx) objModifiedOverWritableFiles.Clone();
				this.objModifiedOverWritableFiles.Clear();
				this.objModifiedOverWritableFiles = null;
				objModifiedRetrievalMgr.RetrieveNow(objModifiedOverwritableFiles, true);
			}
		}

		private void RetrievalManager_OnEndRetrieve(LornenoFile objAF)
		{
			Globals.ArbussedChunkSize = 0;
		}

		private void RetrievalManager_OnRetrieveProgress(LornenoFile objAF)
		{
			Globals.ArbussedChunkSize += Globals.ArbussingChunkSize;
		}

		private void RetrievalManager_OnStop()
		{
			Globals.ArbussedChunkSize = 0;
			// Stop ends both retrieval commands at once, whichever of them was active.
			this.FinishCommand(ApplicationCommand.RetrievingParkingFiles);
			this.FinishCommand(ApplicationCommand.RetrievingModifiedFiles);
		}

		#endregion Retrieval Manager Event Handlers

		#region ParkingTimer Event Handlers
		
		private void InitParkingTimer()
		{
			// The parking timer is created with 0 here, and its interval comes later from
			// SetParkingInterval. Start and Stop check for null, so they do nothing once
			// DisposeParkingTimer has cleared the field.
			objParkingTimer = new ExtendedTimer(0);
			objParkingTimer.ExtendedElapsed += new ElapsedEventHandler(objParkingTimer_Elapsed);
			objParkingTimer.Disposed += new EventHandler(objParkingTimer_Disposed);
		}

		private void DisposeParkingTimer()
		{
			// Unhooks both handlers and drops the reference, unlike DisposeArbussingTimer, which
			// also calls Dispose.
			this.objParkingTimer.ExtendedElapsed -= new ElapsedEventHandler(objParkingTimer_Elapsed);
			this.objParkingTimer.Disposed -= new EventHandler(objParkingTimer_Disposed);
			this.objParkingTimer = null;
		}

		private void SetParkingInterval()
		{ 
			// The interval is read from the scheduler configuration on each call, so calling this
			// again picks up a changed ParkingRefreshInterval.
			objParkingTimer.Interval = this.objConfigMgr.GetSchedulerConfiguration().ParkingRefreshInterval;
		}

		private void StartParkingTimer()
		{
			if (objParkingTimer != null)
			{
				objParkingTimer.Enable = true;
			}
		}

		private void StopParkingTimer()
		{
			if (objParkingTimer != null)
			{
				objParkingTimer.Enable = false;
			}
		}

		private void objParkingTimer_Elapsed(object sender, ElapsedEventArgs e)
		{			
			// The timer only asks: server-image retrieval starts when its command is enabled, and
			// skips this tick otherwise.
			if (objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).Enabled)
			{
				StartCommand(ApplicationCommand.RetrievingServerImage);
			}
		}

		private void objParkingTimer_Disposed(object sender, EventArgs e)
		{
		}

		#endregion ParkingTimer Event Handlers
		
		#region ArbussingTimer Event Handlers
		
		/// <summary>
		/// This overload passes dueTime to the timer; the overload without arguments below passes
		/// 0. Both wire the same two handlers, so calling either twice without
		/// DisposeArbussingTimer replaces the field and leaves the earlier timer's handlers
		/// attached.
		/// </summary>
		private void InitArbussingTimer(double dueTime)
		{
			objArbussingTimer = new ExtendedTimer(dueTime);
			objArbussingTimer.ExtendedElapsed += new ElapsedEventHandler(objArbussingTimer_Elapsed);
			objArbussingTimer.Disposed += new EventHandler(objArbussingTimer_Disposed);
		}

		private void InitArbussingTimer()
		{
			objArbussingTimer = new ExtendedTimer(0);
			objArbussingTimer.ExtendedElapsed += new ElapsedEventHandler(objArbussingTimer_Elapsed);
			objArbussingTimer.Disposed += new EventHandler(objArbussingTimer_Disposed);
		}

		private void DisposeArbussingTimer()
		{
			this.objArbussingTimer.ExtendedElapsed -= new ElapsedEventHandler(objArbussingTimer_Elapsed);
			this.objArbussingTimer.Disposed -= new EventHandler(objArbussingTimer_Disposed);
			// Handlers are removed before Dispose, so objArbussingTimer_Disposed is not called for
			// this disposal.
			this.objArbussingTimer.Dispose();
			this.objArbussingTimer = null;
		}
		
		public void SetArbussingInterval(double Interval)
		{ 
			// Zero is treated as "use the default". For example, SetArbussingInterval(0) with a
			// DefaultSchedulerInterval of 3600000 sets 3600000, and any non-zero value is used as
			// given. This needs the timer to exist, because this method has no null check.
			if(Interval == 0)
			{
				Interval = this.objConfigMgr.GetSchedulerConfiguration().DefaultSchedulerInterval;
			}
			objArbussingTimer.Interval = Interval; 
		}

		public void StartArbussingTimer()
		{
			if (objArbussingTimer != null)
			{
				objArbussingTimer.Enable = true;
			}
		}

		public void StopArbussingTimer()
		{
			if (objArbussingTimer != null)
			{
				objArbussingTimer.Enable = false;
			}
		}

		private void objArbussingTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The tick does not start arbussing directly. It sets the Arbussing command's State to
			// a one-element array holding true, and the command acts on that state.
			Command objArbussingCommand = objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString());
			objArbussingCommand.State = new object[] {true};
		}

		private void objArbussingTimer_Disposed(object sender, EventArgs e)
		{
		}

		#endregion ArbussingTimer Event Handlers

		#region ServerManager Event Handlers

		private void AttachServiceManagerHandlers()
		{
			ServiceManager.OnServerFilesDeleted += new EventHandler(this.ServiceManager_OnServerFilesDeleted);
			ServiceManager.OnGetMemberShipStatus += new ServiceManager.MemberShipStatusHandler(this.ServiceManager_OnGetMemberShipStatus);
		}

		private void objDeleteServerFileManager_OnError(Exception ex) 
		{
			ExceptionPublisher.Publish(ex);

			// With the main panel open, the failure is shown as a balloon and raised as an agent
			// error. Without the panel, the handler instead tries to start server-image retrieval,
			// and a failure there is only published.
			if (frmMainPanel != null)
			{
				niLorneno.ShowBalloon(UserMessages.GLOBALS_APPLICATION_NAME, UserMessages.ARBUSAGENT_ERR_DELETING_SERVER_FILES, Lorneno.Windows.Controls.NotifyInfoFlags.NIIF_ERROR, 10000);
				FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.DeleteServerFiles, ex));
			}
			else
			{
				try 
				{
					if (objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).Enabled)
					{
						objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).Start();
					}
				}
				catch (Exception ex1) 
				{
					ExceptionPublisher.Publish(ex1);
				}
			}
			// Runs on both branches, so the delete command ends even when the delete failed.
			this.FinishCommand(ApplicationCommand.DeletingServerFiles);

		}

		private void ServiceManager_OnServerFilesDeleted(object sender, EventArgs e) 
		{
			// Parking-file deletions take priority: the modified-file list is handled only when
			// the parking list is null. Each list is locked on its own array for the time it is
			// read.
			if (Globals.arrSelectiveServerDeletionParkingFiles != null)
			{
				lock (Globals.arrSelectiveServerDeletionParkingFiles)
				{
					LornenoFilesEx objLornenoFilesToDelete = new LornenoFilesEx();
					for (int i=0; i<Globals.arrSelectiveServerDeletionParkingFiles.Length; i++)
					{
						// Only the ID and client location are copied into a fresh LornenoFile, which
						// is all the recycle-bin deletion and the reference-pool lookup below
						// read.
						LornenoFile objLornenoFile = new LornenoFile();
						objLornenoFile.LornenoFileID = Globals.arrSelectiveServerDeletionParkingFiles[i].LornenoFileID;
						objLornenoFile.ClientLocation = Globals.arrSelectiveServerDeletionParkingFiles[i].ClientLocation;
						objLornenoFilesToDelete.Add(objLornenoFile);
					}
					if (objLornenoFilesToDelete.Count > 0)
					{
						objLornenoListMgr.DeleteLornenoFilesFromRecycleBin(objLornenoFilesToDelete);
						//Bug - 34174
						//In case of space exceed condition - Server Files gets cleared but Data in RP remains there.
						//Therefore, to clear data from Reference Pool when a selective delete is performed.
						try
						{
							LornenoListManager objLornenoListManager = LornenoListManager.CreateLornenoListManager();
							long totalData =  objLornenoListManager.GetTotalData();
							ConfigurationManager objConfigMgrForClear = ConfigurationManager.CreateConfiguration();
							int refSpacePercentageToCheckWithRp = objConfigMgrForClear.GetReferencePoolConfiguration().Size;
							// The multiplication runs in long because totalData is long, and it
							// happens before the division to keep precision. For example, a Size
							// of 20 with totalData 1000 gives 20 * 1000 / 100 = 200; dividing
							// first would give 20 / 100 = 0.
							long referenceSpaceToCheckInRp = refSpacePercentageToCheckWithRp * totalData / 100;
							string refPoolPathToCheck = Helper.GetReferencePoolDefaultPath();
							
							ArbussingReferencePool objRefPool = ArbussingReferencePool.CreateArbussingReferencePool(refPoolPathToCheck, referenceSpaceToCheckInRp);
							// Only IDs present in the reference pool are deleted. Any failure
							// while opening or clearing the pool is published and does not stop
							// the rest of the handler.
							foreach (LornenoFile objLornenoFileTemp in objLornenoFilesToDelete)
							{
								//Bug - 34514
								//for individual Files With Multiple Versions - if client is deleting all versions, it was causing an exception because
								//LornenoFile not existing in referencepool tries to be cleared.
								if (objRefPool.Contains(objLornenoFileTemp.LornenoFileID)) 
								{
									objRefPool.DeleteItem(objLornenoFileTemp.LornenoFileID);
								}
							}
						}
						catch(Exception exClear)
						{
							ExceptionPublisher.Publish(exClear);
						}
						objLornenoFilesToDelete.Clear();
						objLornenoFilesToDelete = null;
					}
				}
			}
			else
				if (Globals.arrSelectiveServerDeletionModifiedFiles != null)
				{
					lock (Globals.arrSelectiveServerDeletionModifiedFiles)
					{
						LornenoFilesEx objLornenoFilesToUpdate = new LornenoFilesEx();
						for (int i=0; i<Globals.arrSelectiveServerDeletionModifiedFiles.Length; i++)
						{
							// IDs unknown to the list manager are skipped. Files that are found
							// have their FileState set to None and are written back in one
							// UpdateLornenoFiles call, even when the batch is empty.
							LornenoFile origFile = objLornenoListMgr.GetLornenoFile(Globals.arrSelectiveServerDeletionModifiedFiles[i].LornenoFileID);
							if(origFile != null)
							{
								// The cached file is cloned before its state is reset, so the list
								// manager's own instance is not changed until UpdateLornenoFiles
								// applies the batch.
								LornenoFile delFile = (LornenoFile)origFile.Clone();
								if(delFile != null)
								{
									delFile.FileState = LornenoFileState.None;
									objLornenoFilesToUpdate.Add(delFile);
								}
							}
						}
							objLornenoListMgr.UpdateLornenoFiles(objLornenoFilesToUpdate);
					}
				}
			// Runs for every server-delete completion, including when neither selective list was
			// set.
			DropServerDeletedFiles();
			this.FinishCommand(ApplicationCommand.DeletingServerFiles);
		}

		#endregion ServerManager Event Handlers

		#region Scanner Event Handlers

		private void InitScanner()
		{
			WatchLocations objFolders = GetPersistedWatchLocations();
			// Each WatchLocation is stored in the Location array as it is, whereas excluded
			// locations below are rebuilt from their Path only.
			Location[] objLocations = new Location[objFolders.Count];
			int i=0;
			foreach (WatchLocation objWL in objFolders){
				objLocations[i++] = objWL;
			}

			Filters objFilters = GetPersistedFilters();
			string[] objPatterns = objFilters.ToArray();
			
			// Files with any of these attribute flags are passed to the scanner as attributes to
			// skip.
			FileAttributes objSkipAttrFlags = FileAttributes.ReadOnly | FileAttributes.Archive | FileAttributes.Device | FileAttributes.SparseFile | FileAttributes.ReparsePoint | FileAttributes.Compressed | FileAttributes.Offline | FileAttributes.NotContentIndexed | FileAttributes.Encrypted;
			//Now Filling the LockedWatchLocation also with the Watchlocations
			
			WatchLocations objLockedWatchLocations = GetPersistedExcludedWatchLocations();
			Location[] objLockedLocations = new Location[objLockedWatchLocations.Count];
			int j = 0;
			foreach (WatchLocation objWL in objLockedWatchLocations)
			{
				objLockedLocations[j] = new Location(objWL.Path);
				j++;
			}

			objScanner = new Scanner(objLocations, objPatterns, 
									objLockedLocations, 
									objSkipAttrFlags,this);

			objScanner.Failed += new System.Threading.ThreadExceptionEventHandler(objScanner_Failed);
			objScanner.Cancelled += new EventHandler(objScanner_Cancelled);
			objScanner.Completed += new EventHandler(objScanner_Completed);
			// A fresh list on every Init discards paths gathered by an earlier scan, so the list
			// must be read before the scanner is set up again.
			objScanFiles = new ArrayList();
		}

		/// <summary>
		/// Same setup as the overload without arguments, but the locations and filters come from
		/// the caller; only the excluded locations are read from persisted settings.
		/// </summary>
		private void InitScanner(WatchLocation[] ScanLocations, string[] ScanFilters)
		{
			FileAttributes objSkipAttrFlags = FileAttributes.ReadOnly | FileAttributes.Archive | FileAttributes.Device | FileAttributes.SparseFile | FileAttributes.ReparsePoint | FileAttributes.Compressed | FileAttributes.Offline | FileAttributes.NotContentIndexed | FileAttributes.Encrypted;
			
			//Now Filling the LockedWatchLocation also with the Watchlocations			
			WatchLocations objLockedWatchLocations = GetPersistedExcludedWatchLocations();
			Location[] objLockedLocations = new Location[objLockedWatchLocations.Count];
			int j = 0;
			foreach (WatchLocation objWL in objLockedWatchLocations)
			{
				objLockedLocations[j] = new Location(objWL.Path);
				j++;
			}

			objScanner = new Scanner(ScanLocations, ScanFilters, 
				objLockedLocations, 
				objSkipAttrFlags,this);

			objScanner.Failed += new System.Threading.ThreadExceptionEventHandler(objScanner_Failed);
			objScanner.Cancelled += new EventHandler(objScanner_Cancelled);
			objScanner.Completed += new EventHandler(objScanner_Completed);
			objScanFiles = new ArrayList();
		}

		private void AttachScannerHandler()
		{
			// OnFileScan is static on Scanner, so this one subscription receives paths from every
			// scanner instance.
			Scanner.OnFileScan += new Lorneno.Client.BusinessObjects.OnScanHandler(objScanner_OnFileScan);
		}

		private void DetachScannerHandler()
		{
			Scanner.OnFileScan -= new Lorneno.Client.BusinessObjects.OnScanHandler(objScanner_OnFileScan);
		}

		private void objScanner_OnFileScan(string Path)
		{
			// A path is recorded only while the Scanning command runs; paths reported after it has
			// finished or been cancelled are dropped.
			if ( objCmdMgr.IsCommandRunning( ApplicationCommand.Scanning ) )
			{
				LornenoFile objFile = new LornenoFile();
				objFile.ClientLocation = Path;
				objScanFiles.Add(objFile);
			}
		}

		private void objScanner_Failed(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			ExceptionPublisher.Publish(e.Exception);
			FinishCommand(ApplicationCommand.Scanning);
		}

		private void objScanner_Completed(object sender, EventArgs e)
		{					
			// The scanner reference is cleared on completion, so a new scan must call InitScanner
			// again. The Failed path keeps the reference.
			objScanner = null;
			FinishCommand(ApplicationCommand.Scanning);
		}

		private void objScanner_Cancelled(object sender, EventArgs e)
		{
		}
		
		#endregion Scanner Event Handlers 

		#region Private Methods

		private Hashtable LoadDriveInfo()
		{
			// Keys are lower-cased drive names, and each value is the name as reported. A drive
			// listed as both fixed and removable keeps the removable entry, because that loop runs
			// second.
			Hashtable htDriveInfo = new Hashtable();

			ArrayList arrHardDisks = Lorneno.Common.DriveManagement.GetAllDrives(Lorneno.Common.DriveType.Fixed);
			foreach (string strHardDisk in arrHardDisks) 
			{
				htDriveInfo[strHardDisk.ToLower()] = strHardDisk;
			}

			ArrayList arrRemovableDisks = Lorneno.Common.DriveManagement.GetAllDrives(Lorneno.Common.DriveType.Removable);
			foreach (string strRemovableDisk in arrRemovableDisks) 
			{
				htDriveInfo[strRemovableDisk.ToLower()] = strRemovableDisk;
			}

			return htDriveInfo;
		}

		private Hashtable GetWatchLocationToCreateWithoutDrive(Hashtable _htLocationToCreate) 
		{
			Hashtable htCurrentDriveInfo = LoadDriveInfo();
			ArrayList arrWatchlocation = new ArrayList();
			// Matching keys are gathered first and removed afterwards, because removing from a
			// Hashtable while enumerating its Keys throws InvalidOperationException.
			foreach (string strWatchlocation in _htLocationToCreate.Keys)
			{
				if (htCurrentDriveInfo[strWatchlocation.ToLower()] != null)
				{
					arrWatchlocation.Add(strWatchlocation);
				}
			}
			if (arrWatchlocation.Count != 0)
			{
				foreach (string strWatchlocation in arrWatchlocation)
				{
					_htLocationToCreate.Remove(strWatchlocation);
				}
			}
			// Modifies and returns the same table it was given. Only keys that match a current
			// fixed or removable drive, ignoring case, are removed; all others remain.
			return _htLocationToCreate;
		}

		private void ShowNotLoggedInMessage() {
			Notifier.ShowWarningMessage(this, "7.1", "MSG_MSGBOX_CAPTION");
		}

		private bool IsAutoLogin() {
			return objConfigMgr.GetApplicationConfiguration().AutoLogin;
		}

		private void ShowLoginDialog() {
			//Prevent Multiple Showing of dialog boxes when client is Not connected
			if (LoginPanel.frmLoginPanel != null)
				return;

			if (!Globals.IsLoggedIn) {
				LoginPanel objLoginPanel = LoginPanel.Create();
				DialogResult frmLoginPanelReturn = objLoginPanel.ShowDialog(this.GetActiveForm());
				if (frmLoginPanelReturn == DialogResult.Yes)
				{
					Globals.IsLoggedIn = true;
					ConnectionManager_OnConnection();
					// IsLoggedIn is checked again after the connection handler runs. Membership is
					// requested only when WorkOffline is not running.
					if (!objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline) && Globals.IsLoggedIn) {
							GetMemberShipStatus();
					}
				}
				else
				{
					Globals.IsLoggedIn = false;
				}
				objLoginPanel.Dispose();
				// Clearing the static field after disposal lets the next call show the dialog
				// again.
				LoginPanel.frmLoginPanel = null;
				objLoginPanel = null;
			}
		}
		#endregion	
	}
}
