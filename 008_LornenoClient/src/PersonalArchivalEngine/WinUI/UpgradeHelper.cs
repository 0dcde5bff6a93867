/*
 * Migrates stored archive settings after an OS change. On systems whose OS major version is above
 * 5, when the OS version string saved in the application configuration differs from the current
 * one, source locations tagged with a special-folder name are pointed at that folder's path on
 * this system. Tagged archival files get their client paths rebuilt the same way, and then the
 * current version is saved. Tags have the form "FolderName;length" and Reserved0 has the form
 * "watchLength;includeSubdirectories"; SetTag, SetWatchLocation and GetRenderedFile write these
 * strings and the parsing helpers read them. A second set of helpers classifies watch locations
 * against three shared WatchLocations fields through the path-prefix relations in GetLocations,
 * and those fields must be assigned before any of those helpers run, because the constructor
 * leaves them unset.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using System.Collections;
using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Client.WinUI;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
    public class UpgradeHelper
    {
        /// <summary>
        /// Locations watched with subdirectories. GetLocations reads this field for DeepWatch
        /// queries, and FindWatchLocations adds entries to it and deletes entries from it.
        /// </summary>
        public WatchLocations _DeepWLs;
        /// <summary>
        /// Locations watched without subdirectories. GetLocations reads this field for ShallowWatch
        /// queries, the immediate-child and immediate-parent checks scan it, and FindWatchLocations
        /// appends to it.
        /// </summary>
        public WatchLocations _ShallowWLs;
        /// <summary>
        /// Excluded locations. GetLocations reads this field for enWatchType.Empty queries.
        /// </summary>
        public WatchLocations _ExcludedWLs;

        public UpgradeHelper()
        {
        }

        
        /// <summary>
        /// When the OS version has changed, re-renders the special folder source locations
        /// and the archival files to the paths of the current system
        /// </summary>
        public void CheckandUpgradeApplicationSettings()
        {
            // Any exception below reaches the outer catch, where it is published and not rethrown,
            // and the finally block resets the job manager cache on every path.
            try
            {
                // The job itself is not used further; its absence only stops the upgrade.
                ArchivalJob job = GetDefaultArchivalJob();
                // if job is null that happens mostly when PAE is launched for the first time
                // in the setup.
                if (job == null)
                    return;

                ArchivalJobManager objAJM = new ArchivalJobManager();
                ApplicationConfiguration configuration = null;
                try
                {
                    // If reading the configuration fails, configuration stays null, and the check
                    // below then treats the run as an OS change.
                    configuration = objAJM.GetApplicationConfiguration();
                }
                catch (Exception GetAppConfigurationException)
                {
                    ExceptionPublisher.Publish(GetAppConfigurationException);
                }

                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    // A stored configuration whose Misc1 is null does not trigger the upgrade;
                    // only a missing configuration, or a saved version string unequal to the
                    // current one, does.
                    if (configuration == null || (configuration != null && configuration.Misc1 != null && configuration.Misc1.ToString() != System.Environment.OSVersion.ToString()))
                    {
                        //1.Modifying the Source Locations path
                        Hashtable htSourceLocations = new Hashtable();

                        ArchivalJobManager objSourceLocationJobManager = new ArchivalJobManager();
                        // When there are no source locations, the method returns before
                        // PersistCurrentOSVersion, so the same check runs again at the next
                        // launch.
                        Location[] objLocations = objSourceLocationJobManager.GetSourceLocations();
                        if ((objLocations != null) && (objLocations.Length > 0))
                        {

                            for (int iCounter = 0; iCounter < objLocations.Length; iCounter++)
                            {
                                // The cast to SourceLocation throws for any other Location type,
                                // which ends the whole upgrade through the outer catch.
                                SourceLocation objLocation = (SourceLocation)(objLocations[iCounter]);
                                if (objLocation.Tag != null && objLocation.Tag.ToString() != "")
                                {
                                    string strModifiedSourceLocation = GetTagSourceLocation(objLocation.Tag.ToString());
                                    if (strModifiedSourceLocation != string.Empty)
                                    {
                                        string strRenderedLocation = GetRenderedSourceLocation(strModifiedSourceLocation);
                                        if (strRenderedLocation != string.Empty)
                                        {
                                            objLocation.Path = strRenderedLocation;
                                            objLocation.Tag = strModifiedSourceLocation + ";" + strRenderedLocation.Length;
                                        }
                                    }
                                    // Entries are keyed by path, so two locations that end up with
                                    // the same path collapse into one, and the later one wins.
                                    htSourceLocations[objLocation.Path] = objLocation;
                                }
                                else
                                {
                                    SourceLocation objSL = (SourceLocation)(objLocations[iCounter]);
                                    // Empty-string tags are stored as null in the rebuilt
                                    // location.
                                    objSL.Tag = null;
                                    htSourceLocations[objSL.Path] = objSL;
                                }
                            }
                        }
                        else
                        {
                            return;
                        }

                        if (htSourceLocations.Count > 0)
                        {
                            int iCounter;
                            // Every original location is deleted before the rebuilt set is added.
                            // A failed delete or add is published, and the loop carries on with
                            // the next entry.
                            for (iCounter = 0; iCounter < objLocations.Length; iCounter++)
                            {
                                try
                                {
                                    objSourceLocationJobManager.DeleteSourceLocation(objLocations[iCounter]);
                                }
                                catch (Exception DeleteSLException)
                                {
                                    ExceptionPublisher.Publish(DeleteSLException);
                                }
                            }
                            foreach (string strLocation in htSourceLocations.Keys)
                            {
                                SourceLocation objLocation;
                                try
                                {
                                    objLocation = (SourceLocation)htSourceLocations[strLocation];
                                    objSourceLocationJobManager.AddSourceLocation(objLocation);
                                }
                                catch (Exception AddSLException)
                                {
                                    ExceptionPublisher.Publish(AddSLException);
                                }
                            }
                        }




                        //2. With modification in Source location, changing the archival Files.
                        ArchivalListManager objALM = ArchivalListManager.CreateArchivalListManager();
                        ArchivalFiles objAFs;

                        try
                        {
                            // A failure here is rethrown to the outer catch. By then the source
                            // locations are already rewritten, but the files and the saved OS
                            // version are left unchanged.
                            objAFs = objALM.GetAllArchivalFiles();
                        }
                        catch (Exception GetAllArchivalFilesException_1)
                        {
                            ExceptionPublisher.Publish(GetAllArchivalFilesException_1);
                            throw GetAllArchivalFilesException_1;
                        }

                        ArchivalFiles objArchivalFiles = (ArchivalFiles)objAFs.Clone();
                        foreach (ArchivalFile arf in objArchivalFiles)
                        {
                            // GetRenderedFile changes the element in place, and its null return is
                            // ignored. A tag without ';' makes it throw before its own try, which
                            // aborts the rest of the upgrade.
                            if (IsTyped(arf)) GetRenderedFile(arf);
                        }

                        try
                        {
                            // Only ArchivalListManagerException is published and rethrown here;
                            // other exceptions go straight to the outer catch.
                            objALM.UpdateArchivalFiles(objArchivalFiles);
                        }
                        catch (ArchivalListManagerException UpdateArchivalFilesException)
                        {
                            ExceptionPublisher.Publish(UpdateArchivalFilesException);
                            throw UpdateArchivalFilesException;

                        }

                        // The OS version is recorded only after both the locations step and the
                        // files step have completed, so an interrupted upgrade is retried.
                        PersistCurrentOSVersion();


                    }
                }
            }
            catch (Exception generalException)
            {
                ExceptionPublisher.Publish(generalException);
            }
            finally
            {
                ArchivalJobManager.ResetCache();
            }
        }


        /// <summary>
        /// Saves the current OS version string in Misc1. If no configuration exists, it creates one
        /// with a new GUID as its ID. Only ArchivalJobManagerException is caught; other errors
        /// reach the caller.
        /// </summary>
        public void PersistCurrentOSVersion()
        {
            try
            {
                ArchivalJobManager objAJM = new ArchivalJobManager();
                ApplicationConfiguration objAC = objAJM.GetApplicationConfiguration();
                if (objAC == null)
                {
                    objAC = new ApplicationConfiguration();
                    objAC.ApplicationConfigurationID = Guid.NewGuid().ToString();
                    objAC.Misc1 = System.Environment.OSVersion.ToString();
                    objAJM.AddApplicationConfiguration(objAC);
                }
                else
                {
                    objAC.Misc1 = System.Environment.OSVersion.ToString();
                    objAJM.UpdateApplicationConfiguration(objAC);
                }
                
            }
            catch (ArchivalJobManagerException ex)
            {
                ExceptionPublisher.Publish(ex);
            }

        }
        /// <summary>
        /// For each tagged file, recomputes the special-folder tag and then Reserved0. Every file
        /// is processed even after a failure.
        /// </summary>
        private void RenderArchivalFiles(ArchivalFiles objAFs)
        {
            bool ExceptionExists = false;
            Exception exception = null;
            foreach (ArchivalFile objAF in objAFs)
            {
                try
                {
                    if (IsTyped(objAF))
                    {
                        /* Get the current watch location for the source locations */
                        SetTag(objAF);
                        SetWatchLocation(objAF);
                    }
                }
                catch (Exception ex)
                {
                    // Only the most recent exception is kept, and it is thrown once the loop
                    // finishes.
                    ExceptionExists = true;
                    exception = ex;
                }
            }
            if (ExceptionExists)
                throw exception;
        }
        /// <summary>
        /// Fills htLocationsToCreate with one SourceLocation per watch path derived from each
        /// file's Reserved0, keyed by path so that files sharing a watch path produce one entry. A
        /// failure on any single file is swallowed, and that file is skipped.
        /// </summary>
        private void ResolveParkingList(ArchivalFiles objAFs, Hashtable htLocationsToCreate)
        {
            foreach (ArchivalFile objAFile in objAFs)
            {
                try
                {
                    ArchivalFile objArchivalFile = objAFile;

                    if (IsTyped(objArchivalFile))
                    {
                        // If rendering returns null, the original object is used, but the fields
                        // GetRenderedFile already changed before failing stay changed.
                        ArchivalFile objRenderedFile = GetRenderedFile(objArchivalFile);
                        if (objRenderedFile != null)
                            objArchivalFile = objRenderedFile;
                    }

                    /* Get the current watch location for the source locations */
                    string strWLPath = GetWatchLocation(objArchivalFile);
                    // GetWatchLocation must run first, because it rejects a null or empty
                    // Reserved0, and GetWatchType does not check for that.
                    bool bWatchType = GetWatchType(objArchivalFile);

                    // Only paths with a drive letter on a drive type accepted by DriveManagement
                    // get an entry; the other cases return false or throw into the swallowing
                    // catch.
                    if (CanCreateWatch(strWLPath))
                    {
                        SourceLocation objSourceLocation = new SourceLocation();
                        objSourceLocation.ArchivalJobID = objArchivalFile.ArchivalJobID;
                        objSourceLocation.Path = strWLPath;
                        objSourceLocation.IncludeSubDirectories = bWatchType;

                        string key = strWLPath;
                        htLocationsToCreate[key] = objSourceLocation;

                    }
                }
                catch
                {
                    ;
                }

            }
        }
        /// <summary>
        /// Sets Tag to "FolderName;pathLength" when ClientLocation lies under the Desktop or
        /// MyDocuments folder and that exact folder path is a source location of the file's job;
        /// otherwise it clears Tag. The first qualifying folder in enum value order wins.
        /// </summary>
        public void SetTag(ArchivalFile objArchivalFile)
        {
            bool bIsAnyOtherSpecialFolder = false;
            foreach (Environment.SpecialFolder spFolder in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                if (spFolder == Environment.SpecialFolder.Desktop ||
                    spFolder == Environment.SpecialFolder.MyDocuments)
                {
                    string sFolderName = System.Environment.GetFolderPath(spFolder);
                    if (objArchivalFile.ClientLocation.StartsWith(sFolderName))
                    {
                        if (IsWatched(sFolderName, objArchivalFile.ArchivalJobID))
                        {
                            bIsAnyOtherSpecialFolder = true;
                            objArchivalFile.Tag = spFolder.ToString() + ";" + sFolderName.Length;
                            break;
                        }
                    }
                }
            }
            if (bIsAnyOtherSpecialFolder == false)
                objArchivalFile.Tag = null;
        }

        /// <summary>
        /// Returns the text before the first ';', or the whole tag when there is none. Example:
        /// "Desktop;18" gives "Desktop".
        /// </summary>
        private string GetTagSourceLocation(string sTag)
        {
            if (sTag != string.Empty)
            {
                string[] arrTagSeperators = sTag.Split(';');
                return arrTagSeperators[0];
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Looks up the special folder whose enum name equals the argument exactly, including case,
        /// and returns its current path. It returns string.Empty when no name matches, or when
        /// GetFolderPath yields an empty string for a folder that does not exist on this system.
        /// </summary>
        private string GetRenderedSourceLocation(string sSpecialFolderName)
        {
            foreach (Environment.SpecialFolder spFolder in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                if (Enum.GetName(typeof(Environment.SpecialFolder), spFolder) == sSpecialFolderName)
                {
                    string strSpFolderPath = System.Environment.GetFolderPath(spFolder);
                    return strSpFolderPath;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A folder counts as watched when the job has a source location stored under exactly that
        /// path.
        /// </summary>
        private static bool IsWatched(string strSpecialFolderPath, string sArchivalJobID)
        {
            ArchivalJobManager objSourceLocationJobManager = new ArchivalJobManager();
            if (objSourceLocationJobManager.GetSourceLocationByPath(strSpecialFolderPath, sArchivalJobID) != null)
                return true;
            return false;
        }
        /// <summary>
        /// Writes Reserved0 as "pathLength;IncludeSubDirectories" from the job's source location
        /// that matches ClientLocation. Example: path "C:\Data" with subdirectories gives "7;True".
        /// If nothing matches, Reserved0 is left unchanged.
        /// </summary>
        public void SetWatchLocation(ArchivalFile objArchivalFile)
        {
            //Need to Get all watched locations for the corresponding ArchivalJobID
            ArchivalJobManager objSourceLocationJobManager = new ArchivalJobManager();
            SourceLocation[] objSourceLocations = (SourceLocation[])objSourceLocationJobManager.GetSourceLocations(objArchivalFile.ArchivalJobID);
            if ((objSourceLocations != null) && (objSourceLocations.Length > 0))
            {
                for (int Counter = 0; Counter < objSourceLocations.Length; Counter++)
                {
                    // An exact match after normalization ends the search at once.
                    if (NormalizePath(objArchivalFile.ClientLocation) == NormalizePath(objSourceLocations[Counter].Path))
                    {
                        objArchivalFile.Reserved0 = objSourceLocations[Counter].Path.Length.ToString() + ";" + objSourceLocations[Counter].IncludeSubDirectories.ToString();
                        return;
                    }

                    // A prefix match does not stop the loop, so a later matching location in the
                    // array overwrites the value an earlier one wrote.
                    if (objArchivalFile.ClientLocation.StartsWith(objSourceLocations[Counter].Path))
                    {
                        objArchivalFile.Reserved0 = objSourceLocations[Counter].Path.Length.ToString() + ";" + objSourceLocations[Counter].IncludeSubDirectories.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// The part before the first volume separator is treated as the drive. Example: "C:\Data"
        /// gives "C:", which is then checked with DriveManagement. A path without ':' throws.
        /// </summary>
        private bool CanCreateWatch(string watchLocation)
        {
            if (watchLocation == null || watchLocation == string.Empty || watchLocation.Length == 0)
                throw new ArgumentException();

            string[] arrDrives = watchLocation.Split(System.IO.Path.VolumeSeparatorChar);
            if (arrDrives.Length == 1)
                throw new Exception("Not valid watch location");


            string sVolumeName = arrDrives[0];
            if (Lorneno.Common.DriveManagement.IsValidDriveType(sVolumeName + System.IO.Path.VolumeSeparatorChar))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Cuts ClientLocation to the length stored in the first field of Reserved0. Example:
        /// ClientLocation "C:\Data\a.txt" with Reserved0 "7;True" gives "C:\Data".
        /// </summary>
        private string GetWatchLocation(ArchivalFile objAF)
        {
            if (objAF.Reserved0 == null || objAF.Reserved0.ToString() == string.Empty)
                throw new InvalidArchivalFileException("Invalid Archive file as its watach location is not being set.");

            string[] arrTagSeperators = objAF.Reserved0.ToString().Split(Convert.ToChar(";"));
            if (arrTagSeperators.Length == 1)
                throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");

            // A non-numeric length throws FormatException, and a length longer than ClientLocation
            // throws ArgumentOutOfRangeException.
            if (arrTagSeperators[0] != string.Empty)
                return objAF.ClientLocation.Substring(0, Convert.ToInt32(arrTagSeperators[0]));
            else
                return string.Empty;
        }

        /// <summary>
        /// Parses the second field of Reserved0 with bool.Parse, which accepts "True" and "False"
        /// in any case; an empty second field means false.
        /// </summary>
        private bool GetWatchType(ArchivalFile objAF)
        {
            string[] arrTagSeperators = objAF.Reserved0.ToString().Split(Convert.ToChar(";"));
            if (arrTagSeperators.Length == 1)
                throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");

            if (arrTagSeperators[1] != string.Empty)
                return bool.Parse(arrTagSeperators[1]);
            
            return false;
        }
        /// <summary>
        /// A file counts as tagged when its Tag is neither null nor empty.
        /// </summary>
        private bool IsTyped(ArchivalFile objAF)
        {
            if (objAF.Tag != null && objAF.Tag != "")
                return true;
            else
                return false;
        }


        /// <summary>
        /// Moves a tagged file to the current location of its special folder by changing the passed
        /// object and returning it. On any failure inside the try it publishes the error and
        /// returns null, and it keeps whatever fields it had already set.
        /// </summary>
        private ArchivalFile GetRenderedFile(ArchivalFile objAF)
        {
            string strTag = objAF.Tag;

            string[] arrTagSeperators = strTag.Split(Convert.ToChar(";"));
            // This check is outside the try, so a tag without ';' throws to the caller instead of
            // returning null.
            if (arrTagSeperators.Length == 1)
                throw new Exception("Error: Not valid tagged file as this file doesn't had the tag location from which it is uploaded.");

            ArchivalFile objAFile = objAF;

            try
            {
                // The folder name is parsed case-insensitively, unlike GetRenderedSourceLocation.
                Environment.SpecialFolder spFolder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), arrTagSeperators[0], true);
                string ef_path = objAFile.ClientLocation;
                string aftersubstring = ef_path.Substring(Convert.ToInt32(arrTagSeperators[1]) + 1);
                string renderedPath = System.IO.Path.Combine(System.Environment.GetFolderPath(spFolder), aftersubstring);
                objAFile.ClientLocation = renderedPath;
                objAFile.Tag = spFolder.ToString() + ";" + System.Environment.GetFolderPath(spFolder).Length;
                // ClientLocation and Tag are already updated at this point. Reserved0 keeps its
                // subdirectory flag, but its length becomes the special folder's length, so
                // "18;True" becomes "21;True" and the watch root becomes the folder itself.
                string[] arrTagSeperators_2 = objAF.Reserved0.ToString().Split(Convert.ToChar(";"));
                if (arrTagSeperators_2.Length == 1)
                    throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");
                objAFile.Reserved0 = System.Environment.GetFolderPath(spFolder).Length + ";" + arrTagSeperators_2[1].ToString();
                return objAFile;
            }
            catch (ArgumentException objException)
            {
                ExceptionPublisher.Publish(objException);
                return null;
            }
            catch (Exception generalException)
            {
                ExceptionPublisher.Publish(generalException);
                return null;
            }
        }

        /// <summary>
        /// Returns the job from GetArchivalJob, or null when that call returns null or throws,
        /// since any exception is discarded.
        /// </summary>
        private ArchivalJob GetDefaultArchivalJob()
        {
            ArchivalJobManager objAJM = new ArchivalJobManager();
            ArchivalJob objAJ = null;
            try
            {
                objAJ = objAJM.GetArchivalJob();
            }
            catch
            {
            }

            return objAJ;
        }


        /// <summary>
        /// Sorts each location to be created into a deep or shallow list by IncludeSubDirectories.
        /// It then merges those lists into _DeepWLs and _ShallowWLs, checking the existing entries
        /// in order through the GetLocations-based predicates.
        /// </summary>
        private void FindWatchLocations(Hashtable htLocationsToBeCreated)
        {
            WatchLocations _CurrentDeepWLs = new WatchLocations();
            WatchLocations _CurrentShallowWLs = new WatchLocations();
            WatchLocations _CurrentExcludedWLs = new WatchLocations();

            GetDefaultArchivalJob();

            // The keys are only used to fetch the SourceLocation; the watch location is built from
            // the location's own Path.
            foreach (string Location in htLocationsToBeCreated.Keys)
            {
                SourceLocation objSL = (SourceLocation)htLocationsToBeCreated[Location];

                WatchLocation objWL = new WatchLocation(objSL.Path);
                objWL.IncludeSubDirectories = objSL.IncludeSubDirectories;
                if (objWL.IncludeSubDirectories)
                {
                    _CurrentDeepWLs.Add(objWL);
                }
                else
                {
                    _CurrentShallowWLs.Add(objWL);
                }

            }
            foreach (WatchLocation wlLocation in _CurrentDeepWLs)
            {
                // A deep location is skipped when it, or a parent of it, is already excluded or
                // deep-watched. The order of these checks decides which rule applies first.
                if (IsPAEParentExcluded(wlLocation)) { }
                else if (IsPAEExcludedLocation(wlLocation)) { }
                else if (IsPAEDeepWatched(wlLocation)) { }
                else if (IsPAEParentDeepWatched(wlLocation)) { }
                else if (IsPAEShallowWatched(wlLocation) || ArePAEChildrenShallowWatched(wlLocation))
                {
                    // Before the new deep location is added, the locations that
                    // GetPAEShallowWatchedChildren reports under it are deleted from _DeepWLs.
                    foreach (WatchLocation item in GetPAEShallowWatchedChildren(wlLocation))
                    {
                        _DeepWLs.Delete(item);
                    }
                    _DeepWLs.Add(wlLocation);
                }
                else if (IsPAEParentShallowWatched(wlLocation))
                {
                    _DeepWLs.Add(wlLocation);
                }
                else if (ArePAEChildrenDeepWatched(wlLocation))
                {
                    // Deep-watched children are removed from _DeepWLs, and the new location is
                    // added in their place.
                    foreach (WatchLocation item in GetPAEDeepWatchedChildren(wlLocation))
                    {
                        _DeepWLs.Delete(item);
                    }
                    _DeepWLs.Add(wlLocation);
                }
                else
                {
                    _DeepWLs.Add(wlLocation);
                }
            }
            foreach (WatchLocation wlLocation in _CurrentShallowWLs)
            {
                // A shallow location is added only when no exclusion, deep watch or shallow watch
                // already applies to it or to its parents.
                if (IsPAEExcludedLocation(wlLocation)) { }
                else if (IsPAEParentExcluded(wlLocation)) { }
                else if (IsPAEDeepWatched(wlLocation)) { }
                else if (IsPAEParentDeepWatched(wlLocation)) { }
                else if (IsPAEShallowWatched(wlLocation)) { }
                else
                {
                    _ShallowWLs.Add(wlLocation);

                }
            }

            foreach (WatchLocation wlLocation in _CurrentExcludedWLs)
            {
                // Entries from this list are appended to _ShallowWLs unless a rule matches.
                // IsPAEImmediateParentShallowWatched throws FileNotFoundException for any entry
                // that is not an existing file.
                if (IsPAEParentExcluded(wlLocation)) { }
                else if (IsPAEExcludedLocation(wlLocation)) { }
                else if (IsPAEParentDeepWatched(wlLocation)) { }
                else if (IsPAEImmediateParentShallowWatched(wlLocation)) { }
                else if (IsPAEDeepWatched(wlLocation)) { }
                else if (IsPAEShallowWatched(wlLocation)) { }
                else
                {
                    _ShallowWLs.Add(wlLocation);

                }
            }
        }
        /// <summary>
        /// The watch predicates below each report whether GetLocations finds at least one entry for
        /// their watch type and relation.
        /// </summary>
        private bool IsPAEDeepWatched(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Sibling).Count == 0)
                return false;
            return true;
        }
        private bool IsPAEParentDeepWatched(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Parent).Count == 0)
                return false;
            return true;
        }
        private bool ArePAEChildrenDeepWatched(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Children).Count == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Returns the first deep-watched entry under sLocation, because it queries the Children
        /// relation, or string.Empty when there is none.
        /// </summary>
        private string GetPAEDeepWatchedParent(WatchLocation sLocation)
        {
            WatchLocations tmpWLs = GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Children);
            if (tmpWLs.Count == 0)
                return string.Empty;
            return tmpWLs[0];
        }
        private WatchLocations GetPAEDeepWatchedChildren(WatchLocation sLocation)
        {
            return GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Children);
        }
        private bool IsPAEShallowWatched(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Sibling).Count == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Collects the shallow entries that are existing files located directly in sLocation.
        /// Example: "C:\Data\a.txt" matches "C:\Data", because both sides normalize to "C:\Data\".
        /// </summary>
        private WatchLocations GetPAEImmediateChildShallowWatched(WatchLocation sLocation)
        {
            WatchLocations wls = new WatchLocations();
            foreach (WatchLocation item in _ShallowWLs)
            {
                if (System.IO.File.Exists(item))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(item);
                    if (NormalizePath(fi.DirectoryName) == NormalizePath(sLocation))
                        wls.Add(item);
                    
                }
            }
            return wls;
        }
        /// <summary>
        /// Works like GetPAEImmediateChildShallowWatched but returns the first matching entry, or
        /// null when none matches.
        /// </summary>
        private WatchLocation IsPAEImmediateChildShallowWatched(WatchLocation sLocation)
        {
            foreach (WatchLocation item in _ShallowWLs)
            {
                if (System.IO.File.Exists(item))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(item);
                    if (NormalizePath(fi.DirectoryName) == NormalizePath(sLocation))
                        return item;
                    
                }
            }
            return null;
        }
        /// <summary>
        /// sLocation must be an existing file. The method is true when some entry in _ShallowWLs
        /// without subdirectories is that file's directory.
        /// </summary>
        private bool IsPAEImmediateParentShallowWatched(WatchLocation sLocation)
        {
            if (!System.IO.File.Exists(sLocation))
                throw new System.IO.FileNotFoundException(sLocation);
            System.IO.FileInfo fi = new System.IO.FileInfo(sLocation);
            foreach (WatchLocation item in _ShallowWLs)
            {
                if (item.IncludeSubDirectories == false)
                {
                    string path = string.Empty;
                    path = item.Path;
                    if (NormalizePath(fi.DirectoryName) == NormalizePath(path))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns '/' into '\' and appends a trailing separator to an existing folder or a path with
        /// no extension. For example, "C:/Data" becomes "C:\Data\", while "C:\a.txt" stays unchanged.
        /// </summary>
        protected static string NormalizePath(string Path)
        {
            Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());
            // A folder named "C:\v1.2" gets a trailing separator only if it exists; otherwise
            // HasExtension treats ".2" as an extension and the path stays unchanged.
            if (!System.IO.Path.HasExtension(Path) || System.IO.Directory.Exists(Path))
                if (!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    Path += System.IO.Path.DirectorySeparatorChar.ToString();
            return Path;
        }
        private bool IsPAEParentShallowWatched(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Parent).Count == 0)
                return false;
            return true;
        }
        private bool ArePAEChildrenShallowWatched(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Children).Count == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Returns the first shallow-watched parent of sLocation, or string.Empty.
        /// </summary>
        private string GetPAEShallowWatchedParent(WatchLocation sLocation)
        {
            WatchLocations tmpWLs = GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Parent);
            if (tmpWLs.Count == 0)
                return string.Empty;
            return tmpWLs[0];
        }
        private WatchLocations GetPAEShallowWatchedChildren(WatchLocation sLocation)
        {
            return GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Children);
        }
        /// <summary>
        /// Exclusions are looked up by passing enWatchType.Empty, which selects _ExcludedWLs in
        /// GetLocations.
        /// </summary>
        private bool IsPAEExcludedLocation(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.Empty, enRelation.Sibling).Count == 0)
                return false;
            return true;
        }
        private bool IsPAEParentExcluded(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.Empty, enRelation.Parent).Count == 0)
                return false;
            return true;
        }
        private bool ArePAEChildrenExcluded(WatchLocation sLocation)
        {
            if (GetLocations(sLocation, enWatchType.Empty, enRelation.Children).Count == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Returns the first excluded parent of sLocation, or string.Empty.
        /// </summary>
        private string GetPAEExcludedParent(WatchLocation sLocation)
        {
            WatchLocations tmpWLs = GetLocations(sLocation, enWatchType.Empty, enRelation.Parent);
            if (tmpWLs.Count == 0)
                return string.Empty;
            return tmpWLs[0];
        }
        private WatchLocations GetPAEExcludedChildren(WatchLocation sLocation)
        {
            return GetLocations(sLocation, enWatchType.Empty, enRelation.Children);
        }
        /// <summary>
        /// Matching works on plain string prefixes. A trailing separator is added to the location
        /// first, so "C:\Data" does not match "C:\Database". Children and Parent return the stored
        /// paths, while Sibling returns the queried location itself. The switch goes by enum
        /// name, so an unlisted watch type yields an empty result.
        /// </summary>
        private WatchLocations GetLocations(string sLocation, enWatchType WatchType, enRelation Relation)
        {
            WatchLocations outputCollection = new WatchLocations();
            WatchLocations inputCollection = new WatchLocations();
            switch (WatchType.ToString())
            {
                case "DeepWatch":
                    {
                        // The shared fields are used directly, so GetLocations throws if the
                        // selected field has not been assigned.
                        inputCollection = _DeepWLs;
                        break;
                    }
                case "ShallowWatch":
                    {
                        inputCollection = _ShallowWLs;
                        break;
                    }
                case "Empty":
                    {
                        inputCollection = _ExcludedWLs;
                        break;
                    }
            }
            if (!sLocation.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                sLocation += System.IO.Path.DirectorySeparatorChar.ToString();
            foreach (WatchLocation Location in inputCollection)
            {
                WatchLocation srcWL;
                // Each result is a new WatchLocation built only from the stored Path, so
                // IncludeSubDirectories is not copied into the output.
                srcWL = new WatchLocation(Location.Path);
                switch (Relation.ToString())
                {
                    case "Children":
                        {

                            if (srcWL.Path.StartsWith(sLocation))
                                outputCollection.Add(srcWL);

                            break;
                        }
                    case "Parent":
                        {
                            // A stored path matches when the queried path starts with it plus a
                            // separator. Example: stored "C:\Data" matches the query
                            // "C:\Data\Sub", and a stored path equal to the query also matches.
                            if (sLocation.StartsWith(srcWL.Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? srcWL.Path : srcWL.Path + System.IO.Path.DirectorySeparatorChar.ToString()))
                                outputCollection.Add(srcWL);

                            break;
                        }
                    case "Sibling":
                        {
                            // This is an exact, case-sensitive comparison. Because the query now
                            // ends with a separator, a stored "C:\Data" does not match a query for
                            // "C:\Data", and only a stored "C:\Data\" does.
                            if (sLocation == srcWL.Path)
                                outputCollection.Add(sLocation);

                            break;
                        }
                }
            }
            return outputCollection;
        }

        /// <summary>
        /// Selects how GetLocations compares stored paths with the queried path: below it, above
        /// it, or equal to it.
        /// </summary>
        private enum enRelation
        {
            Children,
            Parent,
            Sibling
        }
    }
}
