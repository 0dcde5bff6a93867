using System;
using System.Collections;
using System.IO;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Holds one watcher per watch location and raises their file and folder events. Its drive
	/// watcher looks at the folders holding the watch locations, so that a watch location itself
	/// being deleted, renamed or created again is reported through OnWatcherDeletion,
	/// OnWatcherRename and OnWatcherCreation.
	/// </summary>
	public class WatchManager
	{
		public event WatcherEventHandler OnFileChange;
		public event WatcherEventHandler OnFileCreate;
		public event WatcherEventHandler OnFileDelete;
		public event RenameEventHandler OnFileRename;
		public event WatcherEventHandler OnFolderChange;
		public event WatcherEventHandler OnFolderCreate;
		public event WatcherEventHandler OnFolderDelete;
		public event RenameEventHandler OnFolderRename;
		public event EventHandler OnWatcherCreation;
		public event EventHandler OnWatcherDeletion;
		public event EventHandler OnWatcherError;
		public event EventHandler OnWatcherRename;

		private ArrayList _Watchers = new ArrayList();
		// The watches whose location was deleted, kept so that they come back when it does.
		private ArrayList _DeletedWatches = new ArrayList();
		private Hashtable _DriveWatchers = new Hashtable();
		private bool _IsDriveWatcherOn = true;

		public WatchManager()
		{
		}

		/// <summary>
		/// Starts watching the location of watchInfo; a location already watched is left as it is.
		/// </summary>
		public void AddWatch(WatchInfo watchInfo)
		{
			if(watchInfo == null || watchInfo.WatchLocation == null || watchInfo.WatchLocation.Path == null
				|| watchInfo.WatchLocation.Path.Trim() == string.Empty)
				throw new InvalidWatchLocationException("A watch location has no usable path.");
			string path = watchInfo.WatchLocation.Path;
			if(!Directory.Exists(path) && !File.Exists(path))
				throw new WatchLocationNotFoundException("The watch location " + path + " does not exist.");
			lock(_Watchers)
			{
				if(Find(path) != null)
					return;
				FileSystemWatcher watcher;
				try
				{
					watcher = new FileSystemWatcher(this, watchInfo);
				}
				catch(Exception e)
				{
					throw new WatcherInitializationException("The watch location " + path + " could not be watched.", e);
				}
				_Watchers.Add(watcher);
				RefreshDriveWatchers();
			}
			Raise(OnWatcherCreation, new WatcherEventArgs(watchInfo));
		}

		/// <summary>
		/// Stops watching the location; a location not watched is no error.
		/// </summary>
		public void DeleteWatch(WatchLocation watchLocation)
		{
			lock(_Watchers)
			{
				FileSystemWatcher watcher = Find(watchLocation.Path);
				if(watcher == null)
					return;
				try
				{
					_Watchers.Remove(watcher);
					watcher.Dispose();
				}
				catch(Exception e)
				{
					throw new WatcherDeletionException("The watcher on " + watchLocation.Path + " could not be stopped.", e);
				}
				RefreshDriveWatchers();
			}
		}

		public Watcher[] GetWatchers()
		{
			lock(_Watchers)
			{
				return (Watcher[])_Watchers.ToArray(typeof(Watcher));
			}
		}

		public void DeleteAllWatchers()
		{
			lock(_Watchers)
			{
				foreach(FileSystemWatcher watcher in _Watchers)
					watcher.Dispose();
				_Watchers.Clear();
				_DeletedWatches.Clear();
				RefreshDriveWatchers();
			}
		}

		public void CreateDriveWatcher()
		{
			lock(_Watchers)
			{
				_IsDriveWatcherOn = true;
				RefreshDriveWatchers();
			}
		}

		public void RemoveDrivewatcher()
		{
			lock(_Watchers)
			{
				_IsDriveWatcherOn = false;
				RefreshDriveWatchers();
			}
		}

		private FileSystemWatcher Find(string path)
		{
			foreach(FileSystemWatcher watcher in _Watchers)
			{
				if(PathRules.IsSame(watcher.WatchInfo.WatchLocation.Path, path))
					return watcher;
			}
			return null;
		}

		private WatchInfo FindDeleted(string path)
		{
			foreach(WatchInfo watchInfo in _DeletedWatches)
			{
				if(PathRules.IsSame(watchInfo.WatchLocation.Path, path))
					return watchInfo;
			}
			return null;
		}

		#region Drive watcher

		/// <summary>
		/// Keeps one watcher on each folder that holds a watched (or deleted) watch location, and
		/// none while the drive watcher is off.
		/// </summary>
		private void RefreshDriveWatchers()
		{
			Hashtable parents = new Hashtable();
			if(_IsDriveWatcherOn)
			{
				ArrayList paths = new ArrayList();
				foreach(FileSystemWatcher watcher in _Watchers)
					paths.Add(watcher.WatchInfo.WatchLocation.Path);
				foreach(WatchInfo watchInfo in _DeletedWatches)
					paths.Add(watchInfo.WatchLocation.Path);
				foreach(string path in paths)
				{
					string parent = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
					if(parent != null && Directory.Exists(parent))
						parents[PathRules.Key(parent)] = parent;
				}
			}
			foreach(string key in new ArrayList(_DriveWatchers.Keys))
			{
				if(!parents.ContainsKey(key))
				{
					((System.IO.FileSystemWatcher)_DriveWatchers[key]).Dispose();
					_DriveWatchers.Remove(key);
				}
			}
			foreach(string key in parents.Keys)
			{
				if(_DriveWatchers.ContainsKey(key))
					continue;
				System.IO.FileSystemWatcher driveWatcher = new System.IO.FileSystemWatcher((string)parents[key]);
				driveWatcher.NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.FileName;
				driveWatcher.Created += new FileSystemEventHandler(DriveWatcher_Created);
				driveWatcher.Deleted += new FileSystemEventHandler(DriveWatcher_Deleted);
				driveWatcher.Renamed += new RenamedEventHandler(DriveWatcher_Renamed);
				driveWatcher.EnableRaisingEvents = true;
				_DriveWatchers[key] = driveWatcher;
			}
		}

		private void DriveWatcher_Deleted(object sender, FileSystemEventArgs e)
		{
			WatchInfo watchInfo = null;
			lock(_Watchers)
			{
				FileSystemWatcher watcher = Find(e.FullPath);
				if(watcher != null)
				{
					_Watchers.Remove(watcher);
					watcher.Dispose();
					watchInfo = watcher.WatchInfo;
					_DeletedWatches.Add(watchInfo);
				}
			}
			if(watchInfo != null)
				Raise(OnWatcherDeletion, new WatcherEventArgs(watchInfo));
		}

		/// <summary>
		/// A deleted watch location that appears again is watched again, flagged as re-created.
		/// </summary>
		private void DriveWatcher_Created(object sender, FileSystemEventArgs e)
		{
			WatchInfo watchInfo;
			lock(_Watchers)
			{
				watchInfo = FindDeleted(e.FullPath);
				if(watchInfo == null)
					return;
				_DeletedWatches.Remove(watchInfo);
			}
			// The flag marks this one creation: a later AddWatch of the same settings is a plain one.
			watchInfo.IsReCreated = true;
			try
			{
				AddWatch(watchInfo);
			}
			catch(Exception x)
			{
				RaiseWatcherError(this, new ErrorEventArgs(x));
			}
			finally
			{
				watchInfo.IsReCreated = false;
			}
		}

		private void DriveWatcher_Renamed(object sender, RenamedEventArgs e)
		{
			WatchInfo oldWatchInfo;
			WatchInfo newWatchInfo;
			lock(_Watchers)
			{
				FileSystemWatcher watcher = Find(e.OldFullPath);
				if(watcher == null)
					return;
				_Watchers.Remove(watcher);
				watcher.Dispose();
				oldWatchInfo = watcher.WatchInfo;
				newWatchInfo = Rename(oldWatchInfo, e.FullPath);
				try
				{
					_Watchers.Add(new FileSystemWatcher(this, newWatchInfo));
				}
				catch(Exception x)
				{
					RaiseWatcherError(this, new ErrorEventArgs(new WatcherInitializationException("The watch location " + e.FullPath + " could not be watched.", x)));
				}
				RefreshDriveWatchers();
			}
			Raise(OnWatcherRename, new WatcherRenameEventArgs(oldWatchInfo, newWatchInfo));
		}

		/// <summary>
		/// A copy of the watch settings for the new path.
		/// </summary>
		private static WatchInfo Rename(WatchInfo watchInfo, string newPath)
		{
			WatchLocation location = new WatchLocation(newPath);
			location.IncludeSubDirectories = watchInfo.WatchLocation.IncludeSubDirectories;
			WatchInfo newWatchInfo = new WatchInfo(location);
			newWatchInfo.AddFilter(watchInfo.Filters);
			newWatchInfo.AddExcludedWatchLocation(watchInfo.ExcludedWatchLocations);
			newWatchInfo.AddChangeType(watchInfo.ChangeTypes);
			newWatchInfo.AddNotifyFilter(watchInfo.NotifyFilters);
			newWatchInfo.AddAttribute(watchInfo.Attributes);
			return newWatchInfo;
		}

		#endregion

		#region Raising events

		private void Raise(EventHandler handler, EventArgs e)
		{
			if(handler != null)
				handler(this, e);
		}

		internal void RaiseFileChange(object sender, WatchEventArgs e) { if(OnFileChange != null) OnFileChange(sender, e); }
		internal void RaiseFileCreate(object sender, WatchEventArgs e) { if(OnFileCreate != null) OnFileCreate(sender, e); }
		internal void RaiseFileDelete(object sender, WatchEventArgs e) { if(OnFileDelete != null) OnFileDelete(sender, e); }
		internal void RaiseFileRename(object sender, WatchRenameEventArgs e) { if(OnFileRename != null) OnFileRename(sender, e); }
		internal void RaiseFolderChange(object sender, WatchEventArgs e) { if(OnFolderChange != null) OnFolderChange(sender, e); }
		internal void RaiseFolderCreate(object sender, WatchEventArgs e) { if(OnFolderCreate != null) OnFolderCreate(sender, e); }
		internal void RaiseFolderDelete(object sender, WatchEventArgs e) { if(OnFolderDelete != null) OnFolderDelete(sender, e); }
		internal void RaiseFolderRename(object sender, WatchRenameEventArgs e) { if(OnFolderRename != null) OnFolderRename(sender, e); }

		/// <summary>
		/// The agent reads the argument as the ErrorEventArgs of the failing watcher; a buffer
		/// overflow among them makes it validate the backup list.
		/// </summary>
		internal void RaiseWatcherError(object sender, ErrorEventArgs e)
		{
			if(OnWatcherError != null)
				OnWatcherError(sender, e);
		}

		#endregion
	}
}
