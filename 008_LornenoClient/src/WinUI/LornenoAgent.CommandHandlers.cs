/*
 * Command handlers for the agent form. When Arbussing finishes, the handler reports its results,
 * rebuilds the timer and restarts queued work. When customizing finishes, the handler rebuilds the
 * Arbussing timer and applies the settings. The exit pair asks the user, winds down running
 * commands and ends the process. Parking file retrieval runs a selection through ParkingResolver,
 * lets the user mount missing filters and watch locations and settle conflicts in dialogs, then
 * passes writable files to a RetrievalManager. Files that still clash wait in
 * FinalOverWritableFiles for further dialog rounds.
 */
using System;
using System.Collections;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Resources;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Updater;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using Lorneno.Client.Resources;
using Lorneno.Common;
using Lorneno.Interfacing.Library;
using Lorneno.Windows.Controls;

namespace Lorneno.Client.WinUI
{
	public partial class LornenoAgent : System.Windows.Forms.Form
	{
        #region Agent Commands Invokers And Finishers

        /// <summary>
        /// Arbussing Finish Handler
        /// </summary>
        public void ArbussingFinishHandler(Command cmd)
        {
            // All of this runs only while an Arbussing manager exists. Its counts, errors and
            // warnings are read first, because the manager is disposed and set to null further
            // down.
            if (objArbussingMgr != null)
            {
                // Resets the command text and the manager state so the command shows as idle
                // again.
                cmd.Text = UserMessages.GLOBALS_LORNENO_NOW;
                objArbussingMgr.ArbussingOperationState = ArbussingState.NotArbussing;
                
                // With a total file count of zero there is no report and no membership check;
                // control goes straight to the cleanup below.
                if (objArbussingMgr.GetTotalFiles() != 0)
                {
                    // The error and warning stacks are copied into arrays by enumeration. A Stack
                    // enumerates from the most recently pushed item, so aryErrors[0] is the last
                    // error recorded.
                    Stack stkErrors = objArbussingMgr.GetErrors();
                    Error[] aryErrors = new Error[stkErrors.Count];
                    IEnumerator enmerator = stkErrors.GetEnumerator();
                    int index = 0;
                    while (enmerator.MoveNext())
                    {
                        aryErrors[index] = (Error)enmerator.Current;
                        index++;
                    }
                    Stack stkWarnings = objArbussingMgr.GetWarnings();
                    Warning[] aryWarnings = new Warning[stkWarnings.Count];
                    IEnumerator enmerator1 = stkWarnings.GetEnumerator();
                    int index1 = 0;
                    while (enmerator1.MoveNext())
                    {
                        aryWarnings[index1] = (Warning)enmerator1.Current;
                        index1++;
                    }
                   
                    // The alert is turned off only when nothing was arbussed and there are no
                    // errors or warnings. For example, 0 files, 0 errors and 0 warnings gives no
                    // alert, while 0 files with 1 warning keeps bAlert true.
                    bool bAlert = true;
                    if (objArbussingMgr.GetArbussedFiles() == 0 && stkErrors.Count == 0 && stkWarnings.Count == 0)
                    {
                        bAlert = false;
                    }
                    if (bAlert == true)
                    {
                        // The summary dialog needs Reserved10 to be false and at least one error.
                        // A run with warnings only sets bAlert but still opens no dialog.
                        if (objConfigMgr.GetReservedConfiguration().Reserved10 == false)
                        {
                            if( aryErrors != null && aryErrors.Length != 0)
                            {
                                SummaryDetails objSumDetails = new SummaryDetails();
                                objSumDetails.SummaryTitle = UserMessages.GLOBALS_ARBUSSING_REPORT;
                                objSumDetails.Description = UserMessages.ARBUSAGENT_LORNENO_SUMMARY;
                                objSumDetails.TotalData = objArbussingMgr.GetTotalData();
                                objSumDetails.TotalFiles = objArbussingMgr.GetTotalFiles();
                                objSumDetails.SuccessfulData = objArbussingMgr.GetArbussedData();
                                objSumDetails.SuccessfulFiles = objArbussingMgr.GetArbussedFiles();

                                SummaryData objSummarizedData = new SummaryData();
                                objSummarizedData.TotalData = objArbussingMgr.GetTotalData();
                                objSummarizedData.TotalFiles = objArbussingMgr.GetTotalFiles();
                                objSummarizedData.SuccessFulData = objArbussingMgr.GetArbussedData();
                                objSummarizedData.SuccessFulWrittenFiles = objArbussingMgr.GetArbussedFiles();

                                // The dialog gets the summary figures and the raw error stack. It
                                // is modal, so the handler waits until the user closes it and then
                                // disposes it.
                                OperationSummary objSummary = new OperationSummary(objSummarizedData, stkErrors, SummaryOperationType.Arbussing);
                                objSummary.ShowDialog();
                                objSummary.Dispose();
                                objSummary = null;
                            }
                        }
                    }
                    // Check for memebership status
                    if (stkWarnings.Count != 0 || stkErrors.Count != 0)
                    {
                        // A membership refresh is requested only when WorkOnline is running,
                        // WorkOffline is not, and a user is logged in.
                        if (objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOnline) == true &&
                            objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline) == false &&
                            Globals.IsLoggedIn == true)
                        {
                            GetMemberShipStatusAsync();
                        }
                    }
                }
                // Customizing is re-enabled whether or not any files were processed;
                // RetrieveFilesStart disables it while it works.
                objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

                // disposing arbussing manager
                if (objArbussingMgr != null)
                {
                    // Detaches the form's error handler so the manager no longer calls back into
                    // the form once it is disposed.
                    objArbussingMgr.OnError -= new ErrorHandler(objArbussingMgr_OnError);
                }
                
                objArbussingMgr.Dispose();
                objArbussingMgr = null;
               
                // disposing lorneno timer
                if (objArbussingTimer != null)
                {
                    // The timer is rebuilt: unlinked from its command, disposed, and replaced
                    // through CreateTimer.
                    RemoveTimerFromCommand();
                    DisposeArbussingTimer();
                    CreateTimer();
                }
                // restart the pending command(s);
                Command ObjCmd = objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString());
                // Only the first pending command is taken off the queue and started here.
                string[] pendingCommands = ObjCmd.Manager.GetPendingCommands(ObjCmd);
                if (pendingCommands.Length != 0)
                {
                    ObjCmd.Manager.RemovePendingCommand(objCmdMgr.GetCommand(pendingCommands[0]));
                    StartCommand(objCmdMgr.GetCommand(pendingCommands[0]));
                }
                // A server image retrieval waiting on either flag starts once Arbussing ends,
                // unless one is already running. The flag is cleared before starting. Each branch
                // returns, so when both flags are set only Globals.IsServerImagePending is cleared
                // and bIsRetrieveServerImageIsPending stays set.
                if (Globals.IsServerImagePending == true)
                {
                    Globals.IsServerImagePending = false;
                    if (objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).IsRunning == false) StartCommand(ApplicationCommand.RetrievingServerImage);
                    return;
                }
                if (bIsRetrieveServerImageIsPending == true)
                {
                    bIsRetrieveServerImageIsPending = false;
                    if (objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).IsRunning == false)  StartCommand(ApplicationCommand.RetrievingServerImage);
                    return;
                }
            }
        }
        
        
        /// <summary>
		/// Customization Start Handler
		/// </summary>
        public void CustomizationStartHandler(Command cmd)
        {
        }
		/// <summary>
		/// This method is the handler for the finish the customizing
		/// </summary>
		/// 
        public void CustomizationFinishHandler(Command cmd)
        {
            // Any existing timer is unlinked and disposed before a new one is built, so only one
            // timer is tied to the command.
            if (objArbussingTimer != null)
            {
                RemoveTimerFromCommand();
                DisposeArbussingTimer();
            }
           
            // The order matters: create the timer, link it, set its interval, compute the next
            // time, then start. The interval is read fresh from the scheduler configuration, so a
            // changed ArbussingInterval takes effect now.
            InitArbussingTimer();
            LinkTimerWithCommand();
            double objInterval = objConfigMgr.GetSchedulerConfiguration().ArbussingInterval;
            SetArbussingInterval(objInterval);
            SetNextLornenoTime();
            StartArbussingTimer();
            // cmd.State carries the configuration form and is cleared so it is not held on to. If
            // State holds anything else, the as-cast gives null and no settings are applied.
            ConfigureLorneno frmConfigure = cmd.State as ConfigureLorneno;
            cmd.State = null;
            if (frmConfigure != null)
                ApplySettings(frmConfigure);
        }

        /// <summary>
        /// Returns true when the running timer's interval differs from the configured
        /// ArbussingInterval. It needs objArbussingTimer to be non-null.
        /// </summary>
        private bool IsArbussingIntervalChanged()
        {
            if (objArbussingTimer.Interval != objConfigMgr.GetSchedulerConfiguration().ArbussingInterval)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exiting Handler
        /// </summary>
        public void ExitingHandler(Command cmd)
        {
            // The question joins two messages; the second is formatted with the application name.
            string strQuestion = UserMessages.INFO_APP_EXIT_QUESTION + "  " + string.Format(UserMessages.INFO_APP_EXIT, UserMessages.GLOBALS_APPLICATION_NAME);
            // Any answer other than Yes sets CommandType to 1, which ExitingFinishHandler reads as
            // "do not exit".
            if (Notifier.ShowQuestionMessage(frmMainPanel, strQuestion, UserMessages.GLOBALS_APPLICATION_NAME) == DialogResult.Yes)
            {
                bool bExit = true;
                bool bFinishRunningCommands = false;
                bool bFinishArchivalCommands = false;
                // In Individual and OpenModel modes, IsExitPCE decides whether the exit may go on,
                // and running commands will be finished. In any other mode bExit stays true and no
                // commands are finished here.
                if (objApplicationMode == ApplicationMode.Individual || objApplicationMode == ApplicationMode.OpenModel)
                {
                    bExit = IsExitPCE();
                    bFinishRunningCommands = true;
                }
                // In Individual mode, ArchivalAgent is asked through IsExitPAE, but only after
                // IsExitPCE has agreed. The agent is created with GetMainPanel as its panel
                // handler.
                if (objApplicationMode == ApplicationMode.Individual)
                {
                    if (bExit)
                    {
                        Lorneno.Client.PersonalArchivalEngine.WinUI.MainPanelHandler objMainPanelHandler = new Lorneno.Client.PersonalArchivalEngine.WinUI.MainPanelHandler(GetMainPanel);
                        Lorneno.Client.PersonalArchivalEngine.WinUI.ArchivalAgent objArchivalAgent = Lorneno.Client.PersonalArchivalEngine.WinUI.ArchivalAgent.Create(objMainPanelHandler);
                        bExit = objArchivalAgent.IsExitPAE();
                        bFinishArchivalCommands = true;
                    }
                }
                if (bExit)
                {
                    // The main panel and tray icon are hidden before running commands are wound
                    // down.
                    frmMainPanel.Hide();
                    if (niLorneno != null)
                    {
                        niLorneno.Visible = false;
                    }
                    if (bFinishRunningCommands)
                    {
                        ArrayList arrRunningCommands = objCmdMgr.GetCurrentlyRunningCommands();
                        // Exiting is removed from the list so the loop does not finish the command
                        // being handled; it is finished once at the end of this method.
                        arrRunningCommands.Remove(ApplicationCommand.Exiting.ToString());
                        foreach (string strCommandName in arrRunningCommands)
                        {
                            objCmdMgr.GetCommand(strCommandName).CommandType = 0;
                            objCmdMgr.GetCommand(strCommandName).Finish();
                        }
                    }
                    if (bFinishArchivalCommands)
                    {
                        // The archival command manager comes from its factory, and each of its
                        // running commands is finished.
                        Lorneno.Client.PersonalArchivalEngine.WinUI.CommandManager objArchivalCmdMgr = Lorneno.Client.PersonalArchivalEngine.WinUI.CommandManager.CreateCommandManager();
                        ArrayList arrArchivalCommands = objArchivalCmdMgr.GetCurrentlyRunningCommands();
                        foreach (string strCommandName in arrArchivalCommands)
                        {
                            objArchivalCmdMgr.GetCommand(strCommandName).Finish();
                        }
                    }
                }
                else
                {
                    // A refusal from IsExitPCE or IsExitPAE also marks CommandType 1, so the
                    // process keeps running.
                    cmd.CommandType = 1;
                }
            }
            else
            {
                cmd.CommandType = 1;
            }
            // Exiting is finished on every path, with the user's decision carried in CommandType.
            cmd.Finish();
        }

        /// <summary>
        /// Exiting Finish Handler
        /// </summary>
        public void ExitingFinishHandler(Command cmd)
        {
            // CommandType 1 means the exit was declined, and nothing is done. Otherwise the
            // process ends below.
            if (cmd.CommandType != 1)
            {
                try
                {
                    // Each shutdown step has its own try, so a failure is published and the next
                    // step still runs. A failure while disposing the ArchivalListManager instead
                    // ends the process at once with code 0.
                    frmMainPanel.PersistEndTime(DateTime.Now);
                }
                catch (Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                }
                try
                {
                    ArchivalListManager objArchivalListMgr = ArchivalListManager.CreateArchivalListManager();
                    objArchivalListMgr.Dispose();
                }
                catch (Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                    Environment.Exit(0);
                }
                if (cmd.CommandType != 1)
                {
                    try
                    {
                        // The mutex is taken out of Globals and the global is set to null before
                        // release. ReleaseMutex throws if the current thread does not own the
                        // mutex; that error is published and shutdown goes on.
                        Mutex objServiceMutex = Globals.ServiceMutex;
                        Globals.ServiceMutex = null;
                        try
                        {
                            if (objServiceMutex != null)
                            {
                                objServiceMutex.ReleaseMutex();
                                objServiceMutex.Close();
                                objServiceMutex = null;
                            }
                        }
                        catch (Exception exRelease)
                        {
                            ExceptionPublisher.Publish(exRelease);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionPublisher.Publish(ex);
                    }
                    // Last, the exception file is recycled and the process ends with exit code 0.
                    MainPanel.RecycleExceptionFile();
                    Environment.Exit(0);
                    return;
                }
                cmd.CommandType = -1;
            }
        }

        #endregion

		/// <summary>
		/// If logged in, retrieves Globals.arrSelectiveParkingFiles; otherwise finishes the command
		/// and shows the login dialog. The steps are: resolve the list, mount missing filters,
		/// mount invalid watch locations, settle overwrite and read-only conflicts, then hand
		/// writable files to a RetrievalManager. If there are none, files that still clash go to a
		/// further round. Cancelling any dialog calls StopRetrieval and returns.
		/// </summary>
		private void RetrieveFilesStart(Command cmd)
        {
            if (Globals.IsLoggedIn == true)
            {
                // Customizing stays disabled while retrieval runs; the Arbussing finish handler
                // re-enables it.
                objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = false;

                // A null or empty selection re-enables the command and finishes it at once.
                if (Globals.arrSelectiveParkingFiles == null || Globals.arrSelectiveParkingFiles.Length == 0)
                {
                    objCmdMgr.GetCommand(cmd.ToString()).Enabled = true;
                    FinishCommand(cmd);
                    return;

                }
                // RetrievingParkingFiles is marked as running before resolving starts.
                objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFiles.ToString()).IsRunning = true;
                objPR = new ParkingResolver();
                try
                {
                    // If resolving fails, the command is finished and the method returns.
                    objPR.ResolveParkingList(Globals.arrSelectiveParkingFiles);
                }
                catch (InvalidLornenoFileException ex)
                {
                    ExceptionPublisher.Publish(ex);
                    FinishCommand(cmd);
                    return;
                }
                catch (ParkingResolverException ex)
                {
                    ExceptionPublisher.Publish(ex);
                    FinishCommand(cmd);
                    return;
                }

                // All results are read before UnInitalize, because the resolver is released right
                // after. htWatchLocationToBeCreated is a field, so its contents are kept after
                // this method returns.
                Hashtable htInValidLocations = objPR.GetInValidLocations();
                htWatchLocationToBeCreated = objPR.GetWatchLocationsToCreate();        
                LornenoFilesEx objReadOnlyFiles = objPR.GetNonWritableFiles();
                LornenoFilesEx objWritableFiles = objPR.GetWritableFiles();
                LornenoFilesEx objOverWritableFiles = objPR.GetOverwitableFiles();

                ArrayList objNonAllowedFilters = objPR.GetNonAllowedFilters();
                
                // FinalOverWritableFiles starts empty for this run, and the global selection is
                // cleared so a later start does not reuse it.
                FinalOverWritableFiles = new LornenoFilesEx();
                Globals.arrSelectiveParkingFiles = null;
                //UnInitializing Parking Resolver
                objPR.UnInitalize();
                objPR = null;

                // Filters the resolver reports as not allowed are offered in MountFiltersPanel,
                // where the user may allow some of them.
                if (objNonAllowedFilters.Count != 0)
                {
                    MountFiltersPanel objMountFilters = new MountFiltersPanel(objNonAllowedFilters, ApplicationMode.OpenModel);
                    objMountFilters.ShowDialog();
                    if (!objMountFilters.DialogResultOK)
                    {
                        StopRetrieval();
                        return;

                    }
                    arrFiltersToAdd = objMountFilters.AllowedFilters;
                    objMountFilters.Dispose();
                    objMountFilters = null;
                    // The new filter list puts the allowed filters first, then every configured
                    // filter. It is stored in Globals.arrFilters, added and persisted. For
                    // example, 2 allowed and 3 configured filters give 5.
                    if (arrFiltersToAdd.Count != 0)
                    {
                        Filters objMissingFilters = new Filters();
                        foreach (string objFileName in arrFiltersToAdd)
                        {
                            Filter objFilterToAdd = new Filter();
                            objFilterToAdd.FilterName = objFileName;
                            objMissingFilters.Add(objFilterToAdd);
                        }
                        ConfigFilter[] objConfigFilters = objConfigMgr.GetFiltersConfiguration();

                        for (int i = 0; i < objConfigFilters.Length; i++)
                        {
                            objMissingFilters.Add(new Filter(objConfigFilters[i].FiltersName));
                        }
                        Globals.arrFilters = objMissingFilters.ToArray();
                        AddFilters(objMissingFilters);
                        PersistFilters(Globals.arrFilters);
                    }
                }

                    System.Collections.Hashtable objMountWatchLocations = null;
                    LornenoFilesEx objMaintainedFiles = null;

                   // Invalid locations are shown together with the read-only files. The panel
                   // returns a map from location to a create-folder flag, plus the files that are
                   // now writable.
                   if (htInValidLocations.Count != 0)
                    {
                        MountWatchLocationPanel objMountWatchLocationPanel = new MountWatchLocationPanel(htInValidLocations, objReadOnlyFiles);
                        objMountWatchLocationPanel.ShowDialog();
                        if (!objMountWatchLocationPanel.DialogResultOK)
                        {
                            StopRetrieval();
                            return;
                        }
                        objMountWatchLocations = objMountWatchLocationPanel.WatchLocations;
                        objMaintainedFiles= objMountWatchLocationPanel.WritableFiles;
                        objMountWatchLocationPanel.Dispose();
                        objMountWatchLocationPanel = null;

                        //***********************************
                        // Resolving the file after mounting spread locations

                        foreach (object objLocationPath in objMountWatchLocations.Keys)
                        {
                            // Each mapped location's flag is copied into
                            // htWatchLocationToBeCreated, replacing the resolver's value for the
                            // same key.
                            bool bCreateFolderPath = (bool)objMountWatchLocations[objLocationPath];
                            htWatchLocationToBeCreated[objLocationPath] = bCreateFolderPath;
                        }
                        // The folders mapped to are valid targets: each file's folder is made now,
                        // as the restore makes a missing folder, so that the files resolve into it.
                        foreach (LornenoFile objLornenoFile in objMaintainedFiles)
                            Directory.CreateDirectory(Path.GetDirectoryName(objLornenoFile.ClientLocation));
                        // The mounted files are resolved again, and their writable and
                        // overwritable results are added to the main lists.
                        objPR = new ParkingResolver();
                        objPR.ResolveParkingList(objMaintainedFiles);
                        LornenoFilesEx MaintainedOverWritableFiles = objPR.GetOverwitableFiles();
                        LornenoFilesEx MaintainedWritableLornenoFiles = objPR.GetWritableFiles();
                        foreach (LornenoFile objLornenoFile in MaintainedWritableLornenoFiles)
                        {
                            objWritableFiles.Add(objLornenoFile);
                        }
                        foreach (LornenoFile objLornenoFile in MaintainedOverWritableFiles)
                        {
                            objOverWritableFiles.Add(objLornenoFile);
                        }
                        objPR.UnInitalize();
                        objPR = null;
                    }

                    #region Conflict panel for OverWritable and read only
                    // Overwrite conflicts: in the panel the user splits the files into those to
                    // overwrite and those to write.
                    if (objOverWritableFiles.Count != 0)
                    {

                        ConflictPanel objConflictPanel = new ConflictPanel(objOverWritableFiles, ConflictOption.OverWritable, RetrievalType.Missing);
                        objConflictPanel.ShowDialog();
                        LornenoFilesEx objOverWriteFiles = null;
                        LornenoFilesEx objWriteFiles = null;

                        if (!objConflictPanel.DialogResultOK)
                        {
                            StopRetrieval();
                            objConflictPanel.Dispose();
                            objConflictPanel = null;
                            return;
                        }
                        objOverWriteFiles = objConflictPanel.OverWritableFiles;
                        objWriteFiles = objConflictPanel.WritableFiles;
                        objConflictPanel.Close();
                        objConflictPanel.Dispose();
                        objConflictPanel = null;
                        LornenoFilesEx objResolvedReadOnlyAttributeFiles = null;
                        if (objOverWriteFiles != null && objOverWriteFiles.Count != 0)
                        {
                            // The files chosen for overwriting are resolved again through the
                            // constructor. Those still overwritable join the writable list; those
                            // with the read-only attribute go to the read-only prompt.
                            objPR = new ParkingResolver(objOverWriteFiles);
                            
                            LornenoFilesEx objResolvedOverWriteFiles = objPR.GetOverwitableFiles();
                            objResolvedReadOnlyAttributeFiles = objPR.GetReadOnlyAttributeFiles();
                            objPR.UnInitalize();
                            objPR = null;

                            // Adding the files confirmed for overwriting
                            if ((objResolvedOverWriteFiles != null) && (objResolvedOverWriteFiles.Count != 0))
                            {
                                foreach (LornenoFile objLornenoFile in objResolvedOverWriteFiles)
                                {
                                    objWritableFiles.Add(objLornenoFile);
                                }
                            }
                            if ((objResolvedReadOnlyAttributeFiles != null) && (objResolvedReadOnlyAttributeFiles.Count != 0))
                            {
                                Lorneno.Client.PersonalArchivalEngine.WinUI.ReadOnlyConflictPanel objReadOnlyConflictPanel = new ReadOnlyConflictPanel();
                                objReadOnlyConflictPanel.ShowDialog();
                                ReadOnlyFormResult objReadOnlyFormResult = objReadOnlyConflictPanel.oResult;
                                // OverwriteAll adds every read-only file to the writable list, and
                                // ChangeSelection opens a ConflictPanel in ReadOnly mode. Any
                                // other result leaves those files out.
                                if (objReadOnlyFormResult == ReadOnlyFormResult.OverwriteAll)
                                {
                                    // Add all the files	
                                    foreach (LornenoFile objLornenoFile in objResolvedReadOnlyAttributeFiles)
                                    {
                                        objWritableFiles.Add(objLornenoFile);
                                    }
                                }
                                if (objReadOnlyFormResult == ReadOnlyFormResult.ChangeSelection)
                                {
                                    ConflictPanel objReadOnlyConflictPanel1 = new ConflictPanel(objResolvedReadOnlyAttributeFiles, ConflictOption.ReadOnly, RetrievalType.Missing);
                                    objReadOnlyConflictPanel1.ShowDialog();
                                    if (!objReadOnlyConflictPanel1.DialogResultOK)
                                    {
                                        StopRetrieval();
                                        return;
                                    }
                                    LornenoFilesEx objOverWrittAbleFiles1 = objReadOnlyConflictPanel1.OverWritableFiles;
                                    LornenoFilesEx objReadOnlyWriteFiles = objReadOnlyConflictPanel1.WritableFiles;
                                    objReadOnlyConflictPanel1.Close();
                                    objReadOnlyConflictPanel1.Dispose();
                                    objReadOnlyConflictPanel1 = null;
                                    if (objOverWrittAbleFiles1 != null && objOverWrittAbleFiles1.Count != 0)
                                    {
                                        foreach (LornenoFile objLornenoFile in objOverWrittAbleFiles1)
                                        {
                                            objWritableFiles.Add(objLornenoFile);
                                        }
                                    }
                                    if (objReadOnlyWriteFiles != null && objReadOnlyWriteFiles.Count != 0)
                                    {
                                        foreach (LornenoFile objLornenoFile in objReadOnlyWriteFiles)
                                        {
                                            // Read-only files chosen for writing join
                                            // objWriteFiles, which is resolved below.
                                            objWriteFiles.Add(objLornenoFile);
                                        }
                                
                                    }
                                }
                            }

                        }
                        
                        // The files to write are resolved. Writable ones join the writable list,
                        // and overwritable ones replace FinalOverWritableFiles for a later round.
                        if (objWriteFiles != null && objWriteFiles.Count != 0)
                        {
                            objPR = new ParkingResolver();
                            objPR.ResolveParkingList(objWriteFiles);
                            LornenoFilesEx objResolvedWriteFiles = objPR.GetWritableFiles();
                            LornenoFilesEx objResolvedOverWrite = objPR.GetOverwitableFiles();
                            if (objResolvedWriteFiles != null && objResolvedWriteFiles.Count != 0)
                            {
                                foreach (LornenoFile objLornenoFile in objResolvedWriteFiles)
                                {
                                    objWritableFiles.Add(objLornenoFile);
                                }
                            }
                            FinalOverWritableFiles = objResolvedOverWrite;
                            objPR.UnInitalize();
                            objPR = null;
                        }

                    }
                    #endregion
                // A non-empty writable list starts a RetrievalManager with the form's error
                // handler. Otherwise, leftover clashing files go to CheckFinalOverWritableFiles;
                // if there are none, retrieval stops.
                if (objWritableFiles.Count != 0)
                {
                    objRetrievalMgr = new RetrievalManager();
                    objRetrievalMgr.OnError += new ErrorHandler(objRetrievalMgr_OnError);
                    objRetrievalMgr.RetrieveNow(objWritableFiles, true);
                }
                else
                {
                    if (FinalOverWritableFiles.Count != 0)
                    {
                        CheckFinalOverWritableFiles();
                    }
                    else
                    {
                        StopRetrieval();
                    }
                }
                
            }
            else
            {
                // Not logged in: the command is finished, and the login dialog is shown if
                // auto-login is set or the main panel exists.
                FinishCommand(cmd);
                if (IsAutoLogin())
                {
                    ShowLoginDialog();
                    return;
                }
                if (frmMainPanel != null)
                {
                    ShowLoginDialog();
                }
            }
            
        }
		/// <summary>
		/// Runs one more round of conflict dialogs over objLornenoFiles. It returns the files to
		/// write, or null if the user cancels, and leaves any files that still clash in
		/// FinalOverWritableFiles.
		/// </summary>
		private Lorneno.Client.Base.LornenoFilesEx ResolveFinalOverWritableFiles(Lorneno.Client.Base.LornenoFilesEx objLornenoFiles)
		{
			// Set to null first, so a cancelled round leaves nothing for
			// CheckFinalOverWritableFiles to repeat.
			FinalOverWritableFiles = null;
			Lorneno.Client.Base.LornenoFilesEx objRemainingOverWritableFiles = new Lorneno.Client.Base.LornenoFilesEx();
			ConflictPanel objConflictPanel = new ConflictPanel(objLornenoFiles, ConflictOption.OverWritable, RetrievalType.Missing);
			// The dialogs in this round are owned by the form that GetActiveForm returns.
			objConflictPanel.ShowDialog(GetActiveForm());
			if (!objConflictPanel.DialogResultOK)
			{
				StopRetrieval(); 
				return null;
			}
			LornenoFilesEx objOverWriteFiles= objConflictPanel.OverWritableFiles;
			LornenoFilesEx objWriteFiles = objConflictPanel.WritableFiles;
            objConflictPanel.Close();
            objConflictPanel.Dispose();
            objConflictPanel = null;

			// The files chosen for overwriting are resolved through the constructor; those with
			// the read-only attribute get the read-only prompt.
			ParkingResolver objResolver = new ParkingResolver(objOverWriteFiles);
			LornenoFilesEx objResolvedOverWriteFiles = objResolver.GetOverwitableFiles();
			LornenoFilesEx objResolvedReadOnlyAttributeFiles = objResolver.GetReadOnlyAttributeFiles();
			objResolver.UnInitalize();
			objResolver = null;

			if (objResolvedReadOnlyAttributeFiles != null && objResolvedReadOnlyAttributeFiles.Count != 0)
			{
				ReadOnlyConflictPanel objReadOnlyConflictPanel = new ReadOnlyConflictPanel();
				objReadOnlyConflictPanel.ShowDialog(GetActiveForm());
				ReadOnlyFormResult objReadOnlyFormResult = objReadOnlyConflictPanel.oResult;

				// OverwriteAll adds the read-only files to the result. ChangeSelection asks again
				// per file. Any other answer drops them.
				if (objReadOnlyFormResult == ReadOnlyFormResult.OverwriteAll)
				{
					foreach (LornenoFile objLornenoFile in objResolvedReadOnlyAttributeFiles)
					{
						objResolvedOverWriteFiles.Add(objLornenoFile);
					}

				}
				if (objReadOnlyFormResult == ReadOnlyFormResult.ChangeSelection)
				{
					ConflictPanel objReadOnlyConflictPanel1 = new ConflictPanel(objResolvedReadOnlyAttributeFiles, ConflictOption.ReadOnly, RetrievalType.Missing);
					objReadOnlyConflictPanel1.ShowDialog(GetActiveForm());
					if (!objReadOnlyConflictPanel1.DialogResultOK)
					{
						StopRetrieval();
						return null;
					}
					LornenoFilesEx objOverWrittAbleFiles1 = objReadOnlyConflictPanel1.OverWritableFiles;
					// Files selected for overwrite are appended to the result, or become the
					// result when it is null or empty.
					if (objResolvedOverWriteFiles != null && objResolvedOverWriteFiles.Count != 0)
					{
						foreach (LornenoFile objLornenoFile in objOverWrittAbleFiles1)
						{
							objResolvedOverWriteFiles.Add(objLornenoFile);
						}
					}
					else
					{
						objResolvedOverWriteFiles = objOverWrittAbleFiles1;
					}
					LornenoFilesEx objReadOnlyWriteFiles = objReadOnlyConflictPanel1.WritableFiles;
                    objReadOnlyConflictPanel1.Close();
                    objReadOnlyConflictPanel1.Dispose();
                    objReadOnlyConflictPanel1 = null;
					// Read-only files chosen for writing are resolved again. Writable ones join
					// the result, and overwritable ones become the remaining set.
					objResolver = new ParkingResolver();
					objResolver.ResolveParkingList(objReadOnlyWriteFiles);
					LornenoFilesEx objRWFiles = objResolver.GetWritableFiles();
					foreach (LornenoFile objLornenoFile in objRWFiles)
					{
						objResolvedOverWriteFiles.Add(objLornenoFile);
					}
					LornenoFilesEx objOverWriteFiles1 = objResolver.GetOverwitableFiles();
					objRemainingOverWritableFiles = objOverWriteFiles1;
				}
			}
			// The plain write files are resolved. Writable ones join the result, and overwritable
			// ones are merged into the remaining set or become it. For example, 2 left from the
			// read-only pass plus 1 here gives 3; with none left from that pass, only this pass's
			// files remain.
			objResolver = new ParkingResolver();
			objResolver.ResolveParkingList(objWriteFiles);
			LornenoFilesEx objResolvedWritableFiles = objResolver.GetWritableFiles();
			LornenoFilesEx objResolvedOverWritableFiles = objResolver.GetOverwitableFiles();
			objResolver.UnInitalize();
			objResolver = null;
			foreach (LornenoFile objLornenoFile in objResolvedWritableFiles)
			{
				objResolvedOverWriteFiles.Add(objLornenoFile);
			}
			if (objRemainingOverWritableFiles != null && objRemainingOverWritableFiles.Count != 0)
			{
				foreach (LornenoFile objLornenoFile in objResolvedOverWritableFiles)
				{
					objRemainingOverWritableFiles.Add(objLornenoFile);
				}
			}
			else
			{
				objRemainingOverWritableFiles = objResolvedOverWritableFiles;
			}
			
			FinalOverWritableFiles = objRemainingOverWritableFiles;
			return objResolvedOverWriteFiles;
		}
        

        
        /// <summary>
        /// When a round yields no files to write, the method calls itself. It stops once
        /// FinalOverWritableFiles is null or empty, which a cancel causes; otherwise it runs
        /// another round on what remains.
        /// </summary>
        private void CheckFinalOverWritableFiles()
        {
            if (FinalOverWritableFiles != null && FinalOverWritableFiles.Count != 0)
            {
                LornenoFilesEx objResolvedWritableLornenoFiles =  ResolveFinalOverWritableFiles(FinalOverWritableFiles);
 
                    if (objResolvedWritableLornenoFiles != null && objResolvedWritableLornenoFiles.Count != 0)
                    {
                        // An existing RetrievalManager is reused; the error handler is subscribed
                        // only when a new one is created.
                        if (objRetrievalMgr == null)
                        {
                            objRetrievalMgr = new RetrievalManager();
                            objRetrievalMgr.OnError += new ErrorHandler(objRetrievalMgr_OnError);
                        }
                        objRetrievalMgr.RetrieveNow(objResolvedWritableLornenoFiles, true);

                    }
                    else
                    {
                        CheckFinalOverWritableFiles();
                    }
            }
            else
            {
                StopRetrieval();
            }
        }

	}
}
