using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

using Aduc = Lorneno.Utility.Compression;
using ckdata = Lorneno.Client.BusinessObjects;
using configMgr = Lorneno.Client.BusinessObjects.ConfigurationManager;
using fsw = Lorneno.Client.BusinessObjects.FileSystemWatcher;
using FtpWebRequest = System.Net.FtpWebRequest;
using FtpWebResponse = System.Net.FtpWebResponse;
using uilist = Lorneno.Client.BusinessObjects.LornenoListManager;
using wlocs = Lorneno.Client.BusinessObjects.WatchManager;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.WinUI;
using Lorneno.Client.BusinessObjects;

using Hashtable = System.Collections.Hashtable;


namespace Lorneno.Client.WinUI
{
	public partial class LornenoAgent : System.Windows.Forms.Form
	{
		#region Web Service related methods

		private void InitLornenoListManager()
		{
			try
			{
				objLornenoListMgr = Lorneno.Client.BusinessObjects.LornenoListManager.CreateLornenoListManager();
			}
			catch(Lorneno.Client.BusinessObjects.LornenoListLoadException arle)
			{
				Lorneno.Common.ExceptionPublisher.Publish(arle);
				if((arle.InnerException) != null)
					Lorneno.Client.WinUI.Notifier.ShowErrorMessage(this, "5.6" + Environment.NewLine + Environment.NewLine + "MSG_ERROR_DETAILS_CAPTION" + arle.Message + Environment.NewLine + arle.InnerException.Message, "MSG_MSGBOX_CAPTION");
				else
					Lorneno.Client.WinUI.Notifier.ShowErrorMessage(this, "5.6" + Environment.NewLine + Environment.NewLine + "MSG_ERROR_DETAILS_CAPTION" + arle.Message, "MSG_MSGBOX_CAPTION");
				Application.Exit();
			}
			catch(Lorneno.Client.BusinessObjects.LornenoListSaveException alse)
			{
				Lorneno.Common.ExceptionPublisher.Publish(alse);
				if((alse.InnerException) != null)
					Lorneno.Client.WinUI.Notifier.ShowErrorMessage(this, "5.7" + Environment.NewLine + Environment.NewLine + "MSG_ERROR_DETAILS_CAPTION" + alse.Message + Environment.NewLine + alse.InnerException.Message, "MSG_MSGBOX_CAPTION");
				else
					Lorneno.Client.WinUI.Notifier.ShowErrorMessage(this, "5.7" + Environment.NewLine + Environment.NewLine + "MSG_ERROR_DETAILS_CAPTION" + alse.Message, "MSG_MSGBOX_CAPTION");
				Application.Exit();
			}
			
			
			// Handlers are attached after creation. All list changes reach the agent through these
			// events.
			objLornenoListMgr.OnAddLornenoFile += new LornenoListEventHandler(objLornenoListMgr_OnAddLornenoFile);
			objLornenoListMgr.OnBulkAddLornenoFile +=new LornenoListBulkEventHandler(objLornenoListMgr_OnBulkAddLornenoFile);
			objLornenoListMgr.OnBulkDeleteLornenoFile +=new LornenoListBulkEventHandler(objLornenoListMgr_OnBulkDeleteLornenoFile);
			objLornenoListMgr.OnClear +=new OnClearHandler(objLornenoListMgr_OnClear);
			objLornenoListMgr.OnDeleteLornenoFile +=new LornenoListEventHandler(objLornenoListMgr_OnDeleteLornenoFile);
			objLornenoListMgr.OnLastArbussedTimeChange+=new OnLastArbussedTimeChangeHandler(objLornenoListMgr_OnLastArbussedTimeChange);
			objLornenoListMgr.OnSizeChange+=new OnSizeChangeHandler(objLornenoListMgr_OnSizeChange);
			objLornenoListMgr.OnUpdateLornenoFile +=new LornenoListEventHandler(objLornenoListMgr_OnUpdateLornenoFile);
		}
		private void objLornenoListMgr_OnAddLornenoFile(object sender, LornenoListEventArgs e)
		{
			// Remove the file from the Parking Files list
			if(frmMainPanel == null)
				if(Globals.arrParkingFiles != null)
					if(Globals.arrParkingFiles[e.LornenoFile.LornenoFileID] != null)
						Globals.arrParkingFiles.Remove(e.LornenoFile);
		}
		
		private void objLornenoListMgr_OnBulkAddLornenoFile(object sender, LornenoListBulkEventArgs e)
		{
			// Remove the files from the Parking Files list
			if(frmMainPanel == null)
			{
				if(Globals.arrParkingFiles != null)
				{
					foreach(LornenoFile objAF in e.LornenoFiles)
					{
						if(Globals.arrParkingFiles[objAF.LornenoFileID] != null)
							Globals.arrParkingFiles.Remove(objAF);	
					}
				}
			}
		}
		private void objLornenoListMgr_OnBulkDeleteLornenoFile(object sender, LornenoListBulkEventArgs e)
		{
			// When any selective server-deletion filter is set, bulk deletes are not queued in the
			// parking list at all.
			if (Globals.arrSelectiveServerDeletionFilters != null && Globals.arrSelectiveServerDeletionFilters.Length > 0)
				return;
			
			// Add the file to deleted Parking Files list because it need to be deleted on next backup
			if(frmMainPanel == null)
			{
				if(Globals.arrParkingFiles != null)
				{
					foreach(LornenoFile objAF in e.LornenoFiles)
					{
						// Only files that have been backed up before (LastArbussed set) have a
						// server copy, so only those are queued for server deletion.
						if(objAF.LastArbussed != DateTime.MinValue)
						{
							// The parking list is keyed by LornenoFileID; this check keeps a file
							// from being queued twice.
							if(Globals.arrParkingFiles[objAF.LornenoFileID] == null)
							{
								// A clone is queued so that marking it ServerDeleted leaves the
								// instance held by the list manager unchanged.
								LornenoFile newLornenoFile = (LornenoFile)objAF.Clone();
								newLornenoFile.FileState = LornenoFileState.ServerDeleted;
								Globals.arrParkingFiles.Add(newLornenoFile);
							}
						}
					}
				}
			}
		}
		private void objLornenoListMgr_OnClear(object sender)
		{
			
		}
		private void objLornenoListMgr_OnDeleteLornenoFile(object sender, LornenoListEventArgs e)
		{
			// Add the file to deleted Parking Files list because it need to be deleted on next backup
			if(frmMainPanel == null)
			{
				if(Globals.arrParkingFiles != null)
				{
					// A file never backed up has nothing on the server, so its deletion is not
					// queued.
					if(e.LornenoFile.LastArbussed != DateTime.MinValue)
					{
						// Skip files already parked under the same ID, so repeated delete events
						// add one entry.
						if(Globals.arrParkingFiles[e.LornenoFile.LornenoFileID] == null)
						{
							LornenoFile newLornenoFile = (LornenoFile)e.LornenoFile.Clone();
							newLornenoFile.FileState = LornenoFileState.ServerDeleted;
							Globals.arrParkingFiles.Add(newLornenoFile);
							long lRenderedSize = newLornenoFile.RenderedSize;
						}
					}
				}
			}
		}

		
		private void objLornenoListMgr_OnLastArbussedTimeChange(object sender, DateTime dtLastArbussed)
		{
			// While parking or modified files are being retrieved, the last backup time is not
			// written to the scheduler configuration.
			if(objCmdMgr.IsCommandRunning(ApplicationCommand.RetrievingParkingFiles) || objCmdMgr.IsCommandRunning(ApplicationCommand.RetrievingParkingFilesSelective) || objCmdMgr.IsCommandRunning(ApplicationCommand.RetrievingModifiedFiles) || objCmdMgr.IsCommandRunning(ApplicationCommand.RetrievingModifiedFilesSelective))
				return;
			
			// Read, modify, write back: the whole scheduler configuration is saved, with only
			// LastArbussed changed.
			ConfigScheduler objCS = objConfigMgr.GetSchedulerConfiguration();
			objCS.LastArbussed = dtLastArbussed;
			objConfigMgr.SetSchedulerConfiguration(objCS);
		}
		
		private void objLornenoListMgr_OnSizeChange(object sender, long TotalSize, long ArbussedSize, long UnarbussedData, long ModifiedData)
		{
			
		}
		
		private void objLornenoListMgr_OnUpdateLornenoFile(object sender, LornenoListEventArgs e)
		{
			
		}
		private void AddWatcher(Lorneno.Client.Base.WatchLocation watchLocation)
		{
			Lorneno.Client.Base.WatchInfo watchInfo = CreateDefaultWatchInfo(watchLocation);

			try
			{
				objWatchManager.AddWatch(watchInfo);
			}
			catch(Lorneno.Client.BusinessObjects.WatcherInitializationException e)
			{
				// Watch setup failures are published but not rethrown, so one bad location does
				// not stop the others.
				Lorneno.Common.ExceptionPublisher.Publish(e);
			}
			catch(Lorneno.Client.BusinessObjects.InvalidWatchLocationException invalidWatchLocationException)
			{
				Lorneno.Common.ExceptionPublisher.Publish(invalidWatchLocationException);
			}
			catch(Lorneno.Client.BusinessObjects.WatchLocationNotFoundException watchNotFoundException)
			{
				Lorneno.Common.ExceptionPublisher.Publish(watchNotFoundException);
			}
		}

		private void DeleteWatch(Lorneno.Client.Base.WatchLocation watchLocation)
		{
			try
			{
				objWatchManager.DeleteWatch(watchLocation);
			}
			catch(Lorneno.Client.BusinessObjects.WatcherDeletionException watchDeletionException)
			{
				Lorneno.Common.ExceptionPublisher.Publish(watchDeletionException);
			}
		}
		private Lorneno.Client.Base.WatchInfo CreateDefaultWatchInfo(Lorneno.Client.Base.WatchLocation watchLocation)
		{
			Lorneno.Client.Base.WatchInfo watchInfo = new Lorneno.Client.Base.WatchInfo(watchLocation);
			
			Lorneno.Client.Base.Filters filters = GetPersistedFilters();

			watchInfo.AddFilter(filters);

			// Excluded locations are rebuilt from configuration each time, keeping their subfolder
			// setting.
			Lorneno.Client.Base.WatchLocations objExcludedWLs = new Lorneno.Client.Base.WatchLocations();
			
			Lorneno.Client.Base.ConfigWatchLocation[] objCWLs= objConfigMgr.GetExcludedWatchLocationsConfiguration();
			for(int i=0;i<objCWLs.Length;i++)
			{
				Lorneno.Client.Base.WatchLocation objWL = new Lorneno.Client.Base.WatchLocation(objCWLs[i].Path);
				objWL.IncludeSubDirectories = objCWLs[i].IncludeSubDirectories;
				objExcludedWLs.Add(objWL);
			}
			watchInfo.AddExcludedWatchLocation(objExcludedWLs);
			
			// All change types are watched, with name, folder-name and last-write notifications,
			// the same as in CreateWatchers.
			watchInfo.AddChangeType(WatcherChangeTypes.All);

			watchInfo.AddNotifyFilter(NotifyFilters.FileName|NotifyFilters.DirectoryName|NotifyFilters.LastWrite);

			watchInfo.AddAttribute(FileAttributes.ReadOnly|FileAttributes.Archive|FileAttributes.Device|FileAttributes.SparseFile|FileAttributes.ReparsePoint|FileAttributes.Compressed|FileAttributes.Offline|FileAttributes.NotContentIndexed|FileAttributes.Encrypted);

			
			return watchInfo;
		}

		private void InitWatchManager()
		{
			objWatchManager = _LornenoAgentHelper.CreateWatchManager();
			
			// Attach to the events
			objWatchManager.OnFileChange += new WatcherEventHandler(objWatchManager_OnFileChange);
			objWatchManager.OnFileCreate += new WatcherEventHandler(objWatchManager_OnFileCreate);
			objWatchManager.OnFileDelete += new WatcherEventHandler(objWatchManager_OnFileDelete);
			objWatchManager.OnFileRename += new RenameEventHandler(objWatchManager_OnFileRename);
			objWatchManager.OnFolderChange += new WatcherEventHandler(objWatchManager_OnFolderChange);
			objWatchManager.OnFolderCreate += new WatcherEventHandler(objWatchManager_OnFolderCreate);
			objWatchManager.OnFolderDelete += new WatcherEventHandler(objWatchManager_OnFolderDelete);
			objWatchManager.OnFolderRename += new RenameEventHandler(objWatchManager_OnFolderRename);
			objWatchManager.OnWatcherCreation += new EventHandler(objWatchManager_OnWatcherCreation);
			objWatchManager.OnWatcherDeletion +=new EventHandler(objWatchManager_OnWatcherDeletion);
			objWatchManager.OnWatcherError +=new EventHandler(objWatchManager_OnWatcherError);
			objWatchManager.OnWatcherRename+=new EventHandler(objWatchManager_OnWatcherRename);

		}

		
		private void CreateWatchers(Lorneno.Client.Base.WatchLocations objDefaultWLs, Lorneno.Client.Base.WatchLocations objExcludedWLs, Lorneno.Client.Base.Filters objFilters)
		{
			//Create an Array WatchInfo from WatchLocation
			foreach(Lorneno.Client.Base.WatchLocation objWL in objDefaultWLs)
			{
				Lorneno.Client.Base.WatchInfo objWatchInfo = new Lorneno.Client.Base.WatchInfo(objWL);
				
				//Add Filter
				objWatchInfo.AddFilter(objFilters);

				//Add Excluding WatchLocations
				objWatchInfo.AddExcludedWatchLocation(objExcludedWLs);

				//Add ChangeType
				objWatchInfo.AddChangeType(WatcherChangeTypes.All);

				//Add NotifyFilter
				objWatchInfo.AddNotifyFilter(NotifyFilters.FileName|NotifyFilters.DirectoryName|NotifyFilters.LastWrite);

				//Add File Attribute
				objWatchInfo.AddAttribute(FileAttributes.ReadOnly|FileAttributes.Archive|FileAttributes.Device|FileAttributes.SparseFile|FileAttributes.ReparsePoint|FileAttributes.Compressed|FileAttributes.Offline|FileAttributes.NotContentIndexed|FileAttributes.Encrypted);
				
				//Add it to Watch Manager
				objWatchManager.AddWatch(objWatchInfo);
			}
		}

		private void objWatchManager_OnFileChange(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
			if(objLornenoListMgr != null)
			{
				Lorneno.Client.Base.LornenoFile objRef = objLornenoListMgr.GetLornenoFileByPath(e.Path);
				if(objRef != null)
				{
					// The clone is updated and handed back to the manager; the stored entry is
					// never edited in place.
					Lorneno.Client.Base.LornenoFile objAF = (Lorneno.Client.Base.LornenoFile)objRef.Clone();
					// A change event can come after the file is gone; a missing file is left for
					// the delete handler.
					if(System.IO.File.Exists(objAF.ClientLocation))
					{
						// The entry is saved only when Invalidate reports a change, so writes that
						// leave the file's information the same cause no update.
						if(objAF.Invalidate() == true)
						{
							SetFileInfoEntries(objAF);
							objLornenoListMgr.UpdateLornenoFile(objAF);
						}
					}
					objAF = null;
				}
			}
		}
		private bool IsArbussedBefore(Lorneno.Client.Base.LornenoFile objAF)
		{
			if(objAF.LastArbussed == DateTime.MinValue)
				return false;
			return true;
		}
		private void objWatchManager_OnFileCreateUIHandler(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
			//This method is executed on th UI thread
			try
			{
				if(objLornenoListMgr != null)
				{
					lock(objSyncRoot)
					{
						//Check if the file is present.
						Lorneno.Client.Base.LornenoFile objQueryFile = objLornenoListMgr.GetLornenoFileByPath(e.Path);
						if(objQueryFile!=null)
						{
							// File is already present. The signature may have changed
							// So update... Also modify the watch location ID
							Lorneno.Client.Base.LornenoFile objOldLornenoFile = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
							objQueryFile.ClientLocation = e.Path;
							objQueryFile.Invalidate();										// To take the updated size and create time
							objLornenoListMgr.SetTag(objQueryFile);
							objLornenoListMgr.SetWatchLocation(objQueryFile);
							SetFileInfoEntries(objQueryFile);
							objLornenoListMgr.UpdateAndAddLornenoFile(objQueryFile);
							if(IsArbussedBefore(objQueryFile))
							{
								// Paths are compared without regard to case, as on Windows. A file
								// is synchronized only when it has a server copy and its location
								// really changed.
								if(objOldLornenoFile.ClientLocation.ToLower() != e.Path.ToLower())
								{
									Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
									objAFs.Add(objQueryFile);

									//Trigger syncronize on the Lorneno File
									//try and catch is added to catch the container not found exception
									try{objSynchronizer.Synchronize(objAFs);}
									catch(System.Exception X)
									{
										ExceptionPublisher.Publish(X);
									}
								}
							}
							objOldLornenoFile = null;
							objQueryFile = null;
							return;
						}
						
						// Window's create file does not give delete event. We may have to check if the file is in the list but has been moved to recycled Node. in that case, update the entry and move
						objQueryFile = objLornenoListMgr.GetRealFile(e.Path);
						if(objQueryFile != null)
						{
							Lorneno.Client.Base.LornenoFile objOldLornenoFile = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
							objQueryFile.ClientLocation = e.Path;
							objQueryFile.Invalidate();
							objLornenoListMgr.SetTag(objQueryFile);
							objLornenoListMgr.SetWatchLocation(objQueryFile);
							SetFileInfoEntries(objQueryFile);
							objLornenoListMgr.UpdateAndAddLornenoFile(objQueryFile);
							if(IsArbussedBefore(objQueryFile))
							{
								if(objOldLornenoFile.ClientLocation.ToLower() != e.Path.ToLower())
								{
									Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
									objAFs.Add(objQueryFile);

									//Trigger syncronize on the Lorneno File
									//try and catch is added to catch the container not found exception

									try{objSynchronizer.Synchronize(objAFs);}
									catch(System.Exception X)
									{
										ExceptionPublisher.Publish(X);
									}
								}
							}
							objOldLornenoFile = null;
							objQueryFile = null;
							return;
						}

						//Check if the file is in the recycle list
						objQueryFile = objLornenoListMgr.GetRealFileInRecycleList(e.Path);
						if(objQueryFile != null)
						{
							Lorneno.Client.Base.LornenoFile objOldLornenoFile = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
							objQueryFile.ClientLocation = e.Path;
							SetFileInfoEntries(objQueryFile);
							objLornenoListMgr.SetTag(objQueryFile);
							objLornenoListMgr.SetWatchLocation(objQueryFile);
							objQueryFile.Invalidate();
							objLornenoListMgr.UpdateAndAddLornenoFile(objQueryFile);
							if(IsArbussedBefore(objQueryFile))
							{
								if(objOldLornenoFile.ClientLocation.ToLower() != e.Path.ToLower())
								{
									Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
									objAFs.Add(objQueryFile);

									//Trigger syncronize on the Lorneno File
									//try and catch is added to catch the container not found exception

									try{objSynchronizer.Synchronize(objAFs);}
									catch(System.Exception X)
									{
										ExceptionPublisher.Publish(X);
									}
								}
							}
							objOldLornenoFile = null;
							objQueryFile = null;
							return;
						}

						// Else add it to the list.
						objLornenoListMgr.AddLornenoFile(e.Path);
					}
				}
			}	
			catch(System.Exception e1)
			{
				Lorneno.Common.ExceptionPublisher.Publish(e1);
				Console.WriteLine(e1.Message);
			}
		}
		private void objWatchManager_OnFileCreate(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
			try
			{
				if(objLornenoListMgr != null)
				{
					bool isFound = false;
					//Check if the file is present.
					Lorneno.Client.Base.LornenoFile objQueryFile = objLornenoListMgr.GetLornenoFileByPath(e.Path);
					// Lookups run in a fixed order: current path, then the file's real entry, then
					// the recycle list. The first hit wins.
					if(objQueryFile != null)
						isFound = true;
					if(objQueryFile==null && isFound == false)
					{
						// Window's create file does not give delete event. We may have to check if the file is in the list but has been moved to recycled Node. in that case, update the entry and move
						objQueryFile = objLornenoListMgr.GetRealFile(e.Path);
						if(objQueryFile != null)
						{
							isFound = true;
						}
					}
					if(objQueryFile == null && isFound == false)
					{
						//Check if the file is in the recycle list
						objQueryFile = objLornenoListMgr.GetRealFileInRecycleList(e.Path);
						if(objQueryFile != null)
						{
							isFound = true;
						}
					} 
					if(isFound && objQueryFile != null)
					{
						// File is already present. Update a copy of the entry.
						Lorneno.Client.Base.LornenoFile objNewLornenoFile = null;
						// The lock covers only the update, so the lookups above run without it.
						lock(objSyncRoot)
						{
							objNewLornenoFile = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
							objNewLornenoFile.ClientLocation = e.Path;
							objNewLornenoFile.Invalidate();										// To take the updated size and create time
							objLornenoListMgr.SetTag(objNewLornenoFile);
							objLornenoListMgr.SetWatchLocation(objNewLornenoFile);
							SetFileInfoEntries(objNewLornenoFile);
							objLornenoListMgr.UpdateAndAddLornenoFile(objNewLornenoFile);
							if(IsArbussedBefore(objNewLornenoFile))
							{
								// The old location from the stored entry is compared with the new
								// path. If they differ, the file was moved and the server must
								// follow.
								if(objQueryFile.ClientLocation.ToLower() != e.Path.ToLower())
								{
									// File has been moved
									Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
									objAFs.Add(objNewLornenoFile);

									//Trigger syncronize on the Lorneno File
									//try and catch is added to catch the container not found exception
									try
									{
										objSynchronizer.Synchronize(objAFs);
									}
									catch(System.Exception X)
									{
										ExceptionPublisher.Publish(X);
									}
									objAFs.Clear();
									objAFs = null;
								}
							}
							objQueryFile = null;
							objNewLornenoFile = null;
						}
					}
					else
					{
						// No existing entry matched, so the path is treated as a brand-new file.
						objLornenoListMgr.AddLornenoFile(e.Path);
					}
				}
			}	
			catch(System.Exception e1)
			{
				ExceptionPublisher.Publish(e1);
			}
		}
		private void objWatchManager_OnFileCreateCallBack(IAsyncResult ar)
		{
			// This completes the asynchronous create call so its result and any exception are
			// collected.
			this._dlgCreateFile.EndInvoke(ar);
		}
		private void objWatchManager_OnFileDelete(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
			try
			{
				if(objLornenoListMgr != null)
				{
					//Check if the file is present.
					Lorneno.Client.Base.LornenoFile objQueryFile;
					lock(objSyncRoot)
					{
						objQueryFile = objLornenoListMgr.GetLornenoFileByPath(e.Path);
						if(objQueryFile!=null)
						{
							// This removes the entry. The delete handler then queues a server
							// deletion when the file had been backed up.
							objLornenoListMgr.DeleteLornenoFile(objQueryFile);
						}
					}
				}
				//check if the file is in the shallow folder delete list
				if(IsShallowWatched(e.Path) == true)
				{
					// After a 500 ms pause, bc is raised if anything is subscribed.
					System.Threading.Thread.Sleep(500);
					if(bc!= null)
						bc(this, null);
				}
			}	
			catch(System.Exception e1)
			{
				ExceptionPublisher.Publish(e1);
			}
		}
		private WatchLocation IsPresentInShallowWatch(string sPath)
		{
			WatchLocation objWLTobeReturned = null;
			foreach(WatchLocation objWL in this._ShallowWLs)
			{
				// Both sides are normalized first, so "C:/Docs" and "C:\docs\" match.
				if(MendYourWays(objWL.Path).ToLower() == MendYourWays(sPath).ToLower())
				{
					objWLTobeReturned = objWL;
					break;
				}
			}
			return objWLTobeReturned;
		}


		private void objWatchManager_OnFileRename(object sender, Lorneno.Client.Base.WatchRenameEventArgs e)
		{
			if(objLornenoListMgr != null)
			{
				//Check if the file is present.
				Lorneno.Client.Base.LornenoFile objQueryFile = objLornenoListMgr.GetLornenoFileByPath(e.Path);
				string sOldExt = Path.GetExtension(e.Path);
				string sNewExt = Path.GetExtension(e.NewPath);
				if(objQueryFile != null)
				{
					// When the extension is unchanged, the file still matches the same filters and
					// only its location and name are updated.
					if(sOldExt == sNewExt)
					{
						Lorneno.Client.Base.LornenoFile objAF = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
						objAF.ClientLocation = e.NewPath;
						objAF.Name = Path.GetFileName(objAF.ClientLocation);
						objLornenoListMgr.SetTag(objAF);
						objLornenoListMgr.SetWatchLocation(objAF);
						objAF.Invalidate();
						SetFileInfoEntries(objAF);

						//only syncronize if the file has been previously backed up and the client location are different..
						if(IsArbussedBefore(objAF))
						{
							// Only a file that was backed up and whose path really changed is
							// synchronized to the server.
							if(objQueryFile.ClientLocation.ToLower() != e.NewPath.ToLower())
							{
								Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
								objAFs.Add(objAF);
								//Trigger syncronize on the Lorneno File
								try{objSynchronizer.Synchronize(objAFs);}
								catch(System.Exception X)
								{
									ExceptionPublisher.Publish(X);
								}
							}
						}
						objLornenoListMgr.UpdateLornenoFile(objAF);
						#region Update Shallow Folder Deeletion Entries
						/// Handle exceptions in case the file or fol is in shallow watch
						/// just update the database if this is true
						WatchLocation objFoundWL =  IsPresentInShallowWatch(e.Path);
						if(objFoundWL != null)
						{
							//Get the persisted watch locations 
							WatchLocations objWLs = OnlyGetPersistedWatchLocations();
							//Delete the watchlocation before and restore we done the deletion
							objFoundWL.Path = MendYourWays(objFoundWL.Path);
							objWLs.Delete(objFoundWL);

							WatchLocation objWLToBeAdded = new WatchLocation(e.NewPath);
							// The replacement stays shallow, like the location it replaces.
							objWLToBeAdded.IncludeSubDirectories = false;
							objWLs.Add(objWLToBeAdded);
							//update the watch locations
							PersistWatchLocations(objWLs);
							// delete the watcher.
							DeleteWatch(objFoundWL);
							// add the watcher
							WatchLocation objNewWL = new WatchLocation(e.NewPath);
							objNewWL.IncludeSubDirectories = false;
							AddWatcher(objNewWL);
							if(bc!= null)
								bc(this, null);
						}
						#endregion Update Shallow Folder Deeletion Entries
						objQueryFile = null;
						objAF = null;
					}
					else
					{
						// Persisted filters hold extensions without the dot. For example, ".docx"
						// becomes "docx" before the lookup.
						if(sNewExt.StartsWith("."))
							sNewExt = sNewExt.TrimStart(new char[]{'.'});
						// A new extension still covered by the filters keeps the entry. Otherwise
						// the entry is deleted, which can queue a server deletion.
						if(GetPersistedFilters().Contains(sNewExt))
						{
							// The new extension is still backed up, so update the entry
							Lorneno.Client.Base.LornenoFile objAF = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
							objAF.Name = Path.GetFileName(e.NewPath);
							objAF.ClientLocation = e.NewPath;
							//Check if actual file exists
							if(File.Exists(objAF.ClientLocation))
							{
								objLornenoListMgr.SetTag(objAF);
								objLornenoListMgr.SetWatchLocation(objAF);
								objAF.Invalidate();
								SetFileInfoEntries(objAF);

								//only syncronize if the file has been previously backed up and the client location are different..
								if(IsArbussedBefore(objAF))
								{
									if(objQueryFile.ClientLocation.ToLower() != e.NewPath.ToLower())
									{
										Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
										objAFs.Add(objAF);
										//Trigger syncronize on the Lorneno File
										try{objSynchronizer.Synchronize(objAFs);}
										catch(System.Exception X)
										{
											ExceptionPublisher.Publish(X);
										}
									}
								}
								objLornenoListMgr.UpdateLornenoFile(objAF);
							}
						}
						else
						{
							// The new extension is not backed up, so drop the entry
							objLornenoListMgr.DeleteLornenoFile(objQueryFile);
						}
					}
				}
				else
				{
					// The old path is unknown, so the new path is checked in case the list already
					// holds it, for example after an earlier create event.
					objQueryFile = objLornenoListMgr.GetLornenoFileByPath(e.NewPath);
					if(objQueryFile != null)
					{
						Lorneno.Client.Base.LornenoFile objAF = (Lorneno.Client.Base.LornenoFile)objQueryFile.Clone();
						objAF.ClientLocation = e.NewPath;
						objAF.Name = Path.GetFileName(objAF.ClientLocation);
						//Check if actual file exists
						if(File.Exists(objAF.ClientLocation))
						{
							objLornenoListMgr.SetTag(objAF);
							objLornenoListMgr.SetWatchLocation(objAF);
							objAF.Invalidate();
							SetFileInfoEntries(objAF);
							

							//only syncronize if the file has been previously backed up and the client location are different..
							if(IsArbussedBefore(objAF))
							{
								if(objQueryFile.ClientLocation.ToLower() != e.NewPath.ToLower())
								{
									Lorneno.Client.Base.LornenoFilesEx objAFs = new Lorneno.Client.Base.LornenoFilesEx();
									objAFs.Add(objAF);
									//Trigger syncronize on the Lorneno File
									objSynchronizer.Synchronize(objAFs);
								}
							}
							objLornenoListMgr.UpdateLornenoFile(objAF);
						}
						objQueryFile = null;
						objAF = null;
					}
					else
					{
						if(sNewExt.StartsWith("."))
							sNewExt = sNewExt.TrimStart(new char[]{'.'});
						// A file renamed into a backed-up extension is added as a new entry.
						if(GetPersistedFilters().Contains(sNewExt))
						{
							Lorneno.Client.Base.LornenoFile objAF = new Lorneno.Client.Base.LornenoFile();
							objAF.ClientLocation = e.NewPath;
							objLornenoListMgr.AddLornenoFile(objAF);
						}
					}
				}
			}
		}

		#region Shallow Path Handling
		/// <summary>
		/// This method converts forward slashes in the path to back slashes and adds 
		/// a back slash in the end if it is the path of a folder
		/// </summary>
		/// <param name="Path"></param>
		/// <returns></returns>
		private string MendYourWays(string Path)
		{
			//first convert if any forward slash to back slash
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString() , System.IO.Path.DirectorySeparatorChar.ToString());
			//now check is a folder and add a slash at the end if not added
			if(System.IO.Path.HasExtension(Path) == false || System.IO.Directory.Exists(Path))
			{
				// An existing folder or a path with no extension gets a trailing separator. For
				// example, "C:/Data" becomes "C:\Data\", while "C:/a.txt" only has its slash
				// converted.
				if(Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
					Path += System.IO.Path.DirectorySeparatorChar.ToString();
			}
			return Path;
		}
		private bool IsShallowWatched(string sPath)
		{
			bool retValue = false;
			try
			{
				//Get the watch locations 
				WatchLocation objWLToDelete = null;
				WatchLocations objWLs = GetWatchLocations();
				
				//now go through each shallow watch location
				for(int i = 0 ; i < objWLs.Count; i++)
				{
					// Only shallow locations, watched without subfolders, are checked.
					if(objWLs[i].IncludeSubDirectories == false)
					{
						//now that the watch location is the point of interest
						//for the deleted file do not put the trailing slash
						string watchLocationPath = objWLs[i].Path;
						if(objWLs[i].Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
						{
							// The trailing separator is trimmed so "C:\Docs\" matches the deleted
							// path "C:\Docs".
							watchLocationPath = objWLs[i].Path.TrimEnd(new char[]{'\\'});
						}
						//Check if the returned watch location path is the same as the deleted file path
						if(watchLocationPath.ToLower() == sPath.ToLower())
						{
							objWLToDelete = objWLs[i];
							retValue = true;
							break;
						}
					}
				}
				// The watched folder itself was deleted, so its watcher is stopped and it is
				// removed from the persisted locations.
				if(objWLToDelete != null)
				{
					
					//stop the watcher.
					DeleteWatch(objWLToDelete);
					//remove the watcher and update the database
					objWLs.Delete(objWLToDelete);
					PersistWatchLocations(objWLs);
				}
				return retValue;
			}
			catch(System.Exception x)
			{
				ExceptionPublisher.Publish(x);
				// On any failure the result found so far is returned, and the exception is
				// published.
				return retValue;
			}
		}
		#endregion Shallow Path Handling
		private void objWatchManager_OnFolderChange(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
		}
		private void objWatchManager_OnFolderCreate(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
			// A 500 ms pause comes before the new folder is scanned.
			System.Threading.Thread.Sleep(500);
			lock(objSync)
			{
				// The new folder is added with or without subfolders, following the setting of the
				// watch location that reported it.
				if (e.WatchLocation.IncludeSubDirectories == true)
					AddFolder(e.Path, true);
				else
					AddFolder(e.Path, false);
			}
		}
		private void objWatchManager_OnFolderDelete(object sender, Lorneno.Client.Base.WatchEventArgs e)
		{
			lock(objSync)
			{
				if(objLornenoListMgr !=null)
				{
					// The current persisted filters are passed so only entries matching them are
					// removed with the folder.
					objLornenoListMgr.DeleteLornenoFolder(e.Path, GetPersistedFilters().ToArray());
				}
			}
		}
		private void objWatchManager_OnFolderRename(object sender, Lorneno.Client.Base.WatchRenameEventArgs e)
		{
			if(objLornenoListMgr != null)
			{
				// The manager moves all entries under the old folder and returns them.
				Lorneno.Client.Base.LornenoFilesEx objAFs = objLornenoListMgr.RenameLornenoFolder(e.Path, e.NewPath);
				//Trigger a syncronize on entire group
				Lorneno.Client.Base.LornenoFilesEx objAFstoSync = new Lorneno.Client.Base.LornenoFilesEx();
				// Check if the file has been arbussed before, and the only the LorneNo Files which has been arbussed before should be synchronized
				foreach(Lorneno.Client.Base.LornenoFile objLornenoFile in objAFs)
				{
					// Only entries with a server copy are synchronized. A file never backed up
					// needs no server-side rename.
					if(IsArbussedBefore(objLornenoFile) == true)
					{
						objAFstoSync.Add(objLornenoFile);
					}
				}

				// An empty batch is not sent to the synchronizer.
				if(objAFstoSync.Count > 0)
				{
					objSynchronizer.Synchronize(objAFstoSync);
				}
			}
		}
		#endregion Web Service related methods
	}
}
