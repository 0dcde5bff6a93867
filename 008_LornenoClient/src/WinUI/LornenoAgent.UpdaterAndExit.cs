using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using Microsoft.Win32;
using System.Threading;
using System.Runtime.Remoting.Lifetime;
using System.Timers;
using Microsoft.ApplicationBlocks.Updater;
using Microsoft.ApplicationBlocks.Updater.Downloaders;

using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Lorneno.Windows.Controls;
using Lorneno.Common;


namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Class which provides the UI-related logic for the system tray icon. It also handles
	/// the form events that are fired when opening and closing the application, and provides the logic for when the user
	/// accesses the context menu on the system tray.
	/// </summary>
    public partial class LornenoAgent : System.Windows.Forms.Form
    {
        /// <summary>
        /// Event handler for ApplicationExit event.
        /// </summary>
        /// <remarks>
        /// This events performs the job of cleaning up the resources that should be disposed properly in every application.
        /// </remarks>
        private void Application_ApplicationExit(object sender, System.EventArgs e)
        {
            //Save the LornenoList.xml
            try
            {
                // The backup list is saved only in the Windows client modes; other modes skip
                // straight to disposing the tray icon.
                if (objApplicationMode == ApplicationMode.WindowsClient || objApplicationMode == ApplicationMode.WindowsClientPCE)
                {
                    LornenoListManager.CreateLornenoListManager().Save();
                }
            }
            catch (LornenoListSaveException objAE)
            {
                // log into file
                ExceptionPublisher.Publish(objAE);
                // show error message to user
                Exception objInnerE = objAE.InnerException;

                if (objInnerE != null)
                    Notifier.ShowErrorMessage(this, UserMessages.ERR_ARBUSLIST_SAVE + Environment.NewLine + UserMessages.GLOBALS_ERROR_DETAILS + objAE.Message + Environment.NewLine + objInnerE.Message, UserMessages.GLOBALS_APPLICATION_NAME);
                else
                    Notifier.ShowErrorMessage(this, UserMessages.ERR_ARBUSLIST_SAVE + Environment.NewLine + UserMessages.GLOBALS_ERROR_DETAILS + objAE.Message, UserMessages.GLOBALS_APPLICATION_NAME);
                
                // Exit is called again after the error so shutdown goes ahead even though the list
                // was not saved.
                Application.Exit();
            }
            catch (LornenoListLoadException objAE)
            {
                // log into file
                ExceptionPublisher.Publish(objAE);
                // show error message to user
                Exception objInnerE = objAE.InnerException;

                if (objInnerE != null)
                {
                    string strMessage = CreateErrorMessage(UserMessages.ERR_ARBUSLIST_LOAD, "5.6", objAE);
                    Notifier.ShowErrorMessage(this, strMessage, UserMessages.GLOBALS_APPLICATION_NAME);
                }
                else
                {
                    string strMessage = CreateErrorMessage(UserMessages.ERR_ARBUSLIST_LOAD, "5.6", null);
                    Notifier.ShowErrorMessage(this, strMessage, UserMessages.GLOBALS_APPLICATION_NAME);
                }
                
                Application.Exit();
            }

            // The tray icon is disposed whether or not the save failed, so it does not stay in the
            // notification area; a failure here is only logged.
            try
            {
                niLorneno.Dispose();
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }		
        }

        /// <summary>
        /// Event handler for ThreadException event.
        /// </summary>
        /// <remarks>
        /// This events is entry point for all application exceptions.
        /// It uses exception publishing mechanism.
        /// </remarks>
        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExceptionPublisher.Publish(e.Exception);
        }

        /// <summary>
        /// Event handler for Popup event.
        /// </summary>
        private void cmnuLornenoAgent_Popup(object sender, System.EventArgs e)
        {
            this.SetUIElementText();
        }

        /// <summary>
        /// Method to set Text property of context menu nodes on systray depending on the login status.
        /// </summary>
        private void SetUIElementText()
        {
            if (!Globals.IsLoggedIn)
            {
            }
            else
            {
            }
        }
        /// <summary>
        /// Event handler for Click event of mnuAboutLorneno item
        /// </summary>
        /// <remarks>
        /// Shows About Dialog box on click event of menuItem.
        /// </remarks>
        private void mnuAboutLorneno_Click(object sender, System.EventArgs e)
        {
             niLorneno.Icon=this.Icon;
			 AboutPanel objAboutPanel = new AboutPanel();
             objAboutPanel.Icon=this.Icon;
             



			objAboutPanel.ShowDialog();
            // The dialog is disposed explicitly because ShowDialog does not dispose a form when it
            // closes.
            objAboutPanel.Dispose();
            objAboutPanel.Close();
            objAboutPanel = null;
        }

        private void mnuSendError_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Handler for the log-off / exit menu item.
        /// </summary>
        private void mnuLogoutExit_Click(object sender, System.EventArgs e)
        {
            
        }


        #region Updater functions

        private void PerformUpdaterInitializationTasks(string strConfigFilePath)
        {
            ConfigManager objConfigManager = new ConfigManager(strConfigFilePath);
            // Takes the parent of the base directory's parent; BaseDirectory ends with a
            // separator, so GetParent first yields the base folder itself and .Parent then yields
            // the folder that contains it.
            string appDir = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;
            // Any trailing separator is removed so the stored path has one form.
            if (appDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                appDir = appDir.TrimEnd(Path.DirectorySeparatorChar);

            // The config is loaded, its application path set and saved, then loaded again so the
            // version info read below reflects the saved file.
            objConfigManager.LoadConfiguration();
            objConfigManager.SetApplicationPath(appDir);
            objConfigManager.SaveConfiguration();
            //
            // retrive config details
            objConfigManager.LoadConfiguration();
            config = objConfigManager.GetClientAppCurrentVersionInfo();

            // configure proxy
            InsertProxyDetails(strConfigFilePath);

        }

        /// <summary>
        /// Copies the proxy from the client config into the updater config, or turns the updater
        /// proxy off when none is set. When the client config file does not exist, only a
        /// FileNotFoundException is published and the updater config is left unchanged.
        /// </summary>
        private static void InsertProxyDetails(string strConfigFilePath)
        {
            string strFilePath = Lorneno.Common.Helper.GetConfigXMLPath();
            UpdaterHelper updaterHelper = new UpdaterHelper();
            string strUpdaterConfigFilePath = updaterHelper.GetUpdaterConfigPath(strConfigFilePath);
            if (System.IO.File.Exists(strFilePath))
            {
                ConfigManager objConfigMgr = new ConfigManager(strFilePath);
                objConfigMgr.LoadConfiguration();
                System.Net.WebProxy objWebProxy = objConfigMgr.GetProxyDetails();
                if (objWebProxy != null)
                {
                    ConfigManager objUpdaterConfigMgr = new ConfigManager(strUpdaterConfigFilePath);
                    objUpdaterConfigMgr.LoadConfiguration();
                    objUpdaterConfigMgr.EnableProxyServer(true);
                    objUpdaterConfigMgr.UpdateProxyDetails(objWebProxy);
                    objUpdaterConfigMgr.SaveConfiguration();
                }
                else
                {
                    ConfigManager objUpdaterConfigMgr = new ConfigManager(strUpdaterConfigFilePath);
                    objUpdaterConfigMgr.LoadConfiguration();
                    objUpdaterConfigMgr.EnableProxyServer(false);
                    objUpdaterConfigMgr.SaveConfiguration();
                }
            }
            else
            {
                ExceptionPublisher.Publish(new System.IO.FileNotFoundException(UserMessages.ARBUSAGENT_ERR_CONFIG_LOAD));
            }
        }



        /// <summary>
        /// Checks for updates periodically and downloads and activates them.
        /// </summary>
        /// <param name="strConfigFilePath">Client configuration file path.</param>
        private void CheckAndUpdate(string strConfigFilePath)
        {
            try
            {
                Microsoft.ApplicationBlocks.Updater.ApplicationUpdaterManager updater = Microsoft.ApplicationBlocks.Updater.ApplicationUpdaterManager.GetUpdater();
                updater.DownloadCompleted += new DownloadCompletedEventHandler(updater_DownloadCompleted);
                updater.ActivationInitializationAborted += new ActivationInitializationAbortedEventHandler(updater_ActivationInitializationAborted);
                //
                // apply proxy detail
                UpdaterHelper objUpdaterHelper = new UpdaterHelper();
                string strUpdaterConfigFilePath = objUpdaterHelper.GetUpdaterConfigPath(strConfigFilePath);
                ConfigManager objConfigManager = new ConfigManager(strUpdaterConfigFilePath);
                //              
                objConfigManager.LoadConfiguration();
                int PingTimeInterval = objConfigManager.GetUpdaterPingInterval();
                //              
                // ----------
                Manifest[] manifestArray = null;

                bool blnMandatoryUpdate = false;
                // Loops until an update batch has been handled, sleeping PingTimeInterval between
                // checks; a failed check never ends the loop, it only logs (web errors not even
                // that) and retries after the interval.
                while (true)
                {
                    //this loop is responsible for checking for updates
                    try
                    {
                        updater.ApplicationPath = System.Windows.Forms.Application.StartupPath;

                        manifestArray = updater.CheckForUpdates();
                    }
                    catch (System.Net.WebException webEx)
                    {
                        //have a sleep for defined amount of time
                        //and check again
                        System.Threading.Thread.Sleep(PingTimeInterval);
                        continue;
                    }
                    catch (InvalidManifestException invalidManifestEx)
                    {
                        ExceptionPublisher.Publish(invalidManifestEx);
                        System.Threading.Thread.Sleep(PingTimeInterval);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        ExceptionPublisher.Publish(ex);
                        System.Threading.Thread.Sleep(PingTimeInterval);
                        continue;

                    }
                    if (manifestArray.Length > 0)
                    {
                        foreach (Manifest manifest in manifestArray)
                        {
                            if (manifest.Mandatory == true)
                            {
                                //Flow is redirected to Application Update resulting in a silent update
                                manifest.Apply = true;
                                bool blnIsUpdatePatch = objUpdaterHelper.IsUpdatePatch(manifest.Application.Location, strConfigFilePath);
                                if (blnIsUpdatePatch)
                                {
                                    // A patch does not overwrite the update folder and type once a
                                    // new version has been recorded in this batch, since each save
                                    // replaces the previous values in the updater config.
                                    if (!blnMandatoryUpdate)
                                        SaveUpdateTypeAndFolder(manifest.Application.Location, UpdateType.Patch.ToString());
                                    continue;
                                }
                                else
                                {
                                    // A mandatory new version is recorded and flagged so that
                                    // later patch manifests in the same batch keep the NewVersion
                                    // setting.
                                    SaveUpdateTypeAndFolder(manifest.Application.Location, UpdateType.NewVersion.ToString());
                                    blnMandatoryUpdate = true;
                                    continue;
                                }

                            }
                            else
                            {
                                bool blnIsUpdatePatch = objUpdaterHelper.IsUpdatePatch(manifest.Application.Location, strConfigFilePath);
                                if (blnIsUpdatePatch)
                                {
                                    if (!blnMandatoryUpdate)
                                        SaveUpdateTypeAndFolder(manifest.Application.Location, UpdateType.Patch.ToString());
                                    continue;
                                }
                                else
                                {
                                    // show message to user
                                    DialogResult res = MessageBox.Show(this, manifest.Description, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.YesNo);
                                    if (res == DialogResult.Yes)
                                    {
                                        SaveUpdateTypeAndFolder(manifest.Application.Location, UpdateType.NewVersion.ToString());
                                        blnMandatoryUpdate = true;
                                        manifest.Apply = true;
                                    }
                                    else
                                    {
                                        // A declined new version is saved as a Patch so only
                                        // component files are updated, and it is counted as
                                        // handled so the batch can still be activated.
                                        // A new version already recorded in this batch keeps its
                                        // folder and type.
                                        if (!blnMandatoryUpdate)
                                            SaveUpdateTypeAndFolder(manifest.Application.Location, UpdateType.Patch.ToString());
                                        manifest.Apply = false;
                                        // select incomplete update type to update compenent files only
                                        // eq. updating backup manufest as "Patch"
                                        manifestDownloaded++;
                                    }
                                }
                            }
                        }
                        //Download the manifest(Se). The downloaded files are activated after the application restarts
                        updater.Download(manifestArray, TimeSpan.MaxValue);
                        // manifestDownloaded is raised once per DownloadCompleted event and once
                        // per declined manifest, so activation runs only when every manifest in
                        // the batch is accounted for; otherwise the loop exits without activating
                        // and without resetting the counter.
                        if (manifestDownloaded != manifestArray.Length)
                            break;
                        //Manifest's are ready to be applied. Activate them.
                        updater.Activate(manifestArray);

                        // Reset so a later batch starts counting from zero.
                        manifestDownloaded = 0;
                        break;
                    }

                    //still no updates, sleep for the ping interval
                    System.Threading.Thread.Sleep(PingTimeInterval);
                }
            }

            catch (System.Threading.ThreadAbortException threadAbort)
            {
                ExceptionPublisher.Publish(threadAbort);
                // this exception gets thrown when the activation process
                // succeeds in applying the new updates. Nothing to do.
            }
            catch (BitsInitializationException bitsInitEx)
            {
                ExceptionPublisher.Publish(bitsInitEx);
                // "15.0" is both looked up as resource text for the message and shown as the error
                // code.
                string strErrorMessage = CreateErrorMessage("15.0", bitsInitEx);
                Notifier.ShowErrorMessage(this, strErrorMessage, UserMessages.GLOBALS_APPLICATION_NAME);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
        }

        private void SaveUpdateTypeAndFolder(string strUpdateFolder, string strUpdateType)
        {
            string strAppConfigPath = GetApplicationConfigFilePath();
            UpdaterHelper objUpdaterHelper = new UpdaterHelper();
            string strUpdaterConfigPath = objUpdaterHelper.GetUpdaterConfigPath(strAppConfigPath);
            ConfigManager objConfigManager = new ConfigManager(strUpdaterConfigPath);
            objConfigManager.LoadConfiguration();
            objConfigManager.SetUpdateFolder(strUpdateFolder);
            objConfigManager.SetUpdateType(strUpdateType);
            objConfigManager.SaveConfiguration();
        }

        private void updater_DownloadCompleted(object sender, ManifestEventArgs e)
        {
            manifestDownloaded++;
        }

        private void updater_ActivationInitializationAborted(
            object sender, ManifestEventArgs e)
        {
            DialogResult result = Notifier.ShowQuestionMessage(this, UserMessages.UPDATER_APPLYNEWUPDATES_QUESTION, UserMessages.GLOBALS_APPLICATION_NAME);

            if (result == DialogResult.Yes)
                HandleApplicationExit();
        }
        #endregion

        /// <summary>
        /// Returns false when the user chooses to stay: either by declining to stop a running
        /// backup, or by agreeing to start a backup of unbacked-up data, which also keeps the app
        /// open.
        /// </summary>
        private bool IsExitPCE()
        {
            bool blnBtnPressedOK = true;
            if (objCmdMgr.IsCommandRunning(ApplicationCommand.Arbussing))
            {
                DialogResult msgResult = Notifier.ShowQuestionMessage(frmMainPanel, UserMessages.INFO_APP_EXIT_ARBUSSING + Environment.NewLine + UserMessages.INFO_APP_EXIT_RECOMMENDATION, UserMessages.GLOBALS_APPLICATION_NAME);

                if (msgResult == DialogResult.Yes)
                {
                    blnBtnPressedOK = true;
                }
                else
                {
                    blnBtnPressedOK = false;
                    return blnBtnPressedOK;
                }
                blnBtnPressedOK = true;

            }
            else if (objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).Enabled && objLornenoListMgr.GetUnArbussedData() > 0)
            {
                DialogResult msgResult = Notifier.ShowQuestionMessage(frmMainPanel, UserMessages.INFO_APP_EXIT_WARNING, UserMessages.GLOBALS_APPLICATION_NAME);

                if (msgResult == DialogResult.Yes)
                {
                    objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).Start();
                    this.Focus();
                    blnBtnPressedOK = false;
                }
            }
            return blnBtnPressedOK;
        }

        private bool IsPreviouslyLoggedUserSame(string currentUserDir)
        {
            try
            {
                string lastLoggedInUserPath = Lorneno.Common.Helper.GetLoggedOnUserFilePath();
                    StreamReader sr = File.OpenText(lastLoggedInUserPath);
                    string lastLoggedInUserDir = sr.ReadToEnd();
                    sr.Close();

                    // The stored text is compared exactly and case-sensitively, so a trailing
                    // newline in the file counts as a different user.
                    if (String.Compare(lastLoggedInUserDir, currentUserDir) != 0)
                        return false;
                return true;
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                // Any read failure, such as a missing file, counts as a different user.
                return false;
            }
        }

        private Form GetActiveForm()
        {
            if (CheckIfMainPanelExists())
                return frmMainPanel;
            else
                return this;
        }

        private bool CheckIfMainPanelExists()
        {
            if (frmMainPanel == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns backup file path for the configuration file.
        /// </summary>
        private string GetBackupFilePath()
        {
            string strFilePath = GetConfigFilePath();
            // For example "C:\cfg\config.xml" gives "C:\cfg\config.xml.Bak".
            string strBackupFilePath = strFilePath + ".Bak";
            return strBackupFilePath;
        }

        /// <summary>
        /// Checks whether the exception is because of Disk FULL.
        /// </summary>
        /// <param name="ex">The exception that needs to be checked.</param>
        /// <returns>Returns true//false.</returns>
        private bool IsDiskFull(Exception ex)
        {

            // Only an exact System.IO.IOException whose message equals this English text counts;
            // subclasses and messages in other languages return false.
            if (ex.GetType() == typeof(System.IO.IOException) && ex.Message == "There is not enough space on the disk.\r\n")
                return true;
            else
                return false;

        }

        #region Watch Location functions

        private bool IsDeepWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  DEEP WATCHED LOCATION <--TO-->    **************/
            /*  CANDIDATE LOCATION ****************************/
            /*  DEEP WATCHED IS SINGLE INSTANCE ***************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT ***********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Sibling).Count == 0)
                return false;

            return true;
        }

        private bool IsParentDeepWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  DEEP WATCHED LOCATION <--TO--  *****************/
            /*  CANDIDATE LOCATION ****************************/
            /*  DEEP WATCHED IS SINGLE INSTANCE  **************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Parent).Count == 0)
                return false;

            return true;
        }

        private bool AreChildrenDeepWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  DEEP WATCHED LOCATION *************************/
            /*  <--TO CANDIDATE LOCATION ***********************/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Children).Count == 0)
                return false;

            return true;
        }

        private string GetDeepWatchedParent(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  DEEP WATCHED LOCATION  <--TO--  ***************/
            /*  CANDIDATE LOCATION ****************************/
            /*  DEEP WATCHED IS SINGLE INSTANCE ***************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            WatchLocations objWatchLocations;
            objWatchLocations = GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Parent);
            // An empty string means no match; otherwise the first entry is returned.
            if (objWatchLocations.Count == 0)
                return string.Empty;
            else
                return objWatchLocations[0];
        }

        private WatchLocations GetDeepWatchedChildren(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  DEEP WATCHED LOCATION *************************/
            /*  <--TO CANDIDATE LOCATION ***********************/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            return GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Children);
        }

        private bool IsShallowWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  SHALLOW WATCHED LOCATION  <--TO--  ************/
            /*  CANDIDATE LOCATION ****************************/
            /*  SHALLOW WATCHED IS SINGLE INSTANCE ************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Sibling).Count == 0)
                return false;

            return true;
        }

        private bool IsImmediateParentShallowWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  IMMEDIATE PARENT OF SHALLOW WATCHED LOCATION **/
            /*  <--TO-->   CANDIDATE LOCATION ******************/
            /*  SHALLOW WATCHED IS SINGLE INSTANCE ************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/

            if (File.Exists(sLocation) == false)
                throw new FileNotFoundException(sLocation);

            // FileInfo.DirectoryName never ends with a separator except at a drive root, so the
            // watched path is trimmed to compare in the same form.
            FileInfo objFI = new FileInfo(sLocation);

            foreach (WatchLocation objWL in _ShallowWLs)
            {
                // Only locations that do not include subdirectories count, since the file must sit
                // directly in the watched folder.
                if (objWL.IncludeSubDirectories == false)
                {

                    string strPath = string.Empty;

                    if (objWL.Path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        strPath = objWL.Path.TrimEnd(Path.DirectorySeparatorChar);
                    else
                        strPath = objWL.Path;

                    if (objFI.DirectoryName == strPath)
                        return true;
                }
            }

            return false;
        }

        private bool IsParentShallowWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  SHALLOW WATCHED LOCATION  <--TO--  ************/
            /*  CANDIDATE LOCATION ****************************/
            /*  SHALLOW WATCHED IS SINGLE INSTANCE ************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Parent).Count == 0)
                return false;

            return true;
        }

        private bool AreChildrenShallowWatched(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  SHALLOW WATCHED LOCATION  *********************/
            /*  <--TO CANDIDATE LOCATION  **********************/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Children).Count == 0)
                return false;

            return true;
        }

        private string GetShallowWatchedParent(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  SHALLOW WATCHED LOCATION  *********************/
            /*  <--TO CANDIDATE LOCATION  **********************/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            WatchLocations objWatchLocations;
            objWatchLocations = GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Parent);
            if (objWatchLocations.Count == 0)
                return string.Empty;
            else
                return objWatchLocations[0];
        }

        private WatchLocations GetShallowWatchedChildren(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  SHALLOW WATCHED LOCATION  *********************/
            /*  <--TO CANDIDATE LOCATION  **********************/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            return GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Children);
        }

        private bool IsExcludedLocation(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  EXCLUDED LOCATION <--TO--  ********************/
            /*  CANDIDATE LOCATION ****************************/
            /*  EXCLUDED IS SINGLE INSTANCE *******************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.Empty, enRelation.Sibling).Count == 0)
                return false;

            return true;
        }

        private bool IsParentExcluded(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  EXCLUDED LOCATION <--TO--  ********************/
            /*  CANDIDATE LOCATION ****************************/
            /*  EXCLUDED IS SINGLE INSTANCE *******************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT *********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.Empty, enRelation.Parent).Count == 0)
                return false;

            return true;
        }

        private bool AreChildrenExcluded(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  EXCLUDED LOCATION *****************************/
            /*  <--TO CANDIDATE LOCATION ***********************/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            if (GetLocations(sLocation, enWatchType.Empty, enRelation.Children).Count == 0)
                return false;

            return true;
        }

        private string GetExcludedParent(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  EXCLUDED LOCATION  <--TO--  *******************/
            /*  CANDIDATE LOCATION ****************************/
            /*  EXCLUDED IS SINGLE INSTANCE *******************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            WatchLocations objWatchLocations;
            objWatchLocations = GetLocations(sLocation, enWatchType.Empty, enRelation.Parent);
            if (objWatchLocations.Count == 0)
                return string.Empty;
            else
                return objWatchLocations[0];
        }

        private WatchLocations GetExcludedChildren(WatchLocation sLocation)
        {
            /**************************************************/
            /*  FUNCTIONALITY TO CHECK IS LIMITED TO **********/
            /*  EXCLUDED LOCATION  <--TO CANDIDATE LOCATION  **/
            /*  MULTIPLE INSTANCE CAN BE FOUND ****************/
            /*  CANDIDATE LOCATION CAN BE DIFFERENT  **********/
            /**************************************************/
            return GetLocations(sLocation, enWatchType.Empty, enRelation.Children);
        }

        /// <summary>
        /// WatchType picks the list: DeepWatch, ShallowWatch, or Empty for excluded locations. Any
        /// other value leaves an empty list, so nothing matches.
        /// </summary>
        private WatchLocations GetLocations(string sLocation, enWatchType WatchType, enRelation Relation)
        {
            WatchLocations objWatchLocations = new WatchLocations();
            WatchLocations objWLs=new WatchLocations();

            switch (WatchType.ToString())
            {
                case "DeepWatch":
                    objWLs = _DeepWLs; break;
                case "ShallowWatch":
                    objWLs = _ShallowWLs; break;
                case "Empty":
                    objWLs = _ExcludedWLs; break;
            }

            // A trailing separator is appended so prefix tests match whole folder names; for
            // example "C:\Data\" does not prefix "C:\Database\", whereas "C:\Data" would.
            if (!sLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
                sLocation = sLocation + Path.DirectorySeparatorChar.ToString();

            foreach (WatchLocation objWL in objWLs)
            {
                // A fresh WatchLocation is built from the stored path, so the result holds new
                // objects rather than the stored entries.
                WatchLocation objWL1 = new WatchLocation(objWL.Path);
                switch (Relation.ToString())
                {
                    case "Children":
                        // Children adds the stored location that lies under the candidate; Parent
                        // adds the stored location that lies above it; Sibling adds the candidate
                        // path itself.
                        if (objWL1.Path.StartsWith(sLocation))
                            objWatchLocations.Add(objWL1); break;
                    case "Parent":
                        // The stored path is compared with a trailing separator, so it only
                        // prefixes whole folder names.
                        if (sLocation.StartsWith(objWL1.Path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? objWL1.Path : objWL1.Path + Path.DirectorySeparatorChar.ToString()))
                            objWatchLocations.Add(objWL1); break;
                    case "Sibling":
                        if (sLocation == objWL1.Path)
                            objWatchLocations.Add(sLocation); break;
                }
            	
            }
            return objWatchLocations;
        }

        #endregion
        
        #region Logic - File Update

        private void SetFileInfoEntries(LornenoFile objAF)
        {
            // A missing file leaves every field unchanged.
            if (!File.Exists(objAF.ClientLocation))
            {
                return;
            }

            FileInfo objFI = new FileInfo(objAF.ClientLocation);
            objAF.Name = objFI.Name;
            objAF.Size = objFI.Length;
            // The client location is stored as a full path, so relative and absolute forms of the
            // same file match.
            objAF.ClientLocation = Path.GetFullPath(objAF.ClientLocation);

            // Date and Time Stamps should be in UTC format
            objAF.Accessed = objFI.LastAccessTime.ToUniversalTime();
            objAF.Created = objFI.CreationTime.ToUniversalTime();
            objAF.Modified = objFI.LastWriteTime.ToUniversalTime();

        }

        #endregion

        #region Logic - Getters

        private string GetConfigFilePath()
        {
            string strConfigFilePath = Lorneno.Common.Helper.GetConfigXMLPath();
            return strConfigFilePath;
        }

		/// <summary>
		/// Concatentes arbusagent install path and resource file name
		/// and returns resources full path.
		/// </summary>
		/// <returns></returns>
		private string GetResourceFilePath()
		{
			// Constants.ApplicationPath must end with a separator, since the file name is joined
			// by plain concatenation.
			string strResourceFilePath = Constants.ApplicationPath + "resource.resources";
			return strResourceFilePath;
		}

        private string GetApplicationConfigFilePath()
        {
            // For example "C:\App\agent.exe" gives "C:\App\agent.exe.config".
            string strFilePath = System.Windows.Forms.Application.ExecutablePath + ".config";
            return strFilePath;
        }

        /// <summary>
        /// Method to Get ErrorLog file path
        /// </summary>
        private string GetErrorLogFilePath()
        {
            return Lorneno.Common.Helper.GetExceptionFilePath();
        }
        #endregion

        private void NotifyDisconnection(System.Exception webEx)
        {
            ExceptionPublisher.Publish(webEx);
            string strErrorMessage = string.Empty;
            string strDetails = string.Empty;

            if (webEx.InnerException != null)
            {
                strErrorMessage = CreateErrorMessage(string.Format(UserMessages.ERR_DISCONNECTED, UserMessages.GLOBALS_APPLICATION_NAME), "10", webEx);
            }
            else
            {
                // strDetails is always empty here, so the message line shows no detail text.
                strErrorMessage = CreateExceptionDetails(string.Format(UserMessages.ERR_DISCONNECTED, UserMessages.GLOBALS_APPLICATION_NAME), "10", strDetails);
            }
            Notifier.ShowErrorMessage(this, strErrorMessage, UserMessages.GLOBALS_APPLICATION_NAME);

        }

        /// <summary>
        /// This method is used to create error message, specifically type of exception which is derived from OperationalException.
        /// This method is based on previous implementation.
        /// </summary>
        /// <param name="strErrorMesage"></param>
        /// <param name="strErrorCode"></param>
        /// <param name="innerException"></param>
        /// <returns></returns>
        private string CreateErrorMessage(string strErrorMesage, string strErrorCode, Exception innerException)
        {
            string strMessage = string.Empty;
            // With no inner exception the details carry the error code and an empty message;
            // otherwise the details carry the exception type and message.
            if (innerException == null)
            {
                strMessage = strErrorMesage + Environment.NewLine + Environment.NewLine + CreateExceptionDetails(strErrorCode, string.Empty);
                return strMessage;
            }
            strMessage = strErrorMesage + Environment.NewLine + Environment.NewLine + CreateExceptionDetails(strErrorCode, innerException.Message, innerException);
            return strMessage;
        }

        /// <summary>
        /// This method is used to create error message for Localized message of error code.
        /// </summary>
        /// <param name="strErrorCode"></param>
        /// <param name="innerException"></param>
        /// <returns></returns>
        private string CreateErrorMessage(string strErrorCode, Exception innerException)
        {
            string strMessage = string.Empty;
            if (innerException == null)
            {
                strMessage = objResReader.GetText(strErrorCode) + Environment.NewLine + Environment.NewLine + CreateExceptionDetails(strErrorCode, string.Empty);
                return strMessage;
            }
            strMessage = objResReader.GetText(strErrorCode) + Environment.NewLine + Environment.NewLine + CreateExceptionDetails(strErrorCode, innerException.Message, innerException);
            return strMessage;
        }
        

        /// <summary>
        /// This method is used to create Error details for Error such as 'Operational Exception'
        /// such an error never carry Exception type and message other then error code imformation. 
        /// </summary>
        /// <param name="strErrorCode">Error Code</param>
        /// <param name="strInnerException">Error Message</param>
        /// <returns></returns>
        private string CreateExceptionDetails(string strErrorCode, string strInnerException)
        {
            string strErrorDetails;
            // This form shows the error code; the three-argument form that takes an exception
            // shows the exception type instead.
            strErrorDetails = UserMessages.GLOBALS_ERROR_DETAILS + Environment.NewLine + Environment.NewLine + string.Format(UserMessages.ERROR_Code, strErrorCode) + Environment.NewLine + string.Format(UserMessages.ERROR_MSG, strInnerException);
            return strErrorDetails;
        }

        private string CreateExceptionDetails(string strMessage, string strErrorCode, string strInnerException)
        {
            string strErrorDetails;
            strErrorDetails = strMessage + Environment.NewLine + Environment.NewLine + UserMessages.ERROR_DETAILS + Environment.NewLine + string.Format(UserMessages.ERROR_Code, strErrorCode) + Environment.NewLine + string.Format(UserMessages.ERROR_MSG, strInnerException);
            return strErrorDetails;
        }

		/// <summary>
		/// Creates Exception Details, which are displayed inside messagebox while erroring out.
		/// This method is used when exception type is to be displayed for occured error.
		/// </summary>
		/// <param name="strErrorCode">Error Code</param>
		/// <param name="strInnerException">Error Message</param>
		/// <param name="ex">exception object</param>
		/// <returns> Exception Details. </returns>
		private string CreateExceptionDetails(string strErrorCode, string strInnerException, System.Exception ex)
		{
			string strErrorDetails;
			strErrorDetails = Lorneno.Client.Resources.UserMessages.GLOBALS_ERROR_DETAILS
				+ Environment.NewLine
				+ string.Format(UserMessages.ERROR_TYPE, ex.GetType().ToString())
				+ Environment.NewLine
				+ string.Format(UserMessages.ERROR_MSG, strInnerException);
			return strErrorDetails;
		}
        #region Exit related functions

        /// <summary>
        /// This method performs all the cleanup associated with an application exit.
        /// It takes care of saving the configuration to disk, shutting down
        /// the running commands and exiting the application.
        /// </summary>
        private void HandleApplicationExit()
        {
            DialogResult result = Notifier.ShowQuestionMessage(this, UserMessages.INFO_APP_EXIT_QUESTION + "  " + String.Format(UserMessages.INFO_APP_EXIT, Lorneno.Client.Resources.UserMessages.GLOBALS_APPLICATION_NAME), UserMessages.GLOBALS_APPLICATION_NAME);
            if (result == DialogResult.Yes)
            {
                if (objCmdMgr.IsCommandRunning(ApplicationCommand.Arbussing))
                {
                    DialogResult msgResult = Notifier.ShowQuestionMessage(this, UserMessages.INFO_APP_EXIT_ARBUSSING + Environment.NewLine + UserMessages.INFO_APP_EXIT_RECOMMENDATION, UserMessages.GLOBALS_APPLICATION_NAME);

                    // Every branch finishes the Exiting command, whether the user stays or leaves,
                    // so the command is not left running.
                    if (msgResult != DialogResult.Yes)
                    {
                        // User has cancelled out of exiting.
                        objCmdMgr.GetCommand(ApplicationCommand.Exiting.ToString()).Finish();
                        return;
                    }
                    else
                    {
                        // Exit immediately
                        objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).Finish();

                        //************** CONFIG SAVE
                        try
                        {
                            // A failed config save is reported but does not stop the exit.
                            objConfigMgr.Save();
                        }
                        catch (ConfigurationSaveException objCSE)
                        {
                            ExceptionPublisher.Publish(objCSE);
                            Notifier.ShowErrorMessage(this, UserMessages.ARBUSAGENT_ERR_CONFIG_SAVE, UserMessages.GLOBALS_APPLICATION_NAME);
                        }

                        objCmdMgr.GetCommand(ApplicationCommand.Exiting.ToString()).Finish();

                        AppExitSnippet();
                    }
                }
                // If there is anything remaining to lorneno, confirm on the same.
                else if (objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).Enabled && objLornenoListMgr.GetUnArbussedData() > 0)
                {
                    DialogResult msgResult = Notifier.ShowQuestionMessage(this, UserMessages.INFO_APP_EXIT_WARNING, UserMessages.GLOBALS_APPLICATION_NAME);

                    // Yes here means start a backup instead of exiting.
                    if (msgResult == DialogResult.Yes)
                    {
                        // User has cancelled out of exiting.
                        objCmdMgr.GetCommand(ApplicationCommand.Exiting.ToString()).Finish();
                        objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).Start();
                        this.Focus();
                    }
                    else
                    {
                        //************** CONFIG SAVE
                        try
                        {
                            objConfigMgr.Save();
                        }
                        catch (ConfigurationSaveException objCSE)
                        {
                            ExceptionPublisher.Publish(objCSE);
                            Notifier.ShowErrorMessage(this, UserMessages.ARBUSAGENT_ERR_CONFIG_SAVE, UserMessages.GLOBALS_APPLICATION_NAME);
                        }


                        AppExitSnippet();
                    }
                }
                else
                {
                    //************** CONFIG SAVE
                    try
                    {
                        objConfigMgr.Save();
                    }
                    catch (ConfigurationSaveException objCSE)
                    {
                        ExceptionPublisher.Publish(objCSE);
                        Notifier.ShowErrorMessage(this, UserMessages.ARBUSAGENT_ERR_CONFIG_SAVE, UserMessages.GLOBALS_APPLICATION_NAME);
                    }


                    objCmdMgr.GetCommand(ApplicationCommand.Exiting.ToString()).Finish();

                    AppExitSnippet();
                }
            }
            else
                objCmdMgr.GetCommand(ApplicationCommand.Exiting.ToString()).Finish();
        }

        private void AppExitSnippet()
        {
            try
            {
                mtx = Globals.ServiceMutex;
                // The global reference is cleared before release so no other code can use the
                // mutex after it is closed.
                Globals.ServiceMutex = null;
                try
                {
                    if (mtx != null)
                    {
                        // ReleaseMutex throws if this thread does not own the mutex; that is only
                        // logged and the exit continues.
                        mtx.ReleaseMutex();
                        mtx.Close();
                        mtx = null;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                }


            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            // The end time is stored in local time, not UTC, unlike file timestamps.
            PersistEndTime(DateTime.Now);
            Application.Exit();
        }

        #endregion
    }
}
