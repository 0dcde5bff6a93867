using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Lorneno.Client;
using System.Configuration;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI.Components;
using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using MBKAlertLib;
using System.Security.Principal;
using System.Security.Permissions;
using System.ComponentModel;
using Lorneno.Client.WinUI.Controls;

namespace Lorneno.Client.WinUI
{
	public partial class ConfigureArchive : Lorneno.Windows.Forms.LonghornForm
	{
		private string GetPAEFileLocationsFromUser()
		{
			// The supported types are read before the dialog opens, so they reflect the selection
			// at that moment.
			string[] supportedFileTypes = ctlPAEFileTypes.GetFinalSelection();
			if(this.dlgFileOpen.ShowDialog(this)!=DialogResult.Cancel)
			{
				//user selected files
				if(this.dlgFileOpen.FileNames.Length>0)
				{
					// Only the first selected file is checked and returned, even when several were
					// picked. For "report.PDF", "PDF" matches "pdf". A file without an extension
					// gives an empty string and ends with the warning.
					string strFileExtension = System.IO.Path.GetExtension(this.dlgFileOpen.FileName);
					if(strFileExtension!=null)
					{
						strFileExtension=strFileExtension.Trim('.');
						//now check whether the this fileextension is supported to watch
						if(supportedFileTypes!=null)
						{
							for(int i=0;i<supportedFileTypes.Length;i++)
							{
								if(strFileExtension.Trim().ToLower()==supportedFileTypes[i].Trim().ToLower())
								{
									return this.dlgFileOpen.FileName;//File extension is supported
								}
							}
						}
					}
					//file extension is not supported
					Notifier.ShowWarningMessage(this,UserMessages.CUSTOMIZESETTINGS_FILETYPE_NOT_SELECTED(strFileExtension),UserMessages.MSG_MSGBOX_CAPTION);
					// Empty string means nothing usable was picked: an unsupported type, no file,
					// or cancel.
					return string.Empty;
				}
				else
					//no file selected
					return string.Empty;
			}
			else
				//user canceled operation
				return string.Empty;
		}
		
		/// <summary>
		/// Compares with the strings from GetLogicalDrives, such as "C:\", without case. "C:"
		/// without the separator is not recognised as a drive.
		/// </summary>
		private bool IsDrive(string sPath)
		{
			string[] LogicalDrives=Environment.GetLogicalDrives();
			bool blnIsDrive=false;
			foreach(string sTmpDrive in LogicalDrives)
			{
				if(sTmpDrive.ToLower()==sPath.ToLower())
				{
					blnIsDrive=true;
					break;
				}
			}
			return blnIsDrive;
		}
		
		/// <summary>
		/// This procedure compares paths in watch hierarchy.
		/// </summary>
		/// <param name="sLocation">string File or Folder value</param>
		/// <param name="WatchType">Represents Archive Destination,Deep,Shallow and Empty(Exclusion)</param>
		/// <param name="Relation">Determines hierarchy position to the compared path</param>
		/// <returns>integer indicating index in collection of watch based folders, or -1 if no match is found</returns>
		private int GetArchiveLocation(string sLocation, enArchiveWatchType WatchType,enArchiveRelation Relation)
		{
			ListBox lstControl=null;
			switch(WatchType)
			{
				case enArchiveWatchType.Deep:
					lstControl=this.lstArchiveDeep;
					break;
				case enArchiveWatchType.Shallow:
					lstControl=this.lstArchiveShallow;
					break;
				case enArchiveWatchType.Destination:
					lstControl=this.lstDestinationLocation;
					break;
				case enArchiveWatchType.Empty:
					lstControl=this.lstArchiveExclude;
					break;
			}
			if(lstControl!=null)
			{
				// A trailing separator is added so the prefix tests below match whole folder
				// names. Without it "c:\data" would be taken as a parent of "c:\database\".
				if(!sLocation.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
					sLocation=sLocation+System.IO.Path.DirectorySeparatorChar.ToString();
				// Both sides are lowercased, so matching here ignores case. GetArchiveLocations
				// does not lowercase, so its matching is case-sensitive.
				string loc=sLocation.ToLower();
			
				// Returns only the first matching index in list order, or -1. A WatchType with no
				// list also gives -1.
				for(int i=0;i<lstControl.Items.Count;i++)
				{
					Location loc1=new Location(lstControl.Items[i].ToString().ToLower());
					switch(Relation)
					{
						case enArchiveRelation.Children:
							if(loc1.Path.StartsWith(loc))
							{
								return i;
							}
							break;
						case enArchiveRelation.Parent:
							if(loc.StartsWith(loc1.Path))
							{
								return i;
							}
							break;
						case enArchiveRelation.Sibling:
							if(loc==loc1.Path)
							{
								return i;
							}
							break;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Checks for sibling folders in Exluded Category of watch
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveExcluded(string sLocation)
		{
			return GetArchiveLocation(sLocation,enArchiveWatchType.Empty, enArchiveRelation.Sibling);
		}

		/// <summary>
		/// Checks for Parent Paths in single row in ExcludedCategory
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private  int IndexOfArchiveParentExcluded(string sLocation)
		{
			return GetArchiveLocation(sLocation,enArchiveWatchType.Empty, enArchiveRelation.Parent);
		}

		/// <summary>
		/// Checks for children paths in exlcuded category of watch
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveChildrenExcluded(string sLocation)
		{
			return GetArchiveLocation(sLocation,enArchiveWatchType.Empty,enArchiveRelation.Children);
		}

		/// <summary>
		/// Checks for Children Destination
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveChildrenDestination(string sLocation)
		{
			return GetArchiveLocation(sLocation,enArchiveWatchType.Destination, enArchiveRelation.Children);
		}
		/// <summary>
		/// Checks for Destination
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveDestination(string sLocation)
		{
			return GetArchiveLocation(sLocation,enArchiveWatchType.Destination, enArchiveRelation.Sibling);
		}
		/// <summary>
		/// Checks for Deep Watched Destination
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveDeepWatched(string sLocation)
		{
			return GetArchiveLocation(sLocation,enArchiveWatchType.Deep, enArchiveRelation.Sibling);
		}
		/// <summary>
		/// Checks for Parent paths in Deep Watched Destination
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveParentDeepWatched(string sLocation)
		{
			return GetArchiveLocation(sLocation, enArchiveWatchType.Deep, enArchiveRelation.Parent);
		}
		/// <summary>
		/// Checks for children paths in deep watched destination
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveChildrenDeepWatched(string sLocation)
		{
			return GetArchiveLocation(sLocation, enArchiveWatchType.Deep, enArchiveRelation.Children);
		}

		/// <summary>
		/// Checks for sibling Shallow watch
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveShallowWatched(string sLocation)
		{
			return this.GetArchiveLocation(sLocation,enArchiveWatchType.Shallow,enArchiveRelation.Sibling);
		}
		
		/// <summary>
		/// Checks for Children Shallow watched
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveChildrenShallowWatched(string sLocation)
		{
			return this.GetArchiveLocation(sLocation,enArchiveWatchType.Shallow,enArchiveRelation.Children);
		}
		/// <summary>
		/// Checks for Parent Shallow watched
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveParentShallowWatched(string sLocation)
		{
			return this.GetArchiveLocation(sLocation,enArchiveWatchType.Shallow,enArchiveRelation.Parent);
		}
		
		/// <summary>
		/// Checks for Immediate Parent in Shallow watched category
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>integer indicating index in collection of watch based folders</returns>
		private int IndexOfArchiveImmediateParentShallowWatched(string sLocation)
		{
			// Accepts only an existing file and throws for a folder or a missing path. Its parent
			// folder is compared with each shallow entry through MendYourWays.
			if(!File.Exists(sLocation))
				throw new FileNotFoundException(sLocation);
			FileInfo fi =new FileInfo(sLocation);
			for(int i=0;i<this.lstArchiveShallow.Items.Count;i++)
			{
				string strItem=this.lstArchiveShallow.Items[i].ToString();
				if(MendYourWays(fi.DirectoryName)==MendYourWays(strItem))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Checks If child with the same name of the folder watched is already added
		///  elsewhere in deep watch
		/// </summary>
		/// <param name="sLocation">Source Path</param>
		/// <returns>boolean value indicating index in collection of watch based folders</returns>
		private bool IsSameNameWatchLocationPresent(string sLocation)
		{
			//Similar Folders Are Stored in deep and shallow
			char[] blank={System.IO.Path.DirectorySeparatorChar};
			// Only the last folder name is compared, ignoring case. "D:\a\Photos" and "E:\Photos\"
			// therefore count as the same name.
			string firstFolder =System.IO.Path.GetFileName(sLocation.Trim(blank)).ToLower();
			string sourceFolder;
			for(int i=0;i<this.lstArchiveDeep.Items.Count;i++)
			{
				char[] blank1={System.IO.Path.DirectorySeparatorChar};
				sourceFolder=System.IO.Path.GetFileName(((string)this.lstArchiveDeep.Items[i]).Trim(blank1)).ToLower();
				if(sourceFolder==firstFolder)
					return true;
			}
			
			//Similar Folders Are Stored in deep and shallow
			for(int i=0;i<this.lstArchiveShallow.Items.Count;i++)
			{
				char[] blank2={System.IO.Path.DirectorySeparatorChar};
				sourceFolder=System.IO.Path.GetFileName(((string)this.lstArchiveShallow.Items[i]).Trim(blank2)).ToLower();
				if(sourceFolder==firstFolder)
					return true;
			}
			return false;
		}
		private bool IsNotAllowedFolder(string strDirectory)
		{
			// Separators are trimmed from both ends of both sides, and the comparison ignores
			// case.
			if(string.Compare(strDirectory.Trim(System.IO.Path.DirectorySeparatorChar),this.strFontsDir.Trim(System.IO.Path.DirectorySeparatorChar),true)==0)
				return true;
			if(string.Compare(strDirectory.Trim(System.IO.Path.DirectorySeparatorChar),this.strAdminToolsDir.Trim(System.IO.Path.DirectorySeparatorChar),true)==0)
				return true;
			if(string.Compare(strDirectory.Trim(System.IO.Path.DirectorySeparatorChar),this.strAdminToolsDirVista.Trim(System.IO.Path.DirectorySeparatorChar),true)==0)
				return true;
			return false;
		}
		/// <summary>
		/// Returns at most one index: the first shallow entry that is an existing file directly
		/// inside sLocation. Returns null rather than an empty list when there is none.
		/// </summary>
		private ArrayList IsArchiveImmediateChildShallowWatched(string sLocation)
		{
			for(int i=0;i<this.lstArchiveShallow.Items.Count;i++)
			{
				string strTmpShallowLocation= this.lstArchiveShallow.Items[i].ToString();
				if(System.IO.File.Exists(strTmpShallowLocation))
				{
					FileInfo fi=new FileInfo(strTmpShallowLocation);
					if(MendYourWays(fi.DirectoryName)==MendYourWays(sLocation))
					{
						ArrayList resultIndexes=new ArrayList();
						resultIndexes.Add(i);
						return resultIndexes;
					}
				}
			}
			return null;
		}
		private void RemoveArchiveShallowWatchLocations(ArrayList indexesArrayList)
		{
			RemoveArchiveLocations(ConfigureArchive.enArchiveWatchType.Shallow, indexesArrayList);
		}

		private void RemoveArchiveShallowWatchChildren(ArrayList indexesArrayList)
		{
			RemoveArchiveLocations(ConfigureArchive.enArchiveWatchType.Shallow, indexesArrayList);
		}
		private void RemoveArchiveDeepWatchChildren(ArrayList indexesArrayList)
		{
			RemoveArchiveLocations(ConfigureArchive.enArchiveWatchType.Deep, indexesArrayList);
		}
		private void RemoveArchiveExlcudedChildren(ArrayList indexesArrayList)
		{
			RemoveArchiveLocations(ConfigureArchive.enArchiveWatchType.Empty, indexesArrayList);
		}
		/// <summary>
		/// removes Archive locations from WatchType List based on the array list passed
		/// </summary>
		/// <param name="WatchType">ConfigureArchive.enArchiveWatchType Enum member</param>
		/// <param name="indexesArrayList">ArrayList having indexes to be deleted</param>
		private void RemoveArchiveLocations(enArchiveWatchType WatchType, ArrayList indexesArrayList)
		{
			// Removes from the last index to the first, so each removal does not shift the
			// positions still to be removed. This relies on the indexes being ascending, which
			// GetArchiveLocations produces. Indexes out of range are skipped.
			for(int i=indexesArrayList.Count-1; i >=0 ;i--)
			{
				int intIndex=(int)indexesArrayList[i];
				switch(WatchType)
				{
					case enArchiveWatchType.Deep:
						if(intIndex>-1 && intIndex<this.lstArchiveDeep.Items.Count)
							this.lstArchiveDeep.Items.RemoveAt(intIndex);
						break;
					case enArchiveWatchType.Shallow:
						if(intIndex>-1 && intIndex<this.lstArchiveShallow.Items.Count)
							this.lstArchiveShallow.Items.RemoveAt(intIndex);
						break;
					case enArchiveWatchType.Empty:
						if(intIndex>-1 && intIndex<this.lstArchiveExclude.Items.Count)
							this.lstArchiveExclude.Items.RemoveAt(intIndex);
						break;
				}
			}
			// Set even when nothing was removed, or when WatchType has no list here, such as
			// Destination.
			this.SettingsModified=true;
		}

		/// <summary>
		/// returns shallow locations which have relation as told from sLocation
		/// </summary>
		/// <param name="sLocation">sLocation is the source to be watched in shallow category</param>
		/// <returns>ArrayList having relevant integers pointing to shallow watch locations indexes</returns>
		private ArrayList GetArchiveShallowWatchedChildren(string sLocation)
		{
			return GetArchiveLocations(sLocation,enArchiveWatchType.Shallow,enArchiveRelation.Children);
		}

		/// <summary>
		/// returns Deep locations which have relation as told from sLocation
		/// </summary>
		/// <param name="sLocation">sLocation is the source to be watched in deep category</param>
		/// <returns>ArrayList having relevant integers pointing to deep watch locations indexes</returns>
		private ArrayList GetArchiveDeepWatchedChildren(string sLocation)
		{
			return GetArchiveLocations(sLocation,enArchiveWatchType.Deep,enArchiveRelation.Children);
		}
		/// <summary>
		/// returns excluded locations which have relation as told from sLocation
		/// </summary>
		/// <param name="sLocation">sLocation is the source to be watched in excluded category</param>
		/// <returns>ArrayList having relevant integers pointing to excluded category locations indexes</returns>
		private ArrayList GetArchiveExcludedChildren(string sLocation)
		{
			return GetArchiveLocations(sLocation,enArchiveWatchType.Empty,enArchiveRelation.Children);
		}

		private ArrayList GetArchiveLocations(string sLocation, enArchiveWatchType WatchType, enArchiveRelation Relation)
		{
			ArrayList Indexes=new ArrayList();
			ListBox lstControl1=null;
			switch(WatchType)
			{
				case enArchiveWatchType.Deep:
					lstControl1=this.lstArchiveDeep;
					break;
				case enArchiveWatchType.Shallow:
					lstControl1=this.lstArchiveShallow;
					break;
				case enArchiveWatchType.Empty:
					lstControl1=this.lstArchiveExclude;
					break;
			}
			if(lstControl1!=null)
			{
				if(!sLocation.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
					sLocation=sLocation+System.IO.Path.DirectorySeparatorChar.ToString();
				for(int i=0;i<lstControl1.Items.Count;i++)
				{
					// Items are not lowercased here, so a case difference means no match.
					Location loc1=new Location(lstControl1.Items[i].ToString());
					switch(Relation)
					{
						case enArchiveRelation.Children:
							if(loc1.Path.StartsWith(sLocation))
							{
								Indexes.Add(i);
							}
							break;
						case enArchiveRelation.Parent:
							if(sLocation.StartsWith(loc1.Path))
							{
								Indexes.Add(i);
							}
							break;
						case enArchiveRelation.Sibling:
							if(sLocation==loc1.Path)
							{
								Indexes.Add(i);
							}
							break;
					}
				}
			}
			return Indexes;
		}
		private string SetTag(string path)
		{
			// Only Desktop and Personal are considered. The first one in enum order whose path is
			// a case-sensitive prefix wins. An empty string means neither matched.
			foreach(Environment.SpecialFolder folder in Enum.GetValues(typeof(Environment.SpecialFolder)))
			{
				if((int)folder==(int)Environment.SpecialFolder.Desktop || 
					(int)folder==(int)Environment.SpecialFolder.Personal)
				{
					string strFolder;
					strFolder=Environment.GetFolderPath(folder);
					if(path.StartsWith(strFolder))
					{
						return folder.ToString();
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Turns a 12-hour time into the 24-hour last minute of the period. For example AM 9:00
		/// becomes 8:59, PM 3:00 becomes 14:59, PM 3:30 becomes 15:30, and PM 12:30 adds up to 24
		/// and is clamped to 23:59. AM times with non-zero minutes are left unchanged.
		/// </summary>
		private void CalculateTime(ref int hours, ref int minutes, bool IsAM)
		{
			if(IsAM)//Morning
			{
				if(minutes==0)
				{
					hours=hours-1;
					minutes=59;
				}
			}
			else//Evening
			{
				if(minutes==0)
				{
					hours=(hours+12)-1;
					minutes=59;
				}
				else
				{
					hours=hours+12;
					if(hours==24)
					{
						hours=23;
						minutes=59;
					}
				}
			}

		}

		

		#region ActionEvents
		/// <summary>
		/// This event will change the tab page
		/// depending on the Item clicked on left 'ribon' equivalent
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">ItemClickEventArgs e is based on the item clicked.</param>
		private void barMain_ItemClick(object sender, Lorneno.Client.WinUI.Components.ItemClickEventArgs e)
		{
			if(e.Item==this.btnArchiveSchedule)
			{
				this.gbArchiveSchedule.BringToFront();
			}
			else
			{
				if(e.Item==this.btnWatchLocations)
				{
					this.gbWatchLocations.BringToFront();
				}
				else
				{
					if(e.Item==this.btnFileTypes)
					{
						this.gbFileTypes.BringToFront();
					}
					else
					{
						// Any item other than the first three shows the advanced options.
						this.gbAdvancedOptions.BringToFront();
					}
				}
			}
		}

		/// <summary>
		/// This procedure is used to load ribon equivalent button list bar
		/// also it says what is Image List to be used and what procedure needs to be 
		/// invoked on a given <strong>Tip</strong> message. It selects by default
		/// first item as <em>Most accessed</em>
		/// </summary>
		private void LoadBar()
		{
			this.barMain.ImageList=iml;
			this.barMain.ToolTip=ttp;
			this.btnArchiveSchedule=new ButtonListBarItem("Schedule",0, "Schedule.");
			this.btnWatchLocations=new ButtonListBarItem("Watch Locations",1, "Watch Locations.");
			this.btnFileTypes=new ButtonListBarItem("File Types",2, "File Types.");
			this.btnAdvancedOptions=new ButtonListBarItem("Advanced Options",3, "Advanced Options.");
			ButtonListBarItem[] barItems={this.btnArchiveSchedule,this.btnWatchLocations,this.btnFileTypes,this.btnAdvancedOptions};
			this.barMain.Items.Add(barItems);
			// The first item, Schedule, starts selected.
			this.barMain.Items[0].Selected=true;
		}

		/// <summary>
		/// Event invoked when user wants to take archive offline
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void lnkArchiveOffline_Click(object sender, EventArgs e)
		{
			MessageBox.Show("OK");
		}

		/// <summary>
		/// Event invoked when user clicks on save button to save changes
		/// done in options form
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void btnSave_Click(object sender, EventArgs e)
		{

			// While the custom file type box has focus, Save only adds the typed type and keeps
			// the dialog open.
			if(txtArchiveCustomFileType.Focused)
			{
				this.btnArchiveAddCustomFileType_Click(null,null);
				return;
			}

			if(ValidatePAEInput())
			{
				this.SaveArchiveCustomization();
				Close();
			}
			else
				this.DialogResult=DialogResult.None;
		}

		/// <summary>
		/// Event invoked when user clicks on cancel button to discard changes
		/// done in options form
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Drops the media and credential picked in this session so nothing pending is carried
			// out of a cancelled dialog.
			this._ArchivalMedia = null;
			this._ArchivalMediaCredential = null;
			this._IsPAESettingsChanged = false;
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}
		#endregion

		#region UIReleatedHelperMethods
		private void colorButton3_Click(object sender, EventArgs e)
		{

		}
		
		/// <summary>
		/// Checks whether a character is not allowed in a file type
		/// </summary>
		/// <param name="keyChar">sender is the keychar enetered by user</param>
		/// <returns>Boolean value specifying key char belongs to allowed characters or not</returns>
		private bool IsNotAllowedChar(char keyChar)
		{
			// Path separators, wildcard and reserved characters and space are refused because they
			// cannot be part of a file type.
			if(keyChar=='/' || keyChar=='\\' || 
				keyChar=='<' || keyChar=='>' || keyChar==':' || keyChar=='*' ||
				keyChar=='?' || keyChar=='"' || keyChar=='|' || keyChar==' ')
				return true;
			else
				return false;
		}

		#endregion

		#region PAEEvents

		/// <summary>
		/// Event invoked when user types in the custom file type textbox
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void txtArchiveCustomFileType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter adds the typed type. The characters listed in IsNotAllowedChar, including
			// space, are blocked.
			if(e.KeyChar=='\r')
				this.btnArchiveAddCustomFileType_Click(null,null);
			if(IsNotAllowedChar(e.KeyChar))
				e.Handled=true;
		}

		/// <summary>
		/// Procedure re-loads the listbox lst with values from iLst using the property sProperty
		/// </summary>
		private void RefreshList(ref ListBox lst,IList iLst,string sProperty)
		{
			// Values already present are skipped, so the list never holds duplicates.
			lst.Items.Clear();
			foreach(object obj in iLst)
			{
				if(!lst.Items.Contains(this.GetValue(obj,sProperty)))
				{
					lst.Items.Add(this.GetValue(obj,sProperty));
				}
			}
			lst.Update();
		}
		public object GetValue(object o, string PropertyName)
		{
			// A missing property makes GetProperty return null and the call throws.
			return o.GetType().GetProperty(PropertyName).GetValue(o,null);
		}

		/// <summary>
		/// Event invoked when user clicked on lnkMediaSettings link on Destination Media based Controls
		/// for getting detalis about Media to which user wants to Archive data
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void lnkMediaSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(this._objDefaultArchivalJob!=null)
			{
				DestinationMedia obj=null;
				if(this.IsDestinationMediaVisited)
				{
					if(this._ArchivalMedia!=null)
						obj=new DestinationMedia(this._objDefaultArchivalJob.ArchivalMediaID,this._ArchivalMedia);
					else
						obj=new DestinationMedia(this._objDefaultArchivalJob.ArchivalMediaID);
				}
				else
					obj=new DestinationMedia(this._objDefaultArchivalJob.ArchivalMediaID);
				obj.ShowDialog();
				// Only an OK result that actually changed the media goes through the overlap
				// checks. Every check that rejects returns before any field is updated.
				if(obj.DialogResult==DialogResult.OK && obj.isArchivalMediaChanged==true)
				{
					string strDestination=MendYourWays(	obj.ArchivalMedia.MediaPath);
					if(strDestination==null || strDestination==string.Empty)
					{
						MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_INVALID_DESTINATION,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
					// A destination that equals or sits under a deep watched folder is refused
					// when neither compression nor encryption is on. With either option on, it is
					// accepted after a warning.
					if(this.IndexOfArchiveDeepWatched(strDestination)>-1 || this.IndexOfArchiveParentDeepWatched(strDestination)>-1)
					{
						if(this.chkSelectCompression.Checked==false && this.chkSelectEncryption.Checked==false)
						{
							Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE,UserMessages.MSG_MSGBOX_CAPTION);
							return;
						}
						else
						{
							Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_WARNING,UserMessages.MSG_MSGBOX_CAPTION);
						}
					}

					if(this.IndexOfArchiveShallowWatched(strDestination)>-1 || this.IndexOfArchiveParentShallowWatched(strDestination)>-1)
					{
						if(this.chkSelectCompression.Checked==false && this.chkSelectEncryption.Checked==false)
						{
							Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE,UserMessages.MSG_MSGBOX_CAPTION);
							return;
						}
						else
						{
							Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_WARNING,UserMessages.MSG_MSGBOX_CAPTION);
						}
					}

					// A destination equal to or under an excluded folder is always refused,
					// whatever the advanced options.
					if(this.IndexOfArchiveExcluded(strDestination)>-1 || this.IndexOfArchiveParentExcluded(strDestination)>-1)
					{
						Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_ALREADY_EXCLUDED_WATCHED,UserMessages.MSG_MSGBOX_CAPTION);
						return;
					}
					this.IsDestinationMediaVisited = true;
					this._ArchivalMedia=obj.ArchivalMedia;
					// The stored path is passed through MendYourWays, the same way the overlap
					// checks above compared it.
					this._ArchivalMedia.MediaPath=MendYourWays(this._ArchivalMedia.MediaPath);
					// A credential is kept only for network media; any other type clears it.
					if(this._ArchivalMedia.ArchivalMediaType==MediaType.Network && obj.ArchivalMediaCredential!=null)
						this._ArchivalMediaCredential=obj.ArchivalMediaCredential;
					else
						this._ArchivalMediaCredential=null;
					
					// The list holds a single destination, so it is cleared before the new path is
					// added.
					this.lstDestinationLocation.Items.Clear();
					lstDestinationLocation.Items.Add(GetValue(this._ArchivalMedia,"MediaPath"));
					this.lstDestinationLocation.Update();
					this._IsPAESettingsChanged=true;
					SettingsModified=true;
				}
				obj.Close();
				obj.Dispose();
				obj=null;
			}
		}

		/// <summary>
		/// event is fired when user enables/disables a file type in PAE file type selection control
		/// </summary>
		/// <param name="fileType">filetype enabled/disabled</param>
		/// <returns>bool indicating whether event handling is done with or not</returns>
		private bool ctlPAEFileTypes_FileTypeSelected(string fileType, System.Windows.Forms.TreeNode node)
		{
			// The configured list is comma separated. Each entry is trimmed and compared without
			// case, so " EXE" matches "exe".
			string[] strExcludedFileTypes = ConfigurationSettings.AppSettings["PAEExcludedFileTypes"].Split(',');
			if(strExcludedFileTypes!=null)
			{
				for(int i=0;i<strExcludedFileTypes.Length;i++)
				{
					if(fileType.Trim().ToLower()==strExcludedFileTypes[i].Trim().ToLower())
					{
						// Matches are collected here and reported once in
						// FileTypeSelectionCompleted. The node is unchecked along with its
						// children.
						this.objPAEExcludedFileTypes.Add(fileType.Trim().ToLower());
						(node as TriStateTreeNode).SetNodeState(Lorneno.Client.WinUI.Controls.CheckState.UnChecked,true);
						//if the filetype is excluded then disable it from backup
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Joins the collected types with commas, for example "exe,dll". It then clears them so the
		/// next selection starts empty.
		/// </summary>
		private void ctlFileTypes_FileTypeSelectionCompleted(object sender, System.EventArgs e)
		{
			
			//show message for all the excluded file types
			ArrayList lstTmpExcludedFileTypeArrayList = this.objPAEExcludedFileTypes;
			if(lstTmpExcludedFileTypeArrayList.Count>0)
			{
				string strExcludedFileTypes=string.Empty;
				for(int i=0;i<lstTmpExcludedFileTypeArrayList.Count;i++)
				{
					strExcludedFileTypes=strExcludedFileTypes+lstTmpExcludedFileTypeArrayList[i].ToString();
					if(i<lstTmpExcludedFileTypeArrayList.Count-1)
					{
						strExcludedFileTypes=strExcludedFileTypes+',';
					}
				}
				Notifier.ShowWarningMessage(this,UserMessages.CUSTOMIZESETTINGS_EXCLUDED_FILE_TYPE(strExcludedFileTypes),UserMessages.MSG_MSGBOX_CAPTION);
				lstTmpExcludedFileTypeArrayList.Clear();
			}
		}
		private void ctlPAEFileTypes_FileTypesChanged(object sender, System.EventArgs e)
		{
			this.SettingsModified=true;
		}
		
		#endregion
		#region ValueChangedEvents
		

		/// <summary>
		/// Event invoked when user enters value in Hourly/Daily/Weekly numericcontrol
		/// This procedure allows only number keys and restricts alphabet keys
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void nudIncremental_KeyPress(object sender, KeyPressEventArgs e)
		{

			NumericUpDown nd = (NumericUpDown)sender;
			// 8 is Backspace and is always let through. 48 to 57 are the digits '0' to '9'; every
			// other key is swallowed.
			if(e.KeyChar!=8)
			{
				if(!(e.KeyChar>47 && e.KeyChar<58))
					e.Handled=true;
				if(nd.Value>nd.Maximum)
				{
					nd.Value=nd.Maximum;
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_INVALID_INCVALUE,UserMessages.MSG_MSGBOX_CAPTION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					e.Handled=true;
					return;
				}
				if(nd.Value==nd.Maximum)
				{
					nd.Value=nd.Maximum;
					e.Handled=true;
				}
			}
		}

		/// <summary>
		/// Event invoked when user enters value in Hourly/Daily/Weekly numericcontrol
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void nudIncremental_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			NumericUpDown nd = (NumericUpDown)sender;
			// Holds the value at Maximum once reached, so further keys are ignored.
			if(nd.Value==nd.Maximum)
			{
				nd.Value=nd.Maximum;
				e.Handled=true;
			}
		}

		/// <summary>
		/// Event invoked when user clicks on Daily/Weekly/Monthly radiobutton
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void rbDaily_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ranges for the incremental interval are: Daily, 1 to 23 hours; Weekly with daily
			// increments, 1 to 6; Monthly with daily increments, 1 to 7; otherwise, 1 to 23 hours.
			// Daily forces hourly increments.
			if(sender==this.rbArchiveDaily)
			{
				this.pnlDaily.Visible=true;
				this.pnlWeekly.Visible=false;
				this.pnlMonthly.Visible=false;
				this.rbIncrementalArchiveDaily.Enabled=false;
				this.rbIncrementalArchiveHourly.Checked=true;
				this.nudIncremental.Minimum=1;
				this.nudIncremental.Maximum=23;
				LoadCombo(this.cmbQuickArchiveOptions,1,23);
			}
			else if(sender==this.rbArchiveWeekly)
			{
				this.pnlDaily.Visible=false;
				this.pnlWeekly.Visible=true;
				this.pnlMonthly.Visible=false;
				this.rbIncrementalArchiveDaily.Enabled=true;
				if(this.rbIncrementalArchiveDaily.Checked)
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=6;
					LoadCombo(this.cmbQuickArchiveOptions,1,6);
					
				}
				else
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=23;
					LoadCombo(this.cmbQuickArchiveOptions,1,23);
				}


			}
			else if(sender==this.rbArchiveMonthly)
			{
				this.pnlDaily.Visible=false;
				this.pnlWeekly.Visible=false;
				this.pnlMonthly.Visible=true;
				this.rbIncrementalArchiveDaily.Enabled=true;
				if(this.rbIncrementalArchiveDaily.Checked)
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=7;
					LoadCombo(this.cmbQuickArchiveOptions,1,7);
				}
				else
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=23;
					LoadCombo(this.cmbQuickArchiveOptions,1,23);

				}
			}
			this.SettingsModified=true;
		}

		/// <summary>
		/// Fills the values from minValue to maxValue inclusive and selects the first. If minValue
		/// is greater than maxValue the combo is empty, and setting SelectedIndex to 0 throws.
		/// </summary>
		private void LoadCombo(ComboBox cmbDestination,int minValue, int maxValue)
		{
			cmbDestination.Items.Clear();
			for(int i=minValue;i<=maxValue;i++)
			{
				cmbDestination.Items.Add(i.ToString());
			}
			cmbDestination.SelectedIndex=0;
		}
		/// <summary>
		/// Event invoked when user clicks radiobutton for choosing incremental uptil
		/// Week/Month for Weekly and Monthly Archive bases
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void rbIncrementalArchiveDaily_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the same ranges as rbDaily_CheckedChanged. For Daily archives neither branch
			// runs, and only the modified flag is set.
			if(this.rbArchiveWeekly.Checked)
			{
				if(sender==this.rbIncrementalArchiveDaily)
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=6;
					LoadCombo(this.cmbQuickArchiveOptions,1,6);
				}
				else
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=23;
					LoadCombo(this.cmbQuickArchiveOptions,1,23);
				}
			}
			else if(this.rbArchiveMonthly.Checked)
			{
				if(sender==this.rbIncrementalArchiveDaily)
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=7;
					LoadCombo(this.cmbQuickArchiveOptions,1,7);

				}
				else
				{
					this.nudIncremental.Minimum=1;
					this.nudIncremental.Maximum=23;
					LoadCombo(this.cmbQuickArchiveOptions,1,23);
				}
			}
			SettingsModified=true;
		}

		/// <summary>
		/// Event invoked when user checks/unchecks chkSelectCompression checkbox
		/// </summary>
		/// <param name="sender">Sender is this object</param>
		/// <param name="e">specifies what arguments passed to procedure</param>
		private void chkSelectCompression_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking the last of compression and encryption is undone while the destination
			// is, or sits inside, a deep or shallow watched folder. Setting Checked back to true
			// re-enters this handler. The flag set first makes that nested call clear the flag
			// instead of marking settings modified, so the revert does not count as a user change.
			if(this.chkSelectCompression.Checked==false && this.chkSelectEncryption.Checked==false && this.lstDestinationLocation.Items.Count>0)
			{
				if(this.IndexOfArchiveDeepWatched(this.lstDestinationLocation.Items[0].ToString())>-1 || this.IndexOfArchiveParentDeepWatched(this.lstDestinationLocation.Items[0].ToString())>-1)
				{
					this.isEventCustomFired=true;
					this.chkSelectCompression.Checked=true;
					Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS,UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				if(this.IndexOfArchiveShallowWatched(this.lstDestinationLocation.Items[0].ToString())>-1 || this.IndexOfArchiveParentShallowWatched(this.lstDestinationLocation.Items[0].ToString())>-1)
				{
					this.isEventCustomFired=true;
					this.chkSelectCompression.Checked=true;
					Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS,UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
			}
			// Reached both for real user changes and for the nested call raised by the revert
			// above; only the first marks the settings modified.
			if(!this.isEventCustomFired)
				SettingsModified=true;
			else
				this.isEventCustomFired=false;

		}
		#endregion

	}
}
