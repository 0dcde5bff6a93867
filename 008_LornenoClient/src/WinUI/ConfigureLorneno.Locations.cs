/*
 * Event handlers and helpers of the configuration form that let the user edit three location
 * lists: deep watch, shallow watch and excluded locations, plus a list of user-defined file types.
 * Each add handler asks the user for a folder or file, then runs an ordered series of checks
 * against the lists already held (through helpers such as IsDeepWatched, IsParentExcluded and
 * GetLocations over _DeepWLs, _ShallowWLs and _ExcludedWLs). It stops at the first conflict with a
 * message, or else calls AddShallowWatchLocation or AddExcludedWatchLocation. Remove handlers
 * confirm with the user before calling DeleteLocation with the matching enWatchType, where Empty
 * stands for the excluded list. Every handler catches its own exceptions, publishes them and shows
 * an error, so no failure escapes to the form.
 */
using System;
using System.IO;
using System.Resources;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Configuration;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;

using Lorneno.Common;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Windows.Controls;
using Lorneno.Windows.Forms;
using Lorneno.Common.Win32Interop;
using System.Runtime.InteropServices;

using System.Security.Permissions;


namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Lorneno Cutsomization utility
	/// </summary>
	public partial class ConfigureLorneno : LonghornForm
	{		

        #region Shallow Watch Events

        /// <summary>
        /// Adding Shallow Watch, Folder.
        /// </summary>
        private void lnkLornenoAddShallowFolder_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Left empty so that a cancelled or rejected folder choice reaches the empty check
                // below and ends the handler without a message.
                String sLocation = string.Empty;
                try
                {
                    // false selects the shallow wording for the dialog title;
                    // GetFolderLocationFromUser rethrows whatever the dialog raises, so the
                    // catches below see it.
                    sLocation = this.GetFolderLocationFromUser(false);
                }
                catch (SEHException)
                {
                    // The SEH, COM and general catches all show the same too-long folder name
                    // message and end the handler, so no dialog failure reaches the outer catch.
                    Notifier.ShowInfoMessage(this, String.Format(UserMessages.CONFIGUREARBUS_TOOLONGFOLDERNAME, UserMessages.CONFIGUREARBUS_SHALLOW), UserMessages.MSG_MSGBOX_CAPTION);
                    return;
                }
                catch (COMException)
                {
                    Notifier.ShowInfoMessage(this, String.Format(UserMessages.CONFIGUREARBUS_TOOLONGFOLDERNAME, UserMessages.CONFIGUREARBUS_SHALLOW), UserMessages.MSG_MSGBOX_CAPTION);
                    return;
                }
                catch(Exception)
                {
                    Notifier.ShowInfoMessage(this, String.Format(UserMessages.CONFIGUREARBUS_TOOLONGFOLDERNAME, UserMessages.CONFIGUREARBUS_SHALLOW), UserMessages.MSG_MSGBOX_CAPTION);
                    return;
                }

                // Empty means the dialog was cancelled, or the folder did not exist and
                // GetFolderLocationFromUser already told the user.
                if (sLocation == string.Empty)
                {
                    return;
                }
                else
                {
                    //check if local drive is selected
                    if (!DriveManagement.IsValidDriveType(sLocation.Substring(0,3)))                    
                    {
                        // Only the first three characters, the drive root such as "C:\", are
                        // passed to the drive type test, so a path like "C:\Data" is judged by
                        // "C:\".
                        Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //check if we are updating the whole drive.
                    if (this.IsDrive(sLocation))
                    {
                        // A whole drive is refused here before any list lookup, so none of the
                        // later checks run for a bare root.
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDDRIVEWATCH, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Watchlocation object
                    WatchLocation wlTemp = new WatchLocation(sLocation);
                    //check for same location
                    if (IsExcludedLocation(wlTemp) || IsParentExcluded(wlTemp))
                    {
                        // The checks run in a fixed order and the first match wins: excluded, then
                        // deep watched, then not allowed, then already shallow, then read rights.
                        // A folder that is both excluded and deep watched therefore gets the
                        // exclusion message.
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH1, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check if selected watch location is already deep watched.
                    if (IsDeepWatched(wlTemp) || IsParentDeepWatched(wlTemp))
                    {
                        // Covers both the folder itself being deep watched and any ancestor being
                        // deep watched, since a deep watch of a parent already includes this
                        // folder.
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH2, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    // Check if the containing folder is not allowed in the list
                    if (this.IsNotAllowedFolder(sLocation))
                    {
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_NOTALLOWEDFOLDER, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check if selected watch location is already shallow watched
                    if (IsShallowWatched(wlTemp))
                    {
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH3, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check for access rights for archaival destination
                    try
                    {
                        // Read access for the current Windows identity must hold before the folder
                        // is added. A false result and any exception both end the handler with a
                        // warning; the exception's own text is shown.
                        if (false == Lorneno.Common.AccessRightsHelper.HasRights(sLocation, WindowsIdentity.GetCurrent(), RIGHTS.GENERIC_READ, true))
                        {
                            Notifier.ShowWarningMessage(this, Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED, UserMessages.MSG_MSGBOX_CAPTION);
                            return;
                        }
                    }
                    catch (System.ComponentModel.Win32Exception exp)
                    {
                        Notifier.ShowWarningMessage(this, exp.Message, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    catch (Exception exp)
                    {
                        Notifier.ShowWarningMessage(this, exp.Message, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }

                    //Check if selected watch location has any immediate child shallow watched
                    WatchLocation sWL = IsImmediateChildShallowWatched(wlTemp);
                    // A non-null result means at least one shallow watched location sits directly
                    // under the chosen folder, so adding the folder would overlap it.
                    if (sWL != null)
                    {
                        // Only an OK answer replaces the children; any other answer leaves the
                        // lists unchanged.
                        DialogResult dlgRes = Notifier.ShowInfoMessage(this, Lorneno.Client.Resources.UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH5, UserMessages.MSG_MSGBOX_CAPTION);
                        //if yes chosen , delete all shallow watch childs and add the new location as shallow watch.
                        if (System.Windows.Forms.DialogResult.OK == dlgRes)
                        {
                            // The children are deleted before the parent is added, so the list
                            // never holds the new folder together with its shallow-watched
                            // children.
                            this.DeleteShallowWatchLocations(this.GetImmediateChildShallowWatched(wlTemp));
                            //Add new Watch Location
                            this.AddShallowWatchLocation(wlTemp);
                        }
                        // Both answers end here so the unconditional add below is not reached a
                        // second time.
                        return; //Yes or no of this child shallow watch messagebox, no further code to be executed
                    }
                    //Add Watch Location
                    this.AddShallowWatchLocation(wlTemp);
                }
            }
            catch (Exception exp)
            {
                // Any failure not handled above is published and also shown with its message text.
                Lorneno.Common.ExceptionPublisher.Publish(exp);
                Notifier.ShowErrorMessage(this, exp.Message, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
            }
        }

		/// <summary>
        /// Adding Shallow Watch, File.
		/// </summary>
		private void lnkLornenoAddShallowFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
                // GetFileLocationsFromUser returns the chosen file path, or an empty string on
                // cancel or when its extension is not among the selected file types.
                string sLocation;

				sLocation = this.GetFileLocationsFromUser();
				if(sLocation == string.Empty)
				{
					return;
				}
                else
                {
                    //check if local drive is selected
                    if (!DriveManagement.IsValidDriveType(sLocation.Substring(0, 3)))
                    {
                        // Same drive root test as for folders, with a file-specific warning text.
                        Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FILE_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check if selected watch location is already deep watched.
                    if (IsParentDeepWatched((WatchLocation)sLocation) || this.IsImmediateParentShallowWatched((WatchLocation)sLocation) || IsDeepWatched((WatchLocation)sLocation))
                    {
                        // A file is refused if its own path is deep watched, if any ancestor is
                        // deep watched, or if its immediate parent folder is already shallow
                        // watched. In each case the file is already covered.
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH4, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check if selected watch location is excluded
                    if (IsParentExcluded((WatchLocation)sLocation) || IsExcludedLocation((WatchLocation)sLocation))
                    {
                        // The exclusion test runs after the watch tests here, which is the reverse
                        // of the folder handler, so a file that is both covered and excluded gets
                        // the coverage message.
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH1, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check for access rights for archaival destination
                    try
                    {
                        // Same read-rights check as for folders. Both catch blocks below end the
                        // handler with the exception text as a warning.
                        if (false == Lorneno.Common.AccessRightsHelper.HasRights(sLocation, WindowsIdentity.GetCurrent(), RIGHTS.GENERIC_READ, true))
                        {
                            Notifier.ShowWarningMessage(this, Lorneno.Client.Resources.UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED, UserMessages.MSG_MSGBOX_CAPTION);
                            return;
                        }  
                    }
                    catch (System.ComponentModel.Win32Exception exp)
                    {
                        Notifier.ShowWarningMessage(this, exp.Message, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    catch (Exception exp)
                    {
                        Notifier.ShowWarningMessage(this, exp.Message, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //Check if selected watch location is already shallow watched
                    if (lstLornenoShallow.Items.Contains(sLocation))
                    {
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH3, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }

                    //Add Watch Location
                    this.AddShallowWatchLocation((WatchLocation)sLocation);
                }
			}
            catch (Exception exp)
			{
                // Unlike the other handlers, the user sees a fixed add-shallow error text and not
                // the exception message; the exception itself is still published.
                Lorneno.Common.ExceptionPublisher.Publish(exp);
                Notifier.ShowErrorMessage(this, string.Format(UserMessages.CUSTOMIZESETTINGS_ERR_ADD_SHALLOW, UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH,null), UserMessages.MSG_MSGBOX_CAPTION);					
			}
        }

        #endregion

        #region Exclude events
        //This is (FOR folders)
        private void lnkLornenoAddExcludeFolder_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Stays empty if the dialog is cancelled, so the block guarded by the non-empty
                // test is skipped and the handler ends silently.
                String sLocation = string.Empty;
                //Folder selection dialog
                string description = UserMessages.CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER;
				description = string.Format(description,UserMessages.CUSTOMIZESETTINGS_EXCLUDEDWATCH) + Environment.NewLine;


				ShellFolderBrowser dlg = new ShellFolderBrowser();
				// The browser returns only file system folders and shows an edit box, the new UI
				// and status text, the same flags GetFolderLocationFromUser uses.
				dlg.BrowseFlags = BrowseFlags.BIF_RETURNONLYFSDIRS | BrowseFlags.BIF_EDITBOX | BrowseFlags.BIF_USENEWUI | BrowseFlags.BIF_STATUSTEXT;
                dlg.Title = description;
                // Unlike GetFolderLocationFromUser, this path does not test that the folder
                // exists.
                if(dlg.ShowDialog(this))
                {
                    if(dlg.FolderPath == string.Empty)
                    {
                        return;
                    }
                    else
                    {
                        sLocation = dlg.FolderPath;
                    }
                }

				if(sLocation != string.Empty)
				{
                    //check if local drive is selected
                    if (!DriveManagement.IsValidDriveType(sLocation.Substring(0, 3)))
                    {
                        // The drive root test uses the first three characters of the path, as in
                        // the shallow handlers.
                        Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_EXCLUDED, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    //check if we are updating the whole drive.
                    if (this.IsDrive(sLocation))
                    {
                        // A whole drive cannot be excluded; this and the following refusals use
                        // MessageBox directly instead of Notifier.
                        MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH1, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    WatchLocation wlTemp = new WatchLocation(sLocation);
                    // Refused if the folder is already excluded or lies under an excluded folder,
                    // since it is then excluded already.
                    if (IsExcludedLocation(wlTemp) || IsParentExcluded(wlTemp))
					{
						MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH2, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
                    //Checking childern deep watch and child shallow watch is the first so that
                    //further missing questions due to most specific select will not confuse user.
                    if (IsDeepWatched(wlTemp) || this.AreChildrenDeepWatched(wlTemp))
                    {
                        MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH3, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //Check cild shallows
					if (IsShallowWatched(wlTemp) || this.AreChildrenShallowWatched(wlTemp))                   
                    {
                        MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH4, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //Check parent shallow watch.
                    if(IsParentShallowWatched(wlTemp))
                    {
                        //Add Exclude Watch Location
                        this.AddExcludedWatchLocation(wlTemp);
                        return;
                    }
					//Check Child Exclude watch
					if(this.AreChildrenExcluded(wlTemp))        
					{
						DialogResult dlgResult = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH6, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dlgResult == DialogResult.Yes)
						{
							//first delete all excluded childrens and then add new location
							this.DeleteExcludedWatchLocations(this.GetExcludedChildren(wlTemp));
							this.AddExcludedWatchLocation(wlTemp);
							return;
						}
						else
							return;	//Yes or no of this child exclude watch messagebox, no further code to be executed
					}
                    //Check parent deep watch.
                    if (IsParentDeepWatched(wlTemp))
                    {
                        DialogResult dlgResult = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH7, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult == DialogResult.Yes)
                        {
                            //Add Exclude Watch Location
                            this.AddExcludedWatchLocation(wlTemp);
                        }
                        else
                            return;	//Yes or no of this parent deep watch messagebox, no further code to be executed
                    }
                    else
                    {
                        //Add Exclude Watch Location
                        this.AddExcludedWatchLocation(wlTemp);
                    }
				}
            }
            catch (Exception exp)
            {
                // Any unexpected failure is published and also shown with its message text.
                Lorneno.Common.ExceptionPublisher.Publish(exp);
                Notifier.ShowErrorMessage(this, exp.Message, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
            }
        }
        #endregion

        #region Folder remove events
        /// <summary>
		/// Removes the selected deep watch location.
		/// </summary>
		private void lnkLornenoRemoveDeepLocation_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
                string sLocation = string.Empty;
				// With nothing selected, the user is told to pick a deep watch location and
				// nothing is deleted.
				if (lstLornenoDeep.SelectedItems.Count != 0)
				{
					// The confirmation text is built from several resource strings. The
					// shallow-delete templates are filled with the deep watch label, then the
					// selected path and the deep-removal notice are appended.
					string strMessage = string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH2, UserMessages.CUSTOMIZESETTINGS_DEEPWATCH);

					// Adding Selected Location to the removal message
					strMessage += Environment.NewLine;
					strMessage += lstLornenoDeep.SelectedItems[0].ToString();
					
					strMessage += Environment.NewLine + Environment.NewLine + string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH4, UserMessages.ARBUSSERVER_NAME);
					strMessage += Environment.NewLine + string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH5, UserMessages.ARBUSSERVER_NAME);
					strMessage += Environment.NewLine + UserMessages.CUSTOMIZESETTINGS_LORNENO_DEEP_WATCH_REMOVED;

                    DialogResult dlgRes = MessageBox.Show(strMessage, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                    {
                        // The list box Text gives the selected item's text, which is the same
                        // entry the message showed through SelectedItems[0].
                        sLocation = lstLornenoDeep.Text;
                        WatchLocation wlTemp = new WatchLocation(sLocation);
                        // DeleteLocation receives the DeepWatch type, so the entry is removed from
                        // the deep list.
                        DeleteLocation(wlTemp, enWatchType.DeepWatch);
                    }
				}
				else
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_DELETEDEEPWATCH, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
            catch (Exception exp)
            {
                Lorneno.Common.ExceptionPublisher.Publish(exp);
                Notifier.ShowErrorMessage(this, exp.Message, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
            }
		}
		/// <summary>
		/// Removes the selected shallow watch location.
		/// </summary>
		private void lnkLornenoRemoveShallowLocation_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string sLocation = string.Empty;
				// With nothing selected, the user is told to pick a shallow watch location and
				// nothing is deleted.
				if (lstLornenoShallow.SelectedItems.Count != 0)
				{					
					string strMessage = string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH2, UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH);
					
					// Adding Selected Location to the removal message
					strMessage += Environment.NewLine;
					strMessage += lstLornenoShallow.SelectedItems[0].ToString();

					strMessage += Environment.NewLine + Environment.NewLine + string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH4, UserMessages.ARBUSSERVER_NAME);
					strMessage += Environment.NewLine + string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH5, UserMessages.ARBUSSERVER_NAME);
					
					// Shallow entries can be folders or files. A path that exists as a directory
					// on disk gets the folder notice; anything else, including a folder that no
					// longer exists, gets the file notice.
					if (Directory.Exists(lstLornenoShallow.Items[lstLornenoShallow.SelectedIndex].ToString()))
					{
						//This is a folder
						strMessage += Environment.NewLine + UserMessages.CUSTOMIZESETTINGS_LORNENO_SHALLOW_FOLDER_WATCH_REMOVED;
					}
					else
					{
						//This is a file
						strMessage +=Environment.NewLine + UserMessages.CUSTOMIZESETTINGS_LORNENO_SHALLOW_FILE_WATCH_REMOVED;
					}
                    DialogResult dlgRes = MessageBox.Show(strMessage, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                    {
                        // ShallowWatch tells DeleteLocation which list to remove the entry from.
                        sLocation = lstLornenoShallow.Text;
                        WatchLocation wlTemp = new WatchLocation(sLocation);
                        DeleteLocation(wlTemp, enWatchType.ShallowWatch);
                    }
				}
				else
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH1, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
				}
			}
            catch (Exception exp)
            {
                Lorneno.Common.ExceptionPublisher.Publish(exp);
                Notifier.ShowErrorMessage(this, exp.Message, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
            }
		}
		/// <summary>
		/// Removes the selected excluded location.
		/// </summary>
		private void lnkLornenoRemoveExcludeLocation_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string sLocation = string.Empty;
				if (lstLornenoExclude.SelectedItems.Count != 0)
				{
                    // The selected exclusion is read once here and reused for the comparisons and
                    // the deletion below.
                    sLocation = lstLornenoExclude.SelectedItem.ToString();
                    //Check if we are deleting the default location, in that case, constant value in message box
                    if (Constants.ApplicationPath.ToLower() == sLocation.ToLower())
                    {
                        string strMessageDefault = String.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETE_DEFAULT, sLocation);
                        Notifier.ShowErrorMessage(this, strMessageDefault, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }

                    DialogResult dlgRes;
                    // Both the selection and the Program Files path pass through MendYourWays
                    // before they are compared, so they are matched in the same form.
                    if (this.MendYourWays(lstLornenoExclude.SelectedItem.ToString()) == 
						this.MendYourWays(Environment.GetFolderPath (Environment.SpecialFolder.ProgramFiles)))        
                    {
                        string strMessage = String.Format(UserMessages.CUSTOMIZESETTINGS_MSG_REMOVEEXCLUDEDWATCH1, UserMessages.APPLICATIONNAME, lstLornenoExclude.SelectedItem.ToString(), UserMessages.APPLICATIONNAME);
                        // OK swaps the Program Files exclusion for one on the application path,
                        // delete first and then add. Cancel leaves it, and both answers end the
                        // handler.
                        dlgRes = MessageBox.Show(strMessage, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.OK)
                        {
                            //remove this location and add default location.
                            DeleteLocation(new WatchLocation(sLocation), enWatchType.Empty);
                            // enWatchType.Empty addresses the excluded list, so this adds the
                            // application path as an exclusion.
                            AddLocation(new WatchLocation(Constants.ApplicationPath), enWatchType.Empty);
                        }
						return;
                    }

					// Any other exclusion is removed only after a Yes to this confirmation.
					string strMessageOD = string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_DELETE_WATCHLOCATION, sLocation);
					dlgRes = MessageBox.Show(strMessageOD, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dlgRes == DialogResult.Yes)
					{
						DeleteLocation(new WatchLocation(sLocation), enWatchType.Empty);
					}
				}
				else
				{
					// With nothing selected, an information box is shown and nothing changes.
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_NOSELECTION, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
				}
			}
            catch (Exception exp)
            {
                Lorneno.Common.ExceptionPublisher.Publish(exp);
                Notifier.ShowErrorMessage(this, exp.Message, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
            }
		}

        #endregion

        #region New File Type Code

		/// <summary>
		/// Add this user defined file type to the PCE File Type User Selection List.
		/// </summary>
		private void btnAddCustomFileType_Click(object sender, System.EventArgs e)
		{
			// The entry is trimmed and lowercased, then leading and trailing dots are removed. For
			// example " .TXT " becomes "txt" and "..Doc." becomes "doc".
			string newFileType = this.txtLornenoCustomFileType.Text.Trim().ToLower();
			newFileType = newFileType.Trim(new char[]{'.'});
			
			// If only spaces or dots were typed, the result is empty and the user is asked to
			// enter a type.
			if(newFileType.Length > 0)
			{
                //Check if this file type is not in excluded file list
                string sPCEExcludedFileTypes = System.Configuration.ConfigurationSettings.AppSettings["PCEExcludedFileTypes"];

                // The PCEExcludedFileTypes setting is a comma-separated list. Each item is trimmed
                // and lowercased before comparison, so a setting of "exe, DLL" blocks both "exe"
                // and "dll".
                string[] arrPCEExcludedFileTypes = sPCEExcludedFileTypes.Split(',');
                
                if(arrPCEExcludedFileTypes != null)
                {
                    for(int iLoop=0; iLoop < arrPCEExcludedFileTypes.Length; iLoop++)
                    {
                        if(newFileType == arrPCEExcludedFileTypes[iLoop].Trim().ToLower())
                        {
                            Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_EXCLUDED_FILE_TYPE(newFileType), UserMessages.MSG_MSGBOX_CAPTION);
                            return;
                        }
                    }
                }

				try
				{
					// true is passed as the last argument to AddFileType; the text box is cleared
					// and refocused only when the add succeeds.
					this.ctlPCEFileTypes.AddFileType(newFileType, string.Empty, true);
					this.txtLornenoCustomFileType.Text = string.Empty;
					this.txtLornenoCustomFileType.Focus();
				}
				catch(Exception)
				{
					// Any exception from AddFileType becomes this warning, built from the text box
					// contents as typed and not from the normalized type.
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_WARN_FILTER_SELECTED(txtLornenoCustomFileType.Text), UserMessages.MSG_MSGBOX_CAPTION);
				}
			}
			else 
			{
                // This branch runs when the normalized type is empty; focus returns to the text
                // box so the user can retype.
                Notifier.ShowExclamationMessage(this, UserMessages.CUSTOMIZESETTINGS_ADD_FILETYPE, UserMessages.MSG_MSGBOX_CAPTION);
				this.txtLornenoCustomFileType.Focus();
			}
		}

		/// <summary>
		/// When enter is pressed, try adding the file type entered.
		/// </summary>
		private void txtLornenoCustomFileType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter runs the same path as the Add button. The handler ignores its sender and event
			// arguments, so passing nulls is harmless.
			if(e.KeyChar == '\r')
			{
				this.btnAddCustomFileType_Click(null, null);
			}

            // Marking the key as handled stops the character from entering the text box. Enter is
            // not in the blocked set, so it is not suppressed by this test.
            if (IsNotAllowedChar(e.KeyChar))
            {
                e.Handled = true;
            }
		}

		/// <summary>
		/// IsNotAllowedChar
		/// </summary>
		/// <param name="keyChar"></param>
		/// <returns></returns>
		private bool IsNotAllowedChar(char keyChar)
		{
			// The blocked characters are the path separators, the wildcard and redirect symbols,
			// colon, double quote, pipe and space. A period is still allowed and is later stripped
			// from the ends.
			switch (keyChar)
			{
				case '/':
				case '\\':
				case '<':
				case '>':
				case ':':
				case '*':
				case '?':
				case '\"':
				case '|':
				case ' ':
					return true;
			}
			
			return false;
		}

		#endregion

		#region private member functions
		/// <summary>
		/// Returns Location selected using folder dialog.
		/// </summary>
		/// <returns></returns>
		private string GetFolderLocationFromUser(bool bDeep)
		{
            try
            {
				// Same browse flags as the exclude handler; only the title text depends on bDeep.
				ShellFolderBrowser dlg = new ShellFolderBrowser();
				dlg.BrowseFlags = BrowseFlags.BIF_RETURNONLYFSDIRS | BrowseFlags.BIF_EDITBOX | BrowseFlags.BIF_USENEWUI | BrowseFlags.BIF_STATUSTEXT;
				if(bDeep)
				{
					string strDeepWatch = UserMessages.CUSTOMIZESETTINGS_DEEPWATCH;
					string description = UserMessages.CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER;
					// The header template is filled with the deep watch label when bDeep is true,
					// and with the shallow label otherwise.
					description = string.Format(description, strDeepWatch) + Environment.NewLine;
					dlg.Title = description;
				}
				else
				{
					string description = String.Format(UserMessages.CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER, UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH) + Environment.NewLine;
					dlg.Title = description;
				}

                // A false dialog result falls through to the final return, so a cancel returns an
                // empty string.
                if (dlg.ShowDialog(this))
                {
                    if (dlg.FolderPath != string.Empty)
                    {
                        //Check for network access -- It fails if directory does not exists.
                        if (System.IO.Directory.Exists(dlg.FolderPath))
                        {
                            return dlg.FolderPath;
                        }
                        else
                        {
                            Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_A_FOLDER_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
                            return string.Empty;
                        }
                    }
                    else
                        return string.Empty;
                }
            }
            catch (SEHException sehExp)
            {
                // All three catch blocks rethrow, which lets the caller choose the message for
                // each kind of failure.
                throw sehExp;
            }
            catch (COMException exp)
            {
                throw exp;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return string.Empty;
        }

		/// <summary>
		/// Returns Location selected using file dialog.
		/// </summary>
		/// <returns></returns>
		private string GetFileLocationsFromUser()
		{
            //Get the file extensions that we are going to filter
            string[] listFileType = this.ctlPCEFileTypes.GetFinalSelection();

			// Any dialog result except Cancel counts as a choice.
			if(dlgFileOpen.ShowDialog(this) != DialogResult.Cancel)
			{
				if(dlgFileOpen.FileNames.Length > 0)
				{
					// Only FileName, the first selected file, is examined and returned, even if
					// several names were selected.
					string fileExtension = System.IO.Path.GetExtension(dlgFileOpen.FileName);
                    if (fileExtension != null)
                    {
                        // GetExtension returns the extension with its dot, such as ".txt", and an
                        // empty string for a file without one. After the dots are trimmed,
                        // "report.TXT" yields "TXT", which is compared in lower case against each
                        // selected type.
                        fileExtension = fileExtension.Trim(new char[] { '.' });
                        //Check if this file is selected using our file selection control
                        if (listFileType != null)
                        {
                            for (int iLoop = 0; iLoop < listFileType.Length; iLoop++)
                            {
                                if (fileExtension.Trim().ToLower() == listFileType[iLoop].Trim().ToLower())
                                {
                                    return dlgFileOpen.FileName;
                                }
                            }
                        }                       
                    }
                    // Reached when no selected type matches, including a file with no extension,
                    // whose empty extension matches no ordinary entry. The extension is named in
                    // the warning and an empty string is returned.
                    Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_FILETYPE_NOT_SELECTED(fileExtension), UserMessages.MSG_MSGBOX_CAPTION);
                    return string.Empty;
                }
                else
                    return string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// This function returns list of locations that match the supplied criteria.
		/// </summary>
		/// <param name="sLocation">Location to be searched</param>
		/// <param name="WatchType">
		///					DeepWatch,      Look in Deep Watch List
		///					ShallowWatch,   Look in Shallow Watch List
		///					Empty,			Look in Excluded List	
		/// </param>
		/// <param name="Relation">
		///					Children,		Find Child folders
		///					Parent,		Find Parent folders
		///					Sibling,		Find Sibling folders
		/// </param>
		/// <returns></returns>
		private WatchLocations GetLocations(string sLocation, enWatchType WatchType, enRelation Relation)
		{
			// Stays empty when no stored entry matches; a watch type outside the three cases
			// leaves wlResource empty, so the result is empty too.
			WatchLocations wlReturn = new WatchLocations();
			WatchLocations wlResource = new WatchLocations();
			// The switch works on the enum name, so DeepWatch reads _DeepWLs, ShallowWatch reads
			// _ShallowWLs and Empty reads _ExcludedWLs.
			switch(WatchType.ToString())
			{
				case "DeepWatch":
				{
                    wlResource = _DeepWLs;
					break;
				}
				case "ShallowWatch":
				{
					wlResource = _ShallowWLs;
					break;
				}
				case "Empty":
				{
					wlResource = _ExcludedWLs;
					break;
				}
			}
			//To Deal with c:\ type root folders
			if (!sLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				//Add "\"
				sLocation += Path.DirectorySeparatorChar.ToString();			
			}
			// Matching is case-insensitive because both the search path and each stored path are
			// lowercased. Results still keep the stored casing through sTempLocUnformattedCase.
			string sSearchLoc = sLocation.ToLower();
			foreach(WatchLocation wlTemp in wlResource)
			{
				WatchLocation sTempLoc = new WatchLocation(wlTemp.Path.ToLower());
				WatchLocation sTempLocUnformattedCase = new WatchLocation(wlTemp.Path);

				switch(Relation.ToString())
				{
					case "Children":
					{
						// Because the search path ends in a separator, "C:\Data" finds
						// "C:\Data\Reports" but not "C:\DataX". A stored entry equal to "C:\Data"
						// without a trailing separator is not returned as its own child.
						if (sTempLoc.Path.StartsWith(sSearchLoc))
						{
							wlReturn.Add(sTempLocUnformattedCase);
						}
						break;
					}
					case "Parent":
					{
						// Parent returns the stored entry that matched, as stored; Sibling returns the
						// searched location, with its added separator.
						string sTempPath = sTempLoc.Path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? sTempLoc.Path : sTempLoc.Path + Path.DirectorySeparatorChar.ToString();
						// Both paths end in a separator here, so a stored "C:\Data" is a parent of
						// "c:\data\reports\". A stored entry equal to the searched path also
						// counts as its parent.
						if (sSearchLoc.StartsWith(sTempPath))
						{
							wlReturn.Add(sTempLocUnformattedCase);
						}
						break;
					}
					case "Sibling":
					{
						// The search path carries a trailing separator, so this equality holds
						// only for stored paths that already end in one, such as a root like
						// "c:\".
						if (sSearchLoc == sTempLoc.Path)
						{
							wlReturn.Add(new WatchLocation(sLocation));
						}
						break;
					}
				}
			}
			// Each matching stored entry adds one item, so the count of the result equals the
			// number of matches found.
			return wlReturn;
		}

		#endregion
	}
}
