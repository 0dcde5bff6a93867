using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Raised for every file the scan finds; the path is the file's full path.
	/// </summary>
	public delegate void OnScanHandler(string Path);

	/// <summary>
	/// Walks the watch locations on a thread of its own and reports each file that matches the
	/// filters, lies outside the excluded locations and carries no attribute outside the allowed
	/// ones. A deep location is walked with its subfolders, a shallow one alone, and a location
	/// naming a file reports that file.
	/// </summary>
	public class Scanner
	{
		public static event OnScanHandler OnFileScan;

		public event ThreadExceptionEventHandler Failed;
		public event EventHandler Cancelled;
		public event EventHandler Completed;

		private Location[] _Locations;
		private string[] _Filters;
		private string[] _ExcludedLocations;
		private FileAttributes _AllowedAttributes;
		private ISynchronizeInvoke _Owner;
		private Thread _Thread;
		private volatile bool _IsCancelled;

		/// <summary>
		/// owner, when given, receives the Failed, Cancelled and Completed events on its own
		/// thread.
		/// </summary>
		public Scanner(Location[] locations, string[] filters, Location[] excludedLocations, FileAttributes skipAttributes, ISynchronizeInvoke owner)
		{
			_Locations = locations == null ? new Location[0] : locations;
			_Filters = filters;
			_ExcludedLocations = new string[excludedLocations == null ? 0 : excludedLocations.Length];
			for(int i = 0; i < _ExcludedLocations.Length; i++)
				_ExcludedLocations[i] = excludedLocations[i].Path;
			_AllowedAttributes = skipAttributes;
			_Owner = owner;
		}

		public void Start()
		{
			_IsCancelled = false;
			_Thread = new Thread(new ThreadStart(Run));
			_Thread.IsBackground = true;
			_Thread.Name = "Scanner";
			_Thread.Start();
		}

		/// <summary>
		/// Stops the walk at the next file; Cancelled is raised instead of Completed.
		/// </summary>
		public void Cancel()
		{
			_IsCancelled = true;
		}

		private void Run()
		{
			try
			{
				foreach(Location location in _Locations)
				{
					if(_IsCancelled)
						break;
					if(File.Exists(location.Path))
						Report(location.Path);
					else if(Directory.Exists(location.Path))
						Walk(location.Path, location.IncludeSubDirectories);
				}
				Raise(_IsCancelled ? Cancelled : Completed, EventArgs.Empty);
			}
			catch(Exception e)
			{
				ThreadExceptionEventHandler failed = Failed;
				if(failed != null)
					Post(failed, new ThreadExceptionEventArgs(e));
			}
		}

		private void Walk(string folder, bool deep)
		{
			if(_IsCancelled || PathRules.IsExcluded(folder, _ExcludedLocations))
				return;
			string[] files;
			string[] folders;
			try
			{
				files = Directory.GetFiles(folder);
				folders = deep ? Directory.GetDirectories(folder) : new string[0];
			}
			catch(UnauthorizedAccessException e)
			{
				// A folder that cannot be read is passed over, as the rest of the tree still can be.
				ExceptionPublisher.Publish(e);
				return;
			}
			foreach(string file in files)
			{
				if(_IsCancelled)
					return;
				Report(file);
			}
			foreach(string subFolder in folders)
				Walk(subFolder, true);
		}

		private void Report(string file)
		{
			if(!PathRules.MatchesFilters(file, _Filters) || PathRules.IsExcluded(file, _ExcludedLocations)
				|| PathRules.HasSkippedAttributes(file, _AllowedAttributes))
				return;
			OnScanHandler handler = OnFileScan;
			if(handler != null)
				handler(Path.GetFullPath(file));
		}

		private void Raise(EventHandler handler, EventArgs e)
		{
			if(handler != null)
				Post(handler, e);
		}

		private void Post(Delegate handler, EventArgs e)
		{
			if(_Owner != null && _Owner.InvokeRequired)
				_Owner.BeginInvoke(handler, new object[] { this, e });
			else
				handler.DynamicInvoke(new object[] { this, e });
		}
	}
}
