using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The backup list ("LornenoList"): every file of the watch locations the client backs up,
	/// with a recycle list of the deleted files whose server copy still exists. The list is kept
	/// in the file ActiveLornenoList in the application-data folder and written after each change.
	/// A file is backed up (ARBUSSED) once the backup sets its state; a new file is UNARBUSSED and a
	/// backed-up file that changes is MODIFIED.
	/// </summary>
	public class LornenoListManager
	{
		public const string ListFileName = "ActiveLornenoList";

		#region Events

		public event LornenoListEventHandler OnAddLornenoFile;
		public event LornenoListBulkEventHandler OnBulkAddLornenoFile;
		public event LornenoListBulkEventHandler OnBulkDeleteLornenoFile;
		public event OnClearHandler OnClear;
		public event LornenoListEventHandler OnDeleteLornenoFile;
		public event OnLastArbussedTimeChangeHandler OnLastArbussedTimeChange;
		public event OnSizeChangeHandler OnSizeChange;
		public event LornenoListEventHandler OnUpdateLornenoFile;

		#endregion

		private static LornenoListManager _Instance;
		private static object _SyncRoot = new object();

		private string _FilePath;
		// ID -> LornenoFile, and path key -> LornenoFile, for the active list.
		private Hashtable _Files = new Hashtable();
		private Hashtable _Paths = new Hashtable();
		// ID -> LornenoFile for the recycle list.
		private Hashtable _RecycleFiles = new Hashtable();

		#region Creation, load and save

		private LornenoListManager(string filePath)
		{
			_FilePath = filePath;
			Load();
		}

		/// <summary>
		/// The one list of this process, read from its file on first use.
		/// </summary>
		public static LornenoListManager CreateLornenoListManager()
		{
			lock(_SyncRoot)
			{
				if(_Instance == null)
					_Instance = new LornenoListManager(Path.Combine(Helper.GetApplicationDataDirectory(), ListFileName));
				return _Instance;
			}
		}

		/// <summary>
		/// The persisted form of the list.
		/// </summary>
		public class LornenoListData
		{
			public LornenoFile[] Files;
			public LornenoFile[] RecycleFiles;
		}

		/// <summary>
		/// A missing or empty file is an empty list; an unreadable one is a LornenoListLoadException.
		/// </summary>
		private void Load()
		{
			if(!File.Exists(_FilePath) || new FileInfo(_FilePath).Length == 0)
				return;
			try
			{
				LornenoListData data;
				using(FileStream stream = new FileStream(_FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					data = (LornenoListData)new XmlSerializer(typeof(LornenoListData)).Deserialize(stream);
				}
				if(data.Files != null)
				{
					foreach(LornenoFile file in data.Files)
						Put(file);
				}
				if(data.RecycleFiles != null)
				{
					foreach(LornenoFile file in data.RecycleFiles)
						_RecycleFiles[file.LornenoFileID] = file;
				}
			}
			catch(Exception e)
			{
				throw new LornenoListLoadException("The backup list " + _FilePath + " could not be read.", e);
			}
		}

		/// <summary>
		/// Writes the list through a temporary file, so a failed write leaves the last list whole.
		/// </summary>
		public void Save()
		{
			lock(this)
			{
				string tempPath = _FilePath + ".tmp";
				try
				{
					LornenoListData data = new LornenoListData();
					data.Files = ToArray(_Files);
					data.RecycleFiles = ToArray(_RecycleFiles);
					using(FileStream stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
					{
						new XmlSerializer(typeof(LornenoListData)).Serialize(stream, data);
					}
					FileHelper.DeleteFile(_FilePath);
					File.Move(tempPath, _FilePath);
				}
				catch(Exception e)
				{
					throw new LornenoListSaveException("The backup list " + _FilePath + " could not be written.", e);
				}
			}
		}

		#endregion

		#region Adding

		/// <summary>
		/// Adds the file at the path as a new, not yet backed-up entry.
		/// </summary>
		public void AddLornenoFile(string path)
		{
			LornenoFile file = new LornenoFile();
			file.ClientLocation = path;
			AddLornenoFile(file);
		}

		/// <summary>
		/// Adds the file; a path already in the list is not added twice.
		/// </summary>
		public void AddLornenoFile(LornenoFile file)
		{
			lock(this)
			{
				if(!Add(file))
					return;
			}
			if(OnAddLornenoFile != null)
				OnAddLornenoFile(this, new LornenoListEventArgs(file));
			Changed();
		}

		/// <summary>
		/// Adds the files a scan or a restore found, each path once; OnBulkAddLornenoFile lists
		/// those really added.
		/// </summary>
		public void AddLornenoFiles(LornenoFile[] files)
		{
			LornenoFilesEx added = new LornenoFilesEx();
			lock(this)
			{
				foreach(LornenoFile file in files)
				{
					if(file != null && Add(file))
						added.Add(file);
				}
			}
			if(added.Count == 0)
				return;
			if(OnBulkAddLornenoFile != null)
				OnBulkAddLornenoFile(this, new LornenoListBulkEventArgs(added));
			Changed();
		}

		/// <summary>
		/// Puts the entry into the active list: a file the recycle list holds under the same ID
		/// leaves it. A new entry gets an ID, its file information and the UNARBUSSED state.
		/// </summary>
		private bool Add(LornenoFile file)
		{
			bool isNew = file.LornenoFileID == null || file.LornenoFileID == string.Empty;
			if(isNew)
				file.ClientLocation = Path.GetFullPath(file.ClientLocation);
			if(_Paths.ContainsKey(PathRules.Key(file.ClientLocation)))
				return false;
			if(isNew)
			{
				file.LornenoFileID = Guid.NewGuid().ToString();
				file.FileState = LornenoFileState.UNARBUSSED;
				file.Invalidate();
			}
			_RecycleFiles.Remove(file.LornenoFileID);
			Put(file);
			return true;
		}

		/// <summary>
		/// Stores the entry under its ID and path; an entry of another ID at that path (a file
		/// renamed or moved over another) leaves the list, for the recycle list when backed up.
		/// </summary>
		private void Put(LornenoFile file)
		{
			LornenoFile old = (LornenoFile)_Files[file.LornenoFileID];
			if(old != null)
				_Paths.Remove(PathRules.Key(old.ClientLocation));
			LornenoFile other = (LornenoFile)_Paths[PathRules.Key(file.ClientLocation)];
			if(other != null && other.LornenoFileID != file.LornenoFileID)
				Recycle(other);
			_Files[file.LornenoFileID] = file;
			_Paths[PathRules.Key(file.ClientLocation)] = file;
		}

		/// <summary>
		/// Adds the entry to the recycle list, replacing the one with its ID.
		/// </summary>
		public void AddRecycleLornenoFile(LornenoFile file)
		{
			lock(this)
			{
				_RecycleFiles[file.LornenoFileID] = file;
			}
			Save();
		}

		#endregion

		#region Updating

		/// <summary>
		/// Replaces the entry with the file's ID. A backed-up file whose size or write time changed
		/// without a new backup becomes MODIFIED; a later backup time raises
		/// OnLastArbussedTimeChange.
		/// </summary>
		public void UpdateLornenoFile(LornenoFile file)
		{
			DateTime lastArbussed;
			lock(this)
			{
				lastArbussed = Update(file);
			}
			if(OnUpdateLornenoFile != null)
				OnUpdateLornenoFile(this, new LornenoListEventArgs(file));
			if(lastArbussed != DateTime.MinValue && OnLastArbussedTimeChange != null)
				OnLastArbussedTimeChange(this, lastArbussed);
			Changed();
		}

		/// <summary>
		/// Updates every file the list holds; the ones it does not hold are named in one
		/// LornenoFileUpdateException afterwards.
		/// </summary>
		public void UpdateLornenoFiles(LornenoFilesEx files)
		{
			string missing = string.Empty;
			DateTime lastArbussed = DateTime.MinValue;
			ArrayList updated = new ArrayList();
			lock(this)
			{
				foreach(LornenoFile file in files)
				{
					try
					{
						DateTime time = Update(file);
						if(time > lastArbussed)
							lastArbussed = time;
						updated.Add(file);
					}
					catch(LornenoFileUpdateException)
					{
						missing += file.ClientLocation + Environment.NewLine;
					}
				}
			}
			foreach(LornenoFile file in updated)
			{
				if(OnUpdateLornenoFile != null)
					OnUpdateLornenoFile(this, new LornenoListEventArgs(file));
			}
			if(lastArbussed != DateTime.MinValue && OnLastArbussedTimeChange != null)
				OnLastArbussedTimeChange(this, lastArbussed);
			if(updated.Count > 0)
				Changed();
			if(missing != string.Empty)
				throw new LornenoFileUpdateException("These files are not in the backup list:" + Environment.NewLine + missing);
		}

		/// <summary>
		/// Returns the file's backup time when it moved later, else DateTime.MinValue.
		/// </summary>
		private DateTime Update(LornenoFile file)
		{
			LornenoFile old = file.LornenoFileID == null ? null : (LornenoFile)_Files[file.LornenoFileID];
			if(old == null)
				throw new LornenoFileUpdateException("The file " + file.ClientLocation + " is not in the backup list.");
			if(old.FileState == LornenoFileState.ARBUSSED && file.FileState == LornenoFileState.ARBUSSED
				&& file.LastArbussed == old.LastArbussed && (old.Size != file.Size || old.Modified != file.Modified))
				file.FileState = LornenoFileState.MODIFIED;
			Put(file);
			return file.LastArbussed > old.LastArbussed ? file.LastArbussed : DateTime.MinValue;
		}

		/// <summary>
		/// Updates the entry when the list holds its ID, else adds it (out of the recycle list
		/// when it is there).
		/// </summary>
		public void UpdateAndAddLornenoFile(LornenoFile file)
		{
			bool isPresent;
			lock(this)
			{
				isPresent = file.LornenoFileID != null && _Files.ContainsKey(file.LornenoFileID);
			}
			if(isPresent)
			{
				UpdateLornenoFile(file);
			}
			else
			{
				lock(this)
				{
					_RecycleFiles.Remove(file.LornenoFileID);
					Put(file);
				}
				if(OnAddLornenoFile != null)
					OnAddLornenoFile(this, new LornenoListEventArgs(file));
				Changed();
			}
		}

		/// <summary>
		/// Moves every entry below the old folder to the new one and returns them.
		/// </summary>
		public LornenoFilesEx RenameLornenoFolder(string oldPath, string newPath)
		{
			LornenoFilesEx renamed = new LornenoFilesEx();
			lock(this)
			{
				string oldFolder = oldPath.TrimEnd('\\', '/');
				string newFolder = newPath.TrimEnd('\\', '/');
				foreach(LornenoFile file in ToArray(_Files))
				{
					if(!PathRules.IsUnder(file.ClientLocation, oldFolder) || PathRules.IsSame(file.ClientLocation, oldFolder))
						continue;
					LornenoFile newFile = (LornenoFile)file.Clone();
					newFile.ClientLocation = newFolder + file.ClientLocation.Substring(oldFolder.Length);
					Put(newFile);
					renamed.Add(newFile);
				}
			}
			foreach(LornenoFile file in renamed)
			{
				if(OnUpdateLornenoFile != null)
					OnUpdateLornenoFile(this, new LornenoListEventArgs(file));
			}
			if(renamed.Count > 0)
				Save();
			return renamed;
		}

		/// <summary>
		/// Sets Tag to "&lt;special folder&gt;;&lt;length of its path&gt;" when the file lies in the
		/// Desktop or Personal folder and that folder is itself a watch location; else clears it.
		/// </summary>
		public void SetTag(LornenoFile file)
		{
			file.Tag = null;
			ConfigWatchLocation[] watchLocations = GetWatchLocations();
			foreach(Environment.SpecialFolder folder in new Environment.SpecialFolder[] { Environment.SpecialFolder.Desktop, Environment.SpecialFolder.Personal })
			{
				string folderPath = Environment.GetFolderPath(folder);
				if(folderPath == string.Empty || !PathRules.IsUnder(file.ClientLocation, folderPath))
					continue;
				foreach(ConfigWatchLocation watchLocation in watchLocations)
				{
					if(PathRules.IsSame(watchLocation.Path, folderPath))
					{
						file.Tag = folder.ToString() + ";" + folderPath.Length;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Sets Reserved0 to "&lt;length of the watch location's path&gt;;&lt;IncludeSubDirectories&gt;"
		/// for the watch location holding the file: the one naming the file itself, else the last
		/// one covering it.
		/// </summary>
		public void SetWatchLocation(LornenoFile file)
		{
			foreach(ConfigWatchLocation watchLocation in GetWatchLocations())
			{
				if(PathRules.IsSame(file.ClientLocation, watchLocation.Path))
				{
					file.Reserved0 = watchLocation.Path.Length + ";" + watchLocation.IncludeSubDirectories;
					return;
				}
				if(PathRules.IsCovered(file.ClientLocation, watchLocation.Path, watchLocation.IncludeSubDirectories))
					file.Reserved0 = watchLocation.Path.Length + ";" + watchLocation.IncludeSubDirectories;
			}
		}

		private static ConfigWatchLocation[] GetWatchLocations()
		{
			ConfigWatchLocation[] watchLocations = ConfigurationManager.CreateConfiguration().GetWatchLocationsConfiguration();
			return watchLocations == null ? new ConfigWatchLocation[0] : watchLocations;
		}

		#endregion

		#region Deleting

		/// <summary>
		/// Removes the entry; a backed-up file goes to the recycle list, as its server copy is
		/// still there. An entry that moved to another path meanwhile is left alone: its file
		/// was moved, not deleted.
		/// </summary>
		public void DeleteLornenoFile(LornenoFile file)
		{
			LornenoFile removed;
			lock(this)
			{
				removed = (LornenoFile)_Files[file.LornenoFileID];
				if(removed == null || !PathRules.IsSame(removed.ClientLocation, file.ClientLocation))
					return;
				Recycle(removed);
			}
			if(OnDeleteLornenoFile != null)
				OnDeleteLornenoFile(this, new LornenoListEventArgs(removed));
			Changed();
		}

		private void Remove(LornenoFile file)
		{
			_Files.Remove(file.LornenoFileID);
			_Paths.Remove(PathRules.Key(file.ClientLocation));
		}

		private void Recycle(LornenoFile file)
		{
			Remove(file);
			if(file.LastArbussed != DateTime.MinValue)
				_RecycleFiles[file.LornenoFileID] = file;
		}

		/// <summary>
		/// Removes every entry the test selects. With bNotify the backed-up ones go to the
		/// recycle list and OnBulkDeleteLornenoFile is raised, so the agent queues their server
		/// copies for deletion; without it they leave the list quietly.
		/// </summary>
		private LornenoFilesEx DeleteWhere(Predicate<LornenoFile> test, bool bNotify)
		{
			LornenoFilesEx deleted = new LornenoFilesEx();
			lock(this)
			{
				foreach(LornenoFile file in ToArray(_Files))
				{
					if(!test(file))
						continue;
					if(bNotify)
						Recycle(file);
					else
						Remove(file);
					deleted.Add(file);
				}
			}
			if(deleted.Count == 0)
				return deleted;
			if(bNotify && OnBulkDeleteLornenoFile != null)
				OnBulkDeleteLornenoFile(this, new LornenoListBulkEventArgs(deleted));
			Changed();
			return deleted;
		}

		/// <summary>
		/// Removes the entries below the folder that match the filters (all of them for null).
		/// </summary>
		public void DeleteLornenoFolder(string path, string[] filters)
		{
			DeleteLornenoFolder(path, filters, true);
		}

		public void DeleteLornenoFolder(string path, string[] filters, bool bNotify)
		{
			DeleteWhere(delegate(LornenoFile file)
			{
				return PathRules.IsUnder(file.ClientLocation, path) && PathRules.MatchesFilters(file.ClientLocation, filters);
			}, bNotify);
		}

		/// <summary>
		/// Removes the entries directly in the folder, or the file itself when the path names
		/// one, that match the filters (all of them for null).
		/// </summary>
		public void DeleteLornenoShallowFolder(string path, string[] filters)
		{
			DeleteLornenoShallowFolder(path, filters, true);
		}

		public void DeleteLornenoShallowFolder(string path, string[] filters, bool bNotify)
		{
			DeleteWhere(delegate(LornenoFile file)
			{
				return PathRules.IsCovered(file.ClientLocation, path, false) && PathRules.MatchesFilters(file.ClientLocation, filters);
			}, bNotify);
		}

		/// <summary>
		/// Removes the entries the watch location covers: a deep one everything below it, a
		/// shallow one its own files.
		/// </summary>
		public void DeleteLornenoFilesByWatchLocation(WatchLocation watchLocation)
		{
			DeleteWhere(delegate(LornenoFile file)
			{
				return PathRules.IsCovered(file.ClientLocation, watchLocation.Path, watchLocation.IncludeSubDirectories);
			}, true);
		}

		public void DeleteLornenoFilesByWatchLocation(WatchLocations watchLocations)
		{
			foreach(WatchLocation watchLocation in watchLocations)
				DeleteLornenoFilesByWatchLocation(watchLocation);
		}

		/// <summary>
		/// Removes the files of these types from the list and the recycle list for good, once
		/// their server copies were deleted.
		/// </summary>
		public void DeleteLornenoFileByTypePermanently(Filters filters)
		{
			string[] types = filters.ToArray();
			lock(this)
			{
				foreach(LornenoFile file in ToArray(_RecycleFiles))
				{
					if(PathRules.MatchesFilters(file.ClientLocation, types))
						_RecycleFiles.Remove(file.LornenoFileID);
				}
			}
			LornenoFilesEx deleted = DeleteWhere(delegate(LornenoFile file)
			{
				return PathRules.MatchesFilters(file.ClientLocation, types);
			}, false);
			if(deleted.Count > 0 && OnBulkDeleteLornenoFile != null)
				OnBulkDeleteLornenoFile(this, new LornenoListBulkEventArgs(deleted));
			Save();
		}

		/// <summary>
		/// Drops the recycle entries whose server copies were deleted.
		/// </summary>
		public void DeleteLornenoFilesFromRecycleBin(LornenoFilesEx files)
		{
			lock(this)
			{
				foreach(LornenoFile file in files)
					_RecycleFiles.Remove(file.LornenoFileID);
			}
			Save();
		}

		#endregion

		#region Validation

		/// <summary>
		/// Brings the list in step with the disk: an entry whose file is gone, lies outside every
		/// watch location or has a type the filters no longer take is deleted (with notice, see
		/// DeleteWhere); an entry whose file changed gets its new size and times.
		/// </summary>
		public void ValidateLornenoList(WatchLocation[] watchLocations, string[] filters)
		{
			DeleteWhere(delegate(LornenoFile file)
			{
				if(!File.Exists(file.ClientLocation) || !PathRules.MatchesFilters(file.ClientLocation, filters))
					return true;
				foreach(WatchLocation watchLocation in watchLocations)
				{
					if(PathRules.IsCovered(file.ClientLocation, watchLocation.Path, watchLocation.IncludeSubDirectories))
						return false;
				}
				return true;
			}, true);

			LornenoFilesEx changed = new LornenoFilesEx();
			lock(this)
			{
				foreach(LornenoFile file in ToArray(_Files))
				{
					FileInfo info = new FileInfo(file.ClientLocation);
					if(info.Length != file.Size || info.LastWriteTime.ToUniversalTime() != file.Modified)
					{
						LornenoFile newFile = (LornenoFile)file.Clone();
						newFile.Invalidate();
						changed.Add(newFile);
					}
				}
			}
			if(changed.Count > 0)
				UpdateLornenoFiles(changed);
		}

		#endregion

		#region Queries

		public LornenoFile GetLornenoFile(string lornenoFileID)
		{
			lock(this)
			{
				return lornenoFileID == null ? null : (LornenoFile)_Files[lornenoFileID];
			}
		}

		public LornenoFile GetLornenoFileByPath(string path)
		{
			lock(this)
			{
				return (LornenoFile)_Paths[PathRules.Key(path)];
			}
		}

		public LornenoFilesEx GetLornenoFiles()
		{
			return Select(_Files, delegate(LornenoFile file) { return true; });
		}

		/// <summary>
		/// The files in the state; LornenoNone stands for every file still to back up (any
		/// state but ARBUSSED), the files GetUnArbussedData counts. PROCESSED (publish),
		/// SharedFiles (quick share) and Waiting2BeSent (rich share) stand for the files those
		/// screens may offer: the backed-up ones.
		/// </summary>
		public LornenoFilesEx GetLornenoFiles(LornenoFileState state)
		{
			if(state == LornenoFileState.PROCESSED || state == LornenoFileState.SharedFiles || state == LornenoFileState.Waiting2BeSent)
				state = LornenoFileState.ARBUSSED;
			if(state == LornenoFileState.LornenoNone)
				return Select(_Files, delegate(LornenoFile file) { return file.FileState != LornenoFileState.ARBUSSED; });
			return Select(_Files, delegate(LornenoFile file) { return file.FileState == state; });
		}

		public LornenoFile GetRecycleLornenoFileByPath(string path)
		{
			LornenoFilesEx files = Select(_RecycleFiles, delegate(LornenoFile file) { return PathRules.IsSame(file.ClientLocation, path); });
			foreach(LornenoFile file in files)
				return file;
			return null;
		}

		/// <summary>
		/// The recycle entries below the folder.
		/// </summary>
		public LornenoFilesEx GetRecycleLornenoFilesByPath(string path)
		{
			return Select(_RecycleFiles, delegate(LornenoFile file) { return PathRules.IsUnder(file.ClientLocation, path); });
		}

		/// <summary>
		/// The entry a moved or renamed file had before: one whose file is gone, with the size and
		/// last write time of the file now at the path. Watchers that report a move as a create
		/// and a delete leave the entry waiting here for its file.
		/// </summary>
		public LornenoFile GetRealFile(string path)
		{
			return FindMoved(_Files, path);
		}

		public LornenoFile GetRealFileInRecycleList(string path)
		{
			return FindMoved(_RecycleFiles, path);
		}

		private LornenoFile FindMoved(Hashtable files, string path)
		{
			if(!File.Exists(path))
				return null;
			FileInfo info = new FileInfo(path);
			DateTime modified = info.LastWriteTime.ToUniversalTime();
			LornenoFilesEx found = Select(files, delegate(LornenoFile file)
			{
				return !PathRules.IsSame(file.ClientLocation, path) && file.Size == info.Length
					&& file.Modified == modified && !File.Exists(file.ClientLocation);
			});
			foreach(LornenoFile file in found)
				return file;
			return null;
		}

		/// <summary>
		/// The files whose folder holds filePath, all or part of it, ignoring case (any for an empty
		/// path), and whose name is
		/// fileName (bExactName) or holds it (any for an empty name), of the given types (any for
		/// null), whose date and size pass the comparisons: sizes are in KB (EQUALS and
		/// GREATERTHAN take minSize, LESSTHAN maxSize), dates are local times (EQUALS takes the
		/// day of from, GREATERTHAN from, LESSTHAN till). bIncludeRecycleList searches the
		/// recycle list as well.
		/// </summary>
		public LornenoFilesEx Search(string filePath, bool bExactName, string fileName, ComparisonType dateComparison,
			DateType dateType, DateTime from, DateTime till, ComparisonType sizeComparison, long minSize, long maxSize,
			string[] filters, bool bIncludeRecycleList)
		{
			Predicate<LornenoFile> test = delegate(LornenoFile file)
			{
				string name = Path.GetFileName(file.ClientLocation);
				if(filePath != null && filePath != string.Empty && Path.GetDirectoryName(file.ClientLocation).ToLower().IndexOf(filePath.ToLower()) < 0)
					return false;
				if(fileName != null && fileName != string.Empty
					&& (bExactName ? string.Compare(name, fileName, true) != 0 : name.ToLower().IndexOf(fileName.ToLower()) < 0))
					return false;
				if(!PathRules.MatchesFilters(file.ClientLocation, filters))
					return false;
				if(!Compare(sizeComparison, file.Size / 1024, minSize, maxSize))
					return false;
				if(dateType == DateType.NONE)
					return true;
				DateTime date = GetDate(file, dateType).ToLocalTime();
				if(dateComparison == ComparisonType.EQUALS)
					return date.Date == from.Date;
				return Compare(dateComparison, date.Ticks, from.Ticks, till.Ticks);
			};
			LornenoFilesEx found = Select(_Files, test);
			if(bIncludeRecycleList)
			{
				foreach(LornenoFile file in Select(_RecycleFiles, test))
					found.Add(file);
			}
			return found;
		}

		private static bool Compare(ComparisonType comparison, long value, long lower, long upper)
		{
			switch(comparison)
			{
				case ComparisonType.EQUALS:
					return value == lower;
				case ComparisonType.GREATERTHAN:
					return value > lower;
				case ComparisonType.LESSTHAN:
					return value < upper;
				case ComparisonType.BETWEEN:
					return value >= lower && value <= upper;
				default:
					return true;
			}
		}

		private static DateTime GetDate(LornenoFile file, DateType dateType)
		{
			switch(dateType)
			{
				case DateType.ARBUSSED:
					return file.LastArbussed;
				case DateType.CREATED:
					return file.Created;
				case DateType.ACCESSED:
					return file.Accessed;
				default:
					return file.Modified;
			}
		}

		public long GetTotalData()
		{
			return Sum(delegate(LornenoFile file) { return true; });
		}

		public long GetArbussedData()
		{
			return Sum(delegate(LornenoFile file) { return file.FileState == LornenoFileState.ARBUSSED; });
		}

		public long GetUnArbussedData()
		{
			return Sum(delegate(LornenoFile file) { return file.FileState != LornenoFileState.ARBUSSED; });
		}

		private long GetModifiedData()
		{
			return Sum(delegate(LornenoFile file) { return file.FileState == LornenoFileState.MODIFIED; });
		}

		private long Sum(Predicate<LornenoFile> test)
		{
			long total = 0;
			foreach(LornenoFile file in Select(_Files, test))
				total += file.Size;
			return total;
		}

		private LornenoFilesEx Select(Hashtable files, Predicate<LornenoFile> test)
		{
			LornenoFilesEx selected = new LornenoFilesEx();
			lock(this)
			{
				foreach(LornenoFile file in files.Values)
				{
					if(test(file))
						selected.Add(file);
				}
			}
			return selected;
		}

		private static LornenoFile[] ToArray(Hashtable files)
		{
			LornenoFile[] array = new LornenoFile[files.Count];
			files.Values.CopyTo(array, 0);
			return array;
		}

		#endregion

		/// <summary>
		/// After every change: the new sizes are announced, an emptied list raises OnClear, and
		/// the list is written.
		/// </summary>
		private void Changed()
		{
			if(OnSizeChange != null)
				OnSizeChange(this, GetTotalData(), GetArbussedData(), GetUnArbussedData(), GetModifiedData());
			if(_Files.Count == 0 && OnClear != null)
				OnClear(this);
			Save();
		}
	}
}
