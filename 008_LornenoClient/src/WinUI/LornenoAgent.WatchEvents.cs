/*
 * Keeps the persisted watch-location list and the tracked file lists in step with folders that the
 * watch manager reports as created, deleted or renamed. After each change it reloads the cached
 * _DeepWLs and _ShallowWLs from the persisted store. On first run it seeds the per-user
 * application-data directory, either by copying settings left in the application folder or by
 * copying defaults from a store folder, and then starts LogonHook.exe. Single paths are added to
 * the file lists on a pool thread, looked up across the active and recycle lists in a fixed order
 * before a new entry is made. Server-image callbacks from the static ParkingLotManager events
 * refresh the global parking and modified lists and then finish the RetrievingServerImage command.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.WinUI;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Form Hosting PC agent.
	/// </summary>
	public partial class LornenoAgent : System.Windows.Forms.Form
	{
		#region BusinessObject Event Handlers
        /// <summary>
        /// Records a newly created watch location unless a persisted entry already has the same
        /// path once both paths are passed through MendYourWays. A recreated location takes its own
        /// branch: it is added and persisted, recycled files under it that still exist on disk are
        /// returned to the active list, and the method returns before the _DeepWLs and _ShallowWLs
        /// caches are reloaded. Nothing happens while objConfigMgr is null.
        /// </summary>
        private void objWatchManager_OnWatcherCreation(object sender, EventArgs e)
        {
            if (objConfigMgr != null)
            {
                WatcherEventArgs args = ((WatcherEventArgs)e);
                WatchLocation newWL = args.WatchInfo.WatchLocation;
                if (e != null)
                {
                    // check if this is already being watched -> do not recreate that watch location
                    WatchLocations watchLocs = GetPersistedWatchLocations();
                    // Linear scan in which the first match ends the search and clears newWL. Only
                    // the non-recreated branch below reads newWL, so a match changes nothing for a
                    // recreated location.
                    for (int iIndex = 0; iIndex < watchLocs.Count; iIndex++)
                    {
                        if (MendYourWays(watchLocs[iIndex].Path) ==
                            MendYourWays(args.WatchInfo.WatchLocation.Path))
                        {
                            newWL = null;
                            break;
                        }
                    }

                    if (args.WatchInfo.IsReCreated)
                    {
                        // In this branch the event's location is appended and persisted whether or
                        // not the scan above found a match.
                        watchLocs.Add(args.WatchInfo.WatchLocation);
                        PersistWatchLocations(watchLocs);

                        // recover files yet not deleted
                        LornenoListManager objLornenoListMgr = LornenoListManager.CreateLornenoListManager();
                        LornenoFilesEx filesInRecycleListToBeRestored = objLornenoListMgr.GetRecycleLornenoFilesByPath(args.WatchInfo.WatchLocation.Path);
                        if (filesInRecycleListToBeRestored.Count != 0)
                        {
                            LornenoFilesEx refindincExFrmRecycleList = new LornenoFilesEx();
                            foreach (LornenoFile file in filesInRecycleListToBeRestored)
                            {
                                // Only recycled entries whose ClientLocation still exists on disk
                                // are passed on. Entries whose file is gone are not restored.
                                if (System.IO.File.Exists(file.ClientLocation))
                                {
                                    refindincExFrmRecycleList.Add(file);
                                }
                            }

                            if (refindincExFrmRecycleList.Count != 0)
                            {
                                // AddLornenoFiles takes an array, so the filtered collection is
                                // copied into one first. For example, 5 recycled entries of which
                                // 3 still exist yield a 3-element array.
                                LornenoFile[] filesExFrmRecycle = new LornenoFile[refindincExFrmRecycleList.Count];
                                refindincExFrmRecycleList.CopyTo(filesExFrmRecycle, 0);
                                objLornenoListMgr.AddLornenoFiles(filesExFrmRecycle);
                                filesInRecycleListToBeRestored.Clear();
                                filesInRecycleListToBeRestored = null;
                            }
                        }
                        return;
                    }
                    else
                    {
                        // newWL is null here when the scan matched an existing path. In that case
                        // nothing is appended and the store is not rewritten.
                        if (newWL != null)
                        {
                            watchLocs.Add(newWL);
                            PersistWatchLocations(watchLocs);
                        }
                    }
                    // Reloading both caches from the persisted store lets later lookups see the
                    // added location. Only the non-recreated branch reaches this point.
                    _DeepWLs = GetPersistedDeepwatchLocations();
                    _ShallowWLs = GetPersistedShallowwatchLocations();
                }
            }
        }

        /// <summary>
        /// Removes the reported location from the watch list and drops its tracked files. Recursive
        /// locations go through DeleteLornenoFolder and shallow ones through
        /// DeleteLornenoShallowFolder.
        /// </summary>
        private void objWatchManager_OnWatcherDeletion(object sender, EventArgs e)
        {
            if (objConfigMgr != null)
            {
                try
                {
                    WatcherEventArgs args = ((WatcherEventArgs)e);
                    WatchLocation deleteWL = null;

                    if (e != null)
                    {
                        // Reads through GetWatchLocations, while creation uses
                        // GetPersistedWatchLocations and rename uses
                        // OnlyGetPersistedWatchLocations. The match uses the same MendYourWays
                        // comparison as the other handlers.
                        WatchLocations watchLocs = GetWatchLocations();
                        for (int iIndex = 0; iIndex < watchLocs.Count; iIndex++)
                        {
                            if (MendYourWays(watchLocs[iIndex].Path) ==
                                MendYourWays(args.WatchInfo.WatchLocation.Path))
                            {
                                deleteWL = watchLocs[iIndex];
                                break;
                            }
                        }

                        // When no entry matches, the store is left as it is, but the tracked files
                        // under the path are still removed below.
                        if (deleteWL != null)
                        {
                            watchLocs.Delete(deleteWL);
                            PersistWatchLocations(watchLocs);
                        }

                        // The branch follows the event's own IncludeSubDirectories flag rather
                        // than the removed entry's flag. Every call passes the persisted filters
                        // as an array.
                        if (args.WatchInfo.WatchLocation.IncludeSubDirectories)
                        {
                            bool IsFolder = true;
                            if (System.IO.Directory.Exists(args.WatchInfo.WatchLocation.Path))
                            {
                                IsFolder = false;
                            }

                            if (IsFolder)
                            {
                                objLornenoListMgr.DeleteLornenoFolder(args.WatchInfo.WatchLocation.Path, this.GetPersistedFilters().ToArray());
                            }
                            else
                            {
                                objLornenoListMgr.DeleteLornenoFolder(args.WatchInfo.WatchLocation.Path, this.GetPersistedFilters().ToArray(), false);
                            }
                        }
                        else
                        {
                            bool IsFile = true;
                            if (System.IO.Directory.Exists(args.WatchInfo.WatchLocation.Path))
                            {
                                IsFile = false;
                            }
                            else if (System.IO.File.Exists(args.WatchInfo.WatchLocation.Path))
                            {
                                IsFile = false;
                            }
                            
                            if (IsFile)
                            {
                                objLornenoListMgr.DeleteLornenoShallowFolder(args.WatchInfo.WatchLocation.Path, this.GetPersistedFilters().ToArray());
                            }
                            else
                            {
                                objLornenoListMgr.DeleteLornenoShallowFolder(args.WatchInfo.WatchLocation.Path, this.GetPersistedFilters().ToArray(), false);
                            }
                        }
                    }
                    // The caches are reloaded even when e was null. Any exception from the
                    // lookups, the persistence or the list-manager calls is published and echoed
                    // to the console instead of propagating to the watch manager.
                    _DeepWLs = GetPersistedDeepwatchLocations();
                    _ShallowWLs = GetPersistedShallowwatchLocations();
                }
                catch (Exception ExOuter)
                {
                    ExceptionPublisher.Publish(ExOuter);
                    System.Console.WriteLine(ExOuter.Message);
                }
            }
        }

        private void objWatchManager_OnWatcherError(object sender, EventArgs e)
        {
            // Only the innermost exception's exact type is tested, so a subclass of
            // InternalBufferOverflowException does not match. A buffer overflow means watcher
            // events may have been lost, so a Validate command is started. Every other watcher
            // error is ignored by this handler.
            ErrorEventArgs args = (ErrorEventArgs)e;
            if (args.GetException().GetBaseException().GetType() == typeof(System.IO.InternalBufferOverflowException))
            {
                StartCommand(ApplicationCommand.Validate);
            }
        }

        private void objWatchManager_OnError(object sender, ErrorEventArgs e)
        {
            // The watcher exception becomes the inner exception of a new one that carries the
            // ARBUSAGENT_ERR_WATCHER user message, so the published entry keeps the original
            // cause.
            ExceptionPublisher.Publish(new Exception(UserMessages.ARBUSAGENT_ERR_WATCHER, e.GetException()));
        }

        private void objWatchManager_OnWatcherRename(object sender, EventArgs e)
        {
            // Replaces the persisted entry whose path matches the old location with the event's
            // new location. It then asks the list manager to move tracked files from the old
            // folder path to the new one and synchronizes any files that call returns. When no
            // entry matches, nothing is persisted or renamed.
            if (objConfigMgr != null)
            {
                WatcherRenameEventArgs args = ((WatcherRenameEventArgs)e);
                WatchLocation oldWL = null;
                if (e != null)
                {
                    // replace new watch location instead of old watch location
                    WatchLocations watchLocs = OnlyGetPersistedWatchLocations();
                    for (int iIndex = 0; iIndex < watchLocs.Count; iIndex++)
                    {
                        if (MendYourWays(watchLocs[iIndex].Path) ==
                            MendYourWays(args.WatchInfo.WatchLocation.Path))
                        {
                            oldWL = watchLocs[iIndex];
                            break;
                        }
                    }

                    if (oldWL != null)
                    {
                        // The old entry is deleted before the new one is added, and the list is
                        // persisted once after both steps.
                        watchLocs.Delete(oldWL);

                        oldWL = args.NewWatchInfo.WatchLocation;
                        watchLocs.Add(oldWL);
                        PersistWatchLocations(watchLocs);

                        // The second cast reads the old path through the WatcherEventArgs view of
                        // the same event object. It is the same path used for the match above.
                        LornenoFilesEx files = objLornenoListMgr.RenameLornenoFolder(((WatcherEventArgs)e).WatchInfo.WatchLocation.Path, args.NewWatchInfo.WatchLocation.Path);
                        // Synchronize runs only when the rename touched at least one tracked file.
                        if (files.Count != 0)
                        {
                            objSynchronizer.Synchronize(files);
                        }
                    }
                }
            }
            // These reloads sit outside the objConfigMgr check, so they run even when the
            // configuration manager is null.
            _DeepWLs = GetPersistedDeepwatchLocations();
            _ShallowWLs = GetPersistedShallowwatchLocations();
        }


        /// <summary>
        /// Reports an upgrade only when three things hold: the application folder exists, it holds
        /// the sPAEDatabase file, and the upgrade-info file in the all-users directory does not
        /// exist yet. Any exception is published and treated as no upgrade.
        /// </summary>
        private bool IsUpgrade()
        {
            try
            {
                string allUserAppDir = Helper.GetAllUserApplicationDirectory();
                string upgradeInfoFile = Path.Combine(allUserAppDir, sUpgradeInfo);

                string appDirectory = AppDomain.CurrentDomain.BaseDirectory;
                DirectoryInfo di = new DirectoryInfo(appDirectory);
                if (di.Exists)
                {
                    string paeDB = Path.Combine(appDirectory, sPAEDatabase);
                    if (File.Exists(paeDB) && (!File.Exists(upgradeInfoFile)))
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                return false;
            }
        }

        /// <summary>
        /// Copies settings files from the top level of sSourcePath into sDestinationPath, without
        /// reading subfolders, overwriting earlier copies and making them writable. It then makes
        /// sure three defaults exist in the application-data directory, copying them from the
        /// application folder when missing. The result is false only if a matched copy fails;
        /// failed default copies and attribute changes do not affect it. A null source returns true
        /// with nothing copied, and a missing source directory makes GetFiles throw to the caller.
        /// </summary>
        private bool CopySettings(string sSourcePath, string sDestinationPath)
        {
            bool bRetValue = true;

            string sSrcPath = sSourcePath;
            string sDestPath = sDestinationPath;

            if (sSrcPath != null)
            {
                DirectoryInfo di = new DirectoryInfo(sSrcPath);
                FileInfo[] fileArray = di.GetFiles();

                // The first two names also match by prefix, so any file starting with
                // "ActiveLornenoList" or "Config.xml" is copied. For example, "ActiveLornenoList.1" is
                // copied too. Name matching ignores case.
                string paeDatabaseName = "ActiveLornenoList";
                string pceConfigFileName = "Config.xml";
                string pceConfigFileName1 = "Config.xml.bak";
                string pceMoniterFileName = "MonitorInfo.xml";
                string paeDatabase = "LornenoFile.GDB";
                string fileTypeXmlName = "PCEFileTypes.xml";
                string paeFileTypeName = "PAEFileTypes.xml";
                string pceChkFile = "Check.xml";

                // An empty source directory skips both the copy loop and the default copies, and
                // the method returns true.
                if (fileArray != null && fileArray.Length != 0)
                {
                    //creating destination directory if it does not exists
                    if (!Directory.Exists(Helper.GetApplicationDataDirectory()))
                    {
                        Directory.CreateDirectory(Helper.GetApplicationDataDirectory());
                    }

                    foreach (FileInfo fi in fileArray)
                    {
                        // For example, "config.xml.bak" already passes the Config.xml prefix test.
                        // Check.xml, MonitorInfo.xml, both file-type lists and the database file
                        // must match exactly.
                        if (fi.Name.ToLower().StartsWith(paeDatabaseName.ToLower()) ||
                            fi.Name.ToLower().StartsWith(pceConfigFileName.ToLower()) ||
                            fi.Name.ToLower().StartsWith(pceConfigFileName.ToLower()) ||
                            fi.Name.ToLower() == paeDatabaseName.ToLower() ||
                            fi.Name.ToLower() == pceConfigFileName.ToLower() ||
                            fi.Name.ToLower() == pceChkFile.ToLower() ||
                            fi.Name.ToLower() == pceMoniterFileName.ToLower() ||
                            fi.Name.ToLower() == paeFileTypeName.ToLower() ||
                            fi.Name.ToLower() == fileTypeXmlName.ToLower() ||
                            fi.Name.ToLower() == paeDatabase.ToLower() ||
                            fi.Name.ToLower() == pceConfigFileName1.ToLower())
                        {
                            try
                            {
                                // A failed copy is published and marks the result false, but the
                                // loop goes on with the remaining files.
                                File.Copy(fi.FullName, Path.Combine(sDestPath, fi.Name), true);
                            }
                            catch (Exception e)
                            {
                                ExceptionPublisher.Publish(e);
                                bRetValue = false;
                            }

                            try
                            {
                                // File.Copy carries the source attributes over, so a read-only
                                // source stays read-only until this step. A failure here is
                                // ignored.
                                FileHelper.ChangeFileAttributesToWritable(Path.Combine(sDestPath, fi.Name));
                            }
                            catch
                            {
                            }

                            try
                            {
                                // Each copied file writes a trace line through a listener on
                                // UpgrdaeTrace.txt in the application folder. Any failure in this
                                // step is ignored.
                                Stream fout = File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpgrdaeTrace.txt"));

                                TextWriterTraceListener twtl = new TextWriterTraceListener(fout);
                                Trace.Listeners.Add(twtl);

                                Trace.WriteLine("-------------File Copied:" + fi.Name + "------------------");
                            }
                            catch { }
                        }
                    }

                    //copying paedatabase if not exist
                    {
                        // The default copies read from the application folder, not from
                        // sSourcePath, and run only when the target file is absent, so an existing
                        // file is never overwritten here.
                        string strPaeDatabase = Path.Combine(Helper.GetApplicationDataDirectory(), paeDatabase);

                        if (!File.Exists(strPaeDatabase))
                        {
                            try
                            {
                                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, paeDatabase), strPaeDatabase, true);
                            }
                            catch (Exception ex)
                            {
                                // After the failure is published, the same copy is tried once
                                // more. A second failure is ignored and leaves the file missing.
                                ExceptionPublisher.Publish(ex);
                                try
                                {
                                    string sSrcFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, paeDatabase);
                                    File.Copy(sSrcFile, strPaeDatabase, true);
                                    FileHelper.ChangeFileAttributesToWritable(strPaeDatabase);
                                }
                                catch { }
                            }

                            try
                            {
                                FileHelper.ChangeFileAttributesToWritable(strPaeDatabase);
                            }
                            catch
                            {
                            }
                        }
                    }

                    //copying PCEFileType if not exist
                    {
                        // Same pattern as the database file: it is copied from the application
                        // folder only when absent, retried once after a published failure, then
                        // made writable.
                        string strPceFileType = Path.Combine(Helper.GetApplicationDataDirectory(), fileTypeXmlName);

                        if (!File.Exists(strPceFileType))
                        {
                            try
                            {
                                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileTypeXmlName), strPceFileType, true);
                            }
                            catch (Exception ex)
                            {
                                ExceptionPublisher.Publish(ex);
                                try
                                {
                                    string strSrcFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileTypeXmlName);
                                    File.Copy(strSrcFile, strPceFileType, true);
                                    FileHelper.ChangeFileAttributesToWritable(strPceFileType);
                                }
                                catch { }
                            }

                            try
                            {
                                FileHelper.ChangeFileAttributesToWritable(strPceFileType);
                            }
                            catch
                            {
                            }
                        }
                    }

                    //copying paeFileType if not exist
                    {
                        // Same pattern again for the paeFileTypeName file. Its failures do not
                        // change the returned value.
                        string strPaeFileType = Path.Combine(Helper.GetApplicationDataDirectory(), paeFileTypeName);

                        if (!File.Exists(strPaeFileType))
                        {
                            try
                            {
                                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, paeFileTypeName), strPaeFileType, true);
                            }
                            catch (Exception ex)
                            {
                                ExceptionPublisher.Publish(ex);
                                try
                                {
                                    string strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, paeFileTypeName);
                                    File.Copy(strFile, strPaeFileType, true);
                                    FileHelper.ChangeFileAttributesToWritable(strPaeFileType);
                                }
                                catch { }
                            }

                            try
                            {
                                FileHelper.ChangeFileAttributesToWritable(strPaeFileType);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// Seeds the application-data directory only when at least one of the three required files
        /// is missing. An upgrade is tried first and ends the method only if the settings copy
        /// succeeds and LogonHook.exe starts. Otherwise, or when no upgrade applies, the three
        /// files are copied from the default store folder under the application folder and
        /// LogonHook.exe is started.
        /// </summary>
        private void CheckAndCopyDefaultConfiguration()
        {
            // add default configuration
            if (!IsDefaultCOnfigurationPresent())
            {
                bool bIsUpgrade = IsUpgrade();

                if (bIsUpgrade)
                {
                    string strAppDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    string strApplicationData = Helper.GetApplicationDataDirectory();
                    string strAllUserApplicationData = Path.Combine(Helper.GetAllUserApplicationDirectory(), sUpgradeInfo);

                    // From here on, bIsUpgrade is reused as a success flag, and each later step
                    // runs only if the earlier ones succeeded.
                    bIsUpgrade = CopySettings(strAppDirectory, strApplicationData);

                    if (bIsUpgrade)
                    {
                        string strLogonApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogonHook.exe");
                        //run the logon Agent
                        try
                        {
                            Process.Start(strLogonApp);
                        }
                        catch (Exception ex)
                        {
                            ExceptionPublisher.Publish(ex);
                            bIsUpgrade = false;
                        }
                    }
                    if (bIsUpgrade)
                    {
                        try
                        {
                            UpdateInfo updateInfo = new UpdateInfo();
                            updateInfo.IsLogonAppRun = true;
                            updateInfo.IsUpdatesApplied = true;
                            // The path passed is the all-users upgrade-info path whose absence
                            // IsUpgrade tests. A failure while saving is ignored and does not
                            // clear bIsUpgrade.
                            this.PersistUpdateInfo(strAllUserApplicationData, updateInfo);
                        }
                        catch
                        {
                        }
                    }

                    // If the upgrade did not fully succeed, the default configuration below is
                    // copied on top of whatever files the upgrade already placed.
                    if (bIsUpgrade)
                    {
                        return;
                    }
                }

                //add default configuration

                string sDefaultStorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sDefaultStore);
                if (sDefaultStorePath != null)
                {
                    // If the default store folder is missing, the method ends without copying
                    // anything and without starting LogonHook.exe.
                    DirectoryInfo di = new DirectoryInfo(sDefaultStorePath);

                    //check it exist or not
                    if (di.Exists)
                    {
                        try
                        {
                            string sApplicationDataDirectory = Helper.GetApplicationDataDirectory();

                            //copy PaeFileType.xml
                            {
                                // FindFile matches names case-insensitively and returns an empty
                                // string when a file is missing. File.Copy then throws, which
                                // stops the remaining copies and is rethrown to the caller.
                                string sFile = this.FindFile(di, sPAEFileType);
                                string sCopyPath = Path.Combine(sApplicationDataDirectory, sPAEFileType);

                                // Only the first copy creates the directory; the two later copies
                                // rely on it already existing.
                                if (!System.IO.Directory.Exists(sApplicationDataDirectory))
                                {
                                    System.IO.Directory.CreateDirectory(sApplicationDataDirectory);
                                }
                                File.Copy(sFile, sCopyPath, true);
                                try
                                {
                                    FileHelper.ChangeFileAttributesToWritable(sCopyPath);
                                }
                                catch
                                {
                                }
                            }
                            //copy PceFileType.xml
                            {
                                string sFile = FindFile(di, sPCEFileType);
                                string sCopyPath = Path.Combine(sApplicationDataDirectory, sPCEFileType);
                                File.Copy(sFile, sCopyPath, true);
                                try
                                {
                                    FileHelper.ChangeFileAttributesToWritable(sCopyPath);
                                }
                                catch
                                {
                                }
                            }
                            //copy paeDatabase
                            {
                                string sFile = FindFile(di, sPAEDatabase);
                                string sCopyPath = Path.Combine(sApplicationDataDirectory, sPAEDatabase);
                                File.Copy(sFile, sCopyPath, true);
                                try
                                {
                                    FileHelper.ChangeFileAttributesToWritable(sCopyPath);
                                }
                                catch
                                {
                                }
                            }

                            string strLogonApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogonHook.exe");
                            //run the logon Agent
                            try
                            {
                                Process.Start(strLogonApp);
                            }
                            catch (Exception ex)
                            {
                                // A failure to start the logon program is published but does not
                                // fail the method, unlike a failed copy.
                                ExceptionPublisher.Publish(ex);
                            }
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            throw (e);
                        }
                        catch (Exception e)
                        {
                            throw (e);
                        }
                    }
                }
            }
        }

        private bool IsDefaultCOnfigurationPresent()
        {
            // Returns true only when the application-data directory exists and holds all three
            // required files, as found case-insensitively by FindFile. The first missing file
            // returns false at once.
            string sApplicationDataDirectory = Helper.GetApplicationDataDirectory();

            bool bPresent = true;
            if (System.IO.Directory.Exists(sApplicationDataDirectory))
            {
                DirectoryInfo di = new DirectoryInfo(sApplicationDataDirectory);
                if (FindFile(di, sPAEFileType) == string.Empty)
                {
                    return bPresent = false;
                }
                if (FindFile(di, sPCEFileType) == string.Empty)
                {
                    return bPresent = false;
                }
                if (FindFile(di, sPAEDatabase) == string.Empty)
                {
                    return bPresent = false;
                }

                return bPresent;
            }
            else
            {
                return false;
            }
        }

        private string FindFile(DirectoryInfo DI, string sFileName)
        {
            // Returns the full path of the first top-level file whose name equals sFileName,
            // ignoring case. It returns an empty string when nothing matches or the directory does
            // not exist, which is why callers compare the result with string.Empty.
            if (DI.Exists)
            {
                FileInfo[] fileInfoArray = DI.GetFiles();

                foreach (FileInfo fi in fileInfoArray)
                {
                    if (fi.Name.ToLower() == sFileName.ToLower())
                    {
                        return fi.FullName;
                    }
                }
            }

            return string.Empty;
        }

        private bool NeedUpgrade()
        {
            //using configuration manager
            Lorneno.Client.Base.ConfigReserved configReserver = this.objConfigMgr.GetReservedConfiguration();
            if (configReserver == null)
            {
                return true;
            }

            return false;
        }

        public void UpgradeOldConfiguration()
        {
        }
        private Lorneno.Client.Base.ConfigReserved CreateReservedSettings()
        {
            Lorneno.Client.Base.ConfigReserved configReserve;
            // Builds a ConfigReserved whose three reserved values are all the string "false".
            configReserve = new Lorneno.Client.Base.ConfigReserved();
            configReserve.Reserved0 = "false";
            configReserve.Reserved1 = "false";
            configReserve.Reserved2 = "false";
            return configReserve;
        }

        private WatchLocations GetDeepWatchChild(string sWL)
        {
            // Collects recursive entries from htWatchLocationToBeCreated whose Path equals sWL or
            // is a suffix of it. Keys are paths, and each value must be a boxed bool giving
            // IncludeSubDirectories, or the cast throws. For example, with sWL "D:\Docs\Work", a
            // recursive entry whose Path is "Docs\Work" is returned, while a shallow entry with
            // the same path is skipped.
            WatchLocations wl = new WatchLocations();
            foreach (string strWl in htWatchLocationToBeCreated.Keys)
            {
                bool IncludeSurDirectories = (bool)htWatchLocationToBeCreated[strWl];
                WatchLocation WatchLoc = new WatchLocation(strWl);
                WatchLoc.IncludeSubDirectories = IncludeSurDirectories;

                if (WatchLoc.IncludeSubDirectories)
                {
                    if (WatchLoc.Path == sWL || sWL.EndsWith(WatchLoc.Path))
                    {
                        wl.Add(WatchLoc);
                    }
                }
            }

            return wl;
        }

        private bool AreChildWatched(string sWL)
        {
            // Returns true when some recursive entry's Path is a proper suffix of sWL, that is a
            // different string that sWL ends with; an equal path does not count. Both tests are
            // case-sensitive string comparisons.
            foreach (string strWl in htWatchLocationToBeCreated.Keys)
            {
                bool IncludeSurDirectories = (bool)htWatchLocationToBeCreated[strWl];
                WatchLocation WatchLoc = new WatchLocation(strWl);
                WatchLoc.IncludeSubDirectories = IncludeSurDirectories;

                if (WatchLoc.IncludeSubDirectories)
                {
                    if (!(sWL == WatchLoc.Path) && sWL.EndsWith(WatchLoc.Path))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IsParentWatched(string sWatchLocation)
        {
            // Returns true when some recursive entry's Path is a proper prefix of sWatchLocation.
            // For example, an entry "C:\Data" makes "C:\Data\Mail" true, but "C:\Data" itself
            // false. Shallow entries are ignored.
            foreach (string strWl in htWatchLocationToBeCreated.Keys)
            {
                bool IncludeSurDirectories = (bool)htWatchLocationToBeCreated[strWl];
                WatchLocation WatchLoc = new WatchLocation(strWl);
                WatchLoc.IncludeSubDirectories = IncludeSurDirectories;

                if (WatchLoc.IncludeSubDirectories)
                {
                    if (!(sWatchLocation == WatchLoc.Path) && sWatchLocation.StartsWith(WatchLoc.Path))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IsUnderWatchLocation(WatchLocation WL)
        {
            ConfigWatchLocations cWLs;
            // Reads the configured watch locations rather than htWatchLocationToBeCreated. It
            // returns true when a recursive configured location has the same path as WL or is a
            // string prefix of it. Shallow locations never match, even when the path is equal.
            cWLs = this.objConfigMgr.GetWatchLocationsConfiguration();
            foreach (ConfigWatchLocation cWL in cWLs)
            {
                if (cWL.IncludeSubDirectories)
                {
                    if (cWL.Path == WL.Path || WL.Path.StartsWith(cWL.Path))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private FileInfo[] GetFilesOnDisk(DirectoryInfo objDI, string FilterSearchPattern)
        {
            FileInfo[] fileInfoArray = null;

            // Any exception from GetFiles is published and turned into a null result, so callers
            // must test for null rather than catch.
            try
            {
                fileInfoArray = objDI.GetFiles(FilterSearchPattern);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);

                fileInfoArray = null;
            }

            return fileInfoArray;
        }


        private void AddFolder(string Path, bool IsScanDeep)
        {
            // Adds every file in Path that matches the configured extension filters to the active
            // list in one AddLornenoFiles call, and for a deep scan recurses into each subfolder.
            // A missing folder is skipped silently, but an exception from Directory.GetDirectories
            // is not caught here.
            if (!System.IO.Directory.Exists(Path))
            {
                return;
            }

            DirectoryInfo di = new DirectoryInfo(Path);
            string[] sFilters = GetConfigFilters();

            ArrayList alToBeArbussedFiles = new ArrayList();
            // A file that matches two filters is added twice. Duplicates are left for
            // AddLornenoFiles to handle.
            foreach (string searchPattern in sFilters)
            {
                // Each filter is an extension without the dot, so "doc" becomes "*.doc". A
                // three-letter extension pattern also matches longer extensions, so "*.doc"
                // returns "a.docx" as well.
                string FilterSearchPattern = "*." + searchPattern;
                FileInfo[] fileInfoArray = GetFilesOnDisk(di, FilterSearchPattern);

                if (fileInfoArray != null)
                {
                    if (fileInfoArray.Length > 0)
                    {
                        foreach (FileInfo fi in fileInfoArray)
                        {
                            LornenoFile file = new LornenoFile();
                            file.ClientLocation = fi.FullName;
                            alToBeArbussedFiles.Add(file);
                        }
                    }
                }
            }

            // A folder with no matching files makes no AddLornenoFiles call, but recursion still
            // continues below.
            if (alToBeArbussedFiles.Count != 0)
            {
                LornenoFile[] _files = new LornenoFile[alToBeArbussedFiles.Count];
                lock (alToBeArbussedFiles.SyncRoot)
                {
                    alToBeArbussedFiles.CopyTo(_files, 0);
                }
                alToBeArbussedFiles = null;

                if (_files.Length != 0)
                {
                    this.objLornenoListMgr.AddLornenoFiles(_files);
                }
            }

            // Recursion depth follows folder depth, and each subfolder gets its own
            // AddLornenoFiles call.
            if (IsScanDeep)
            {
                string[] Folders = System.IO.Directory.GetDirectories(Path);
                foreach (string AddPath in Folders)
                {
                    AddFolder(AddPath, true);
                }
            }
        }

        /// <summary>
        /// Add Lorneno File
        /// </summary>
        private void AddLornenoFileUIHandler(string Path)
        {
            #region Add Lorneno File

            try
            {
                // Looks the path up in a fixed order: active list by path, recycle list by path,
                // GetRealFile, then GetRealFileInRecycleList. The first hit is cloned, given the
                // new path and re-added. A miss in all four adds a fresh entry that holds only the
                // path. Exceptions are published here instead of reaching EndInvoke, and nothing
                // happens when objLornenoListMgr is null.
                if (this.objLornenoListMgr != null)
                {
                    LornenoFile lornenoFile = (LornenoFile)this.objLornenoListMgr.GetLornenoFileByPath(Path);
                    if (lornenoFile != null)
                    {
                        // The stored entry is left untouched. The clone gets the new path and is
                        // invalidated before SetTag, SetWatchLocation and SetFileInfoEntries are
                        // applied to it.
                        LornenoFile newLornenoFile = (LornenoFile)lornenoFile.Clone();
                        newLornenoFile.ClientLocation = Path;
                        newLornenoFile.Invalidate();

                        this.objLornenoListMgr.SetTag(newLornenoFile);
                        this.objLornenoListMgr.SetWatchLocation(newLornenoFile);

                        SetFileInfoEntries(newLornenoFile);

                        this.objLornenoListMgr.UpdateAndAddLornenoFile(newLornenoFile);

                        // The parking list is indexed by LornenoFileID, and a hit removes the file
                        // from it.
                        if (Globals.arrParkingFiles[newLornenoFile.LornenoFileID] != null)
                        {
                            Globals.arrParkingFiles.Remove(newLornenoFile);
                        }

                        // Synchronize runs only when IsArbussedBefore holds and the path really
                        // changed, compared case-insensitively. For example, an entry at
                        // "C:\A\x.doc" reported again as "c:\a\X.DOC" is re-added but not
                        // synchronized.
                        if (IsArbussedBefore(newLornenoFile) && lornenoFile.ClientLocation.ToLower() != Path.ToLower())
                        {
                            LornenoFilesEx lornenoFiles = new LornenoFilesEx();
                            lornenoFiles.Add(newLornenoFile);

                            try
                            {
                                // A synchronize failure is published here, and the entry stays
                                // re-added.
                                this.objSynchronizer.Synchronize(lornenoFiles);
                            }
                            catch (Exception exOuter)
                            {
                                ExceptionPublisher.Publish(exOuter);
                            }
                        }

                        newLornenoFile = null;
                        lornenoFile = null;
                        return;
                    }

                    // A recycle-list match is put back with AddLornenoFile, not
                    // UpdateAndAddLornenoFile as for an active match.
                    lornenoFile = (LornenoFile)this.objLornenoListMgr.GetRecycleLornenoFileByPath(Path);
                    if (lornenoFile != null)
                    {
                        LornenoFile newLornenoFile = (LornenoFile)lornenoFile.Clone();
                        newLornenoFile.ClientLocation = Path;
                        newLornenoFile.Invalidate();

                        this.objLornenoListMgr.SetTag(newLornenoFile);
                        this.objLornenoListMgr.SetWatchLocation(newLornenoFile);

                        SetFileInfoEntries(newLornenoFile);

                        this.objLornenoListMgr.AddLornenoFile(newLornenoFile);

                        if (Globals.arrParkingFiles[newLornenoFile.LornenoFileID] != null)
                        {
                            Globals.arrParkingFiles.Remove(newLornenoFile);
                        }

                        if (IsArbussedBefore(newLornenoFile) && lornenoFile.ClientLocation.ToLower() != Path.ToLower())
                        {
                            LornenoFilesEx lornenoFiles = new LornenoFilesEx();
                            lornenoFiles.Add(newLornenoFile);

                            try
                            {
                                this.objSynchronizer.Synchronize(lornenoFiles);
                            }
                            catch (Exception exOuter)
                            {
                                ExceptionPublisher.Publish(exOuter);
                            }
                        }

                        newLornenoFile = null;
                        lornenoFile = null;
                        return;
                    }

                    // GetRealFile is tried only after both path lookups miss. Its result goes back
                    // through UpdateAndAddLornenoFile, like an active match.
                    lornenoFile = (LornenoFile)this.objLornenoListMgr.GetRealFile(Path);
                    if (lornenoFile != null)
                    {
                        LornenoFile newLornenoFile = (LornenoFile)lornenoFile.Clone();
                        newLornenoFile.ClientLocation = Path;
                        newLornenoFile.Invalidate();

                        this.objLornenoListMgr.SetTag(newLornenoFile);
                        this.objLornenoListMgr.SetWatchLocation(newLornenoFile);

                        SetFileInfoEntries(newLornenoFile);

                        this.objLornenoListMgr.UpdateAndAddLornenoFile(newLornenoFile);

                        if (Globals.arrParkingFiles[newLornenoFile.LornenoFileID] != null)
                        {
                            Globals.arrParkingFiles.Remove(newLornenoFile);
                        }

                        if (IsArbussedBefore(newLornenoFile) && lornenoFile.ClientLocation.ToLower() != Path.ToLower())
                        {
                            LornenoFilesEx lornenoFiles = new LornenoFilesEx();
                            lornenoFiles.Add(newLornenoFile);

                            // Unlike the first two branches, a synchronize failure here falls to
                            // the outer catch, after the entry has already been re-added.
                            this.objSynchronizer.Synchronize(lornenoFiles);
                        }
                        lornenoFile = null;
                        newLornenoFile = null;
                        return;
                    }

                    // This last lookup puts a match back into the recycle list with
                    // AddRecycleLornenoFile, not into the active list.
                    lornenoFile = (LornenoFile)this.objLornenoListMgr.GetRealFileInRecycleList(Path);
                    if (lornenoFile != null)
                    {
                        LornenoFile newLornenoFile = (LornenoFile)lornenoFile.Clone();
                        newLornenoFile.ClientLocation = Path;
                        newLornenoFile.Invalidate();

                        this.objLornenoListMgr.SetTag(newLornenoFile);
                        this.objLornenoListMgr.SetWatchLocation(newLornenoFile);

                        SetFileInfoEntries(newLornenoFile);

                        this.objLornenoListMgr.AddRecycleLornenoFile(newLornenoFile);

                        if (Globals.arrParkingFiles[newLornenoFile.LornenoFileID] != null)
                        {
                            Globals.arrParkingFiles.Remove(newLornenoFile);
                        }

                        if (IsArbussedBefore(newLornenoFile) && lornenoFile.ClientLocation.ToLower() != Path.ToLower())
                        {
                            LornenoFilesEx lornenoFiles = new LornenoFilesEx();
                            lornenoFiles.Add(newLornenoFile);
                            this.objSynchronizer.Synchronize(lornenoFiles);
                        }

                        newLornenoFile = null;
                        lornenoFile = null;

                        return;
                    }

                    // No list knows the path, so a new entry with only ClientLocation set is
                    // added.
                    LornenoFile afile = new LornenoFile();
                    afile.ClientLocation = Path;
                    this.objLornenoListMgr.AddLornenoFile(afile);
                }
            }
            catch (Exception ex)
            {

                ExceptionPublisher.Publish(ex);
            }
            #endregion Add Lorneno File
        }

        private void AddLornenoFile(string Path)
        {
            // Runs the handler on a thread-pool thread through delegate BeginInvoke, and the
            // callback calls EndInvoke on the delegate passed as the async state.
            dlgAddLornenoFile dlg = new dlgAddLornenoFile(AddLornenoFileUIHandler);
            dlg.BeginInvoke(Path, new AsyncCallback(AddLornenoFileCallBack), dlg);
        }

        private void AddLornenoFileCallBack(IAsyncResult ar)
        {
            ((dlgAddLornenoFile)ar.AsyncState).EndInvoke(ar);
        }


		/// <summary>
        /// Attach parking lot manager handlers
		/// </summary>
        private void AttachParkingLotManagerHandler()
        {
            // The events are static, so each call adds another subscription, and calling this
            // twice makes each handler run twice per event.
            Lorneno.Client.BusinessObjects.ParkingLotManager.OnServerImageDS += new OnServerImageDSHandler(ParkingLotManager_OnServerImageDS);
            Lorneno.Client.BusinessObjects.ParkingLotManager.OnServerImageDSByTimeStamp += new OnServerImageDSHandler(ParkingLotManager_OnServerImageDSByTimeStamp);
        }

        private void ParkingLotManager_OnServerImageDSByTimeStamp(string status)
        {
            // Merges the manager's new and modified files into the global lists, skipping IDs
            // already present, and records the refresh time. It then lets the manager resolve both
            // merged lists and takes the manager's new and modified files as the new global lists.
            // FinishCommand runs even when objGetServerImageManager is null.
            if (objGetServerImageManager != null)
            {
                LornenoFilesEx arrParkedNewFiles = objGetServerImageManager.GetNewFiles();
                foreach (LornenoFile file in arrParkedNewFiles)
                {
                    // Indexing by LornenoFileID yields null for an unknown ID, which keeps each ID
                    // in the list at most once.
                    if (Globals.arrParkingFiles[file.LornenoFileID] == null)
                    {
                        Globals.arrParkingFiles.Add(file);
                    }
                }

                LornenoFilesEx arrParkedModifiedFiles = objGetServerImageManager.GetModifiedFiles();
                foreach (LornenoFile file in arrParkedModifiedFiles)
                {
                    if (Globals.arrModifiedFiles[file.LornenoFileID] == null)
                    {
                        Globals.arrModifiedFiles.Add(file);
                    }
                }

                Globals.LastParkingRefresh = objGetServerImageManager.GetParkingRefreshTime();

                // Resolution works on the merged lists, and the globals are replaced only
                // afterwards with what the manager returns.
                objGetServerImageManager.ResolveParkingFiles(Globals.arrParkingFiles);
                objGetServerImageManager.ResolveModifiedFiles(Globals.arrModifiedFiles);
                Globals.arrParkingFiles = objGetServerImageManager.GetNewFiles();
                Globals.arrModifiedFiles = objGetServerImageManager.GetModifiedFiles();
            }

            FinishCommand(ApplicationCommand.RetrievingServerImage);
        }

        private void ParkingLotManager_OnServerImageDS(string status)
        {
            // Replaces the global lists outright with the manager's new and modified files,
            // without merging, and sets IsServerImageCalledNormal, which the timestamp handler
            // above does not set.
            if (objGetServerImageManager != null)
            {
                Globals.arrParkingFiles = null;
                Globals.arrModifiedFiles = null;

                // new files
                Globals.IsServerImageCalledNormal = true;

                Globals.arrParkingFiles = objGetServerImageManager.GetNewFiles();

                // modified Files
                Globals.arrModifiedFiles = objGetServerImageManager.GetModifiedFiles();

                Globals.LastParkingRefresh = objGetServerImageManager.GetParkingRefreshTime();
            }

            FinishCommand(ApplicationCommand.RetrievingServerImage);
        }

        private void objGetServerImageManager_OnError(Exception ex)
        {
            // The failure is reported as a RetrieveServerImage error and the command is still
            // finished, so the command ends on error as well as on success.
            FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.RetrieveServerImage, ex));
            FinishCommand(ApplicationCommand.RetrievingServerImage);
        }

        #endregion Event Handlers
    }
}
