using System;
using System.ServiceProcess;
using System.Windows.Forms;

using Lorneno.Common;
using Lorneno.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using System.Timers;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// This class provides the UI to change the default settings.This will either get loaded when the "Archive Customization Settings" is selected
	/// from the "Tools" menu or when newly deployed customers make the first backup
	/// </summary>
	public partial class ConfigureArchive : LonghornForm
	{
		/// <summary>
		/// Gives information about whether the Recurrencepattern is changed or not(Schedule Changed).
		/// </summary>
		/// <returns></returns>
		public bool IsFullRecurrencePatternChanged()
		{
			// get the currently selected aP recurrence pattern

			if(_objFullRecurrencePattern!=null)
			{
				if(_objFullRecurrencePatterns.Count>0 && _objFullRecurrencePatterns[0] !=null)
				{
                    // Any change in type, time or time zone counts as a change. The day list and
                    // date of month are compared only when all four of these match.
                    if (_objFullRecurrencePattern.RecurrencePatternType != _objFullRecurrencePatterns[0].RecurrencePatternType ||
                       _objFullRecurrencePattern.Hours != _objFullRecurrencePatterns[0].Hours ||
                       _objFullRecurrencePattern.Minutes != _objFullRecurrencePatterns[0].Minutes || 
                       _objFullRecurrencePattern.CurrentTimeZone.StandardName.CompareTo(_objFullRecurrencePatterns[0].CurrentTimeZone.StandardName)!=0)
					{
						return true;
					}
					else
					{
						// Daily patterns have no field beyond time and zone, so they fall through
						// with no further check.
						switch(_objFullRecurrencePattern.RecurrencePatternType)
						{
							case RecurrencPatternType.Weekly:
								// Days are stored as a comma list of digits 0 to 6, with Sunday as
								// 0, for example "1,3,5". Each digit is looked for in both lists,
								// so a day in only one of them counts as a change.
								for(int iIndex=0;iIndex<7;iIndex++)
								{
									if(_objFullRecurrencePattern.DaysOfWeek.IndexOf(iIndex.ToString()) > -1)
									{
										if(_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf(iIndex.ToString())<=-1)
										{
											return true;
										}
									}
									else  if(_objFullRecurrencePatterns[0].DaysOfWeek.IndexOf(iIndex.ToString()) > -1)
									{
										if(_objFullRecurrencePattern.DaysOfWeek.IndexOf(iIndex.ToString())<=-1)
										{
											return true;
										}
									}
								}
								break;

							case RecurrencPatternType.Monthly:
								if( _objFullRecurrencePattern.DateOfMonth != _objFullRecurrencePatterns[0].DateOfMonth)
								{
									return true;
								}
								break;
						}
					}
				}
				else
				{
					// An empty or null stored list with a gathered pattern counts as a change, so
					// a first save always writes the pattern.
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gives information about whether the ArchivalMedia is changed or not. (Destination Changed)
		/// </summary>
		/// <returns></returns>
		public bool IsArchivalMediaChanged()
		{
			// No destination was stored yet, so any destination chosen in the dialog counts as a
			// change.
			if( (_objDefaultArchivalJob.ArchivalMediaID == null)
					|| (_objDefaultArchivalJob.ArchivalMediaID == string.Empty) )
			{
				if(_ArchivalMedia != null)
				{
					return true;
				}
				return false;

			}
			// Get ArchivalMedia from BO using ArchivalMediaID status
			Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalJobManager objArchivalJobManager =
				new Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalJobManager();
			Lorneno.Client.PersonalArchivalEngine.Base.ArchivalMedia objArchivalMedia =
				objArchivalJobManager.GetArchivalMedia(_objDefaultArchivalJob.ArchivalMediaID);

			// The stored ID could not be resolved to a media object, so a selected destination
			// counts as a change.
			if(objArchivalMedia == null)
			{
				if(_ArchivalMedia != null)
				{
					return true;
				}
				return false;
			}

			// Compare the ArchivalMedia retreived from the Business Object with the ArchivalMedia retreived
			// from the combobox selection
			if(_ArchivalMedia == null)
			{
				return false;
			}
			if(_ArchivalMedia.MediaPath != objArchivalMedia.MediaPath)
			{
				return true;
			}
			else if (_ArchivalMedia.ArchivalMediaType != objArchivalMedia.ArchivalMediaType)
			{
				return true;
			}
		
			return false;
		}

		/// <summary>
		/// Gives information about whether the IncrementalRecurrencepattern has changed or not.(SmartSchedule Changed)
		/// </summary>
		/// <returns></returns>
		public bool IsIncrementalRecurrencePatternChanged()
		{
			// get the currently selected aP recurrence pattern

			if(_objIncrementalRecurrencePattern!=null)
			{
				if(_objIncrementalRecurrencePatterns.Count>0 && _objIncrementalRecurrencePatterns[0] !=null)
				{
					// Only the value that belongs to the current type is compared. For example,
					// DaysAfterFull is ignored when the type is HoursAfterFull.
					if(_objIncrementalRecurrencePatterns[0].IncrementalRecurrencePatternType != _objIncrementalRecurrencePattern.IncrementalRecurrencePatternType)
					{
						return true;
					}
					else
					{
						switch (_objIncrementalRecurrencePattern.IncrementalRecurrencePatternType)
						{
							case IncrementalRecurrencePatternType.DaysAfterFull:
								if(_objIncrementalRecurrencePatterns[0].DaysAfterFull != _objIncrementalRecurrencePattern.DaysAfterFull)
								{
									return true;
								}
								break;
							case IncrementalRecurrencePatternType.HoursAfterFull:
								if(_objIncrementalRecurrencePatterns[0].HoursAfterFull != _objIncrementalRecurrencePattern.HoursAfterFull)
								{
									return true;
								}
								break;
						}
					}
				}
				else
				{
					// A gathered pattern with nothing stored counts as a change, so it gets added
					// instead of updated.
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gives information about whether the Archivaljob has been changed or not.
		/// </summary>
		/// <returns></returns>
		public bool IsArchivalJobChanged()
		{
			return bArchivalJobChanged;
		}

		/// <summary>
		/// Gives information about whether the PAE Settings are changed or not
		/// </summary>
		/// <returns></returns>
        public bool IsPAESettingsChanged()
        {
            return _IsPAESettingsChanged;
        }
        
		/// <summary>
		/// Function to validate user input for certain fields and return false if input is incorrect
		/// </summary>
		/// <returns></returns>
        private bool ValidateUserInput()
        {
            return ValidatePAEInput();
        }

		/// <summary>
		/// Function to validate PAE user input for certain fields and return false if input is incorrect
		/// </summary>
		/// <returns></returns>
		private bool ValidatePAEInput()
		{
			// The day check applies only to Weekly, since Daily and Monthly use no day boxes.
			if(rbArchiveWeekly.Checked)
			{
				if( !cbArchiveOnMonday.Checked &&
					!cbArchiveOnTuesday.Checked &&
					!cbArchiveOnWednesday.Checked &&
					!cbArchiveOnThrusday.Checked &&
					!cbArchiveOnFriday.Checked &&
					!cbArchiveOnSaturday.Checked &&
					!cbArchiveOnSunday.Checked )
				{
					MessageBox.Show( UserMessages.CUSTOMIZESETTINGS_SELECT_ATLEAST_ONE_DAY, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return false;
				}
			}

			// Validation check for PAE Archive Options
			int iIncrementalArchiveOptionsValue = Convert.ToInt32(cmbQuickArchiveOptions.SelectedItem);
			if (iIncrementalArchiveOptionsValue == 0)
			{
				MessageBox.Show( UserMessages.CUSTOMIZESETTINGS_ERR_INVALID_TIME_PERIOD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}


			return true;
		}

		/// <summary>
		/// Save Advanced Options
		/// </summary>
		private void SaveArchiveCustomization()
		{
			// Each list is worked out by comparing the dialog's current list boxes with the
			// collections loaded when the dialog opened.
			_objSourceLocationsToAdd		= this.GetSourceLocationsToAdd();
			_objSourceLocationsToRemove		= this.GetSourceLocationsToRemove();
			_objExclusionLocationsToAdd		= this.GetExclusionLocationsToAdd();
			_objExclusionLocationsToRemove	= this.GetExclusionLocationsToRemove();
			_objInclusionFiltersToAdd		= this.GetInclusionFiltersToAdd();
			_objInclusionFiltersToRemove	= this.GetInclusionFiltersToRemove();
            _objFullRecurrencePattern       = this.GetFullRecurrencePattern();
            // The incremental pattern takes the full pattern's ID as its own ID, so the full
            // pattern must be gathered first.
            _objIncrementalRecurrencePattern= this.GetIncrementalRecurrencePattern(_objFullRecurrencePattern.FullRecurrencePatternID);

            // Loading an existing pattern keeps its ID and a new one gets a fresh GUID, so a
            // mismatch here means the job must be re-pointed at a pattern it does not reference
            // yet.
            if (_objFullRecurrencePattern.FullRecurrencePatternID != _objDefaultArchivalJob.RecurrencePatternID)
				bPersistJob = true;

			if ( (_objSourceLocationsToAdd.Count > 0) || (_objSourceLocationsToRemove.Count > 0) )
			{
				// In each Persist method, adds run before deletes. If an add throws, the deletes
				// for that list are skipped.
				PersistSourceLocations(_objSourceLocationsToAdd, _objSourceLocationsToRemove);
				_IsPAESettingsChanged = true;
			}
            
			if ((_objExclusionLocationsToAdd.Count > 0) || (_objExclusionLocationsToRemove.Count > 0))
            {
                PersistExclusionLocations(_objExclusionLocationsToAdd, _objExclusionLocationsToRemove);
                _IsPAESettingsChanged = true;
            }

            if ((_objInclusionFiltersToAdd.Count > 0) || (_objInclusionFiltersToRemove.Count > 0))
            {
                PersistInclusionFilters(_objInclusionFiltersToAdd, _objInclusionFiltersToRemove);
                // The file-type control saves its own state here as well, and only when the
                // inclusion lists differ.
                ctlPAEFileTypes.SaveFileTypes(); // we need to pass on other file types as well
                _IsPAESettingsChanged = true;
            }

            if (IsFullRecurrencePatternChanged())
            {
                PersistRecurrencePattern(_objFullRecurrencePattern);
                _IsPAESettingsChanged = true;
            }

			if (IsIncrementalRecurrencePatternChanged())
			{
				PersistIncrementalRecurrencePattern(_objIncrementalRecurrencePattern);
                _IsPAESettingsChanged = true;				
			}

			// Both flags are copied whenever either one differs, so the job object always holds
			// both current checkbox values.
			if ( ( chkSelectCompression.Checked != _objDefaultArchivalJob.IsCompressionRequired) ||
			     ( chkSelectEncryption.Checked  != _objDefaultArchivalJob.IsEncryptionRequired) )
			{
				_objDefaultArchivalJob.IsCompressionRequired = chkSelectCompression.Checked;
				_objDefaultArchivalJob.IsEncryptionRequired = chkSelectEncryption.Checked;
				bPersistAdvancedOptions = true;
			}

			// IsArchivalMediaChanged is only evaluated when neither flag is already set, because
			// || short-circuits.
			if(bPersistJob || bPersistAdvancedOptions || IsArchivalMediaChanged())
			{
				// The job is re-pointed at the full pattern ID every time it is saved here, so a
				// job saved for media or compression alone still carries the current pattern ID.
				_objDefaultArchivalJob.RecurrencePatternID = _objFullRecurrencePattern.FullRecurrencePatternID;
				PersistArchivalJob(_objDefaultArchivalJob);
				bArchivalJobChanged = true;
                _IsPAESettingsChanged = true;
			}

		}



		/// <summary>
		/// Function to persist Advanced Options
		/// </summary>
		private void PersistSourceLocations(Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations objSourceLocationsToAdd, Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations objSourceLocationsToRemove)
		{
			if (_objArchivalJobManager != null)
			{
				try
				{
					_objArchivalJobManager.AddSourceLocations(objSourceLocationsToAdd);
					_objArchivalJobManager.DeleteSourceLocations(objSourceLocationsToRemove);
				}
				catch (ArchivalJobManagerException objQJMEx)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_WATCH_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}


		/// <summary>
		/// Function to persist PAE Exclusion locations.
		/// </summary>
		/// <param name="objExclusionLocationsToAdd">ExclusionLocations object containing a list of locations to be stored.</param>
		/// <param name="objExclusionLocationsToRemove">ExclusionLocations object containing a list of locations to be removed.</param>
		private void PersistExclusionLocations(Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations objExclusionLocationsToAdd, Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations objExclusionLocationsToRemove)
		{
			if ( _objArchivalJobManager != null)
			{
				try
				{
					_objArchivalJobManager.AddExclusionLocations(objExclusionLocationsToAdd);
					_objArchivalJobManager.DeleteExclusionLocations(objExclusionLocationsToRemove);
				}
				catch (ArchivalJobManagerException objQJMEx)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_WATCH_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

        
		/// <summary>
		/// Function to persist PAE Inclusion filters.
		/// </summary>
		/// <param name="objInclusionFiltersToAdd">Object containing a list of filters to be stored.</param>
		/// <param name="objInclusionFiltersToRemove">Object containing a list of filters to be removed.</param>
		private void PersistInclusionFilters(Lorneno.Client.Base.Filters objInclusionFiltersToAdd, Lorneno.Client.Base.Filters objInclusionFiltersToRemove)
		{
			// Unlike the other Persist methods, this guard tests the loaded filter list rather
			// than the manager.
			if(_objInclusionFilters != null)
			{
				try
				{	
					_objArchivalJobManager.AddFilters(objInclusionFiltersToAdd);
					_objArchivalJobManager.DeleteFilters(objInclusionFiltersToRemove);
				}
				catch (ArchivalJobManagerException ex)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_FILETYPES_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Persist the ap recurrence pattern given
		/// </summary>
		/// <param name="objFullRecurrencePattern">The object to persist</param>
		private void PersistRecurrencePattern(Lorneno.Client.PersonalArchivalEngine.Base.FullRecurrencePattern objFullRecurrencePattern)
		{
			if (_objArchivalJobManager != null)
			{
				try
				{
					// The stored list is non-empty exactly when GetFullRecurrencePattern reused
					// its ID. In that case the pattern is updated, otherwise it is added under the
					// fresh GUID.
					if(_objFullRecurrencePatterns != null && _objFullRecurrencePatterns.Count>0)
					{
						_objArchivalJobManager.UpdateRecurrencePattern(objFullRecurrencePattern);
					}
					else
					{
						_objArchivalJobManager.AddRecurrencePattern(objFullRecurrencePattern);						
					}
				}
				catch (ArchivalJobManagerException objQJMEx)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_RECURRENCE_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// The job keeps the pattern it references, not one that was never stored.
					objFullRecurrencePattern.FullRecurrencePatternID = _objDefaultArchivalJob.RecurrencePatternID;
				}
			}
		}

		/// <summary>
		/// Persist the aiRecurrence pattern given 
		/// </summary>
		/// <param name="objIncrementalRecurrencePattern">The object to persist</param>
		private void PersistIncrementalRecurrencePattern(Lorneno.Client.PersonalArchivalEngine.Base.IncrementalRecurrencePattern objIncrementalRecurrencePattern)
		{
			if(_objArchivalJobManager != null)
			{
				try
				{
					// Update is used when an incremental pattern was loaded, and add is used when
					// none was.
					if(_objIncrementalRecurrencePatterns != null && _objIncrementalRecurrencePatterns.Count>0)
					{
						_objArchivalJobManager.UpdateIncrementalRecurrencePattern(objIncrementalRecurrencePattern);
					}
					else
					{
						_objArchivalJobManager.AddIncrementalRecurrencePattern(objIncrementalRecurrencePattern);						
					}
				}
				catch (ArchivalJobManagerException objQJMEx)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_RECURRENCE_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Persist the archive job object given
		/// </summary>
		/// <param name="objArchivalJob">The object to persist</param>
		private void PersistArchivalJob(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalJob objArchivalJob)
		{
			if (_objArchivalJobManager != null)
			{
				try
				{
					if (objArchivalJob != null)
					{
						_objArchivalJobManager.UpdateArchivalJob(objArchivalJob);
					}
				}
				catch (ArchivalJobManagerException objQJMEx)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_RECURRENCE_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Persist the archival media object given
		/// </summary>
		/// <param name="objArchivalMedia">The object to persist</param>
		private void PersistArchivalMedia(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalMedia objArchivalMedia)
		{
			if (_objArchivalJobManager != null)
			{
				try
				{
					// The inner catch handles failures from AddArchivalMedia and returns early
					// after showing the message.
					if (objArchivalMedia != null)
					{
						try
						{
							_objArchivalJobManager.AddArchivalMedia(objArchivalMedia);
						}
						catch (ArchivalJobManagerException objQJMEx)
						{
							MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_DESTINATION_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
				}
				catch (ArchivalJobManagerException objQJMEx)
				{
					MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_ERR_DESTINATION_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}



		/// <summary>
		/// Get source locations to be saved in the database
		/// </summary>
		/// <returns></returns>
		private Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations GetSourceLocationsToAdd()
		{
			Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations objSourceLocations = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations();

            // construct new locations (only new ones)
			for( int iIndex = 0; iIndex < lstArchiveDeep.Items.Count; iIndex++ )
			{
                // A path is taken as new if it is not in the list loaded for the same depth, so a
                // folder moved from shallow to deep comes out as an add here and as a remove from
                // shallow.
                Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation tmpLocDeep = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation(lstArchiveDeep.Items[iIndex].ToString());
                if (!this._objDeepSourceLocations.Contains(tmpLocDeep))
                {
					Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation objSourceLocation = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation();

					// Every new row gets its own GUID and belongs to the default job. Deep rows
					// include subfolders and shallow rows do not.
					objSourceLocation.SourceLocationID				= System.Guid.NewGuid().ToString();
                    objSourceLocation.ArchivalJobID					= _objDefaultArchivalJob.ArchivalJobID;
                    objSourceLocation.IncludeSubDirectories			= true;
                    objSourceLocation.Tag							= SetTag(tmpLocDeep.Path);
                    objSourceLocation.Path							= tmpLocDeep.Path;
					
                    objSourceLocations.Add(objSourceLocation);
				}
			}

            for (int iIndex = 0; iIndex < lstArchiveShallow.Items.Count; iIndex++)
            {
                Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation tmpLocShallow = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation(lstArchiveShallow.Items[iIndex].ToString());
                if (!this._objShallowSourceLocations.Contains(tmpLocShallow))
                {
                    Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation objSourceLocation = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation();

                    objSourceLocation.SourceLocationID              = System.Guid.NewGuid().ToString();
                    objSourceLocation.ArchivalJobID                 = _objDefaultArchivalJob.ArchivalJobID;
                    objSourceLocation.IncludeSubDirectories         = false;
                    objSourceLocation.Tag                           = SetTag(tmpLocShallow.Path);
                    objSourceLocation.Path                          = tmpLocShallow.Path;
					
                    objSourceLocations.Add(objSourceLocation);
                }
            }


			return objSourceLocations;
		}


		/// <summary>
		/// Get source locations to be deleted in the database
		/// </summary>
		/// <returns></returns>
		private Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations GetSourceLocationsToRemove()
		{
			Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations objSourceLocations = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations();

            // walk old source locations, letting only the deleted items pass through
            for (int iIndex = 0; iIndex < this._objDeepSourceLocations.Count; iIndex++)
            {
                // Here "found" is true when the old path has no match in the list box, which marks
                // it for deletion. Paths are compared with ==, so letter case matters.
                bool found = true;
                for (int iIndexInner = 0; iIndexInner < this.lstArchiveDeep.Items.Count; iIndexInner++)
                {
                    Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation tmpLoc = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation((string)lstArchiveDeep.Items[iIndexInner]);
                    if (tmpLoc.Path == this._objDeepSourceLocations[iIndex].Path)
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                    objSourceLocations.Add(this._objDeepSourceLocations[iIndex]);
            }


            for (int iIndex = 0; iIndex < this._objShallowSourceLocations.Count; iIndex++)
            {
                bool found = true;
                for (int iIndexInner = 0; iIndexInner < this.lstArchiveShallow.Items.Count; iIndexInner++)
                {
                    Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation tmpLoc = new Lorneno.Client.PersonalArchivalEngine.Base.SourceLocation((string)lstArchiveShallow.Items[iIndexInner]);
                    if (tmpLoc.Path == this._objShallowSourceLocations[iIndex].Path)
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                    objSourceLocations.Add(this._objShallowSourceLocations[iIndex]);
            }


			return objSourceLocations;
		}

		/// <summary>
		/// Get exclusion locations to be saved in the database
		/// </summary>
		/// <returns></returns>
		private Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations GetExclusionLocationsToAdd()
		{
			Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations objExclusionLocations = new Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations();

            // walk new exlude locations
            for (int iIndex = 0; iIndex < this.lstArchiveExclude.Items.Count; iIndex++)
            {
                Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocation tmpLoc = new Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocation(lstArchiveExclude.Items[iIndex].ToString());
                // if locations aren't already in the list, create a new response which can be added
                if (!this._objExclusionLocations.Contains(tmpLoc))
                {
                    Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocation objExclusionLocation = new Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocation();

					objExclusionLocation.ExclusionLocationID		= System.Guid.NewGuid().ToString();
                    objExclusionLocation.ArchivalJobID				= _objDefaultArchivalJob.ArchivalJobID;
                    // Exclusions always cover subfolders, since there is no shallow exclusion
                    // list.
                    objExclusionLocation.IncludeSubDirectories      = true;
                    objExclusionLocation.Tag                        = SetTag(tmpLoc.Path);
                    objExclusionLocation.Path                       = tmpLoc.Path;

					objExclusionLocations.Add(objExclusionLocation);
				}
			}
			return objExclusionLocations;
		}

		/// <summary>
		/// Get exclusion locations to be deleted in the database
		/// </summary>
		/// <returns></returns>
		private Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations GetExclusionLocationsToRemove()
		{
			Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations objExclusionLocations = new Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations();

			// walk old exclude locations, letting only the deleted items pass through
			for (int iIndex = 0; iIndex < this._objExclusionLocations.Count; iIndex++)
			{
				bool found = true;
				for (int iIndexInner = 0; iIndexInner < this.lstArchiveExclude.Items.Count; iIndexInner++)
				{
					Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocation tmpLoc = new Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocation((string)lstArchiveExclude.Items[iIndexInner]);
					if (tmpLoc.Path == this._objExclusionLocations[iIndex].Path)
					{
						found = false;
						break;
					}
				}
                if (found)
                    objExclusionLocations.Add(this._objExclusionLocations[iIndex]);
			}
			return objExclusionLocations;
		}

        
        
        
		/// <summary>
		/// Get inclusion filters to be saved in the database
		/// </summary>
		/// <returns></returns>
		private Filters GetInclusionFiltersToAdd()
		{
			Filters objInclusionFilters = new Filters();
			// No filters are added or removed unless the file-type control reports a change.
			// Otherwise both lists stay empty.
			if (ctlPAEFileTypes.IsFileTypesChanged())
			{
				string[] arrFileTypes = ctlPAEFileTypes.GetFinalSelection();
				if (arrFileTypes != null)
				{
					for(int i=0;i<arrFileTypes.Length;i++)
					{
						// Names are trimmed and lower-cased before the lookup, so " .DOC" and
						// ".doc" are the same filter.
						Filter objInclusionFilter = new Filter(arrFileTypes[i].Trim().ToLower());
						if(_objInclusionFilters.Contains(objInclusionFilter) == false)
						{
							Filter objFilter = new Filter();
							objFilter.FilterID		= System.Guid.NewGuid().ToString();
							objFilter.ArchivalJobID	= _objDefaultArchivalJob.ArchivalJobID;
							objFilter.FilterName	= objInclusionFilter.FilterName;

							objInclusionFilters.Add(objFilter);
						}
					}
				}
			}
			return objInclusionFilters;
		}

		/// <summary>
		/// Get inclusion filters to be deleted in the database
		/// </summary>
		/// <returns></returns>
		private Filters GetInclusionFiltersToRemove()
		{
			Filters objInclusionFilters = new Filters();
			if (ctlPAEFileTypes.IsFileTypesChanged())
			{
				string[] arrFileTypes = ctlPAEFileTypes.GetFinalSelection();
				if (arrFileTypes != null)
				{
					for(int i=0;i<_objInclusionFilters.Count;i++)
					{		
						// Here "bFound" is true when the stored filter is missing from the final
						// selection, which marks it for removal. The names are matched
						// case-insensitively.
						bool bFound=true;
						for(int j=0;j<arrFileTypes.Length;j++)
						{
								if((arrFileTypes[j].Trim().ToLower() == _objInclusionFilters[i].FilterName.Trim().ToLower()) )
								{
									bFound = false;
								}
						}
						if (bFound)
						{
							objInclusionFilters.Add(_objInclusionFilters[i]);
						}
					}
				}
				else
				{
                    // A changed selection with no array means every stored filter is removed.
                    objInclusionFilters = (Filters)_objInclusionFilters.Clone();
                }
			}
			return objInclusionFilters;
		}

		/// <summary>
		/// Gathers an ArchivalProtection Recurrence pattern from the UI.
		/// </summary>
		/// <returns></returns>
		private Lorneno.Client.PersonalArchivalEngine.Base.FullRecurrencePattern GetFullRecurrencePattern()
		{
			Lorneno.Client.PersonalArchivalEngine.Base.FullRecurrencePattern objFullRecurrencePattern;
			if(_objFullRecurrencePatterns != null && _objFullRecurrencePatterns.Count>0)
			{
				objFullRecurrencePattern = new Lorneno.Client.PersonalArchivalEngine.Base.FullRecurrencePattern();
				objFullRecurrencePattern.FullRecurrencePatternID = _objFullRecurrencePatterns[0].FullRecurrencePatternID;
            }
			else
			{
				objFullRecurrencePattern = new Lorneno.Client.PersonalArchivalEngine.Base.FullRecurrencePattern();
				objFullRecurrencePattern.FullRecurrencePatternID = System.Guid.NewGuid().ToString();
			}
            
            // The local time zone is stamped on every gathered pattern, so running on a machine in
            // a different zone counts as a schedule change.
            objFullRecurrencePattern.CurrentTimeZone     = System.TimeZone.CurrentTimeZone;

            // determine recurrence pattern
			if (rbArchiveDaily.Checked)
			{
				int iHours	 = dtpDaily.Value.Hour;
				int iMinutes = dtpDaily.Value.Minute;
				// Store the Time for Archival Protection
				objFullRecurrencePattern.Hours	 = iHours;
				objFullRecurrencePattern.Minutes = iMinutes;

				// RecurrencePatternType
				objFullRecurrencePattern.RecurrencePatternType = RecurrencPatternType.Daily;
			}
			else if (rbArchiveWeekly.Checked)
			{
				// Panel to select a day is shown only if "Weekly" is selected  from the combo.
				// So source panel can be made visible from here. But even if a day of the week
				// is not selected the user will know about when he changes the selection upon a
				// later trial save. So we need not worry about this for now.

				bool bValidEntry = true;

				// Each checked day adds its digit and a comma, and the last comma is then trimmed.
				// For example, Monday and Friday give "1,5".
				string strDayString = 
					(cbArchiveOnSunday.Checked    ?"0,":"") + 
					(cbArchiveOnMonday.Checked   ?"1,":"") + 
					(cbArchiveOnTuesday.Checked  ?"2,":"") +
					(cbArchiveOnWednesday.Checked?"3,":"") +
					(cbArchiveOnThrusday.Checked ?"4,":"") +
					(cbArchiveOnFriday.Checked   ?"5,":"") +
					(cbArchiveOnSaturday.Checked ?"6,":""); 

				objFullRecurrencePattern.DaysOfWeek = strDayString.TrimEnd(',');

				// If no day is picked and the user answers No, the type and time are not set, so
				// the pattern keeps its defaults.
				if(objFullRecurrencePattern.DaysOfWeek.Length == 0)
				{
					bValidEntry = false;

					DialogResult res = MessageBox.Show(UserMessages.CUSTOMIZESETTINGS_DAY_NOT_SELECTED, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (res == DialogResult.Yes)
					{
						bValidEntry = true;
					}
				}


				if (bValidEntry)
				{
					int iHours	 = dtpWeekly.Value.Hour;
					int iMinutes = dtpWeekly.Value.Minute;
					// Store the Time for Archival Protection
					objFullRecurrencePattern.Hours	 = iHours;
					objFullRecurrencePattern.Minutes = iMinutes;

					// RecurrencePatternType
					objFullRecurrencePattern.RecurrencePatternType = RecurrencPatternType.Weekly;
				}

			}
			else // Monthly
			{
				// For the monthly case, the day of month comes from the combo and is stored as an
				// integer.
				objFullRecurrencePattern.DateOfMonth = Convert.ToInt32(cmbDateOfMonth.SelectedItem);
				
				int iHours	 = dtpMonthly.Value.Hour;
				int iMinutes = dtpMonthly.Value.Minute;
				// Store the Time for Archival Protection
				objFullRecurrencePattern.Hours	 = iHours;
				objFullRecurrencePattern.Minutes = iMinutes;

				// RecurrencePatternType
				objFullRecurrencePattern.RecurrencePatternType = RecurrencPatternType.Monthly;
			}

			return objFullRecurrencePattern;
		}

		
		/// <summary>
		/// Gathers an ArchivalProtection Incremental Recurrence pattern from the UI.
		/// </summary>
		/// <returns></returns>
		private Lorneno.Client.PersonalArchivalEngine.Base.IncrementalRecurrencePattern GetIncrementalRecurrencePattern(string FullRecurrencePatternID)
		{
			Lorneno.Client.PersonalArchivalEngine.Base.IncrementalRecurrencePattern objIncrementalRecurrencePattern;

            if (_objIncrementalRecurrencePatterns != null && _objIncrementalRecurrencePatterns.Count > 0)
            {
                objIncrementalRecurrencePattern = new Lorneno.Client.PersonalArchivalEngine.Base.IncrementalRecurrencePattern();
                objIncrementalRecurrencePattern.IncrementalRecurrencePatternID = _objIncrementalRecurrencePatterns[0].IncrementalRecurrencePatternID;
            }
            else
            {
                objIncrementalRecurrencePattern = new Lorneno.Client.PersonalArchivalEngine.Base.IncrementalRecurrencePattern();
            }

			// Only the field that matches the chosen type is filled in, and the other keeps its
			// default.
			if (rbIncrementalArchiveHourly.Checked)
			{
				objIncrementalRecurrencePattern.IncrementalRecurrencePatternType = IncrementalRecurrencePatternType.HoursAfterFull;
				objIncrementalRecurrencePattern.HoursAfterFull = Convert.ToInt32(cmbQuickArchiveOptions.SelectedItem);
			}
			else
			{
				objIncrementalRecurrencePattern.IncrementalRecurrencePatternType = IncrementalRecurrencePatternType.DaysAfterFull;			
				objIncrementalRecurrencePattern.DaysAfterFull = Convert.ToInt32(cmbQuickArchiveOptions.SelectedItem);
			}
	
			// This overwrites the ID copied above with the full pattern's ID, so each incremental
			// pattern is keyed by the full pattern it follows.
			objIncrementalRecurrencePattern.IncrementalRecurrencePatternID = FullRecurrencePatternID;

			objIncrementalRecurrencePattern.CurrentTimeZone = TimeZone.CurrentTimeZone;

			return objIncrementalRecurrencePattern;
		}


		/// <summary>
		/// Function to clean up path
		/// </summary>
		/// <param name="Path">Path to clean up.</param>
		/// <returns>Function returns the clean up path.</returns>
		private string MendYourWays(string Path)
		{
			// Replace completely with the separator chosen (AltDirectorySeparatorChar is '/' by default in framework)
			Path	= Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());

			// Add a separatorChar at the end of the path so that Directory objects will work fine.
			// CR#331: completeness check improved using HasExtension().
			if (!System.IO.Path.HasExtension(Path) || System.IO.Directory.Exists(Path))
			{
				// An existing folder or a path with no extension is taken to be a folder and gets
				// one trailing separator. For example, "C:/Data" becomes "C:\Data\".
				if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString() ) )
				{
					Path += System.IO.Path.DirectorySeparatorChar.ToString();
				}
			}

			return Path;
		}

		/// <summary>
		/// Function to get folder location from user
		/// </summary>
		/// <returns>Returns fodler location as string</returns>
		private string GetFolderLocationFromUser(bool bDeep)
		{
			try
			{
				ShellFolderBrowser sf = new ShellFolderBrowser();
				sf.BrowseFlags = (BrowseFlags.NewFolderButton | BrowseFlags.UsageHint | BrowseFlags.NewStyleAndEditbox | BrowseFlags.ReturnFileSystemAncestors );

                if (bDeep)
                {
                    string DeepWatch = UserMessages.CUSTOMIZESETTINGS_DEEPWATCH;
                    string sDescriptionHeader = UserMessages.CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER;
                    string sHeader = String.Format(sDescriptionHeader, DeepWatch) + Environment.NewLine;
                    sf.Title = sHeader;
                }
                else
                {
                    string sHeader = String.Format(UserMessages.CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER, UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH) + Environment.NewLine;
                    sf.Title = sHeader;
                }


				if(sf.ShowDialog(this))
				{
					if(sf.FolderPath != string.Empty)
					{
						// A path the dialog returns that does not exist as a directory is
						// rejected, and the user is told.
						if (System.IO.Directory.Exists(sf.FolderPath))
						{
							return sf.FolderPath;
						}
						else 
						{
							Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_NOT_A_FOLDER_SOURCE, UserMessages.MSG_MSGBOX_CAPTION);
							return string.Empty;
						}
					}
					else
					{
						return string.Empty;
					}
				}
				else
				{
					return string.Empty;
				}
			}
			catch (System.Runtime.InteropServices.SEHException exSEH)
			{
				ExceptionPublisher.Publish(exSEH);
				Notifier.ShowErrorMessage(this, exSEH.Message, UserMessages.MSG_MSGBOX_CAPTION);

				// A failure in the native shell browser ends the whole process after it is
				// published and shown to the user.
				Environment.Exit(0);
			}
			catch(Exception exOverAll)
			{
				// Any other failure is published only, and the method returns an empty string as
				// if the user had cancelled.
				ExceptionPublisher.Publish(exOverAll);
			}

			return string.Empty;
		}
	}
}
