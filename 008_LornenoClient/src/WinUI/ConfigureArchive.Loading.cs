/*
 * Loads the saved archive configuration into the ConfigureArchive form when it opens and shows it
 * in the form's controls. Form1_Load sets the localized texts, then asks an ArchivalJobManager for
 * the archival job. The job's source, exclusion, filter, media and recurrence data are stored in
 * form fields. The display methods then copy those fields into list boxes, radio buttons, date
 * pickers and check boxes. The loaders share the manager and the collections it fills, so
 * LoadArchiveSettings must run before the file-type control is initialized and before
 * FinalizeArchiveDisplay. Each loader catches the manager's exception and shows a message box
 * instead of throwing, so a partial load still reaches the display step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Windows.Forms;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.WinUI.Controls;
using System.IO;

using Lorneno.Common;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Client.WinUI
{
	/// <summary>
    /// Class ConfigureArchive derived from Lorneno.Windows.Forms.LonghornForm.
    /// This class obtains entered data from the user and sets the settings.
	/// </summary>
    public partial class ConfigureArchive : Lorneno.Windows.Forms.LonghornForm
	{
		#region Main Entry Point
		/// <summary>
		/// Thr main entry point for the ConfigureArchive application-defined method.
		/// </summary>
		[STAThread]
		private static void Main() 
		{
			// Starts the Windows Forms message loop with a new form on the single-threaded
			// apartment thread; it returns when that form closes.
			Application.Run(new ConfigureArchive());
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Order matters here: LoadArchiveSettings must fill _objInclusionFilters before they are
		/// passed to the file-type control, and FinalizeArchiveDisplay needs the loaded
		/// collections. On a failed load the method still continues, because
		/// GetInitializationFilters and the display methods accept null or empty collections.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			LoadFontInfoCustomControl();
			LoadBar();
			LoadString();
			LoadArchiveSettings();	
			// The fonts folder is the Windows directory combined with a suffix taken from the
			// resource strings.
			strFontsDir = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Windows), UserMessages.CUSTOMIZESETTINGS_FONTSDIRECTORY);
			String strAdminToolsDirSuffix = UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORY;
			String strAdminToolsDirSuffixVista = UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORYVISTA;

			// Two admin-tools paths are built. One sits under the parent folder of the common
			// application data folder, and the Vista variant sits directly inside that folder.
			// Both suffixes come from resource strings.
			strAdminToolsDir = Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)), strAdminToolsDirSuffix);
			strAdminToolsDirVista = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), strAdminToolsDirSuffixVista);
			String sPAEFileTypes = Helper.GetPAEFileTypesPath();

			// The file-types file is made writable before the control receives its path as its
			// source.
			FileHelper.ChangeFileAttributesToWritable(sPAEFileTypes);
            // Handlers are attached before Initialize, so any of these events raised during
            // initialization already reach the form.
            ctlPAEFileTypes.FileTypeSelected += new FileTypeSelectedDelegate(ctlPAEFileTypes_FileTypeSelected);
			ctlPAEFileTypes.FileTypeSelectionCompleted += new EventHandler(ctlFileTypes_FileTypeSelectionCompleted);
			ctlPAEFileTypes.FileTypesChanged += new EventHandler(ctlPAEFileTypes_FileTypesChanged);
			
			// The control receives the loaded inclusion filters as a string array. This is an
			// empty array if loading failed before the filters collection was created.
			ctlPAEFileTypes.Initialize(sPAEFileTypes, this.GetInitializationFilters(this._objInclusionFilters));
			this.FinalizeArchiveDisplay();
			// Save is disabled as the final step, so the form opens with no pending changes
			// regardless of what the steps above touched.
			this.btnSave.Enabled =false;
		}
		#endregion
		#region Class Methods
		/// <summary>
		/// Gives the file-type control the form's font so it matches the other controls.
		/// </summary>
		private void LoadFontInfoCustomControl()
		{
			ctlPAEFileTypes.Font = this.Font;
		}

		/// <summary>
		/// Sets every caption and tooltip from the resource classes. Buttons with their own ToolTip
		/// property get the text directly, while the other controls go through the shared ttp
		/// component.
		/// </summary>
		private void LoadString()
		{
			lblFullArchiveHeading.Text = FormStrings.CustomizeSettings_lblFullArchiveHeading;			
			lblQuickArchiveHeading.Text = FormStrings.CustomizeSettings_lblQuickArchiveHeading;			
			gbArchiveSchedule.Text = FormStrings.CustomizeSettings_gbArchiveSchedule;
			gbFullArchiveSchedule.Text = FormStrings.CustomizeSettings_gbFullArchiveSchedule;
			lblFullArchiveDescription.Text = FormStrings.CustomizeSettings_lblFullArchiveDescription;
			rbArchiveDaily.Text = FormStrings.CustomizeSettings_rbArchiveDaily;
			rbArchiveWeekly.Text = FormStrings.CustomizeSettings_rbArchiveWeekly;
			rbArchiveMonthly.Text = FormStrings.CustomizeSettings_rbArchiveMonthly;
			cbArchiveOnSunday.Text = FormStrings.CustomizeSettings_cbArchiveOnSunday;
			cbArchiveOnMonday.Text = FormStrings.CustomizeSettings_cbArchiveOnMonday;
			cbArchiveOnTuesday.Text = FormStrings.CustomizeSettings_cbArchiveOnTuesday;
			cbArchiveOnWednesday.Text = FormStrings.CustomizeSettings_cbArchiveOnWednesday;
			cbArchiveOnThrusday.Text = FormStrings.CustomizeSettings_cbArchiveOnThrusday;
			cbArchiveOnFriday.Text = FormStrings.CustomizeSettings_cbArchiveOnFriday;
			cbArchiveOnSaturday.Text = FormStrings.CustomizeSettings_cbArchiveOnSaturday;
			lblArchiveWeeklyAt.Text = FormStrings.CustomizeSettings_lblArchiveWeeklyAt;
			lblArchivalDateOfMonth.Text = FormStrings.CustomizeSettings_lblArchivalDateOfMonth;
			lblArchiveMonthlyAt.Text = FormStrings.CustomizeSettings_lblArchiveMonthlyAt;
			lblArchiveDailyAt.Text = FormStrings.CustomizeSettings_lblArchiveDailyAt;			
			gbIncrementalArchiveSchedule.Text = FormStrings.CustomizeSettings_gbIncrementalArchiveSchedule;
			lblIncrementalArchiveDescription.Text = FormStrings.CustomizeSettings_lblIncrementalArchiveDescription;
			rbIncrementalArchiveHourly.Text = FormStrings.CustomizeSettings_rbIncrementalArchiveHourly;
			rbIncrementalArchiveDaily.Text = FormStrings.CustomizeSettings_rbIncrementalArchiveDaily;
			cbOnlineArchiveAccess.Text = FormStrings.CustomizeSettings_cbOnlineArchiveAccess;
			lblArchiveCustomFileType.Text = FormStrings.CustomizeSettings_lblArchiveCustomFileType;
			btnArchiveAddCustomFileType.Text = FormStrings.CustomizeSettings_btnArchiveAddCustomFileType;
			gbArchiveDeepWatchLocations.Text = FormStrings.CustomizeSettings_gbArchiveDeepWatchLocations;
			lnkArchiveAddDeepFolderLocation.Text = FormStrings.CustomizeSettings_lnkArchiveAddDeepFolderLocation;
			lnkArchiveRemoveDeepLocation.Text = FormStrings.CustomizeSettings_lnkArchiveRemoveDeepLocation;
			gbArchiveShallowWatchLocations.Text = FormStrings.CustomizeSettings_gbArchiveShallowWatchLocations;
			lnkArchiveAddShallowFolderLocation.Text = FormStrings.CustomizeSettings_lnkArchiveAddShallowFolderLocation;
			lnkArchiveAddShallowFileLocation.Text = FormStrings.CustomizeSettings_lnkArchiveAddShallowFileLocation;
			lnkArchiveRemoveShallowLocation.Text = FormStrings.CustomizeSettings_lnkArchiveRemoveShallowLocation;
			gbArchiveExcludedWatchLocations.Text = FormStrings.CustomizeSettings_gbArchiveExcludedWatchLocations;
			lnkArchiveAddExcludeFolderLocation.Text = FormStrings.CustomizeSettings_lnkArchiveAddExcludedFolderLocation;
			lnkArchiveRemoveExcludedLocation.Text = FormStrings.CustomizeSettings_lnkArchiveRemoveExcludedLocation;
			gpArchiveDestinationLocation.Text = FormStrings.CustomizeSettings_gpArchiveDestinationLocation;
			lnkChangeArchiveMedia.Text = FormStrings.CustomizeSettings_lnkChangeArchiveMedia;

			lblHeading.Text = FormStrings.ArchivalAdvancedOptions_lblHeading;
			chkSelectEncryption.Text = FormStrings.ArchivalAdvancedOptions_chkSelectEncryption;
			chkSelectCompression.Text = FormStrings.ArchivalAdvancedOptions_chkSelectCompression;		
			

			btnRestoreDefaultFileTypes.Text = FormStrings.ConfiguraArchive_btnRestoreDefaultFileType;						
			gbWatchLocations.Text = FormStrings.CustomizeArchive_gbWatchLocations;

			gbFileTypes.Text = FormStrings.CustomizeArchive_gbFileTypes;
			gbAdvancedOptions.Text = FormStrings.CustomizeArchive_gbAdvancedOptions;	
		
			btnArchiveSchedule.Text = FormStrings.CustomizeArchive_btnArchiveSchedule;
			btnWatchLocations.Text = FormStrings.CustomizeArchive_btnWatchLocations;
			btnFileTypes.Text = FormStrings.CustomizeArchive_btnFileTypes;
			btnAdvancedOptions.Text = FormStrings.CustomizeArchive_btnAdvancedOptions;
			lblMain.Text = FormStrings.CustomizeArchive_lblMain;

			btnSave.Text= FormStrings.CustomizeSettings_btnSave;
			btnCancel.Text= FormStrings.CustomizeSettings_btnCancel;
			this.Text = FormStrings.CustomizeArchive_Text;

			lblCompressionDesc.Text = FormStrings.CustomizeSettings_lblCompressionDesc;
			lblEncryptionDesc.Text = FormStrings.CustomizeSettings_lblEncryptionDesc;
			
			btnArchiveSchedule.ToolTip = Tooltips.ConfigureArchive_btnArchiveSchedule;
			btnAdvancedOptions.ToolTip = Tooltips.ConfigureArchive_btnAdvancedOptions;
			btnFileTypes.ToolTip = Tooltips.ConfigureArchive_btnFileTypes;
			btnWatchLocations.ToolTip = Tooltips.ConfigureArchive_btnWatchLocations;
			ttp.SetToolTip(lnkChangeArchiveMedia,Tooltips.ConfigureArchive_lnkChangeArchivalMedia);
			ttp.SetToolTip(btnRestoreDefaultFileTypes,Tooltips.ConfiguraArchive_btnRestoreDefaultFileType);
			ttp.SetToolTip(btnArchiveAddCustomFileType,Tooltips.CustomizeSettings_btnArchiveAddCustomFileType);
			ttp.SetToolTip(gbArchiveDeepWatchLocations,Tooltips.CustomizeSettings_gbArchiveDeepWatchLocations);
			ttp.SetToolTip(gbArchiveShallowWatchLocations,Tooltips.CustomizeSettings_gbArchiveShallowWatchLocations);
			ttp.SetToolTip(gbArchiveExcludedWatchLocations,Tooltips.CustomizeSettings_gbArchiveExcludedWatchLocations);
		}

		/// <summary>
		/// Copies the filters into a string array by casting each item to string, keeping their
		/// order. A null collection gives an empty array rather than null, so the caller can pass
		/// the result straight on. Example: a collection holding two filters gives an array of
		/// length 2.
		/// </summary>
		private string[] GetInitializationFilters(Filters objFilters)
		{
			string[] arrStr = new string[0];

			if (objFilters != null)
			{
				arrStr = new string[objFilters.Count];
				for (int i = 0; i < objFilters.Count; i++)
				{
					arrStr[i] = (string)objFilters[i];
                    
				}
			}
			return arrStr;
		}

		/// <summary>
		/// Creates the manager and fresh, empty collections, then loads the job into them. If the
		/// manager cannot be created, the method warns and returns false before any collection is
		/// assigned. The display methods' null checks cover that case.
		/// </summary>
		private bool LoadArchiveSettings() 
		{
			try 
			{
				_objArchivalJobManager = new ArchivalJobManager();
			} 
			catch (ArchivalJobManagerInitException) 
			{
				MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_CONFIG_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			_objDeepSourceLocations = new SourceLocations();
			_objShallowSourceLocations = new SourceLocations();
			_objExclusionLocations = new ExclusionLocations();
			_objInclusionFilters = new Filters();
			_objFullRecurrencePatterns = new FullRecurrencePatterns();
			_objIncrementalRecurrencePatterns = new IncrementalRecurrencePatterns();
			// The ToAdd and ToRemove collections start empty on every load.
			_objSourceLocationsToAdd = new SourceLocations();
			_objSourceLocationsToRemove = new SourceLocations();
			_objExclusionLocationsToAdd = new ExclusionLocations();
			_objExclusionLocationsToRemove = new ExclusionLocations();
			_objInclusionFiltersToAdd = new Filters();
			_objInclusionFiltersToRemove = new Filters();
			return LoadAllArchivalJobs();				
		}

		/// <summary>
		/// Loads the job returned by GetArchivalJob and its related data. It returns true once a
		/// job exists, even if a loader below failed, because those loaders only show their own
		/// message and return. It returns false when there is no manager, when the manager throws,
		/// or when no job comes back.
		/// </summary>
		private bool LoadAllArchivalJobs() 
		{
			if (_objArchivalJobManager != null) 
			{				
				ArchivalJob objArchivalJob = null;
				try 
				{
					objArchivalJob = _objArchivalJobManager.GetArchivalJob();
				} 
				catch (ArchivalJobManagerException)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_CONFIG_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				if (objArchivalJob != null) 
				{
					// The job is kept because its IDs drive the loads below, and
					// DisplayAdvancedOptions later reads its flags.
					_objDefaultArchivalJob = objArchivalJob;
					LoadSourceLocations(_objDefaultArchivalJob.ArchivalJobID);
					LoadExclusionLocations(_objDefaultArchivalJob.ArchivalJobID);
					LoadInclusionFilters(_objDefaultArchivalJob.ArchivalJobID);
					// Media is looked up only for a non-empty ID. Otherwise _ArchivalMedia is not
					// set here and no destination is shown.
					if (_objDefaultArchivalJob.ArchivalMediaID != null && _objDefaultArchivalJob.ArchivalMediaID != string.Empty)
					{
						LoadArchivalMedia(_objDefaultArchivalJob.ArchivalMediaID);
					}

					// The same RecurrencePatternID is used for both the full and the incremental
					// pattern lookups.
					if (_objDefaultArchivalJob.RecurrencePatternID != null && _objDefaultArchivalJob.RecurrencePatternID != string.Empty) 
					{
						LoadRecurrencePattern(_objDefaultArchivalJob.RecurrencePatternID);
						LoadIncrementalRecurrencePattern(_objDefaultArchivalJob.RecurrencePatternID);
					}
     				return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Splits the job's source locations by IncludeSubDirectories: true goes to the deep
		/// collection and false to the shallow one. Example: one folder with subdirectories and one
		/// without give one entry in each. On a manager error the method shows a warning and adds
		/// nothing.
		/// </summary>
		private void LoadSourceLocations(string strArchivalJobID) 
		{			
			if (_objArchivalJobManager != null) 
			{				
				Location[] objSourceLocations = null;
				try 
				{
					objSourceLocations = _objArchivalJobManager.GetSourceLocations(strArchivalJobID);
				} 
				catch (ArchivalJobManagerException)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_WATCH_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (objSourceLocations != null) 
				{
					for(int i = 0; i < objSourceLocations.Length; i++) 
					{
						if (objSourceLocations[i].IncludeSubDirectories) 
						{
							_objDeepSourceLocations.Add((SourceLocation)objSourceLocations[i]);
						} 
						else 
						{
							_objShallowSourceLocations.Add((SourceLocation)objSourceLocations[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the job's exclusion locations into _objExclusionLocations, casting each to
		/// ExclusionLocation. On a manager error it shows an error message and adds nothing.
		/// </summary>
		private void LoadExclusionLocations(string strArchivalJobID) 
		{
			if (_objArchivalJobManager != null) 
			{
				Location[] objExclusionLocations = null;
				try 
				{
					objExclusionLocations = _objArchivalJobManager.GetExclusionLocations(strArchivalJobID);
				} 
				catch (ArchivalJobManagerException)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_WATCH_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (objExclusionLocations != null) 
				{
					for(int i = 0; i < objExclusionLocations.Length; i++) 
					{
						_objExclusionLocations.Add((ExclusionLocation)objExclusionLocations[i]);
					}
				}
			}
		}

		/// <summary>
		/// Stores the job's media in _ArchivalMedia. On a manager error it reports the problem and
		/// leaves the field as it was; no early return is needed because nothing follows the catch.
		/// </summary>
		private void LoadArchivalMedia(string sArchivalMediaID)
		{
			if (_objArchivalJobManager != null)
			{
			   try 
				{
					_ArchivalMedia = _objArchivalJobManager.GetArchivalMedia(sArchivalMediaID);			
				} 
				catch (ArchivalJobManagerException)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_WATCH_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}			 
		}

		/// <summary>
		/// Appends each filter from the manager to _objInclusionFilters. That collection later
		/// supplies the file-type control through GetInitializationFilters.
		/// </summary>
		private void LoadInclusionFilters(string strArchivalJobID) 
		{
			if (_objArchivalJobManager != null) 
			{
				Filter[] objFilters = null;
				try 
				{
					objFilters = _objArchivalJobManager.GetFilters(strArchivalJobID);
				} 
				catch (ArchivalJobManagerException)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_LOAD_FILETYPES, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (objFilters != null) 
				{
					for(int i = 0; i < objFilters.Length; i++) 
					{
						_objInclusionFilters.Add(objFilters[i]);
					}
				}
			}
		}
		
		/// <summary>
		/// Adds at most one full pattern to _objFullRecurrencePatterns; only the first entry is
		/// read when displaying.
		/// </summary>
		private void LoadRecurrencePattern(string strFullRecurrencePatternID) 
		{
			if (_objArchivalJobManager != null) 
			{
				FullRecurrencePattern objFullRecurrencePattern = null;
				try 
				{
					objFullRecurrencePattern = _objArchivalJobManager.GetRecurrencePattern(strFullRecurrencePatternID);
				} 
				catch (ArchivalJobManagerException) 
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_RECURRENCE_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (objFullRecurrencePattern != null) 
				{
					_objFullRecurrencePatterns.Add(objFullRecurrencePattern);
				}
			}
		}

		/// <summary>
		/// Adds at most one incremental pattern. A null result leaves the collection empty, which
		/// makes DisplayIncrementalRecurrencePattern take its no-saved-pattern branch.
		/// </summary>
		private void LoadIncrementalRecurrencePattern(string strIncrementalRecurrencePatternID) 
		{
			if (_objArchivalJobManager != null) 
			{			
				IncrementalRecurrencePattern objIncrementalRecurrencePattern = null;
				try 
				{
					objIncrementalRecurrencePattern = _objArchivalJobManager.GetIncrementalRecurrencePattern(strIncrementalRecurrencePatternID);
				} 
				catch (ArchivalJobManagerException) 
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_INC_RECURRENCE_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (objIncrementalRecurrencePattern != null) 
				{
					_objIncrementalRecurrencePatterns.Add(objIncrementalRecurrencePattern);
				}
			}
		}

		/// <summary>
		/// Order matters here: DisplayRecurrencePattern checks hourly quick archive for a daily
		/// full schedule. DisplayIncrementalRecurrencePattern runs after it, so a saved incremental
		/// setting overrides that default.
		/// </summary>
		private void FinalizeArchiveDisplay() 
		{
			DisplayDeepSourceLocations();
			DisplayShallowSourceLocations();
			DisplayExclusionLocations();
			DisplayDestinationLocations();
			DisplayRecurrencePattern();
			DisplayIncrementalRecurrencePattern();
            DisplayAdvancedOptions();
		}
		
		private void DisplayDeepSourceLocations() 
		{			
			if (_objDeepSourceLocations != null) 
			{
				RefreshList(ref lstArchiveDeep, _objDeepSourceLocations, "Path");
			}
		}

		private void DisplayShallowSourceLocations() 
		{
			if (_objShallowSourceLocations != null) 
			{
				RefreshList(ref lstArchiveShallow, _objShallowSourceLocations, "Path");
			}
		}
		private void DisplayDestinationLocations() 
		{
				// Adds the media path only when one is present; the item is what GetValue returns
				// for the media object and the name MediaPath. Update forces an immediate repaint
				// of the list.
				if (_ArchivalMedia != null && _ArchivalMedia.MediaPath != null && _ArchivalMedia.MediaPath != string.Empty)
				{
					lstDestinationLocation.Items.Add(this.GetValue(_ArchivalMedia, "MediaPath"));
					this.lstDestinationLocation.Update();
				}			
		}

		private void DisplayExclusionLocations() 
		{
			if (_objExclusionLocations != null) 
			{
				RefreshList(ref lstArchiveExclude, _objExclusionLocations, "Path");
			}
		}
		private void DisplayInclusionFilters() 
		{
		
		}

		/// <summary>
		/// Shows only the first full pattern. When there is none, nothing changes and the controls
		/// keep their designer state.
		/// </summary>
		private void DisplayRecurrencePattern() 
		{
			if (_objFullRecurrencePatterns != null) 
			{
                if (_objFullRecurrencePatterns.Count > 0)
                {
                    // Day 1 is the default choice, replaced below only for a monthly pattern with
                    // a usable day.
                    cmbDateOfMonth.SelectedIndex = 0;
                    // All three pickers get the 12-hour format, whichever panel ends up in front.
                    SetDateTimePickerFormat(dtpMonthly);
                    SetDateTimePickerFormat(dtpDaily);
                    SetDateTimePickerFormat(dtpWeekly);
                    DateTimePicker currentDateTimePicker = null;
                    switch (_objFullRecurrencePatterns[0].RecurrencePatternType)
                    {
                        // A daily full archive disables the daily quick archive and checks hourly
                        // instead.
                        case RecurrencPatternType.Day:
                            pnlDaily.BringToFront();
                            rbArchiveDaily.Checked = true;
                            rbIncrementalArchiveDaily.Enabled = false;
                            rbIncrementalArchiveHourly.Checked = true;
                            currentDateTimePicker = dtpDaily;
                            break;
                        case RecurrencPatternType.DaysOfWeek:
                            pnlWeekly.BringToFront();
                            rbArchiveWeekly.Checked = true;
                            currentDateTimePicker = dtpWeekly;

                            // DaysOfWeek is searched for the digits 0 to 6, where 0 sets Sunday
                            // and 6 sets Saturday. For example, "135" checks Monday, Wednesday and
                            // Friday. Boxes are only set here, never cleared.
                            if (_objFullRecurrencePatterns[0].DaysOfWeek != null)
                            {
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("0") >= 0)
                                {
                                    cbArchiveOnSunday.Checked = true;
                                }
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("1") >= 0)
                                {
                                    cbArchiveOnMonday.Checked = true;
                                }
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("2") >= 0)
                                {
                                    cbArchiveOnTuesday.Checked = true;
                                }
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("3") >= 0)
                                {
                                    cbArchiveOnWednesday.Checked = true;
                                }
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("4") >= 0)
                                {
                                    cbArchiveOnThrusday.Checked = true;
                                }
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("5") >= 0)
                                {
                                    cbArchiveOnFriday.Checked = true;
                                }
                                if (_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf("6") >= 0)
                                {
                                    cbArchiveOnSaturday.Checked = true;
                                }
                            }
                            break;
                        case RecurrencPatternType.DayOfMonth:
                            pnlMonthly.BringToFront();
                            rbArchiveMonthly.Checked = true;
                            // Days below 32 map to a zero-based index, so 15 selects index 14.
                            // Larger values keep the default index 0.
                            if (_objFullRecurrencePatterns[0].DateOfMonth < 32)
                            {
                                cmbDateOfMonth.SelectedIndex = (int)_objFullRecurrencePatterns[0].DateOfMonth - 1;
                            }
                            currentDateTimePicker = dtpMonthly;
                            break;
                    }
                    // The time is placed on today's date because only hours and minutes are
                    // stored. For example, Hours 14 and Minutes 30 show as 02:30 PM. If the
                    // pattern type matched no case, no picker is set.
                    if (currentDateTimePicker != null)
                    {
                        int iHours = _objFullRecurrencePatterns[0].Hours;
                        int iMinutes = _objFullRecurrencePatterns[0].Minutes;

                        currentDateTimePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, iHours, iMinutes, 0);
                    }
			    }
            }
		}

		private void SetDateTimePickerFormat(DateTimePicker dtTemp)
		{
			dtTemp.Format = DateTimePickerFormat.Custom;
			// "hh:mm tt" shows a 12-hour clock with two-digit hour and minute plus the AM/PM
			// designator.
			dtTemp.CustomFormat = "hh:mm tt";
		}

		/// <summary>
		/// Copies the job's encryption and compression flags into the check boxes; nothing is set
		/// without a loaded job.
		/// </summary>
		private void DisplayAdvancedOptions() 
		{
			if (_objDefaultArchivalJob != null) 
			{
				this.chkSelectEncryption.Checked = _objDefaultArchivalJob.IsEncryptionRequired;
				this.chkSelectCompression.Checked = _objDefaultArchivalJob.IsCompressionRequired;        
			}
		}

		/// <summary>
		/// Trims the day-of-month list to the days of the current month by removing items from the
		/// end. It then selects the given day, or the last remaining day if the given one is beyond
		/// the month. Example: with 31 items in a 28-day month, the items at indexes 30, 29 and 28
		/// are removed and day 31 selects index 27. Removed items are not added back by later
		/// calls.
		/// </summary>
		private void SetCurrentMonthDate(int iDateOfMonth)
		{
			DateTime dtCurrentDate = DateTime.Now;
			int iMonthDays = DateTime.DaysInMonth(dtCurrentDate.Year,dtCurrentDate.Month);
			int iCmbBoxRecord = cmbDateOfMonth.Items.Count;

			if (iMonthDays<iCmbBoxRecord)
			{
				for (int i=iCmbBoxRecord;i>iMonthDays;i--)
				{
					int j = i-1;
					cmbDateOfMonth.Items.RemoveAt(j);
				}
			}
			iCmbBoxRecord=cmbDateOfMonth.Items.Count;
			if (iDateOfMonth<=iCmbBoxRecord)
			{
				cmbDateOfMonth.SelectedIndex = iDateOfMonth - 1;
			}
			else
			{
				cmbDateOfMonth.SelectedIndex = iCmbBoxRecord - 1;
			}
		}

		/// <summary>
		/// Shows the first incremental pattern. The handler
		/// rbIncrementalArchiveDaily_CheckedChanged is called directly with the matching button
		/// before that button is checked and before the list index is chosen.
		/// </summary>
		private void DisplayIncrementalRecurrencePattern() 
		{
			if (_objIncrementalRecurrencePatterns!=null && _objIncrementalRecurrencePatterns.Count>0)
			{
				if (_objIncrementalRecurrencePatterns[0].IncrementalRecurrencePatternType  == IncrementalRecurrencePatternType.Day)			
				{
					rbIncrementalArchiveDaily_CheckedChanged(rbIncrementalArchiveDaily,null);
					rbIncrementalArchiveDaily.Checked = true;
					// DaysAfterFull and HoursAfterFull are one-based, so a value of 2 selects
					// index 1.
					cmbQuickArchiveOptions.SelectedIndex = _objIncrementalRecurrencePatterns[0].DaysAfterFull - 1;				
				}
				else 
				{
					rbIncrementalArchiveDaily_CheckedChanged(rbIncrementalArchiveHourly,null);
					rbIncrementalArchiveHourly.Checked = true;																
					cmbQuickArchiveOptions.SelectedIndex = _objIncrementalRecurrencePatterns[0].HoursAfterFull - 1;					
				}			
			}
			else
			{
				// No quick archive saved yet (a new job): the list is filled for the schedule
				// shown, as its radio button does when it changes.
				rbDaily_CheckedChanged(rbArchiveDaily.Checked ? rbArchiveDaily : rbArchiveMonthly.Checked ? rbArchiveMonthly : rbArchiveWeekly, null);
			}
		}

		#endregion
	}
}
