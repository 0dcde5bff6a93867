using System;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The backup list file could not be read; the screens see it as the manager failing to
	/// start.
	/// </summary>
	[Serializable]
	public class LornenoListLoadException : LornenoListMgrInitException
	{
		public LornenoListLoadException(string message) : base(message)
		{
		}

		public LornenoListLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The backup list file could not be written.
	/// </summary>
	[Serializable]
	public class LornenoListSaveException : Exception
	{
		public LornenoListSaveException(string message) : base(message)
		{
		}

		public LornenoListSaveException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The backup list manager could not be created.
	/// </summary>
	[Serializable]
	public class LornenoListMgrInitException : Exception
	{
		public LornenoListMgrInitException(string message) : base(message)
		{
		}

		public LornenoListMgrInitException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A file to update is not in the backup list.
	/// </summary>
	[Serializable]
	public class LornenoFileUpdateException : Exception
	{
		public LornenoFileUpdateException(string message) : base(message)
		{
		}

		public LornenoFileUpdateException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A watch location has no usable path.
	/// </summary>
	[Serializable]
	public class InvalidWatchLocationException : Exception
	{
		public InvalidWatchLocationException(string message) : base(message)
		{
		}

		public InvalidWatchLocationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A watch location does not exist on this machine.
	/// </summary>
	[Serializable]
	public class WatchLocationNotFoundException : Exception
	{
		public WatchLocationNotFoundException(string message) : base(message)
		{
		}

		public WatchLocationNotFoundException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A watcher could not be started on a watch location.
	/// </summary>
	[Serializable]
	public class WatcherInitializationException : Exception
	{
		public WatcherInitializationException(string message) : base(message)
		{
		}

		public WatcherInitializationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A watcher could not be stopped.
	/// </summary>
	[Serializable]
	public class WatcherDeletionException : Exception
	{
		public WatcherDeletionException(string message) : base(message)
		{
		}

		public WatcherDeletionException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The file privacy status file could not be read or written.
	/// </summary>
	[Serializable]
	public class FilePrivacyStatusProviderException : Exception
	{
		public FilePrivacyStatusProviderException(string message) : base(message)
		{
		}

		public FilePrivacyStatusProviderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
