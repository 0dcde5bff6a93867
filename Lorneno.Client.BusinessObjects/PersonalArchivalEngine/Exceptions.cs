using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival job manager could not read or write the job's settings.
	/// </summary>
	[Serializable]
	public class ArchivalJobManagerException : Exception
	{
		public ArchivalJobManagerException(string message) : base(message)
		{
		}

		public ArchivalJobManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The archival job manager could not open the archival database.
	/// </summary>
	[Serializable]
	public class ArchivalJobManagerInitException : Exception
	{
		public ArchivalJobManagerInitException(string message) : base(message)
		{
		}

		public ArchivalJobManagerInitException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The archival list manager could not read or write the index of archived files.
	/// </summary>
	[Serializable]
	public class ArchivalListManagerException : Exception
	{
		public ArchivalListManagerException(string message) : base(message)
		{
		}

		public ArchivalListManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The archival list manager could not open the archival database.
	/// </summary>
	[Serializable]
	public class ArchivalListMgrInitException : Exception
	{
		public ArchivalListMgrInitException(string message) : base(message)
		{
		}

		public ArchivalListMgrInitException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The archival configuration manager could not read the log.
	/// </summary>
	[Serializable]
	public class ArchivalConfigurationManagerException : Exception
	{
		public ArchivalConfigurationManagerException(string message) : base(message)
		{
		}

		public ArchivalConfigurationManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The archival configuration manager could not open the archival database.
	/// </summary>
	[Serializable]
	public class ArchivalConfigurationManagerInitException : Exception
	{
		public ArchivalConfigurationManagerInitException(string message) : base(message)
		{
		}

		public ArchivalConfigurationManagerInitException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// No writer of the asked media type is attached.
	/// </summary>
	[Serializable]
	public class MediaManagerException : Exception
	{
		public MediaManagerException(string message) : base(message)
		{
		}

		public MediaManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// An archival file does not fit the job's source locations.
	/// </summary>
	[Serializable]
	public class InvalidArchivalFileException : Exception
	{
		public InvalidArchivalFileException(string message) : base(message)
		{
		}

		public InvalidArchivalFileException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The archival job has no source location.
	/// </summary>
	[Serializable]
	public class SourceLocationNotFoundException : Exception
	{
		public SourceLocationNotFoundException() : base("The archival job has no source location.")
		{
		}

		public SourceLocationNotFoundException(string message) : base(message)
		{
		}

		public SourceLocationNotFoundException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
