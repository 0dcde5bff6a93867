using System;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival engine's log: an entry for each archive run and restore.
	/// </summary>
	public class ArchivalConfigurationManager
	{
		private DBManager _DBManager;

		/// <summary>
		/// Opens the user's archival database; ArchivalConfigurationManagerInitException when it
		/// cannot.
		/// </summary>
		public ArchivalConfigurationManager()
		{
			try
			{
				_DBManager = DBManager.CreateInstance(DBManager.GetPAEConnectionString());
			}
			catch(Exception ex)
			{
				throw new ArchivalConfigurationManagerInitException("The archival database could not be opened.", ex);
			}
		}

		/// <summary>
		/// The log's entries, the latest first.
		/// </summary>
		public LogEntry[] GetLogEntries()
		{
			try
			{
				return _DBManager.Select<LogEntry>(null, "LOGENTRYTIME DESC");
			}
			catch(Exception ex)
			{
				throw new ArchivalConfigurationManagerException("The archival log could not be read.", ex);
			}
		}

		/// <summary>
		/// Writes an entry of the category and event, with its description, at this time, for
		/// this user and machine.
		/// </summary>
		internal void AddLogEntry(string sCategory, string sEvent, string sDescription)
		{
			LogEntry objEntry = new LogEntry();
			objEntry.LogEntryID = Guid.NewGuid().ToString();
			objEntry.LogEntryTime = DateTime.Now;
			objEntry.Source = "Personal Archival Engine";
			objEntry.Category = sCategory;
			objEntry.Event = sEvent;
			objEntry.Description = sDescription;
			objEntry.User = Environment.UserName;
			objEntry.MachineName = Environment.MachineName;
			_DBManager.Insert(objEntry);
		}
	}
}
