/*
 * Runs the start and finish stages of retrieving parked files and synchronizing modified files,
 * and also handles server-file deletion, server-image retrieval and the online/offline switches of
 * the agent form. Each operation is a Command driven through objCmdMgr. The "all" and "selective"
 * variants of a retrieval share one start routine (RetrieveFilesStart or RetrieveModifiedStart)
 * and one finish routine, and each variant's handlers relabel, disable or finish the other. State
 * passes through fields and Globals: objRetrievalMgr and objModifiedRetrievalMgr are read at
 * finish and then set to null, and Globals arrays carry selections from one command to the next.
 * For example, RetrieveFilesFinish fills Globals.arrSelectiveScanLocations before starting
 * Scanning, and Globals.arrSelectiveServerDeletionParkingFiles before starting
 * DeletingServerFiles.
 */
using System;
using System.ServiceProcess;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Remoting;

using Lorneno.Server;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Interfacing.Library;
using Microsoft.Win32;
using Lorneno.Common;
using Microsoft.ApplicationBlocks.Updater;


namespace Lorneno.Client.WinUI
{
	public partial class LornenoAgent : Form
	{
        #region Retrieval Finish
         
        /// <summary>
        /// <b>Summary:</b> This method is used to handle activity once Retrieval is finished.
        /// </summary>
        /// <param name="cmd">Command object to associated this method</param>
        private void RetrieveFilesFinish(Command cmd)
        {
            // Set before any other step, so Customizing is unlocked on every path through this
            // method, including when no retrieval manager exists; RetrieveModifiedStart disables
            // the same command when it starts.
            objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;
            // A null manager means there is no retrieval to wrap up; only the working-set trim at
            // the end runs.
            if(objRetrievalMgr!=null)
            {

                #region Overwritable Files

                // While files still await an overwrite decision, the rest of the finish work goes
                // to CheckFinalOverWritableFiles. Watch registration, the summary, timer reset and
                // cleanup run only when this list is empty, yet objRetrievalMgr is still set to
                // null afterwards in both branches.
                if(FinalOverWritableFiles.Count!=0)
                {
                    CheckFinalOverWritableFiles();
                }
                else
                {
                    objRetrievalMgr.RetrievalOperationState = RetrievalState.Completed;

                    WatchLocations oDeepWLs = new WatchLocations();

                    // Candidate paths that are existing files, which are never watched with
                    // subdirectories.
                    WatchLocations oShallowWLs = new WatchLocations();

                    WatchLocations oExcludedWLs = new WatchLocations();

                    // Records the child watches deleted because a new deep watch on an ancestor
                    // replaces them.
                    WatchLocations oReplacedWatchLocations = new WatchLocations();

                    // Candidate folders to be watched without subdirectories.
                    WatchLocations oShallowWatchLocations = new WatchLocations();

                    // Candidates whose flag is true, watched with subdirectories; these are
                    // classified first, so their watchers exist before the shallow candidates are
                    // checked.
                    WatchLocations oDeepWatchLocations = new WatchLocations();

                    // The persisted deep, shallow and excluded lists are loaded into fields before
                    // any of the Is/Are checks below run.
                    _DeepWLs = GetPersistedDeepwatchLocations();
                           
                    _ShallowWLs = GetPersistedShallowwatchLocations();

                    _ExcludedWLs = GetPersistedExcludedWatchLocations();

                    // Each key is a path and each value a bool that becomes IncludeSubDirectories;
                    // the table is built from htWatchLocationToBeCreated.
                    Hashtable ht = GetWatchLocationToCreateWithoutDrive(htWatchLocationToBeCreated);
                                
                    foreach(string strKey in ht.Keys)
                    {
                        // Paths missing from disk are skipped entirely, so they are neither
                        // watched nor purged as excluded.
                        if(System.IO.File.Exists(strKey) || System.IO.Directory.Exists(strKey))
                        {
                            bool bIncludeHidden = (bool)ht[strKey];


                            WatchLocation objWatch = new WatchLocation(strKey);

                            objWatch.IncludeSubDirectories = bIncludeHidden;

                            // Sorting example: "C:\Docs" with true goes to oDeepWatchLocations;
                            // "C:\Docs\a.txt" with false is a file and goes to oShallowWLs;
                            // "C:\Docs\Sub" with false goes to oShallowWatchLocations.
                            if(objWatch.IncludeSubDirectories)
                            {
                                oDeepWatchLocations.Add(objWatch);
                            }
                            else
                            {
                                if(System.IO.File.Exists(objWatch.Path))
                                {
                                    oShallowWLs.Add(objWatch);
                                }
                                else
                                {
                                    oShallowWatchLocations.Add(objWatch);
                                }
                            }
                        }
                    }

                    // oWatchLocations gathers deep watches added below and
                    // oSelectiveWatchLocations the added shallow folders and files; both become
                    // scan locations. oExcludedWatchLocations gathers candidates to purge from the
                    // list.
                    WatchLocations oWatchLocations = new WatchLocations();

                    WatchLocations oSelectiveWatchLocations = new WatchLocations();

                    WatchLocations oExcludedWatchLocations = new WatchLocations();


                    // For each deep candidate, the first matching case applies. An excluded
                    // candidate is purged; one already covered by a deep watch on itself or a
                    // parent is dropped with no action. Otherwise a watcher is added, after
                    // deleting any watched children it would overlap.
                    foreach(WatchLocation objWatch in oDeepWatchLocations)
                    {
                        // Exclusion is tested first, so it outranks every watched state.
                        if(IsParentExcluded(objWatch) || IsExcludedLocation(objWatch))
                        {
                            oExcludedWatchLocations.Add(objWatch);
                        }
                        else if(IsDeepWatched(objWatch) || IsParentDeepWatched(objWatch))
                        {
                        }
                        else
                        {
                            // Each shallow-watched child is deleted and recorded before the deep
                            // watcher is added, so the new deep location takes over their paths
                            // rather than watching them a second time.
                            if(IsShallowWatched(objWatch) || AreChildrenShallowWatched(objWatch))
                            {

                                WatchLocations objWatchLocationTemp = GetShallowWatchedChildren(objWatch);

                                foreach(WatchLocation objInnerWatch in objWatchLocationTemp)
                                {
                                    DeleteWatch(objInnerWatch);
									oReplacedWatchLocations.Add(objInnerWatch);
                                }

                                AddWatcher(objWatch);

                                oWatchLocations.Add(objWatch);

                            }
                            else if(IsParentShallowWatched(objWatch))
                            {
                                // Under a shallow-watched parent nothing is deleted; the location
                                // just gets its own watcher.
                                AddWatcher(objWatch);

                                oWatchLocations.Add(objWatch);
                            }
                            else if(AreChildrenDeepWatched(objWatch))
                            {
                                // Deep-watched children are deleted and recorded as replaced, then
                                // one deep watch on the ancestor covers them.
                                WatchLocations objWatchLocationTemp = GetDeepWatchedChildren(objWatch);

                                foreach(WatchLocation objInnerWatch in objWatchLocationTemp)
                                {
                                    DeleteWatch(objInnerWatch);
									oReplacedWatchLocations.Add(objInnerWatch);	
                                }
                                AddWatcher(objWatch);
                                oWatchLocations.Add(objWatch);

                            }
                            else
                            {
                                // No overlap with existing watches, so the location is added as it
                                // is.
                                AddWatcher(objWatch);

                                oWatchLocations.Add(objWatch);
                            }
                        }
                    }

                    // A shallow folder is added only if it is not excluded, neither it nor a
                    // parent is deep-watched, and it is not shallow-watched already. Unlike files,
                    // a shallow-watched immediate parent does not block it.
                    foreach(WatchLocation objWatch in oShallowWatchLocations)
                    {
                            if(IsExcludedLocation(objWatch) || IsParentExcluded(objWatch))
                            {
                                oExcludedWatchLocations.Add(objWatch);
                            }
                            else
                            {
                                if(!IsDeepWatched(objWatch) && !IsParentDeepWatched(objWatch) && !IsShallowWatched(objWatch))
                                {							
                                    AddWatcher(objWatch);

                                    oSelectiveWatchLocations.Add(objWatch);
                                }
                            }
                    }

                    foreach(WatchLocation objWatch in oShallowWLs)
                    {
                            if(IsParentExcluded(objWatch) || IsExcludedLocation(objWatch))
                            {
                                oExcludedWatchLocations.Add(objWatch);
                            }
                            else
                            {
                                // A file is also skipped when its immediate parent is
                                // shallow-watched, besides the deep-parent and already-watched
                                // cases.
                                if(!IsParentDeepWatched(objWatch) && !IsImmediateParentShallowWatched(objWatch) && !IsDeepWatched(objWatch) && !IsShallowWatched(objWatch))
                                {
                                    AddWatcher(objWatch);

                                    oSelectiveWatchLocations.Add(objWatch);
                                }
                            }
                    }

                    // Purges list entries for excluded candidates: deep ones by watch location,
                    // the rest through DeleteLornenoShallowFolder with the path. Excluded files
                    // from oShallowWLs take the shallow-folder call too, since their flag is
                    // false.
                    if(oExcludedWatchLocations.Count!=0)
                    {
                        LornenoListManager objLornenoListManager = LornenoListManager.CreateLornenoListManager();

                        foreach(WatchLocation objWatch in oExcludedWatchLocations)
                        {
                            if(objWatch.IncludeSubDirectories)
                            {
                                objLornenoListManager.DeleteLornenoFilesByWatchLocation(objWatch);
                            }
                            else
                            {
                                objLornenoListManager.DeleteLornenoShallowFolder(objWatch.Path,null,true);
                            }
                        }
                    }

                    // A scan starts when global filters exist or any watch was added. Scan
                    // locations are set from whichever lists are non-empty. When both are empty
                    // but filters exist, Scanning starts without assigning
                    // arrSelectiveScanLocations here, so that global keeps its earlier value.
                    if(Globals.arrFilters!=null || oWatchLocations.Count!=0 || oSelectiveWatchLocations.Count!=0)
                    {
                        if(oWatchLocations.Count!=0 && oSelectiveWatchLocations.Count==0)
                        {
                            WatchLocation[] arrSelectiveWatchLocations = new WatchLocation[oWatchLocations.Count];

                            oWatchLocations.CopyTo(arrSelectiveWatchLocations,0);

                            Globals.arrSelectiveScanLocations = arrSelectiveWatchLocations;
                        }

                        if(oWatchLocations.Count==0 && oSelectiveWatchLocations.Count!=0)
                        {
                            WatchLocation[] arrSelectiveWatchLocations = new WatchLocation[oSelectiveWatchLocations.Count];

                            oSelectiveWatchLocations.CopyTo(arrSelectiveWatchLocations,0);

                            Globals.arrSelectiveScanLocations = arrSelectiveWatchLocations;
                        }

                        if(oWatchLocations.Count!=0 && oSelectiveWatchLocations.Count!=0)
                        {
							// Deep watches come first. Example: 2 deep and 3 selective give an
							// array of 5, with indices 0–1 deep and 2–4 selective, and nCount ends
							// at 5.
							WatchLocation[] arrSelectiveWatchLocations = new WatchLocation[oSelectiveWatchLocations.Count + oWatchLocations.Count];

							int nCount = 0;

							foreach(WatchLocation objWatch in oWatchLocations)
							{
								arrSelectiveWatchLocations[nCount] = objWatch;
								nCount = nCount + 1;
							}
							foreach(WatchLocation objWatch in oSelectiveWatchLocations)
							{
								arrSelectiveWatchLocations[nCount] = objWatch;
								nCount = nCount + 1;
							}                            

                            Globals.arrSelectiveScanLocations = arrSelectiveWatchLocations;
                        }

                        StartCommand(ApplicationCommand.Scanning);
                    }

                    // The summary work runs only when the manager reports at least one file. The
                    // error and warning stacks are copied into arrays in Stack enumeration order,
                    // most recently pushed first.
                    if(objRetrievalMgr.GetTotalFiles() != 0)
                    {
                        Stack cttemp = objRetrievalMgr.GetErrors();

                        Lorneno.Common.Error[] arrChild = new Lorneno.Common.Error[cttemp.Count];
                        IEnumerator e = cttemp.GetEnumerator();
                        int i = 0;
                        while ( e.MoveNext() )
                        {
                            arrChild[i] = (Lorneno.Common.Error) e.Current;
                            i++;
                        }

                        Stack cttempWarning = objRetrievalMgr.GetWarnings();

                        Lorneno.Common.Warning[] arrChildWarning = new Lorneno.Common.Warning[cttempWarning.Count];
                        IEnumerator eWarning = cttempWarning.GetEnumerator();
                        i=0;
                        while ( eWarning.MoveNext() )
                        {
                            arrChildWarning[i] = (Lorneno.Common.Warning) eWarning.Current;
                            i++;
                        }

                        // bFlag is false only when nothing was retrieved and there are no errors
                        // or warnings. The summary object is built only when bFlag is true and at
                        // least one error exists. Example: 10 total, 0 retrieved, 1 error gives
                        // bFlag true and a summary.
                        bool bFlag = true;

                        if(objRetrievalMgr.GetRetrievedFiles()==0 && cttemp.Count==0 && cttempWarning.Count==0)
                        {
                            bFlag = false;
                        }

                        if(bFlag && arrChild!=null && arrChild.Length>0)
                        {
                            Lorneno.Common.SummaryDetails objSD = new Lorneno.Common.SummaryDetails();

                            objSD.Description = UserMessages.ARBUSAGENT_RETRIEVAL_SUMMARY;
                            objSD.SummaryTitle = UserMessages.GLOBALS_RETRIEVAL_SUMMARY;
                            objSD.TotalFiles = objRetrievalMgr.GetTotalFiles();
                            objSD.SuccessfulFiles = objRetrievalMgr.GetRetrievedFiles();
                            // Data totals above int.MaxValue, which is about 2 GB when counted in
                            // bytes, are capped at int.MaxValue.
                            objSD.TotalData = (int)Math.Min(objRetrievalMgr.GetTotalData(), int.MaxValue);
                            objSD.SuccessfulData = (int)Math.Min(objRetrievalMgr.GetRetrievedData(), int.MaxValue);
                        }
                    }

                    // The timer is not reused: it is removed from its command, disposed and
                    // created anew, which restarts its schedule.
                    if(objArbussingTimer!=null)
                    {
                        RemoveTimerFromCommand();
                        DisposeArbussingTimer();
                        CreateTimer();
                    }

                    if(objRetrievalMgr!=null)
                    {
                        // Future-overwritable files are copied into the global and cleared from
                        // the manager, then DeletingServerFiles starts. The global must be set
                        // before Start, because DeletingServerFilesStartHandler reads it to choose
                        // what to delete.
                        LornenoFilesEx arrFutureOverWritableFiles = objRetrievalMgr.FutureOverwritableFiles;

                        if(arrFutureOverWritableFiles.Count!=0)
                        {
                            Lorneno.Client.Base.LornenoFile[] arrFiles = new Lorneno.Client.Base.LornenoFile[arrFutureOverWritableFiles.Count];

                            arrFutureOverWritableFiles.CopyTo(arrFiles,0);
                            arrFutureOverWritableFiles.Clear();

                            Globals.arrSelectiveServerDeletionParkingFiles = arrFiles;

                            objCmdMgr.GetCommand(ApplicationCommand.DeletingServerFiles.ToString()).Start();
                        }

                        // Detaching with a new delegate works because delegates for the same
                        // method and target compare equal; this is done before the manager is
                        // disposed.
                        objRetrievalMgr.OnError -= new ErrorHandler(objRetrievalMgr_OnError);

                        // For files the server no longer has, the user gets one warning for the
                        // whole batch, the files leave Globals.arrParkingFiles, and bd, if set, is
                        // invoked with the active form and null.
                        LornenoFilesEx arrDeleteLornenoFiles = objRetrievalMgr.GetServerDeletedFiles();

                        if(arrDeleteLornenoFiles.Count!=0)
                        {
                            MessageBox.Show(UserMessages.ARBUSAGENT_ERR_SERVER_FILE_NOTFOUND,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);

                            DeleteParkingFiles(arrDeleteLornenoFiles);

                            if(LornenoAgent.bd!=null)
                            {
                                LornenoAgent.bd(this.GetActiveForm(),null);
                            }
                        }

                        // Only this branch disposes the manager; the reference is cleared after
                        // both branches.
                        objRetrievalMgr.Dispose();
                    }

                }

                #endregion
                objRetrievalMgr = null;

            }
            // Runs on every call, whether or not a manager existed.
            Globals.MinimizeWorkingSet();
        }

        /// <summary>
        /// Walks the given files and removes each one that Globals.arrParkingFiles holds under its
        /// LornenoFileID; files with IDs not in the collection are skipped.
        /// </summary>
        private void DeleteParkingFiles(LornenoFilesEx oLornenoFileEx)
        {
            foreach(LornenoFile objFile in oLornenoFileEx)
            {
                // The indexer is keyed by LornenoFileID, but removal passes the file object, so
                // the collection's Remove must match entries by file.
                if(Globals.arrParkingFiles[objFile.LornenoFileID]!=null)
                {
                    Globals.arrParkingFiles.Remove(objFile);
                }
            }
        }

        /// <summary>
        /// Same pattern as DeleteParkingFiles, applied to Globals.arrModifiedFiles;
        /// RetrieveModifiedFinish calls it for files deleted on the server.
        /// </summary>
        private void DeleteModifiedFiles(LornenoFilesEx oLornenoFileEx)
        {
            foreach(LornenoFile objFile in oLornenoFileEx)
            {
                if(Globals.arrModifiedFiles[objFile.LornenoFileID]!=null)
                {
                    Globals.arrModifiedFiles.Remove(objFile);
                }
            }
        }

        /// <summary>
        /// Performs certain activities before Retrieval of the selected files from the ListPanel UI
        /// </summary>
        /// <param name="cmd"></param>
        public void RetrievingParkingSelectiveFilesStartHandler(Command cmd)
        {
            // The selective command disables itself and the retrieve-all button shows the stop
            // label. Starting retrieve-all during a selective run is then handled as a stop by
            // RetrievalParkingFilesStartHandler.
            cmd.Enabled = false;
            objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFiles.ToString()).Text = UserMessages.GLOBALS_STOP_RETRIEVAL;

            RetrieveFilesStart(cmd);
        }

        /// <summary>
        /// Handles all the activity once the selective Retrieval is finished
        /// </summary>
        /// <param name="cmd"></param>
        public void RetrievingParkingSelectiveFilesFinishHandler(Command cmd)
        {
            // Puts back the retrieve-all label changed at selective start, then the shared finish
            // runs.
            objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFiles.ToString()).Text = FormStrings.MainPanel_tbtnRetrieveAll;
            objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

            RetrieveFilesFinish(cmd);
        }


        /// <summary>
        /// <b>Summary:</b> This method is used to handle activity before Retrieval is initiated.
        /// </summary>
        /// <param name="cmd">Command object to associated this method</param>
        public void RetrievalParkingFilesStartHandler(Command cmd)
        {

            // A running selective retrieval turns this start into a stop: both commands are
            // finished, Customizing is re-enabled and the all-finish handler runs with the
            // selective command. Otherwise retrieve-all becomes the stop button and the selective
            // command stays disabled for the run.
            if(objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFilesSelective.ToString()).IsRunning)
            {
                Command cmdOther = objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFilesSelective.ToString());

                FinishCommand(cmd);

                FinishCommand(cmdOther);

                objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

                RetrievalParkingFilesFinishHandler(cmdOther);

                // RetrievalParkingFilesFinishHandler gave this command the retrieve-all label, so
                // its own label is set afterwards.
                cmdOther.Text = FormStrings.MainPanel_tbtnRetrieve ;
            }
            else
            {
                cmd.Text = UserMessages.GLOBALS_STOP_RETRIEVAL;

                objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFilesSelective.ToString()).Enabled = false;

                RetrieveFilesStart(cmd);
            }
        }

        /// <summary>
        /// Finishes whichever of the two parking retrieval commands is running, calling Finish on
        /// each Command directly.
        /// </summary>
        private void StopRetrieval()
        {
            Command cmd = objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFiles.ToString());
            Command cmd1 = objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFilesSelective.ToString());

            if(cmd.IsRunning)
            {
                cmd.Finish();
            }

            if(cmd1.IsRunning)
            {
                cmd1.Finish();
            }
        }

        /// <summary>
        /// <b>Summary:</b> This method is used to handle activity once Retrieval is finished.
        /// </summary>
        /// <param name="cmd">Command object to associated this method</param>
        public void RetrievalParkingFilesFinishHandler(Command cmd)
        {
            // Finish order: reset the label, re-enable the selective command, finish it if still
            // running, then run the shared RetrieveFilesFinish.
            cmd.Text = FormStrings.MainPanel_tbtnRetrieveAll;

            objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFilesSelective.ToString()).Enabled = true;

            if(objCmdMgr.GetCommand(ApplicationCommand.RetrievingParkingFilesSelective.ToString()).IsRunning)
            {
                FinishCommand(ApplicationCommand.RetrievingParkingFilesSelective);
            }

            RetrieveFilesFinish(cmd);
        }
        #endregion


        #region Retrieve Modified Start

        /// <summary>
        /// <b>Summary:</b> This method is used to handle activity before Retrieval is initiated.
        /// </summary>
        /// <param name="cmd">Command object to associated this method</param>
        private void RetrieveModifiedStart(Command cmd)
        {
            // Without a login, the command is re-enabled and finished at once, and a login dialog
            // is shown when auto-login applies or the main panel exists.
            if(Globals.IsLoggedIn)
            {
                objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = false;

                // A null or empty selection ends the command immediately with nothing retrieved.
                if(Globals.arrSelectiveModifiedFiles==null || Globals.arrSelectiveModifiedFiles.Length==0)
                {
                    objCmdMgr.GetCommand(cmd.ToString()).Enabled = true;
                    FinishCommand(cmd);
                    return;
                }
                else
                {
                    // As for the parking files: the retrieval's end finishes the sync-all command,
                    // whose finish handler finishes the selective one.
                    objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFiles.ToString()).IsRunning = true;
                    LornenoFilesEx arrTemp = new LornenoFilesEx();
                    // Each selected object is updated in place from a clone of the list manager's
                    // stored entry (location, name, tag, Reserved0 and the three timestamps).
                    // Selected files the list manager no longer returns are left out of arrTemp.
                    for(int i=0;i<Globals.arrSelectiveModifiedFiles.Length;i++)
                    {
                        LornenoFile objFile = Globals.arrSelectiveModifiedFiles[i];

                        LornenoFile objFile1 = objLornenoListMgr.GetLornenoFile(objFile.LornenoFileID);

                        
                        LornenoFile objFile2 = null;
                        
                        if(objFile1!=null)
                        {
                            objFile2 = (LornenoFile)objFile1.Clone();
                        }

                        if(objFile2!=null)
                        {

                            objFile.ClientLocation = objFile2.ClientLocation;
                            objFile.Name = objFile2.Name;
                            objFile.Tag = objFile2.Tag;
                            objFile.Reserved0 = objFile2.Reserved0;
                            objFile.Created = objFile2.Created;
                            objFile.Modified = objFile2.Modified;
                            objFile.Accessed = objFile2.Accessed;
                            
                            arrTemp.Add(objFile);
                        }
                       
                    }

                    // Cleared so a later start can't pick up this selection again.
                    Globals.arrSelectiveModifiedFiles = null;

                    if(arrTemp.Count!=0)
                    {
                        // ShowDialog blocks until the user closes the panel, which splits the
                        // files into OverWritableFiles and WritableFiles; both lists are read
                        // before the form is disposed.
                        ConflictPanel objConflictPanelForm = new ConflictPanel(arrTemp,ConflictOption.OverWritable,RetrievalType.Sync);

                        objConflictPanelForm.ShowDialog(GetActiveForm());

                        arrTemp = null;

                        objModifiedOverWritableFiles = objConflictPanelForm.OverWritableFiles;
                        LornenoFilesEx objModifiedSelectiveWritableFiles = objConflictPanelForm.WritableFiles;


                        objConflictPanelForm.Close();
                        objConflictPanelForm.Dispose();
                        objConflictPanelForm = null;

                        // Retrieval starts when either list is non-empty, but only the writable
                        // list goes to RetrieveNow; the overwritable list remains in
                        // objModifiedOverWritableFiles. With both lists empty, all four retrieval
                        // commands are finished.
                        if(objModifiedOverWritableFiles.Count!=0 || objModifiedSelectiveWritableFiles.Count!=0)
                        {
                            objModifiedRetrievalMgr = new RetrievalManager();

                            // RetrieveModifiedFinish detaches this handler before clearing the
                            // manager.
                            objModifiedRetrievalMgr.OnError += new ErrorHandler(objModifiedRetrievalMgr_OnError);

                            objModifiedRetrievalMgr.RetrieveNow(objModifiedSelectiveWritableFiles,true);
                        }

                        else
                        {
                            FinishCommand(ApplicationCommand.RetrievingModifiedFiles);
                            FinishCommand(ApplicationCommand.RetrievingModifiedFilesSelective);
                            FinishCommand(ApplicationCommand.RetrievingParkingFiles);
                            FinishCommand(ApplicationCommand.RetrievingParkingFilesSelective);
                        }
                    }
                    else
                    {
                        objCmdMgr.GetCommand(cmd.ToString()).Enabled = true;
                        FinishCommand(cmd);
                        return;
                    }

                }
            }
            else
            {
                objCmdMgr.GetCommand(cmd.ToString()).Enabled = true;
                FinishCommand(cmd);

                if(IsAutoLogin())
                {
                    ShowLoginDialog();
                }
                else if(frmMainPanel!=null)
                {
                    ShowLoginDialog();
                }
            }
        }


        /// <summary>
        /// Follows RetrieveFilesFinish for synchronization, with no watch-location or overwrite
        /// steps. It marks the manager completed, builds the summary, recreates the timer and drops
        /// server-deleted files from Globals.arrModifiedFiles, then invokes be if set; no warning
        /// box is shown.
        /// </summary>
        private void RetrieveModifiedFinish(Command cmd)
        {

            objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

            if(objModifiedRetrievalMgr!=null)
            {
                objModifiedRetrievalMgr.RetrievalOperationState = RetrievalState.Completed;



                if(objModifiedRetrievalMgr.GetTotalFiles() != 0)
                {
                    Stack cttemp = objModifiedRetrievalMgr.GetErrors();

                    Lorneno.Common.Error[] arrChild = new Lorneno.Common.Error[cttemp.Count];
                    IEnumerator e = cttemp.GetEnumerator();
                    int i = 0;
                    while ( e.MoveNext() )
                    {
                        arrChild[i] = (Lorneno.Common.Error) e.Current;
                        i++;
                    }

                    Stack cttempWarning = objModifiedRetrievalMgr.GetWarnings();
                    
                    Lorneno.Common.Warning[] arrChildWarning = new Lorneno.Common.Warning[cttempWarning.Count];
                    IEnumerator eWarning = cttempWarning.GetEnumerator();
                    i=0;
                    while ( eWarning.MoveNext() )
                    {
                        arrChildWarning[i] = (Lorneno.Common.Warning) eWarning.Current;
                        i++;
                    }

                    bool bFlag = true;

                    if(objModifiedRetrievalMgr.GetRetrievedFiles()==0 && cttemp.Count==0 && cttempWarning.Count==0)
                    {
                        bFlag = false;
                    }

                    if(bFlag && arrChild!=null && arrChild.Length>0)
                    {
                        Lorneno.Common.SummaryDetails objSD = new Lorneno.Common.SummaryDetails();

                        objSD.Description = UserMessages.ARBUSAGENT_SYNC_SUMMARY ;
						objSD.SummaryTitle = UserMessages.GLOBALS_SYNC_SUMMARY;
						objSD.TotalFiles = objModifiedRetrievalMgr.GetTotalFiles();
						objSD.SuccessfulFiles = objModifiedRetrievalMgr.GetRetrievedFiles();
						// Convert.ToInt32 applies no cap; it throws OverflowException for values
						// above int.MaxValue.
						objSD.TotalData = Convert.ToInt32(objModifiedRetrievalMgr.GetTotalData());
						objSD.SuccessfulData = Convert.ToInt32(objModifiedRetrievalMgr.GetRetrievedData());
                    }
                }

                if(objArbussingTimer!=null)
                {
                    RemoveTimerFromCommand();
                    DisposeArbussingTimer();
                    CreateTimer();
                }

                objModifiedRetrievalMgr.OnError -= new ErrorHandler(objModifiedRetrievalMgr_OnError);

                LornenoFilesEx arrDeleteLornenoFiles = objModifiedRetrievalMgr.GetServerDeletedFiles();

                if(arrDeleteLornenoFiles.Count!=0)
                {
                    DeleteModifiedFiles(arrDeleteLornenoFiles);


                    if(LornenoAgent.be!=null)
                    {
                        LornenoAgent.be(this.GetActiveForm(),null);
                    }

                }

                objModifiedRetrievalMgr = null;
            }
        }

        /// <summary>
        /// Mirrors the parking selective start: disables itself and gives sync-all the stop label,
        /// so sync-all acts as the stop control.
        /// </summary>
        public void RetrieveModifiedSelectiveFilesStartHandler(Command cmd)
        {
            cmd.Enabled = false;
            objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFiles.ToString()).Text = UserMessages.GLOBALS_STOP_SYNCHRONIZATION;
            RetrieveModifiedStart(cmd);
        }


        /// <summary>
        /// Restores the sync-all label and unlocks Customizing before the shared finish.
        /// </summary>
        public void RetrieveModifiedSelectiveFilesFinishHandler(Command cmd)
        {
            objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFiles.ToString()).Text = FormStrings.MainPanel_tbtnSyncAll;
            objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

            RetrieveModifiedFinish(cmd);
        }


        /// <summary>
        /// <b>Summary:</b> This method is used to handle activity before Retrieval is initiated.
        /// </summary>
        /// <param name="cmd">Command object to associated this method</param>
        public void RetrievalModifiedFilesStartHandler(Command cmd)
        {

            // Same stop pattern as the parking handler: starting sync-all while the selective sync
            // runs finishes both, and otherwise sync-all becomes the stop button and the selective
            // command is disabled.
            if(objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFilesSelective.ToString()).IsRunning)
            {
                Command cmdOther = objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFilesSelective.ToString());

                FinishCommand(cmd);

                FinishCommand(cmdOther);

                objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

                // The finish handler gives cmdOther the sync-all label before its own label is
                // set.
                RetrievalModifiedFilesFinishHandler(cmdOther);
                cmdOther.Text = "Sync";
            }
            else
            {
                cmd.Text = UserMessages.GLOBALS_STOP_SYNCHRONIZATION;
                objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFilesSelective.ToString()).Enabled = false;

                RetrieveModifiedStart(cmd);
            }
        }

        /// <summary>
        /// <b>Summary:</b> This method is used to handle activity once Retrieval is finished.
        /// </summary>
        /// <param name="cmd">Command object to associated this method</param>
        public void RetrievalModifiedFilesFinishHandler(Command cmd)
        {
            cmd.Text = "Sync All";

            cmd.Text = FormStrings.MainPanel_tbtnSyncAll;

            // The selective command is finished first when still running, then Customizing is
            // unlocked and the shared finish runs.
            if(objCmdMgr.GetCommand(ApplicationCommand.RetrievingModifiedFilesSelective.ToString()).IsRunning)
            {
                FinishCommand(ApplicationCommand.RetrievingModifiedFilesSelective);

            }

            objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;

            RetrieveModifiedFinish(cmd);
        }

        /// <summary>
        /// Forwards retrieval-manager errors as RetrievingModifiedFiles error events.
        /// </summary>
        private void objModifiedRetrievalMgr_OnError(Exception ex)
        {
            this.FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.RetrievingModifiedFiles,ex));
        }

        #endregion


        /// <summary>
        /// <b>Summary:</b> This method is used to handle errors raised during Retrieval.
        /// </summary>
        /// <param name="ex">Exception object</param>
        private void objRetrievalMgr_OnError(Exception ex)
        {
                // With no main panel, a fixed resource message is shown through Notifier and the
                // exception is not forwarded. Otherwise it is raised as a RetrievingParkingFiles
                // error event.
                if(this.frmMainPanel==null)
                {
                    Notifier.ShowErrorMessage(this,Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_RESTORE_DISK_FULL,Lorneno.Client.Resources.UserMessages.GLOBALS_APPLICATION_NAME);
                }
                else
                {
						this.FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.RetrievingParkingFiles,ex));
                }
        }
  
  
  

        #region GetMember
        /// <summary>
        /// Builds a Member carrying only the MemberID from the membership configuration; each
        /// server-deletion call gets a fresh one.
        /// </summary>
        private Member GetMember()
        {
            Member objMember = new Member();          
            objMember.MemberID =  objConfigMgr.GetMemberShipConfiguration().MemberID;
        
            return objMember;
        }
        #endregion
    	
        public void DeletingServerFilesStartHandler(Command cmd)
        {
            // The manager is created and its handler attached before the null check, so
            // objDeleteServerFileManager is set even when the command finishes immediately.
            if(Globals.IsLoggedIn)
            {
                objDeleteServerFileManager = new ServiceManager();
                objDeleteServerFileManager.OnError += new ErrorHandler(objDeleteServerFileManager_OnError);

                if(Globals.arrSelectiveServerDeletionParkingFiles==null && Globals.arrSelectiveServerDeletionFilters==null && Globals.arrSelectiveServerDeletionModifiedFiles==null)
                {
                    FinishCommand(ApplicationCommand.DeletingServerFiles);
                    return;
                }

                // One source is used per run, by priority: parking files, then extension filters,
                // then modified files. If parking files and filters are both set, the filters are
                // not sent.
                if(Globals.arrSelectiveServerDeletionParkingFiles!=null)
                {
                    objDeleteServerFileManager.DeleteServerFiles(GetMember(),Globals.arrSelectiveServerDeletionParkingFiles);
                }
                else if(Globals.arrSelectiveServerDeletionFilters!=null)
                {
                    objDeleteServerFileManager.DeleteServerFilesByExtension(GetMember(),Globals.arrSelectiveServerDeletionFilters);

                }
                else if(Globals.arrSelectiveServerDeletionModifiedFiles!=null)
                {
                    objDeleteServerFileManager.DeleteServerFiles(GetMember(),Globals.arrSelectiveServerDeletionModifiedFiles);
                }

            }
            else
            {
                FinishCommand(ApplicationCommand.DeletingServerFiles);

                if(IsAutoLogin())
                {
                    ShowLoginDialog();
                }
                else if(frmMainPanel!=null)
                {
                    ShowLoginDialog();
                }

            }
        }

        /// <summary>
        /// The deletion handler is detached and the manager dropped, then the local cleanup for
        /// filter-based deletion runs.
        /// </summary>
        public void DeletingServerFilesFinishHandler(Command cmd)
        {
            if(objDeleteServerFileManager!=null)
            {
                objDeleteServerFileManager.OnError -= new ErrorHandler(objDeleteServerFileManager_OnError);
                objDeleteServerFileManager = null;
            }

            // Filter deletions are mirrored locally. Each extension string becomes a Filter, list
            // entries of those types are deleted permanently and the filters removed, with
            // IsSelectiveValidate true only for this step.
            if(Globals.arrSelectiveServerDeletionFilters!=null && Globals.arrSelectiveServerDeletionFilters.Length!=0)
            {
                Globals.IsSelectiveValidate = true;
                Lorneno.Client.Base.Filters objFilters = new Lorneno.Client.Base.Filters();

                for(int i=0;i<Globals.arrSelectiveServerDeletionFilters.Length;i++)
                {
                    Lorneno.Client.Base.Filter objFilter = new Lorneno.Client.Base.Filter(Globals.arrSelectiveServerDeletionFilters[i]);
                    objFilters.Add(objFilter);
                }

                objLornenoListMgr.DeleteLornenoFileByTypePermanently(objFilters);

				DeleteFilters(objFilters);

                Globals.IsSelectiveValidate = false;
            }

            // Only the filter global is reset here; the parking and modified deletion globals are
            // left unchanged by this handler.
            Globals.arrSelectiveServerDeletionFilters = null;

            // Membership status is refreshed only when logged in and not working offline.
            if(!objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline) && Globals.IsLoggedIn)
            {
                GetMemberShipStatus();
            }
        }

        public void RetrievingServerImageStartHandler(Command cmd)
        {
            if(Globals.IsLoggedIn)
            {

                // Logged in: a ParkingLotManager is created with its error handler and asked for
                // the server image; the finish handler detaches and drops it.
                objGetServerImageManager = new ParkingLotManager();
                objGetServerImageManager.OnError += new ErrorHandler(objGetServerImageManager_OnError);

                if(!Globals.IsServerImageCalledNormal)
                {
                    objGetServerImageManager.GetServerImageDS();
                }
                else
                {
                    objGetServerImageManager.GetServerImageDS();
                }
            }
            else
            {
                FinishCommand(ApplicationCommand.RetrievingServerImage);

                // Not logged in, the command finishes first. With auto-login and a connection, the
                // login dialog opens unless a login panel already exists, in which case the
                // request is only flagged as pending.
                if(IsAutoLogin() && Globals.IsConnected)
                {
                    if(LoginPanel.frmLoginPanel==null)
                    {
                        ShowLoginDialog();
                    }
                    else
                    {
                        bIsRetrieveServerImageIsPending = true;
                    }
                }
                else if(cmd.StartedBy==null)
                {
                    if(objArbussingTimer!=null)
                    {
                        RemoveTimerFromCommand();
                        DisposeArbussingTimer();
                        CreateTimer();
                    }
                }
                else
                {
                    ExtendedTimer timer = cmd.StartedBy as ExtendedTimer;

                    if(timer!=null)
                    {
                        if(objArbussingTimer!=null)
                        {
                            RemoveTimerFromCommand();
                            DisposeArbussingTimer();
                            CreateTimer();
                        }
                    }
                    else if(frmMainPanel!=null && Globals.IsConnected)
                    {
                        ShowLoginDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches and drops the image manager, recreates the timer, and refreshes membership
        /// status when logged in and online.
        /// </summary>
        public void RetrievingServerImageFinishHandler(Command cmd)
        {
            if(objGetServerImageManager!=null)
            {
                objGetServerImageManager.OnError -= new ErrorHandler(objGetServerImageManager_OnError);
                objGetServerImageManager = null;
            }

            if(objArbussingTimer!=null)
            {
                RemoveTimerFromCommand();
                DisposeArbussingTimer();
                CreateTimer();
            }

            if(!objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline) && Globals.IsLoggedIn)
            {
                GetMemberShipStatus();
            }
        }

        public void WorkOfflineHandler(Command cmd)
        {
            // As a disconnection does: working offline ends working online.
            if (objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOnline))
                FinishCommand(ApplicationCommand.WorkOnline);
        }

        public void WorkOnlineHandler(Command cmd)
        {
            // As a connection does: working online ends working offline.
            if (objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline))
                FinishCommand(ApplicationCommand.WorkOffline);
        }

        /// <summary>
        /// Stores the instance from Synchronizer.CreateSynchronizer in objSynchronizer.
        /// </summary>
        private void InitSynchronizer()
        {
            objSynchronizer = Synchronizer.CreateSynchronizer();
        }

    }

}
