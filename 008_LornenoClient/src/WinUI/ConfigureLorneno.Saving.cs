/*
 * Turns the settings form's edits into configuration. The save handler reads the scheduler,
 * sign-in and password boxes, then SaveWatchLocations, SaveFilters and SaveProxy build the change
 * sets and hand each section to the configuration manager before one final Save. Deep, shallow and
 * excluded locations live in _DeepWLs, _ShallowWLs and _ExcludedWLs, which AddLocation and
 * DeleteLocation edit through ListOf. Most edits end in SettingsChanged, which enables Save. The
 * space calculation walks the disk using the same exclusion checks.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Common;
using Lorneno.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The handlers the designer code wires (save, cancel, reset, space calculation, file types,
	/// proxy and scheduler boxes) and the watch-location rules the link handlers ask.
	/// </summary>
	public partial class ConfigureLorneno : LonghornForm
	{
		/// <summary>
		/// How a watch location stands to another: inside it, above it, or the same.
		/// </summary>
		private enum enRelation
		{
			Children,
			Parent,
			Sibling
		}

		// The scheduler boxes' items, in minutes
		private static readonly int[] LornenoIntervals = new int[] { 5, 15, 60, 180, 1440 };
		/// <summary>
		/// For example, parking index 3 gives 60 minutes. Both arrays must match their combo boxes'
		/// item order and count, because btnSave_Click indexes them by SelectedIndex.
		/// </summary>
		private static readonly int[] ParkingIntervals = new int[] { 15, 30, 45, 60 };

		#region Save, cancel and reset

		/// <summary>
		/// Writes the schedule, sign-in, watch locations, file types and proxy to Config.xml. The
		/// change sets (WatchLocationsToAdd, ...) are left for the caller to read.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				ConfigScheduler objScheduler = objConfigMgr.GetSchedulerConfiguration();
				// A box with no selection (SelectedIndex -1) falls back to the first item. Minutes
				// become milliseconds: index 2 gives 60 × 60000 = 3,600,000.
				objScheduler.ArbussingInterval = LornenoIntervals[Math.Max(cmbLornenoScheduler.SelectedIndex, 0)] * 60000.0;
				objScheduler.ParkingRefreshInterval = ParkingIntervals[Math.Max(cmParkingScheduler.SelectedIndex, 0)] * 60000.0;
				objConfigMgr.SetSchedulerConfiguration(objScheduler);
				// The largest item, 1440 minutes, is 86,400,000 ms, which fits in an int.
				_ArbussingTimer = (int)objScheduler.ArbussingInterval;

				ConfigApplication objApplication = objConfigMgr.GetApplicationConfiguration();
				objApplication.AutoLogin = chkAutoSignIn.Checked;
				objConfigMgr.SetApplicationConfiguration(objApplication);
				ConfigReserved objReserved = objConfigMgr.GetReservedConfiguration();
				objReserved.Reserved0 = chkRequirePassword.Checked.ToString();
				objConfigMgr.SetReservedConfiguration(objReserved);

				SaveWatchLocations();
				SaveFilters();
				SaveProxy();
				objConfigMgr.Save();
				// This is cleared only after a successful save, so a failed save still counts as
				// unsaved changes.
				_IsPCESettingsChanged = false;
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception exp)
			{
				ExceptionPublisher.Publish(exp);
				Notifier.ShowErrorMessage(this, UserMessages.CUSTOMIZESETTINGS_ERR_WATCH_SAVE, UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		private void SaveWatchLocations()
		{
			// The change sets are built before the Set calls at the end of this method, while the
			// persisted shallow and excluded lists are still the ones held on entry.
			_WatchLocationsToAdd = GetDeepWatchLocationsToAdd();
			foreach (WatchLocation wl in GetShallowWatchLocationsToAdd())
				_WatchLocationsToAdd.Add(wl);
			_WatchLocationsToRemove = GetDeepWatchLocationsToRemove();
			// Shallow removals are the persisted shallow locations missing from the edited list:
			// persisted {A, B} and edited {B, C} remove A.
			foreach (WatchLocation wl in Difference(GetPersistedShallowWatchLocations(), _ShallowWLs))
				_WatchLocationsToRemove.Add(wl);
			WatchLocations objPersistedExcluded = ToWatchLocations(objConfigMgr.GetExcludedWatchLocationsConfiguration(), null);
			// Added exclusions are in the edited list but not persisted, and removed ones are the
			// reverse.
			_ExcludedWatchLocationsToAdd = Difference(_ExcludedWLs, objPersistedExcluded);
			_ExcludedWatchLocationsToRemove = Difference(objPersistedExcluded, _ExcludedWLs);

			// Deep and shallow locations share one array and are told apart by
			// IncludeSubDirectories, which ToWatchLocations uses to split them again.
			ArrayList arrWatched = new ArrayList();
			foreach (WatchLocation wl in _DeepWLs)
				arrWatched.Add(NewConfigWatchLocation(wl.Path, true));
			foreach (WatchLocation wl in _ShallowWLs)
				arrWatched.Add(NewConfigWatchLocation(wl.Path, false));
			objConfigMgr.SetWatchLocationsConfiguration((ConfigWatchLocation[])arrWatched.ToArray(typeof(ConfigWatchLocation)));
			ArrayList arrExcluded = new ArrayList();
			foreach (WatchLocation wl in _ExcludedWLs)
				arrExcluded.Add(NewConfigWatchLocation(wl.Path, true));
			objConfigMgr.SetExcludedWatchLocationsConfiguration((ConfigWatchLocation[])arrExcluded.ToArray(typeof(ConfigWatchLocation)));
		}

		private void SaveFilters()
		{
			// A null selection counts as none, so every filter allowed before goes to the remove
			// set.
			string[] arrSelected = ctlPCEFileTypes.GetFinalSelection();
			Filters objSelected = new Filters(arrSelected == null ? new string[0] : arrSelected);
			_AllowedFiltersToAdd = new Filters();
			_AllowedFiltersToRemovePermanent = new Filters();
			// Filters are matched by FilterName. With _Filters {doc, xls} and selection {doc,
			// pdf}, pdf is added and xls is removed. With _Filters null, every selected filter is
			// added and none is removed.
			foreach (Filter objFilter in objSelected)
			{
				if (_Filters == null || !_Filters.Contains(objFilter.FilterName))
					_AllowedFiltersToAdd.Add(objFilter);
			}
			if (_Filters != null)
			{
				foreach (Filter objFilter in _Filters)
				{
					if (!objSelected.Contains(objFilter.FilterName))
						_AllowedFiltersToRemovePermanent.Add(objFilter);
				}
			}
			// The configuration receives the whole selection in its order, not only the changes.
			ConfigFilter[] arrConfigFilters = new ConfigFilter[objSelected.Count];
			for (int i = 0; i < arrConfigFilters.Length; i++)
			{
				arrConfigFilters[i] = new ConfigFilter();
				arrConfigFilters[i].FiltersName = objSelected[i].FilterName;
			}
			objConfigMgr.SetFiltersConfiguration(arrConfigFilters);
			_Filters = objSelected;
			ctlPCEFileTypes.SaveFileTypes();
		}

		private void SaveProxy()
		{
			_objProxy.ProxyMode = chkProxySettings.Checked;
			_objProxy.ProxyServerName = txtProxyServerName.Text.Trim();
			_objProxy.ServerPort = txtServerPort.Text.Trim();
			_objProxy.DomainName = txtDomainName.Text.Trim();
			// Without authentication, the stored user name and password are cleared. The password
			// is kept untrimmed, unlike the other boxes.
			_objProxy.ProxyUserName = chkAuthentication.Checked ? txtUserName.Text.Trim() : string.Empty;
			_objProxy.ProxyPassword = chkAuthentication.Checked ? txtPassword.Text : string.Empty;
			objConfigMgr.SetProxyInformation(_objProxy);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Clears the proxy boxes: no proxy, no authentication.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			txtProxyServerName.Text = string.Empty;
			txtServerPort.Text = string.Empty;
			txtDomainName.Text = string.Empty;
			txtUserName.Text = string.Empty;
			txtPassword.Text = string.Empty;
			chkAuthentication.Checked = false;
			chkProxySettings.Checked = false;
			// Setting Checked to the value it already has raises no CheckedChanged, so the handler
			// is called directly to disable the proxy and credential boxes in every case.
			chkProxySettings_CheckedChanged(chkProxySettings, EventArgs.Empty);
			SettingsChanged();
		}

		#endregion

		#region Space calculation and file types

		/// <summary>
		/// Adds up the files of the chosen types in the watch locations (deep ones with their
		/// subfolders, less the excluded ones) and shows it in MB beside the space in use.
		/// </summary>
		private void btnCalculateSpace_Click(object sender, System.EventArgs e)
		{
			ShowMeBusy();
			try
			{
				Filters objSelected = new Filters(ctlPCEFileTypes.GetFinalSelection());
				// Deep locations are walked with all their subfolders, and shallow ones only at
				// their own level.
				long lTotal = 0;
				foreach (WatchLocation wl in _DeepWLs)
					lTotal += SizeOf(wl.Path, true, objSelected);
				foreach (WatchLocation wl in _ShallowWLs)
					lTotal += SizeOf(wl.Path, false, objSelected);
				// Integer division by 1,048,576 rounds down, so 5,000,000 bytes shows as 4 MB.
				int iMB = (int)(lTotal / 1048576);
				lblSpaceOccupiedAfterSelection.Text = string.Format(FormStrings.CustomizeLorneno_lblSpaceOccupiedAfterSelection, iMB);
				pgbCalculator.BarValue = Math.Min(iMB, pgbCalculator.BarMax);
			}
			finally
			{
				ShowMeIdle();
			}
		}

		/// <summary>
		/// Returns the bytes under sPath whose extension is selected. A file counts whole or not at
		/// all, and a folder adds its files plus, when bDeep is set, each subfolder recursively
		/// with bDeep still true.
		/// </summary>
		private long SizeOf(string sPath, bool bDeep, Filters objSelected)
		{
			if (File.Exists(sPath))
				return objSelected.Contains(Path.GetExtension(sPath).TrimStart('.').ToLower()) ? new FileInfo(sPath).Length : 0;
			// A missing path, an excluded folder or a folder below an excluded location adds
			// nothing. The check repeats at every level, so an exclusion inside a watched tree
			// drops only that subtree.
			if (!Directory.Exists(sPath) || IsExcludedLocation(sPath) || GetLocations(sPath, enWatchType.Empty, enRelation.Parent).Count > 0)
				return 0;
			long lSize = 0;
			// A folder that cannot be listed stops its own count but keeps what it already added,
			// and the caller goes on with the remaining siblings.
			try
			{
				foreach (string sFile in Directory.GetFiles(sPath))
					lSize += SizeOf(sFile, false, objSelected);
				if (bDeep)
				{
					foreach (string sDir in Directory.GetDirectories(sPath))
						lSize += SizeOf(sDir, true, objSelected);
				}
			}
			catch (UnauthorizedAccessException)
			{
			}
			return lSize;
		}

		private void btnRestoreDefaultFileType_Click(object sender, System.EventArgs e)
		{
			// The defaults are one comma-separated string: " doc, xls,,pdf" becomes {"doc", "xls",
			// "pdf"}, with empty entries dropped and each entry trimmed. A null setting passes an
			// empty list.
			string sDefaults = objConfigMgr.GetArbussingConfiguration().DefaultArbussingFilters;
			string[] arrDefaults = sDefaults == null ? new string[0] : sDefaults.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < arrDefaults.Length; i++)
				arrDefaults[i] = arrDefaults[i].Trim();
			ctlPCEFileTypes.ResetAllFileTypes(Helper.GetPAEFileTypesPath(), arrDefaults);
			SettingsChanged();
		}

		/// <summary>
		/// A file type the program never backs up (PCEExcludedFileTypes) is unticked again and
		/// noted for the warning that follows the selection.
		/// </summary>
		private bool ctlPCEFileTypes_FileTypeSelected(string sFileType, TreeNode node)
		{
			// Both sides are trimmed and lower-cased, so " EXE" in the setting matches "exe". Each
			// match is recorded, so a type listed twice is recorded twice.
			foreach (string sExcluded in ConfigurationSettings.AppSettings["PCEExcludedFileTypes"].Split(','))
			{
				if (sFileType.Trim().ToLower() == sExcluded.Trim().ToLower())
				{
					objPCEExcludedFileTypes.Add(sFileType.Trim().ToLower());
					(node as TriStateTreeNode).SetNodeState(Lorneno.Client.WinUI.Controls.CheckState.UnChecked, true);
				}
			}
			SettingsChanged();
			return true;
		}

		/// <summary>
		/// Warns once of the excluded file types the selection tried to tick, for example
		/// "exe,dll".
		/// </summary>
		private void ctlFileTypes_FileTypeSelectionCompleted(object sender, EventArgs e)
		{
			if (objPCEExcludedFileTypes.Count > 0)
			{
				string sExcluded = string.Join(",", (string[])objPCEExcludedFileTypes.ToArray(typeof(string)));
				// The list is emptied before the message so that the next selection reports only
				// its own excluded types.
				objPCEExcludedFileTypes.Clear();
				Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_EXCLUDED_FILE_TYPE(sExcluded), UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		private void ctlPCEFileTypes_FileTypesChanged(object sender, EventArgs e)
		{
			SettingsChanged();
		}

		private void gbFileTypes_Enter(object sender, System.EventArgs e)
		{
			// Entering the file types group changes nothing.
		}

		#endregion

		#region Schedule, sign-in and proxy boxes

		/// <summary>
		/// Adding and deleting locations, the proxy reset, file-type changes and the box handlers
		/// below all pass through here.
		/// </summary>
		private void SettingsChanged()
		{
			_IsPCESettingsChanged = true;
			btnSave.Enabled = true;
		}

		private void cmbLornenoScheduler_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void cmParkingScheduler_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void chkAutoSignIn_CheckedChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void chkRequirePassword_CheckedChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		/// <summary>
		/// The proxy boxes are open only with the proxy on, the credentials only with
		/// authentication on too.
		/// </summary>
		private void chkProxySettings_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also runs the authentication handler, so turning the proxy off disables the user
			// name and password boxes even while authentication stays ticked.
			bool bProxy = chkProxySettings.Checked;
			txtProxyServerName.Enabled = txtServerPort.Enabled = txtDomainName.Enabled = chkAuthentication.Enabled = bProxy;
			chkAuthentication_CheckedChanged(chkAuthentication, EventArgs.Empty);
		}

		private void chkProxySettings_CheckedChanged_1(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void chkAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			txtUserName.Enabled = txtPassword.Enabled = chkProxySettings.Checked && chkAuthentication.Checked;
		}

		private void chkAuthentication_CheckedChanged_1(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void txtProxyServerName_TextChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void txtServerPort_TextChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void txtDomainName_TextChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void txtUserName_TextChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}

		#endregion

		#region Deep watch

		/// <summary>
		/// Adding Deep Watch, Folder. Deep and shallow locations inside it are taken into it.
		/// </summary>
		private void lnkLornenoAddDeepFolder_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// An empty string from the folder prompt ends the handler with nothing changed.
				string sLocation = GetFolderLocationFromUser(true);
				if (sLocation == string.Empty)
					return;
				// The first three characters are the root, for example "C:\" of "C:\Docs".
				if (!DriveManagement.IsValidDriveType(sLocation.Substring(0, 3)))
				{
					Notifier.ShowWarningMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				// A whole drive is refused. IsDrive compares the path with the logical drive
				// roots.
				if (IsDrive(sLocation))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDDRIVEWATCH, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				WatchLocation wlTemp = new WatchLocation(sLocation);
				// The checks run in this order, and the first that applies shows its message and
				// stops: excluded or under an exclusion, deep watched or under a deep location,
				// then a forbidden system folder.
				if (IsExcludedLocation(wlTemp) || IsParentExcluded(wlTemp))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH1, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				if (IsDeepWatched(wlTemp) || IsParentDeepWatched(wlTemp))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_MSG_ADDEEPWATCH2, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				if (IsNotAllowedFolder(sLocation))
				{
					Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_NOTALLOWEDFOLDER, UserMessages.MSG_MSGBOX_CAPTION);
					return;
				}
				// For example, adding C:\Docs while C:\Docs\Work is deep and C:\Docs is shallow
				// leaves only C:\Docs, now deep.
				foreach (WatchLocation wl in GetLocations(sLocation, enWatchType.DeepWatch, enRelation.Children))
					DeleteLocation(wl, enWatchType.DeepWatch);
				WatchLocations wlsShallow = GetLocations(sLocation, enWatchType.ShallowWatch, enRelation.Children);
				if (IsShallowWatched(wlTemp))
					wlsShallow.Add(wlTemp);
				DeleteShallowWatchLocations(wlsShallow);
				AddLocation(wlTemp, enWatchType.DeepWatch);
			}
			catch (Exception exp)
			{
				// Lists already changed before a failure stay changed; the exception's own message
				// is shown.
				ExceptionPublisher.Publish(exp);
				Notifier.ShowErrorMessage(this, exp.Message, UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		#endregion

		#region Watch-location rules

		private bool IsDrive(string sPath)
		{
			// GetLogicalDrives returns roots such as "C:\" and case is ignored, so "c:\" matches
			// but "C:" without its separator does not.
			foreach (string sDrive in Environment.GetLogicalDrives())
			{
				if (string.Compare(sDrive, sPath, true) == 0)
					return true;
			}
			return false;
		}

		private bool IsNotAllowedFolder(string strDirectory)
		{
			// Separators are trimmed from both ends on both sides, so "C:\Windows\Fonts\" equals
			// "C:\Windows\Fonts". Any of the three folders that is null is skipped.
			string sDir = strDirectory.Trim(Path.DirectorySeparatorChar);
			foreach (string sNotAllowed in new string[] { strFontsDir, strAdminToolsDir, strAdminToolsDirVista })
			{
				if (sNotAllowed != null && string.Compare(sDir, sNotAllowed.Trim(Path.DirectorySeparatorChar), true) == 0)
					return true;
			}
			return false;
		}

		private WatchLocations ListOf(enWatchType WatchType)
		{
			// Any type other than deep or shallow, enWatchType.Empty included, selects the
			// excluded list.
			if (WatchType == enWatchType.DeepWatch)
				return _DeepWLs;
			if (WatchType == enWatchType.ShallowWatch)
				return _ShallowWLs;
			return _ExcludedWLs;
		}

		private bool IsDeepWatched(WatchLocation wl)
		{
			return _DeepWLs.Contains(wl);
		}

		private bool IsShallowWatched(WatchLocation wl)
		{
			return _ShallowWLs.Contains(wl);
		}

		private bool IsExcludedLocation(WatchLocation wl)
		{
			return _ExcludedWLs.Contains(wl);
		}

		private bool IsParentDeepWatched(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.DeepWatch, enRelation.Parent).Count > 0;
		}

		private bool IsParentShallowWatched(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.ShallowWatch, enRelation.Parent).Count > 0;
		}

		private bool IsParentExcluded(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.Empty, enRelation.Parent).Count > 0;
		}

		private bool AreChildrenDeepWatched(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.DeepWatch, enRelation.Children).Count > 0;
		}

		private bool AreChildrenShallowWatched(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.ShallowWatch, enRelation.Children).Count > 0;
		}

		private bool AreChildrenExcluded(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.Empty, enRelation.Children).Count > 0;
		}

		private WatchLocations GetExcludedChildren(WatchLocation wl)
		{
			return GetLocations(wl, enWatchType.Empty, enRelation.Children);
		}

		/// <summary>
		/// A file whose own folder is shallow watched.
		/// </summary>
		private bool IsImmediateParentShallowWatched(WatchLocation wl)
		{
			// The trailing separator is trimmed first, so "C:\Docs\" yields "C:\" rather than
			// "C:\Docs". A root has no parent, GetDirectoryName returns null, and the answer is
			// false.
			string sParent = Path.GetDirectoryName(wl.Path.TrimEnd(Path.DirectorySeparatorChar));
			return sParent != null && IsShallowWatched(new WatchLocation(sParent));
		}

		/// <summary>
		/// The first shallow-watched file or folder right inside the location, or null.
		/// </summary>
		private WatchLocation IsImmediateChildShallowWatched(WatchLocation wl)
		{
			WatchLocations wls = GetImmediateChildShallowWatched(wl);
			return wls.Count == 0 ? null : wls[0];
		}

		private WatchLocations GetImmediateChildShallowWatched(WatchLocation wl)
		{
			WatchLocations wlsChildren = new WatchLocations();
			string sLocation = wl.Path.TrimEnd(Path.DirectorySeparatorChar);
			foreach (WatchLocation wlShallow in _ShallowWLs)
			{
				string sParent = Path.GetDirectoryName(wlShallow.Path.TrimEnd(Path.DirectorySeparatorChar));
				// Both sides drop their trailing separator. For location "C:\", the location
				// becomes "C:", and the parent "C:\" of "C:\a.txt" also trims to "C:", so that
				// file counts as a child.
				if (sParent != null && string.Compare(sParent.TrimEnd(Path.DirectorySeparatorChar), sLocation, true) == 0)
					wlsChildren.Add(wlShallow);
			}
			return wlsChildren;
		}

		private void AddShallowWatchLocation(WatchLocation wl)
		{
			AddLocation(wl, enWatchType.ShallowWatch);
		}

		private void AddExcludedWatchLocation(WatchLocation wl)
		{
			AddLocation(wl, enWatchType.Empty);
		}

		private void DeleteShallowWatchLocations(WatchLocations wls)
		{
			foreach (WatchLocation wl in wls)
				DeleteLocation(wl, enWatchType.ShallowWatch);
		}

		private void DeleteExcludedWatchLocations(WatchLocations wls)
		{
			foreach (WatchLocation wl in wls)
				DeleteLocation(wl, enWatchType.Empty);
		}

		private void AddLocation(WatchLocation wl, enWatchType WatchType)
		{
			WatchLocations wls = ListOf(WatchType);
			// A location already in the list is not added twice, but the list box is still
			// refreshed and the settings are marked changed.
			if (!wls.Contains(wl))
			{
				// Deep and excluded locations include subfolders and shallow ones do not. The flag
				// is set on the passed object itself.
				wl.IncludeSubDirectories = WatchType != enWatchType.ShallowWatch;
				wls.Add(wl);
			}
			RefreshLocationList(WatchType);
		}

		private void DeleteLocation(WatchLocation wl, enWatchType WatchType)
		{
			ListOf(WatchType).Delete(wl);
			RefreshLocationList(WatchType);
		}

		private void RefreshLocationList(enWatchType WatchType)
		{
			if (WatchType == enWatchType.DeepWatch)
				RefreshList(ref lstLornenoDeep, _DeepWLs, "Path");
			else if (WatchType == enWatchType.ShallowWatch)
				RefreshList(ref lstLornenoShallow, _ShallowWLs, "Path");
			else
				RefreshList(ref lstLornenoExclude, _ExcludedWLs, "Path");
			SettingsChanged();
		}

		private WatchLocations GetPersistedDeepWatchLocations()
		{
			return ToWatchLocations(objConfigMgr.GetWatchLocationsConfiguration(), true);
		}

		private WatchLocations GetPersistedShallowWatchLocations()
		{
			return ToWatchLocations(objConfigMgr.GetWatchLocationsConfiguration(), false);
		}

		/// <summary>
		/// The configured locations, only the deep or only the shallow ones unless bDeep is null.
		/// </summary>
		private static WatchLocations ToWatchLocations(ConfigWatchLocation[] arrConfig, object bDeep)
		{
			WatchLocations wls = new WatchLocations();
			// A null configuration array gives an empty list.
			if (arrConfig != null)
			{
				foreach (ConfigWatchLocation cwl in arrConfig)
				{
					if (bDeep == null || cwl.IncludeSubDirectories == (bool)bDeep)
					{
						WatchLocation wl = new WatchLocation(cwl.Path);
						wl.IncludeSubDirectories = cwl.IncludeSubDirectories;
						wls.Add(wl);
					}
				}
			}
			return wls;
		}

		private static WatchLocations Difference(WatchLocations wlsFrom, WatchLocations wlsLess)
		{
			// Keeps wlsFrom's order, and a null wlsLess returns all of wlsFrom. For example,
			// Difference({A, B}, {B, C}) is {A}.
			WatchLocations wls = new WatchLocations();
			foreach (WatchLocation wl in wlsFrom)
			{
				if (wlsLess == null || !wlsLess.Contains(wl))
					wls.Add(wl);
			}
			return wls;
		}

		private static ConfigWatchLocation NewConfigWatchLocation(string sPath, bool bIncludeSubDirectories)
		{
			ConfigWatchLocation cwl = new ConfigWatchLocation();
			cwl.Path = sPath;
			cwl.IncludeSubDirectories = bIncludeSubDirectories;
			return cwl;
		}

		#endregion
	}
}
