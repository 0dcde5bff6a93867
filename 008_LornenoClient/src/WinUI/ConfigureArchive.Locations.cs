/*
 * Event handlers on the archive configuration form let the user add folders to deep-watch,
 * shallow-watch and exclusion lists, add single files to the shallow list, and remove entries from
 * any of the three list boxes. Each add runs a fixed order of checks against all three lists
 * through the IndexOf… helpers: cancel, drive type, whole-drive, overlap, allowed folder,
 * destination and read rights. A failed check shows a message and changes nothing, and a conflict
 * the user may resolve is put to a Yes/No prompt first. Successful changes append to or remove
 * from a list box and set SettingsModified. Custom file types are refused if the
 * PAEExcludedFileTypes app setting lists them, and the accessor methods at the end return the
 * form's job, location, media, filter and recurrence fields directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Security.Principal;

using Lorneno.Windows.Controls;
using Lorneno.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Common.Win32Interop;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	public partial class ConfigureArchive : LonghornForm
	{
		#region lnkArchiveAddDeepFolder_LinkClicked

		/// <summary>
		/// Adds a deep-watched folder. Every rejecting check and every prompt runs before any list
		/// is touched, so an answer of No, or a later rejection, leaves all three lists as they
		/// were.
		/// </summary>
		private void lnkArchiveAddDeepFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The folder picker's empty result is treated as a cancel, so the handler returns
				// quietly without a message.
				string sDeepLocation = GetFolderLocationFromUser(true);
				if(sDeepLocation==string.Empty)
				{
					return;
				}
				// The first three characters are the drive root, e.g. "D:\" from "D:\Work\Docs". A
				// path shorter than three characters would make Substring throw, and the outer
				// catch would then publish the error.
				if(!DriveManagement.IsValidDriveType(sDeepLocation.Substring(0,3)))
				{
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				// A whole drive root is refused as a deep watch, with a warning.
				if( IsDrive(sDeepLocation))
				{
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDDRIVEWATCH, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				// Exclusions take priority: a folder that is excluded, or that lies inside an
				// excluded folder, cannot be deep-watched.
				if(IndexOfArchiveExcluded(sDeepLocation)>-1 || IndexOfArchiveParentExcluded(sDeepLocation)>-1) 
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH1, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				
				// Refuses the folder if it is already deep-watched, or if an ancestor deep watch
				// already covers it.
				if(IndexOfArchiveDeepWatched(sDeepLocation)>-1 || IndexOfArchiveParentDeepWatched(sDeepLocation)>-1 )
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH2, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				
				if(IsNotAllowedFolder(sDeepLocation))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_NOTALLOWEDFOLDER, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}



				
				// The rights check has its own try so that its failure shows the error text and
				// stops the add. The outer catch only publishes the exception and shows nothing to
				// the user.
				try
				{
					if(!AccessRightsHelper.HasRights(sDeepLocation, WindowsIdentity.GetCurrent(),
						RIGHTS.GENERIC_READ,true))
					{
						Notifier.ShowWarningMessage(this, UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED, UserMessages.MSG_MSGBOX_CAPTION);
						return;
					}
				}
				catch(System.ComponentModel.Win32Exception w )
				{
					Notifier.ShowWarningMessage(this, w.Message, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				catch(System.Exception www)
				{
					Notifier.ShowWarningMessage(this, www.Message, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}


				// These flags record the user's consent only. The removals they allow are done
				// after every check below has passed.
				bool bRemoveShallowChildren = false;
				bool bRemoveDeepChildren = false;
				// If the folder itself, or anything under it, is shallow-watched, a Yes marks
				// those shallow entries for removal, since the new deep watch will cover them.
				if(IndexOfArchiveShallowWatched(sDeepLocation)>-1 || IndexOfArchiveChildrenShallowWatched(sDeepLocation)>-1)
				{
					DialogResult reply = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH3, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					if(reply == DialogResult.No)
					{
						return;
					}
					// Remove any locations under this deep watch and under shallow one.
					bRemoveShallowChildren = true;
				}

				// A shallow-watched parent needs only a confirmation here. The parent entry is
				// kept and nothing is marked for removal.
				if(IndexOfArchiveParentShallowWatched(sDeepLocation)>-1)
				{
					DialogResult reply = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH4, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(reply != DialogResult.Yes)
					{
						return;
					}
				}

				// Deep watches below the new folder would become redundant. Yes marks them for
				// removal and No cancels the add.
				if(IndexOfArchiveChildrenDeepWatched(sDeepLocation)>-1 )
				{
					DialogResult reply = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH5, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(reply == DialogResult.Yes)
					{
						bRemoveDeepChildren = true;
					}
					else
					{
						return;
					}
				}
				// Refuses a folder that is an archive destination or contains one. This check
				// comes after the prompts, so a user can answer Yes and still be refused, but no
				// list has changed yet.
				if(IndexOfArchiveChildrenDestination(sDeepLocation)>-1 || IndexOfArchiveDestination(sDeepLocation)>-1)
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_LOCATION_IN_DESTINATION, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				// Excluded subfolders produce only an information message with no return. The add
				// continues and those exclusions stay in the list.
				if(IndexOfArchiveChildrenExcluded(sDeepLocation)>-1)
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH6, UserMessages.MSG_MSGBOX_CAPTION);
				}
				// The removals the user agreed to are applied only now, once no check can still
				// reject the folder.
				if(bRemoveShallowChildren)
				{
					RemoveArchiveShallowWatchChildren(GetArchiveShallowWatchedChildren(sDeepLocation));
				}
				if(bRemoveDeepChildren)
				{
					RemoveArchiveDeepWatchChildren(GetArchiveDeepWatchedChildren(sDeepLocation));
				}
				// Adds the folder to the deep list. SettingsModified marks the form as holding
				// unsaved changes.
				lstArchiveDeep.Items.Add(sDeepLocation);
				SettingsModified=true;
			}
			catch(Exception exc)
			{
				// Failures in this handler are published and no message is shown to the user.
				ExceptionPublisher.Publish(exc);
			}
		}

		#endregion lnkArchiveAddDeepFolder_LinkClicked

		#region lnkArchiveAddShallowFolder_LinkClicked

		/// <summary>
		/// Adds a shallow-watched folder. The first checks match the deep add, but a folder already
		/// covered by a deep watch, or already in the shallow list, is refused outright instead of
		/// merged.
		/// </summary>
		private void lnkArchiveAddShallowFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string sShallowLocation = GetFolderLocationFromUser(false);
				if(sShallowLocation==string.Empty)
				{
					return;
				}
				if(!DriveManagement.IsValidDriveType(sShallowLocation.Substring(0,3)))
				{
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				if(IsDrive(sShallowLocation))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDDRIVEWATCH, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				
				if(IndexOfArchiveExcluded(sShallowLocation)>-1 || IndexOfArchiveParentExcluded(sShallowLocation)>-1 )
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH1, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				if(IsNotAllowedFolder(sShallowLocation))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_NOTALLOWEDFOLDER, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				// A deep watch on the folder or any ancestor already archives it, so a shallow
				// watch there is refused.
				if(IndexOfArchiveDeepWatched(sShallowLocation)>-1 || IndexOfArchiveParentDeepWatched(sShallowLocation)>-1)
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH2, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				if(IndexOfArchiveShallowWatched(sShallowLocation)>-1)
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH3, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				// As in the deep add, an archive destination, or a folder holding one, cannot be a
				// source.
				if(IndexOfArchiveChildrenDestination(sShallowLocation)>-1 || IndexOfArchiveDestination(sShallowLocation)>-1)
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_LOCATION_IN_DESTINATION, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				
				try
				{
					if(!AccessRightsHelper.HasRights(sShallowLocation, WindowsIdentity.GetCurrent(),
						RIGHTS.GENERIC_READ,true))
					{
						Notifier.ShowWarningMessage(this, UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED, UserMessages.MSG_MSGBOX_CAPTION);
						return;
					}
				}
				catch(System.ComponentModel.Win32Exception w )
				{
					Notifier.ShowWarningMessage(this, w.Message, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				catch(System.Exception www)
				{
					Notifier.ShowWarningMessage(this, www.Message, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}


				// The helper returns the shallow entries it finds under this folder. Null or an
				// empty list means there is nothing to merge.
				ArrayList arrShallowChildWatched = IsArchiveImmediateChildShallowWatched(sShallowLocation);
				if(arrShallowChildWatched!=null && arrShallowChildWatched.Count > 0)
				{
					// On Yes, those child shallow entries are replaced by the new folder. On No,
					// nothing changes. Either branch returns, so the plain add below is not
					// reached a second time.
					if(DialogResult.Yes == System.Windows.Forms.MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH5, UserMessages.MSG_MSGBOX_CAPTION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
					{
						RemoveArchiveShallowWatchLocations(arrShallowChildWatched);
						lstArchiveShallow.Items.Add(sShallowLocation);
						SettingsModified = true;
					}
					return;
				}
				lstArchiveShallow.Items.Add(sShallowLocation);
				SettingsModified=true;			
			}
			catch(Exception exc)
			{
				// Unlike the deep add, this catch also shows the exception text to the user.
				ExceptionPublisher.Publish(exc);
				Notifier.ShowErrorMessage(this, exc.Message, UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		#endregion lnkArchiveAddShallowFolder_LinkClicked

		#region lnkArchiveAddExcludeFolder_LinkClicked

		/// <summary>
		/// Adds an excluded folder. It opens its own shell folder browser instead of
		/// GetFolderLocationFromUser, so the dialog title and flags are set here.
		/// </summary>
		private void lnkArchiveAddExcludeFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string sExcludeLocation = string.Empty;

				string sFolderMessage = UserMessages.CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER;
				// The dialog title is the header template formatted with the excluded-watch label,
				// followed by a newline.
				string sFolderExcudePostFix = String.Format(sFolderMessage, UserMessages.CUSTOMIZESETTINGS_EXCLUDEDWATCH) + Environment.NewLine;

				ShellFolderBrowser ctlFolderBrowse = new ShellFolderBrowser();
				ctlFolderBrowse.BrowseFlags = BrowseFlags.BrowseForFolder | BrowseFlags.ShowIncludeFiles;
				ctlFolderBrowse.Title = sFolderExcudePostFix;
				// If the dialog is cancelled, sExcludeLocation stays empty and the whole block at
				// the check below is skipped silently.
				if(ctlFolderBrowse.ShowDialog(this))
				{
					if(ctlFolderBrowse.FolderPath == String.Empty)
					{
						return;
					}
					sExcludeLocation = ctlFolderBrowse.FolderPath;
				}

				if(sExcludeLocation != string.Empty)
				{
					if(!DriveManagement.IsValidDriveType(sExcludeLocation.Substring(0,3)))
					{
						Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_EXCLUDED, UserMessages.MSG_MSGBOX_CAPTION);
						return;
					}
					if(IsDrive(sExcludeLocation))
					{
						MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH1, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					// Refuses a folder that is already excluded or lies inside an existing
					// exclusion.
					if(IndexOfArchiveExcluded(sExcludeLocation)>-1 || IndexOfArchiveParentExcluded(sExcludeLocation)>-1 )
					{
						MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH2, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// An exclusion cannot be placed on a deep-watched folder, or on a folder that
					// contains deep watches.
					if(IndexOfArchiveDeepWatched(sExcludeLocation)>-1 || IndexOfArchiveChildrenDeepWatched(sExcludeLocation)>-1)
					{
						MessageBox.Show( UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH3, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					// The same rule applies to shallow watches on the folder itself or below it.
					if(IndexOfArchiveShallowWatched(sExcludeLocation)>-1 || IndexOfArchiveChildrenShallowWatched(sExcludeLocation)>-1)
					{
						MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH4, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// Inside a shallow-watched parent, the exclusion is added without a prompt.
					// Because of the else-if chain, the excluded-children merge below is skipped
					// in this case.
					if(IndexOfArchiveParentShallowWatched(sExcludeLocation)>-1)
					{
						SettingsModified=true;
						lstArchiveExclude.Items.Add(sExcludeLocation);
					}
					else if(IndexOfArchiveChildrenExcluded(sExcludeLocation)>-1 )
					{
						// Yes folds the existing child exclusions into the new broader one. No
						// leaves everything unchanged.
						DialogResult reply = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH6, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if(reply == DialogResult.Yes)
						{					
							RemoveArchiveExlcudedChildren(GetArchiveExcludedChildren(sExcludeLocation));
							lstArchiveExclude.Items.Add(sExcludeLocation);
							SettingsModified=true;
							return;
						}
						return;
					}

					// Not shallow watched, not excluded, no childs being shallow watched/watched
					else if(IndexOfArchiveParentDeepWatched(sExcludeLocation)>-1 )
					{ 
						DialogResult reply = MessageBox.Show( UserMessages.CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH7, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if(reply == DialogResult.Yes)
						{
							lstArchiveExclude.Items.Add(sExcludeLocation);
							SettingsModified=true;
						}
						else
						{
							return;
						}
					}
						// Not shallow watched, not excluded, no childs being shallow watched/watched, no parent watched
					else
					{
						// No parent watch and no overlap at all, so the folder is added directly.
						lstArchiveExclude.Items.Add(sExcludeLocation);
						SettingsModified=true;
					}
				}

			}
			catch(Exception exc)
			{
				ExceptionPublisher.Publish(exc);
				Notifier.ShowErrorMessage(this, exc.Message, UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		#endregion lnkArchiveAddExcludeFolder_LinkClicked

		#region lnkArchiveAddShallowFile_LinkClicked

		/// <summary>
		/// Adds a single file to the shallow list, which holds both folders and files.
		/// </summary>
		private void lnkArchiveAddShallowFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string sFile = GetPAEFileLocationsFromUser();
				if(sFile==string.Empty)
				{
					return;
				}
				if(!DriveManagement.IsValidDriveType(sFile.Substring(0,3)))
				{
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FILE_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				// Hidden files are refused, and the message used is the one for having no shallow
				// location selected.
				if(HasHiddenAttribute(sFile))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_ARCHIVE_NOSHALLOWLOCSELECTED, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				// A file already covered by a deep-watched ancestor, by a shallow watch on its
				// immediate parent folder, or by a deep watch on the path itself is refused.
				if(IndexOfArchiveParentDeepWatched(sFile)>-1 || IndexOfArchiveImmediateParentShallowWatched(sFile)>-1 || IndexOfArchiveDeepWatched(sFile)>-1 )
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH4, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				if(IndexOfArchiveParentExcluded(sFile)>-1 || IndexOfArchiveExcluded(sFile)>-1 )
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH1, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				// Contains compares strings exactly, so the same path typed in different letter
				// case is not caught as a duplicate.
				if(lstArchiveShallow.Items.Contains(sFile))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH3, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				
				try
				{
					if(!AccessRightsHelper.HasRights(sFile, WindowsIdentity.GetCurrent(),
						RIGHTS.GENERIC_READ,true))
					{
						Notifier.ShowWarningMessage(this, UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED, UserMessages.MSG_MSGBOX_CAPTION);
						return;
					}
				}
				catch(System.ComponentModel.Win32Exception w )
				{
					Notifier.ShowWarningMessage(this, w.Message, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				catch(System.Exception www)
				{
					Notifier.ShowWarningMessage(this, www.Message, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}

				
				lstArchiveShallow.Items.Add(sFile);
				SettingsModified=true;
			}
			catch(Exception exc)
			{
				ExceptionPublisher.Publish(exc);
				// The error message is a formatted template rather than the exception text. The
				// exception itself goes only to the publisher.
				Notifier.ShowErrorMessage(this, string.Format(UserMessages.CUSTOMIZESETTINGS_ERR_ADD_SHALLOW, UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH, null), UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		#endregion lnkArchiveAddShallowFile_LinkClicked

		#region lnkArchiveRemoveLocation_LinkClicked

		/// <summary>
		/// One handler serves all three remove links, and the sender decides which list is edited.
		/// Only the single selected item is removed, and the user must confirm first.
		/// </summary>
		private void lnkArchiveRemoveLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if(sender==lnkArchiveRemoveDeepLocation)
			{
				if(lstArchiveDeep.SelectedIndex > -1)
				{
					string sLocation = lstArchiveDeep.SelectedItem.ToString();
					DialogResult reply = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_DEEP_WATCH_REMOVED(sLocation),UserMessages.MSG_MSGBOX_CAPTION,  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(reply == DialogResult.Yes)
					{
						lstArchiveDeep.Items.RemoveAt(lstArchiveDeep.SelectedIndex);
						SettingsModified=true;
					}
				}
				else
				{
					MessageBox.Show( UserMessages.CUSTOMIZESETTINGS_ARCHIVE_NODEEPLOCSELECTED, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Question);
					return;
				}
			}
			else if(sender==lnkArchiveRemoveShallowLocation)
			{
				if(lstArchiveShallow.SelectedIndex > -1)
				{
					string sLocation = lstArchiveShallow.SelectedItem.ToString();
					string sMsg = string.Empty;
					// The folder or file wording depends on what exists on disk now. A folder that
					// no longer exists is worded as a file.
					if(System.IO.Directory.Exists(lstArchiveShallow.Items[lstArchiveShallow.SelectedIndex].ToString()))
					{
						sMsg=UserMessages.CUSTOMIZESETTINGS_SHALLOW_FOLDER_WATCH_REMOVED(sLocation);
					}
					else
					{
						sMsg=UserMessages.CUSTOMIZESETTINGS_SHALLOW_FILE_WATCH_REMOVED(sLocation);
					}
					DialogResult reply = MessageBox.Show( sMsg, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(reply == DialogResult.Yes)
					{
						SettingsModified=true;
						lstArchiveShallow.Items.RemoveAt(lstArchiveShallow.SelectedIndex);
					}
				}
				else
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ARCHIVE_NOSHALLOWLOCSELECTED, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Question);
					return;
				}
			}
			else if(sender==lnkArchiveRemoveExcludedLocation)
			{
				if(lstArchiveExclude.SelectedIndex > -1)
				{
					// We allow to remove everything except Application Installation Directory
					
					string sRemovedItem = lstArchiveExclude.SelectedItem.ToString();
					// The application's own path is compared case-insensitively through ToLower,
					// and it can never be removed from the exclusions.
					if(Constants.ApplicationPath.ToLower() == sRemovedItem.ToLower())
					{
						System.Windows.Forms.MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_CANNOT_REMOVE_EXCLUDED_WATCH,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Hand);
						return;
					}
					// Some other directory
					string sMsg;
					DialogResult reply;
					// Both the selected item and the Program Files path are passed through
					// MendYourWays before they are compared.
					if(MendYourWays(sRemovedItem.ToString()) == MendYourWays(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles)))
					{
						// They selected Program Files; the application installation folder is added back
						sMsg = String.Format(UserMessages.CUSTOMIZESETTINGS_MSG_REMOVEEXCLUDEDWATCH1,UserMessages.APPLICATIONNAME,
											 lstArchiveExclude.SelectedItem.ToString(),
											 UserMessages.APPLICATIONNAME);
						// Removing the Program Files exclusion needs OK. The application path is
						// then added back unless another exclusion still covers it. For example,
						// if the application path lies under Program Files, removing that
						// exclusion leaves it uncovered, so it is re-added.
						reply = MessageBox.Show(sMsg, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						if(reply == DialogResult.OK)
						{
							lstArchiveExclude.Items.RemoveAt(lstArchiveExclude.SelectedIndex);
							SettingsModified=true;
							if(!(IndexOfArchiveExcluded(Constants.ApplicationPath) > -1 
								|| IndexOfArchiveParentExcluded(Constants.ApplicationPath)>-1) )
							{
								SettingsModified=true;
								lstArchiveExclude.Items.Add(Constants.ApplicationPath);
							}
						}
						return;
					}
						// Not a related directory
					else
					{
						
						// Any other exclusion is removed after a plain Yes/No confirmation.
						sMsg = UserMessages.CUSTOMIZESETTINGS_ARCHIVEREMOVEEXCLUDEDWATCH(sRemovedItem);
						reply = MessageBox.Show(sMsg, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if(reply == DialogResult.Yes)
						{
							SettingsModified=true;
							lstArchiveExclude.Items.RemoveAt(lstArchiveExclude.SelectedIndex);
							return;
						}
					}
				}
				else
				{
					MessageBox.Show( UserMessages.CUSTOMIZESETTINGS_ARCHIVE_NOEXCLUSIONLOCSELECTED, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Question);
				}
			}
		}
		#endregion lnkArchiveRemoveLocation_LinkClicked
	
		#region btnArchiveAddCustomFileType_Click

		/// <summary>
		/// Normalises the typed extension before adding it: "  .TXT " becomes ".txt" after Trim and
		/// ToLower, then "txt" once dots are trimmed from both ends.
		/// </summary>
		private void btnArchiveAddCustomFileType_Click(object sender, EventArgs e)
		{
			string sFileType=txtArchiveCustomFileType.Text.Trim().ToLower();
			sFileType=sFileType.Trim(new char[]{'.'});
			if(sFileType.Length>0)
			{
				// The PAEExcludedFileTypes setting is a comma-separated list. Each entry is
				// trimmed and lowercased before the comparison, so " DLL" matches "dll".
				string sCurFileType=ConfigurationSettings.AppSettings["PAEExcludedFileTypes"];
				string [] aryFileTypes=sCurFileType.Split(new char[]{','});
				if(aryFileTypes!=null)
				{
					for(int i=0;i<aryFileTypes.Length;i++)
					{
						if(sFileType==aryFileTypes[i].Trim().ToLower())
						{
							Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_EXCLUDED_FILE_TYPE(sFileType), UserMessages.MSG_MSGBOX_CAPTION);
							return;
						}
					}
				}
				try
				{
					// The text box is cleared only after AddFileType succeeds, so the warning in
					// the catch still shows what the user typed.
					ctlPAEFileTypes.AddFileType(sFileType, String.Empty, true);
					txtArchiveCustomFileType.Text=string.Empty;
					txtArchiveCustomFileType.Focus();
				}

					//Catch if not of valid file name
				catch(Exception)
				{
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_WARN_FILTER_SELECTED(txtArchiveCustomFileType.Text), UserMessages.MSG_MSGBOX_CAPTION);					
				}
			}
			else
			{
				// Input that is empty after trimming, such as "...", gets this prompt and the
				// focus goes back to the text box.
				Notifier.ShowExclamationMessage(this, UserMessages.CUSTOMIZESETTINGS_ADD_FILETYPE, UserMessages.MSG_MSGBOX_CAPTION);
				txtArchiveCustomFileType.Focus();
			}
		}

		#endregion btnArchiveAddCustomFileType_Click

		#region Accessor Methods

		/// <summary>
		/// Function to get the archival job ID
		/// </summary>
		public string GetPAEArchivalJobID()
		{
			// Returns null while no default archival job is held. Otherwise it returns that job's
			// ID.
			if(_objDefaultArchivalJob != null)
			{
				return this._objDefaultArchivalJob.ArchivalJobID;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Function to get the default PAE job details
		/// </summary>
		public ArchivalJob GetPAEArchivalJob()
		{
			return _objDefaultArchivalJob;
		}

		/// <summary>
		/// Function to get the PAE source locations to be added
		/// </summary>
		public SourceLocations GetPAESourceLocationsToAdd()
		{
			// Source locations, like exclusion locations and inclusion filters below, are exposed
			// as separate to-add and to-remove collections rather than as one full list.
			return _objSourceLocationsToAdd;
		}
		
		/// <summary>
		/// Function to get the PAE source locations to be removed
		/// </summary>
		public SourceLocations GetPAESourceLocationsToRemove()
		{
			return _objSourceLocationsToRemove;
		}
		/// <summary>
		/// Function to get the PAE Exclusion Locations to add
		/// </summary>
		public ExclusionLocations GetPAEExclusionLocationsToAdd()
		{
			return this._objExclusionLocationsToAdd;
		}

		/// <summary>
		/// Function to get the PAE Exclusion Locations to remove
		/// </summary>
		public ExclusionLocations GetPAEExclusionLocationsToRemove()
		{
			return this._objExclusionLocationsToRemove;
		}

		/// <summary>
		/// Function to get the default PAE media details set by the user
		/// </summary>
		public ArchivalMedia GetPAEArchivalMedia()
		{
			// Media and its credential are separate fields with separate getters.
			return _ArchivalMedia;
		}

		/// <summary>
		/// Function to get the default PAE media credentials details set by the user
		/// </summary>
		public ArchivalMediaCredential GetPAEArchivalMediaCredential()
		{
			return _ArchivalMediaCredential;
		}

		/// <summary>
		/// Function to get the PAE inclusion filters to be added
		/// </summary>
		public Filters GetPAEInclusionFiltersToAdd()
		{
			return _objInclusionFiltersToAdd;
		}

		/// <summary>
		/// Function to get the PAE inclusion filters to be removed
		/// </summary>
		public Filters GetPAEInclusionFiltersToRemove()
		{
			return _objInclusionFiltersToRemove;
		}

		/// <summary>
		/// Function to get the default PAE full recurrence pattern
		/// </summary>
		public FullRecurrencePattern GetPAEFullRecurrencePattern()
		{
			// The full and incremental recurrence patterns are held and returned separately.
			return _objFullRecurrencePattern;
		}

		/// <summary>
		/// Function to get the default PAE incremental recurrence pattern
		/// </summary>
		public IncrementalRecurrencePattern GetPAEIncrementalRecurrencePattern()
		{
			return _objIncrementalRecurrencePattern;
		}
	
		#endregion Accessor Methods

		
	}
}
