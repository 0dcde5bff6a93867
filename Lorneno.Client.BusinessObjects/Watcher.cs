using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// One watch the WatchManager holds, with the settings it was made from.
	/// </summary>
	public abstract class Watcher
	{
		private WatchInfo _WatchInfo;

		protected Watcher(WatchInfo watchInfo)
		{
			_WatchInfo = watchInfo;
		}

		public WatchInfo WatchInfo
		{
			get { return _WatchInfo; }
		}
	}

	/// <summary>
	/// The argument of OnWatcherCreation and OnWatcherDeletion: the watch concerned.
	/// </summary>
	public class WatcherEventArgs : EventArgs
	{
		private WatchInfo _WatchInfo;

		public WatcherEventArgs(WatchInfo watchInfo)
		{
			_WatchInfo = watchInfo;
		}

		public WatchInfo WatchInfo
		{
			get { return _WatchInfo; }
		}
	}

	/// <summary>
	/// The argument of OnWatcherRename: the watch before and after its location was renamed.
	/// </summary>
	public class WatcherRenameEventArgs : WatcherEventArgs
	{
		private WatchInfo _NewWatchInfo;

		public WatcherRenameEventArgs(WatchInfo watchInfo, WatchInfo newWatchInfo) : base(watchInfo)
		{
			_NewWatchInfo = newWatchInfo;
		}

		public WatchInfo NewWatchInfo
		{
			get { return _NewWatchInfo; }
		}
	}
}
