using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

//Lorneno Using Statements;
using Lorneno.Common;
using Lorneno.Client;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using System.IO;
using System.Reflection;
using System.Threading;
using Lorneno.Client.WinUI;
using System.ServiceProcess;

namespace Lorneno.Client.WinUI
{
	public partial class LornenoAgent : System.Windows.Forms.Form
	{
		#region Private Methods

		#region CreateTimer

		private void CreateTimer()
		{
			
			// When the stored next-run time has already passed, the run starts now and a new
			// next-run time is written; otherwise the first tick is delayed by the time left, and
			// the regular interval applies after that.
			if(IsNextArbussedPassed())
				
				{
					InitArbussingTimer();
					SetArbussingInterval(objConfigMgr.GetSchedulerConfiguration().ArbussingInterval);
					StartArbussingTimer();
					LinkTimerWithCommand();
					SetNextLornenoTime();
					
				}
			else
				
				{
					DateTime d=objConfigMgr.GetSchedulerConfiguration().NextLorneno;

					// Remaining delay in milliseconds. For example, if NextLorneno is 10:30 and
					// it is now 10:00, this gives 1,800,000.
					double i =(d - DateTime.Now).TotalMilliseconds;
					InitArbussingTimer(i);
					SetArbussingInterval(objConfigMgr.GetSchedulerConfiguration().ArbussingInterval);
					LinkTimerWithCommand();
					
				}
		}
		
		#endregion

		#region Schedule Methods

		/// <summary>
		/// A next-run time exactly equal to now counts as passed. Only a time strictly in the
		/// future returns false.
		/// </summary>
		private bool IsNextArbussedPassed()
		{
			DateTime cDate=objConfigMgr.GetSchedulerConfiguration().NextLorneno;
			//if Deadline exceeded, start the lorneno process
			if(cDate>DateTime.Now)
				return false;
			else
				return true;
		}

		#endregion

		#region Lorneno Routines

		private void SetNextLornenoTime()
		{
			ConfigScheduler objConfigScheduler = objConfigMgr.GetSchedulerConfiguration();
			// ArbussingInterval is in milliseconds. An interval of 3,600,000 sets the next run one
			// hour from now.
			objConfigScheduler.NextLorneno = DateTime.Now.AddMilliseconds(objConfigScheduler.ArbussingInterval);
			objConfigMgr.SetSchedulerConfiguration(objConfigScheduler);

			// A failed save is published, not thrown, so scheduling goes on with the in-memory
			// value even if the file is not updated.
			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csex)
			{
				ExceptionPublisher.Publish(csex);
			}
				
		}

		/// <summary>
		/// Returns the extension without its dot, so "a.doc" gives "doc".
		/// </summary>
		private string GetExtension(string path)
		{
			//file == -.doc
			string ext=Path.GetExtension(path);		
			//Convert to format .doc
			try
			{
				// This throws for a path with no extension, where ext is empty, and for a null
				// path. The catch then returns "" or null instead of failing the caller.
				ext=ext.Remove(0,1);
			}
			catch(Exception exc)
			{
				ExceptionPublisher.Publish(exc);
			}
		
			return ext;
		}
		#endregion

		#region Event Handlers

		private void FireOnError(LornenoAgentErrorEventArgs agArgs)
		{
			//Event must be triggered & argument must be passed
			if(bb != null)
			{
				//Get the handler
				EventHandler eh=bb;

				//process it
				ProcessDelegate(eh,new object[]{this,agArgs});
			}
		}

		#endregion

		#region Appexience 

		/// <summary>
		/// Each handler in the invocation list is called on its own, so a handler that throws does
		/// not stop the handlers after it.
		/// </summary>
		private void ProcessDelegate(Delegate del, params Object[] args)
		{
			Delegate multicastDelegate = del;
			
			if(multicastDelegate ==null)
				return;

			// Get the list of delegates
			Delegate[] delegates=multicastDelegate.GetInvocationList();
			
			// Dynamics invoke each delagate one at a time
			foreach (Delegate del2 in delegates)
			{
				InvokeDelegate(del2, args);
			}
		}
		private void InvokeDelegate(Delegate del, Object[] args)
		{
			try
			{
				// A handler whose target is a control, or another ISynchronizeInvoke, is
				// marshalled to that object's thread when called from elsewhere. Any other handler
				// runs on the calling thread.
				ISynchronizeInvoke objSynch = del.Target as ISynchronizeInvoke;

				if((objSynch != null))
				{
					if(! objSynch.InvokeRequired)
						del.DynamicInvoke(args);
					else
					{
						try
						{
							// This is a synchronous Invoke, so the caller waits until the handler
							// has run on the UI thread.
							objSynch.Invoke(del,args);
						}
						catch(Exception exc)
						{
							ExceptionPublisher.Publish(exc);
						}
					}
				}
				else
					del.DynamicInvoke(args);	
			}
			catch ( Exception ex )
			{
				ExceptionPublisher.Publish( ex );
			}
		}

		#endregion

		#region WatchLocations & Exclude WatchLocations

		private WatchLocations GetDefaultWatchLocations()
		{
			WatchLocations objWLs = new WatchLocations();

			string[] sDefaultWLs = new string[]{
					Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
					Environment.GetFolderPath(Environment.SpecialFolder.Personal)
													  };

			foreach(string item in sDefaultWLs)
			{
				// A special folder that resolves to an empty path is skipped rather than watched.
				if(item != null && item != "")
				{
					WatchLocation objWL = new WatchLocation(item);
					objWL.IncludeSubDirectories = true;
					objWLs.Add(objWL);
				}
			}

			return objWLs;
		}
		private WatchLocations GetWatchLocations()
		{
			WatchLocations objWLs = new WatchLocations();
			ConfigWatchLocation[] cWLs = objConfigMgr.GetWatchLocationsConfiguration();

			for(int i=0; i<cWLs.Length;i++)
			{
				WatchLocation objWL = new WatchLocation(cWLs[i].Path);
				objWL.IncludeSubDirectories = cWLs[i].IncludeSubDirectories;
				objWLs.Add(objWL);
			}

			return objWLs;

		}

		/// <summary>
		/// Returns only the persisted entries that do not include subfolders.
		/// </summary>
		private WatchLocations GetPersistedShallowwatchLocations()
		{
			WatchLocations objWLs = new WatchLocations();
			ConfigWatchLocation[] cWLs = objConfigMgr.GetWatchLocationsConfiguration();

			for(int i=0; i<cWLs.Length;i++)
			{
				if(!(cWLs[i].IncludeSubDirectories))
				{
					WatchLocation objWL = new WatchLocation(cWLs[i].Path);
					objWL.IncludeSubDirectories = cWLs[i].IncludeSubDirectories;
					objWLs.Add(objWL);
				}
			}

			return objWLs;

		}
		/// <summary>
		/// Returns only the persisted entries that include subfolders.
		/// </summary>
		private WatchLocations GetPersistedDeepwatchLocations()
		{
			WatchLocations objWLs = new WatchLocations();
			ConfigWatchLocation[] cWLs = objConfigMgr.GetWatchLocationsConfiguration();

			for(int i=0; i<cWLs.Length;i++)
			{
				if(cWLs[i].IncludeSubDirectories)
				{
					WatchLocation objWL = new WatchLocation(cWLs[i].Path);
					objWL.IncludeSubDirectories = cWLs[i].IncludeSubDirectories;
					objWLs.Add(objWL);
				}
			}

			return objWLs;

		}

		
		//Without Verification.
		private WatchLocations OnlyGetPersistedWatchLocations()
		{
			WatchLocations objWLs = new WatchLocations();
			ConfigWatchLocation[] cWLs = objConfigMgr.GetWatchLocationsConfiguration();

			foreach(ConfigWatchLocation item in cWLs)
			{
				WatchLocation objWL = new WatchLocation(item.Path);
				objWL.IncludeSubDirectories = item.IncludeSubDirectories;
				objWLs.Add(objWL);		
			}

			return objWLs;
		}

		//Only Stores Watchlocaitons That Exist
		private WatchLocations GetPersistedWatchLocations()
		{
			
			// Keeps entries whose path exists as a directory or as a file. Missing ones are
			// dropped from both the result and the stored configuration.
			WatchLocations objWLs = new WatchLocations();
			ArrayList arrConfiguredLocations = new ArrayList();
			ConfigWatchLocation[] cWLs = objConfigMgr.GetWatchLocationsConfiguration();
			bool bLocationsRemoved = false;

			// A null configuration array gives an empty result and no save.
			if(cWLs != null)
			{
				foreach(ConfigWatchLocation item in cWLs)
				{
					//CheckSanityofDirectoryPath
					if(item.Path != null && item.Path != "")
					{
						if(Directory.Exists(item.Path))
						{
							WatchLocation objWLDir = new WatchLocation(item.Path);
							objWLDir.IncludeSubDirectories = item.IncludeSubDirectories;
							objWLs.Add(objWLDir);
							arrConfiguredLocations.Add(item);
						}
						else
						{
							if(File.Exists(item.Path))
							{
								WatchLocation objWLFile = new WatchLocation(item.Path);
								objWLFile.IncludeSubDirectories = item.IncludeSubDirectories;
								objWLs.Add(objWLFile);
								arrConfiguredLocations.Add(item);
							}
							else
							{
								// Only a missing path triggers the rewrite. Entries with an empty
								// path are left out of the result; they also vanish from the
								// stored list, but only when some other entry triggers a rewrite.
								bLocationsRemoved = true;
							}
						}
					}
				}
			}

			//if some of the directories from the list are removed then
			//modify the persisted values
			if(bLocationsRemoved)
			{
				// The rewritten list keeps the original order of the surviving entries.
				cWLs = new ConfigWatchLocation[arrConfiguredLocations.Count];
				arrConfiguredLocations.CopyTo(cWLs,0);
				objConfigMgr.SetWatchLocationsConfiguration(cWLs);

				try
				{
					objConfigMgr.Save();
				}
				catch(ConfigurationSaveException epex)
				{
					ExceptionPublisher.Publish(epex);
				}
			}

			return objWLs;
		} 
		/// <summary>
		/// Unlike the watched list, an excluded entry must be an existing directory; a file path is
		/// dropped. Every kept entry excludes its subfolders too, whatever the stored flag says.
		/// </summary>
		private WatchLocations GetPersistedExcludedWatchLocations()
		{

			WatchLocations objWLs = new WatchLocations();
			ArrayList arrConfiguredLocations = new ArrayList();
			ConfigWatchLocation[] cWLs = objConfigMgr.GetExcludedWatchLocationsConfiguration();
			bool bLocationsRemoved = false;

			foreach(ConfigWatchLocation item in cWLs)
			{
				//CheckSanityofDirectoryPath
				if(item.Path != null && item.Path != "")
				{
					if(Directory.Exists(item.Path))
					{
						WatchLocation objWLDir = new WatchLocation(item.Path);
						objWLDir.IncludeSubDirectories = true;
						objWLs.Add(objWLDir);
						arrConfiguredLocations.Add(item);

					}
					else
					{
						bLocationsRemoved = true;
					}
				}
			}

			//if some of the directories from the list are removed then
			//modify the persisted values
			if(bLocationsRemoved)
			{
				cWLs = new ConfigWatchLocation[arrConfiguredLocations.Count];
				cWLs = (ConfigWatchLocation[])arrConfiguredLocations.ToArray(typeof(ConfigWatchLocation));
				objConfigMgr.SetExcludedWatchLocationsConfiguration(cWLs);
				// A ConfigurationSaveException from this save is not caught here and reaches the
				// caller.
				objConfigMgr.Save();
			}

			return objWLs;
		}
		private WatchLocations GetExcludedWatchLocations()
		{
			WatchLocations objWLs = new WatchLocations();

			try
			{

				string[] sDefaultWLs = new string[]{
													   Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
													   Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName
												   };

				foreach(string item in sDefaultWLs)
				{
					if(item != null && item != "")
					{
						WatchLocation objWL = new WatchLocation(item);
						objWL.IncludeSubDirectories = true;
						objWLs.Add(objWL);
					}
				}
			}
			catch(Exception exc)
			{
				ExceptionPublisher.Publish(exc);
			}

			return objWLs;
		}

		#endregion

		#region WatchManager

		/// <summary>
		/// Every current watcher gets the exclusion. Watchers created later do not get it from this
		/// call.
		/// </summary>
		private void AddExcludedWatchLocation(WatchLocation watchLocation)
		{
			foreach(Watcher watcher in objWatchManager.GetWatchers())
			{
				watcher.WatchInfo.AddExcludedWatchLocation(watchLocation);
			}
		}
		private void AddExcludedWatchLocations(WatchLocation watchLocations)
		{
			foreach(Watcher watcher in objWatchManager.GetWatchers())
			{
				watcher.WatchInfo.AddExcludedWatchLocation(watchLocations);
			}
		}
		private void AddFilter(Filter oFilter)
		{
			foreach(Watcher watcher in objWatchManager.GetWatchers())
			{
				watcher.WatchInfo.AddFilter(oFilter);
			}
		}

		private void AddFilters(Filters oFilters)
		{
			foreach(Watcher watcher in objWatchManager.GetWatchers())
			{
				watcher.WatchInfo.AddFilter(oFilters);
			}
		}

		private void DeleteFilter(Filter oFilter)
		{
			foreach(Watcher watcher in objWatchManager.GetWatchers())
			{
				watcher.WatchInfo.DeleteFilter(oFilter);
			}

		}

		/// <summary>
		/// Removes the filters one at a time, and each one from every watcher.
		/// </summary>
		private void DeleteFilters(Filters oFilters)
		{
			foreach(Filter i in oFilters)
			{
				DeleteFilter(i);
			}

		}
		
		#endregion

		#region New

		private void PersistWatchLocations ( WatchLocations objWLs)
		{
			
			ConfigWatchLocation[] cWLs = BusinessObjects.Convert.ToConfigwatchLocations(objWLs);
			// A null conversion result leaves the stored list and the file untouched.
			if(cWLs != null)
			{
				objConfigMgr.SetWatchLocationsConfiguration(cWLs);

				try
				{
					objConfigMgr.Save();
				}
				catch(ConfigurationSaveException csec)
				{
					ExceptionPublisher.Publish(csec);
				}
			}
		}
		private void PersistExcludedWatchLocations (WatchLocations objWLs)
		{
			
			ConfigWatchLocation[] cWLs = BusinessObjects.Convert.ToConfigwatchLocations(objWLs);
			if(cWLs != null)
			{
				objConfigMgr.SetExcludedWatchLocationsConfiguration(cWLs);
				try
				{
					objConfigMgr.Save();
				}
				catch(ConfigurationSaveException csec)
				{
					ExceptionPublisher.Publish(csec);
				}
			}
		}

		#endregion
			
		#region Filters

		private Filters GetPersistedFilters( )
		{
			Filters objFilters=new Filters();
			ConfigFilter[] cFilters=objConfigMgr.GetFiltersConfiguration();

			foreach( ConfigFilter item in cFilters )
			{
                objFilters.Add(new Filter(item.FiltersName));
			}

			return objFilters;
		}

		
		//Changes to support verification, not to break the existing functionality
		//Call this method only when you are not using filter objects
		//It only returns filter names in a string array
		private string[] GetConfigFilters( )
		{
			ConfigFilter[] cFilters=objConfigMgr.GetFiltersConfiguration();
		   string[] sFilters=new string[cFilters.Length];
			for (int idx=0;idx<cFilters.Length;idx++)
			{
				sFilters[idx]=cFilters[idx].FiltersName;
			}
			return sFilters;
		}
		private void PersistFilters( string[] Filters )
		{
			ConfigFilter[] cFilters=BusinessObjects.Convert.ToConfigFilters(Filters);
			objConfigMgr.SetFiltersConfiguration(cFilters);
			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csec)
			{
				ExceptionPublisher.Publish(csec);
			}
		}

		private Filters GetDefaultFilters()
		{
			string strFilterString = objConfigMgr.GetArbussingConfiguration().DefaultArbussingFilters;
			// The default filter setting is a comma-separated list, so "doc,xls" gives two
			// filters. A null setting throws here.
			Filters oFilters=new Filters(strFilterString.Split(','));

			return oFilters;
		}

		#endregion

		#region InitializeLorneno



		/// <summary>
		/// Returns whether this was the first run. Defaults for watched folders, filters and
		/// exclusions are written only when the stored lists are empty, so earlier user choices
		/// survive a first-run pass.
		/// </summary>
		private bool InitializeLorneno()
		{
			//Has the appplication launched for the first time?
			bool bIsFirstTimeRun = IsFirstTimeRun();
			WatchLocations objWLs, objExcludedWLs;

			if(bIsFirstTimeRun)
			{
				//set it to the right file
				if(!File.Exists(Path.Combine(Helper.GetApplicationDataDirectory(),"ActiveLornenoList")))
				{
					// An empty marker file is created once in the application data folder and
					// never overwritten.
					FileHelper.CreateZeroByteFile(Path.Combine(Helper.GetApplicationDataDirectory(),"ActiveLornenoList"));
				}
				//Make entries into the configuration file
				ConfigWatchLocation[] cWLs = objConfigMgr.GetWatchLocationsConfiguration();

				//Set the default watchLocations, only if not persisted before
				if(cWLs.Length == 0)
				{
					objWLs = GetDefaultWatchLocations();
					PersistWatchLocations(objWLs);
				}

				//Get the Filters for Initialization
				ConfigFilter[] cFilters = objConfigMgr.GetFiltersConfiguration();
				if(cFilters.Length == 0)
				{
					Filters oFilters = GetDefaultFilters();
					PersistFilters(oFilters.ToArray());
				}

				//Set the watch Locaitons 
				objWLs = GetPersistedWatchLocations();

				//handle the excluded watchlocations as well
				ConfigWatchLocation[] cexWLs = objConfigMgr.GetExcludedWatchLocationsConfiguration();
				if(cexWLs.Length == 0)
				{
					objExcludedWLs = GetExcludedWatchLocations();
					PersistExcludedWatchLocations(objExcludedWLs);
				}
				else
				{
					objExcludedWLs = GetPersistedExcludedWatchLocations();
				}

				// On first run the default interval becomes the stored interval before the
				// first-run flag is cleared below.
				PersistSchedulerInterval(objConfigMgr.GetSchedulerConfiguration().DefaultSchedulerInterval);

				//indicate that application ran once sucessfully
				PersistApplicationSettings();
			}
			else
			{
				//Set it to the last persisted configuration
				objWLs = GetPersistedWatchLocations();
				objExcludedWLs = GetPersistedExcludedWatchLocations();
			}

			//Start the Lorneno Timer
			InitArbussingTimer();
			LinkTimerWithCommand();

			//start the parking scanner
			InitParkingTimer();
			SetParkingInterval();
			LinkRefreshingTimerWithCommand();

			Filters oFilter = null;
			double dScheduler = 0;

			//Instantiate filter here
			if(IsFirstTimeRun())
			{
				ConfigFilter[] cFilters = objConfigMgr.GetFiltersConfiguration();
				if(cFilters.Length == 0)
				{
					oFilter = GetDefaultFilters();
				}
				else
				{
					oFilter = GetPersistedFilters();
				}

				dScheduler = objConfigMgr.GetSchedulerConfiguration().DefaultSchedulerInterval;
			}
			else
			{
				oFilter = GetPersistedFilters();
				dScheduler = objConfigMgr.GetSchedulerConfiguration().ArbussingInterval;
			}

			// The application-type setup and the membership check happen only when working online
			// and logged in. Offline, the filters and interval chosen above are used unchanged.
			if(objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOnline) && Globals.IsLoggedIn)
			{
				#region Add Configuration for Lorneno World
				//Lorneno World - Watching only mail add-in
				string[] arrMail;

				try
				{
					//Read it from the configuration & 
					//if filters is empty disble all of it so keep arbusfilters empty else fill them correctly
					string strApplicationType = objConfigMgr.GetApplicationConfiguration().ApplicatonType;

					if(strApplicationType == ApplicationType.LornenoWorld.ToString())
					{
						// arrMail is always empty on both branches, so the mail filters below are
						// never applied and Reserved1 is always set to "false".
						arrMail = new string[0];
					}
					else
					{
						//Get the filters for the user
						arrMail = new string[0];

						if(arrMail.Length == 0)
						{
							ConfigReserved cReserved=objConfigMgr.GetReservedConfiguration();
							cReserved.Reserved1="false";
							objConfigMgr.SetReservedConfiguration(cReserved);
						}
						else
						{
							ConfigReserved cReserved=objConfigMgr.GetReservedConfiguration();
							cReserved.Reserved1="true";
							objConfigMgr.SetReservedConfiguration(cReserved);
						}
					
						try
						{
							objConfigMgr.Save();
						}
						catch(ConfigurationSaveException csec)
						{
							ExceptionPublisher.Publish(csec);
							Notifier.ShowErrorMessage(this,UserMessages.ARBUSAGENT_ERR_CONFIG_SAVE,UserMessages.GLOBALS_APPLICATION_NAME);
						}
					}

					//Add after / Filters after reading from that source
					if(arrMail.Length != 0)
					{
						oFilter=new Filters();
						foreach( string item in arrMail )
						{
							oFilter.Add(new Filter(item));
						}

						// Store the mail add-ins configuration into the filter section,
						// so that when the application restarts, you get the same behaviour
						PersistFilters(arrMail);
					}

				}
				catch(Exception exc)
				{
					ExceptionPublisher.Publish(exc);
				}
				#endregion

				#region Configure for Lorneno Enterprise/ Lorneno World
				//Support for Enterprise Schedular Entry
				string strType;
				try
				{
					strType = objConfigMgr.GetApplicationConfiguration().ApplicatonType;

					if(strType == ApplicationType.LornenoEnterprise.ToString())
					{
						#region LORNENO ENTERPISE
						//Lorneno World needs different implementation while enterprise different
						//When enterprise comes set schedular interval for quick arbussing, in case we don't get any response from server
						try
						{
							dScheduler=objConfigMgr.GetSchedulerConfiguration().DefaultSchedulerInterval;
							ConfigReserved cReserved=objConfigMgr.GetReservedConfiguration();
							// Reserved2 records whether a non-zero default interval is configured.
							if(dScheduler==0)
								cReserved.Reserved2="false";
							else if(dScheduler!=0)
								cReserved.Reserved2="true";

							objConfigMgr.SetReservedConfiguration(cReserved);
						}
						catch(Exception exc)
						{
							ExceptionPublisher.Publish(exc);
						}

						// This writes the chunk size back unchanged; it only makes the save below
						// include the arbussing section.
						int arbussingChunkSize=objConfigMgr.GetArbussingConfiguration().ArbussingChunkSize;
						ConfigArbussing cArbussing = objConfigMgr.GetArbussingConfiguration();
						cArbussing.ArbussingChunkSize=arbussingChunkSize;
						objConfigMgr.SetArbussingConfiguration(cArbussing);

						try
						{
							objConfigMgr.Save();
						}
						catch(ConfigurationSaveException csec)
						{
							ExceptionPublisher.Publish(csec);
							Notifier.ShowErrorMessage(this,UserMessages.ARBUSAGENT_ERR_CONFIG_SAVE,UserMessages.GLOBALS_APPLICATION_NAME);
						}
						#endregion

					}
					else if(strType == ApplicationType.LornenoWorld.ToString())
					{
						// Support for Lorneno World - Initialization with Schedular Intervals Lorneno World
						dScheduler=objConfigMgr.GetSchedulerConfiguration().ArbussingInterval;
					}

					//if its a first time run we need to ensure that membership & signup wizard is called
					try
					{
						//Get the membership information into the configuration
						GetMemberShipStatus();
					}
					catch(Exception exc)
					{
						ExceptionPublisher.Publish(exc);
					}
				}
				catch(Exception exc)
				{
					ExceptionPublisher.Publish(exc);
				}
				#endregion
			}

			//Set the filters
			if(oFilter == null)
			{
				// When the first-run wizard was not confirmed, defaults replace whatever was
				// stored.
				if(bIsFirstTimeRun && drLornenoWizard != DialogResult.OK)
				{
					oFilter = GetDefaultFilters();
				}
				else
				{
					oFilter = GetPersistedFilters();
				}
			}

			//Persist the Filters ( Persist a String Array )
			string[] sFilters = oFilter.ToArray();
			// Filters are written back on every start, so the stored list always matches the
			// filters handed to the watchers.
			PersistFilters(sFilters);

			//WatchOnWatchLocation
			CreateWatchers(objWLs,objExcludedWLs,oFilter);

			#region Configure Arbussing Scheduler
			// Decides if the lorneno timer needs re configuration for the watch interval
			double dNewScheduler= 0;

			//Start arbussing.
			StartArbussingTimer();
			StartParkingTimer();

			//set default scheduler interval
			if(dScheduler == 0)
			{
				//in case null, read from default interval 
				if(bIsFirstTimeRun)
				{
					dNewScheduler = objConfigMgr.GetSchedulerConfiguration().DefaultSchedulerInterval;
				}
				else
				{
					dNewScheduler = objConfigMgr.GetSchedulerConfiguration().ArbussingInterval ;
				}

				//Here in case the start timeris null, it means first time call
				dScheduler = dNewScheduler;
				SetArbussingInterval(dScheduler);
				SetNextLornenoTime();

			}
			else if(dScheduler != dNewScheduler)
			{
				//we are re-setting lorneno it so it is ok if we call an entire init routine again 
				SetArbussingInterval(dScheduler);

				//Set in config
				SetNextLornenoTime();

				//Support for Lorneno World
				PersistSchedulerInterval(dScheduler);
			}
			#endregion

			return bIsFirstTimeRun;

		}

		private void PersistPAEApplicationSettings()
		{
			ConfigurationManager objConfigMgr = ConfigurationManager.CreateConfiguration();
			//Make an entry in the presisted settings
			ConfigFirstTimeRunInfo ft = objConfigMgr.GetApplicationFirstTimeRunInfo();
			ft.IsPAEFirstTimeRun=false;
			objConfigMgr.SetApplicationFirstTimeRunInfo(ft);

			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csec)
			{
				ExceptionPublisher.Publish(csec);
			}

		}

		private void PersistApplicationSettings()
		{
			ConfigurationManager objConfigMgr = ConfigurationManager.CreateConfiguration();
			//Make an entry in the presisted settings
			ConfigFirstTimeRunInfo ft = objConfigMgr.GetApplicationFirstTimeRunInfo();
			ft.IsPCEFirstTimeRun=false;
			objConfigMgr.SetApplicationFirstTimeRunInfo(ft);

			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csec)
			{
				ExceptionPublisher.Publish(csec);
			}

		}

		/// <summary>
		/// A missing configuration file counts as a first run. Only an explicit false flag in the
		/// file ends first-run mode.
		/// </summary>
		private bool IsFirstTimeRun()
		{
			string sConfigPath=GetConfigFilePath();
			if(File.Exists(sConfigPath))
			{
				ConfigurationManager objConfigMgr = ConfigurationManager.CreateConfiguration(sConfigPath);
				objConfigMgr.Load();
				ConfigFirstTimeRunInfo ft = objConfigMgr.GetApplicationFirstTimeRunInfo();
				if(ft.IsPCEFirstTimeRun == false)
					return false;
			}

			return true;
		}

		private bool IsPAEFirstTimeRun()
		{
			string sConfigPath=GetConfigFilePath();
			ConfigurationManager objConfigMgr = ConfigurationManager.CreateConfiguration(sConfigPath);
			ConfigFirstTimeRunInfo ft = objConfigMgr.GetApplicationFirstTimeRunInfo();
			return ft.IsPAEFirstTimeRun;
		}

		#endregion

		#region Services
		private void objGetFiltersServiceMgr_OnError(Exception ex)
		{
			FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.GetFilters,ex));
		}
		#endregion

		#region 
		private void ServiceManager_OnGetMemberShipStatus(MemberShipStatus enMemberShipStatus)
		{	//This function intentionally left blank 
		}

		//Asynchronous call to get membership status
		public void GetMemberShipStatusAsync()
		{
			objMemberShipServiceMgr = new ServiceManager();
			objMemberShipServiceMgr.OnError+=new ErrorHandler(objMemberShipServiceMgr_OnError);

			Member member = new Member();
			member.MemberID = objConfigMgr.GetMemberShipConfiguration().MemberID;
			member.MemberShipID = objConfigMgr.GetMemberShipConfiguration().MemberShipID;

			objMemberShipServiceMgr.GetMemberShip(member);
		}

		//Synchronous call get membership status
		public MemberShip GetMemberShipStatus()
		{
			objMemberShipServiceMgr = new ServiceManager();
			objMemberShipServiceMgr.OnError+=new ErrorHandler(objMemberShipServiceMgr_OnError);

			Member member = new Member();
			member.MemberID = objConfigMgr.GetMemberShipConfiguration().MemberID;
			member.MemberShipID = objConfigMgr.GetMemberShipConfiguration().MemberShipID;
			MemberShip memberShip = null;

			try
			{
				// Network and server exceptions return null without any message, so the agent
				// keeps running. Only a null result from a completed call shows the expiry
				// message.
				memberShip = objMemberShipServiceMgr.GetMemberShipSync(member);
			}
			catch(WebAccessException wex)
			{
				ExceptionPublisher.Publish(wex);
				return null;
			}
			catch(LornenoServerException ax)
			{
				ExceptionPublisher.Publish(ax);
				return null;
			}
			if(memberShip !=null)
			{
				PersistMemberShip(memberShip);
			}
			else
				//If result is null, that means an error has occured & lorneno has to be tapered.
				if(DialogResult.OK == 
				Notifier.ShowExclamationMessage(this,UserMessages.ERR_MemberShip_EXPIRED,UserMessages.GLOBALS_APPLICATION_NAME))
			{
				//Close the agent
				System.Environment.Exit(0);
			}

			objMemberShipServiceMgr = null;
			return memberShip;
		}

		private void objMemberShipServiceMgr_OnError(Exception ex)
		{
			// The manager reference is cleared before the error is raised, so a later call always
			// builds a fresh one.
			objMemberShipServiceMgr=null;
			FireOnError(new LornenoAgentErrorEventArgs(LornenoAgentErrorType.GetMemberShipStatus,ex));
		}

		private void PersistMemberShip(MemberShip objMemberShip)
		{
			ConfigMemberShip cMemberShip = objConfigMgr.GetMemberShipConfiguration();

			// The service balance is stored as the space left.
			cMemberShip.SpaceLeft = objMemberShip.Balance;
			cMemberShip.SpaceOccupied = objMemberShip.SpaceOccupied;
			cMemberShip.SpaceProvided = objMemberShip.SpaceAllocated;
			cMemberShip.ValidUpto = objMemberShip.ExpirationDate;

			objConfigMgr.SetMemberShipConfiguration(cMemberShip);
			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csec)
			{
				ExceptionPublisher.Publish(csec);
			}
		}

		#endregion

		#region newpersists

		private void PersistSchedulerInterval(double Interval)
		{
			ConfigScheduler cScheduler = objConfigMgr.GetSchedulerConfiguration();
			cScheduler.ArbussingInterval = Interval;
			objConfigMgr.SetSchedulerConfiguration(cScheduler);
			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csec)
			{
				ExceptionPublisher.Publish(csec);
			}
		}

		private void PersistSchedulerSettings(ConfigScheduler objConfigScheduler)
		{
			objConfigMgr.SetSchedulerConfiguration(objConfigScheduler);
			try
			{
				objConfigMgr.Save();
			}
			catch(ConfigurationSaveException csec)
			{
				ExceptionPublisher.Publish(csec);
			}
		}

		#endregion

		#region  RegisterWindow
		//<====================Following code is added for checking the application already running>

		private static void CheckAppExistence()
		{
			// If another copy is found, the user is told and the application exits.
			if (PreviousInstance() )
			{
				ResReader sResource=new ResReader("Lorneno.Client.Resources.LornenoRes",Assembly.GetAssembly(typeof(Lorneno.Client.Resources.CultureProvider)));

				Notifier.ShowInfoMessage(null,sResource.GetText("INFO_APP_ALREADY_RUNNING"),sResource.GetText("MSG_MSGBOX_CAPTION"));
				//CleaningUp before exit
				System.Windows.Forms.Application.Exit();
			}
		}

        /// <summary>
        /// Checks whether another instance of the lorneno agent is already running
        /// </summary>
        /// <returns></returns>
		private static bool PreviousInstance()
		{
            // Searches the running processes for other copies of this executable.
            bool identicalInstanceRunning = false;
            bool upgradeDetected = false;
            ArrayList identicalInstances = new ArrayList();

			try
			{
				System.Diagnostics.Process ourProcess = System.Diagnostics.Process.GetCurrentProcess();

                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
                {
                    // Matching is by prefix: any process whose name starts the executable's file
                    // name counts, and that includes this process.
                    if (Path.GetFileName(System.Windows.Forms.Application.ExecutablePath).StartsWith(p.ProcessName))
                    {
						// for every matching instance update the identical processes found count
                        identicalInstances.Add(p);
                        // A copy with a window is brought forward. The windowless-copy message is
                        // shown at most once, whatever the number of such copies, and not for this
                        // process, which has no window yet.
                        if (p.MainWindowHandle.ToInt32() != 0)
                        {
                            ShowWindow(p.MainWindowHandle.ToInt32(), 9);
                        }

                        else if (!upgradeDetected && p.Id != ourProcess.Id)
						{
							ResReader sResource=new ResReader("Lorneno.Client.Resources.LornenoRes",Assembly.GetAssembly(typeof(Lorneno.Client.Resources.CultureProvider)));
							Notifier.ShowInfoMessage(null,sResource.GetText("INFO_APP_ALREADY_RUNNING"),sResource.GetText("MSG_MSGBOX_CAPTION"));
                            upgradeDetected = true;
                        }
                    }
                }

                // verify if another process apart from us is alive after screening the entire process list
                if (identicalInstances.Count > 1)
                {
                    identicalInstanceRunning = true;
                }
                return identicalInstanceRunning;
            }
            catch (Exception ex)
            {
                // If the process list cannot be read, the check reports no other copy and startup
                // goes on.
                ExceptionPublisher.Publish(ex);
                // some thing is wrong with the process
                return false;
            }
        }

		#endregion

		#region MenuItem1 Handler, LornenoAgent Paint Handler, Double Click Handler
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			//Restore instance

			MainPanel objMainPanel = CreateMainPanel();
			objMainPanel.Show();
		}

		private void LornenoAgent_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void niLorneno_DoubleClick(object sender, System.EventArgs e)
		{
			// The agent form hides before the main panel opens maximized and focused.
			Hide();
			MainPanel objMainPanel = CreateMainPanel (objApplicationMode);
			objMainPanel.Show();
			objMainPanel.WindowState = FormWindowState.Maximized;
			objMainPanel.Activate();

		}

		#endregion

		#endregion
	}
}
