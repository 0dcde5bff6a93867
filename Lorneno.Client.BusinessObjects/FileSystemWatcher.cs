using System;
using System.Collections.Generic;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Watches one watch location with System.IO.FileSystemWatcher and hands the WatchManager the
	/// events its WatchInfo asks for: files matching the filters, outside the excluded locations
	/// and carrying only allowed attributes. A location naming a file is watched through its
	/// folder, for that file alone.
	/// </summary>
	public class FileSystemWatcher : Watcher, IDisposable
	{
		private WatchManager _Manager;
		private System.IO.FileSystemWatcher _Watcher;
		private Queue<System.Threading.ThreadStart> _Events = new Queue<System.Threading.ThreadStart>();
		private bool _Handing;

		internal FileSystemWatcher(WatchManager manager, WatchInfo watchInfo) : base(watchInfo)
		{
			_Manager = manager;
			string path = watchInfo.WatchLocation.Path;
			if(File.Exists(path))
			{
				_Watcher = new System.IO.FileSystemWatcher(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileName(path));
			}
			else
			{
				_Watcher = new System.IO.FileSystemWatcher(path);
				_Watcher.IncludeSubdirectories = watchInfo.WatchLocation.IncludeSubDirectories;
			}
			_Watcher.NotifyFilter = watchInfo.NotifyFilters;
			_Watcher.InternalBufferSize = 64 * 1024;
			_Watcher.Created += new FileSystemEventHandler(Guarded(new FileSystemEventHandler(Watcher_Created)));
			_Watcher.Changed += new FileSystemEventHandler(Guarded(new FileSystemEventHandler(Watcher_Changed)));
			_Watcher.Deleted += new FileSystemEventHandler(Guarded(new FileSystemEventHandler(Watcher_Deleted)));
			_Watcher.Renamed += new RenamedEventHandler(delegate(object sender, RenamedEventArgs e) { Guard(delegate { Watcher_Renamed(sender, e); }); });
			_Watcher.Error += new ErrorEventHandler(Watcher_Error);
			_Watcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Events are handed on one at a time, in the order they come, as a watcher raises them on
		/// Windows; Mono's raises them on several threads at once. A handler that fails is
		/// published, so that the watcher goes on reporting.
		/// </summary>
		private void Guard(System.Threading.ThreadStart report)
		{
			lock(_Events)
			{
				_Events.Enqueue(report);
				if(_Handing)
					return;
				_Handing = true;
			}
			while(true)
			{
				lock(_Events)
				{
					if(_Events.Count == 0)
					{
						_Handing = false;
						return;
					}
					report = _Events.Dequeue();
				}
				try
				{
					report();
				}
				catch(Exception e)
				{
					ExceptionPublisher.Publish(e);
				}
			}
		}

		private FileSystemEventHandler Guarded(FileSystemEventHandler handler)
		{
			return delegate(object sender, FileSystemEventArgs e) { Guard(delegate { handler(sender, e); }); };
		}

		private bool Wants(WatcherChangeTypes changeType)
		{
			return (WatchInfo.ChangeTypes & changeType) != 0;
		}

		private bool IsExcluded(string path)
		{
			foreach(WatchLocation location in WatchInfo.ExcludedWatchLocations)
			{
				if(PathRules.IsUnder(path, location.Path))
					return true;
			}
			return false;
		}

		private bool IsWatchedFile(string path)
		{
			return PathRules.MatchesFilters(path, WatchInfo.Filters.ToArray()) && !IsExcluded(path);
		}

		private void Watcher_Created(object sender, FileSystemEventArgs e)
		{
			if(!Wants(WatcherChangeTypes.Created))
				return;
			if(Directory.Exists(e.FullPath))
			{
				if(!IsExcluded(e.FullPath))
					_Manager.RaiseFolderCreate(this, new WatchEventArgs(e.FullPath, WatchInfo.WatchLocation));
			}
			else if(IsWatchedFile(e.FullPath) && !PathRules.HasSkippedAttributes(e.FullPath, WatchInfo.Attributes))
			{
				_Manager.RaiseFileCreate(this, new WatchEventArgs(e.FullPath, WatchInfo.WatchLocation));
			}
		}

		private void Watcher_Changed(object sender, FileSystemEventArgs e)
		{
			if(!Wants(WatcherChangeTypes.Changed))
				return;
			if(Directory.Exists(e.FullPath))
			{
				if(!IsExcluded(e.FullPath))
					_Manager.RaiseFolderChange(this, new WatchEventArgs(e.FullPath, WatchInfo.WatchLocation));
			}
			else if(IsWatchedFile(e.FullPath) && !PathRules.HasSkippedAttributes(e.FullPath, WatchInfo.Attributes))
			{
				_Manager.RaiseFileChange(this, new WatchEventArgs(e.FullPath, WatchInfo.WatchLocation));
			}
		}

		/// <summary>
		/// A deleted path can no longer tell a file from a folder: a path the filters take is a
		/// file, any other a folder.
		/// </summary>
		private void Watcher_Deleted(object sender, FileSystemEventArgs e)
		{
			if(!Wants(WatcherChangeTypes.Deleted) || IsExcluded(e.FullPath))
				return;
			if(IsWatchedFile(e.FullPath))
				_Manager.RaiseFileDelete(this, new WatchEventArgs(e.FullPath, WatchInfo.WatchLocation));
			else
				_Manager.RaiseFolderDelete(this, new WatchEventArgs(e.FullPath, WatchInfo.WatchLocation));
		}

		/// <summary>
		/// A file renamed from or to a name the filters take is reported, so the list can follow
		/// it in either direction.
		/// </summary>
		private void Watcher_Renamed(object sender, RenamedEventArgs e)
		{
			if(!Wants(WatcherChangeTypes.Renamed))
				return;
			if(Directory.Exists(e.FullPath))
			{
				if(!IsExcluded(e.OldFullPath) || !IsExcluded(e.FullPath))
					_Manager.RaiseFolderRename(this, new WatchRenameEventArgs(e.OldFullPath, e.FullPath, WatchInfo.WatchLocation));
			}
			else if(IsWatchedFile(e.OldFullPath) || IsWatchedFile(e.FullPath))
			{
				_Manager.RaiseFileRename(this, new WatchRenameEventArgs(e.OldFullPath, e.FullPath, WatchInfo.WatchLocation));
			}
		}

		private void Watcher_Error(object sender, ErrorEventArgs e)
		{
			_Manager.RaiseWatcherError(this, e);
		}

		public void Dispose()
		{
			_Watcher.EnableRaisingEvents = false;
			_Watcher.Dispose();
		}
	}
}
