/*
 * Defines LogEntry, a record of one logged event. It has an ID, time, source, category, event,
 * user, machine name and description, each a plain get/set property tagged with a
 * PropertyMapAttribute name. LogError and LogInformation derive from it without adding members, so
 * they differ from LogEntry only by type.
 */
using System ;
using Lorneno.Common ;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Summary description for LogEntry.
	/// </summary>
	[EntityMapAttribute( "LOG" )]
	public class LogEntry:DataObject
	{
		private string _sLogEntryID ;
		/// <summary>
		/// A time that is never set stays DateTime.MinValue.
		/// </summary>
		private DateTime _dtLogEntryTime ;
		private string _sSource ;
		private string _sCategory ;
		private string _sEvent ;
		private string _sUser;
		private string _sMachineName ;
		private string _sDescription ;

		public LogEntry()
		{
			
		}

		[PropertyMapAttribute( "LOGENTRYID" )]
		public string LogEntryID
		{ 
			get
			{
				return _sLogEntryID ;
			}
			set
			{
				_sLogEntryID = value ;
			}
		}
		
		[PropertyMapAttribute( "LOGENTRYTIME" )]
		public DateTime LogEntryTime
		{
			get
			{
				return _dtLogEntryTime;
			}
			set
			{
				_dtLogEntryTime = value;
			}
		}


		[PropertyMapAttribute( "SOURCE" )]
		public string Source
		{ 
			get
			{
				return _sSource ;
			}
			set
			{
				_sSource = value ;
			}
		}
		[PropertyMapAttribute( "CATEGORY" )]
		public string Category
		{ 
			get
			{
				return _sCategory ;
			}
			set
			{
				_sCategory = value ;
			}
		}
		[PropertyMapAttribute( "DESCRIPTION" )]
		public string Description
		{ 
			get
			{
				return _sDescription ;
			}
			set
			{
				_sDescription = value ;
			}
		}
		[PropertyMapAttribute( "EVENT" )]
		public string  Event
		{ 
			get
			{
				return _sEvent ;
			}
			set
			{
				_sEvent = value ;
			}
		}
		[PropertyMapAttribute( "MACHINENAME" )]
		public string MachineName
		{ 
			get
			{
				return _sMachineName ;
			}
			set
			{
				_sMachineName = value ;
			}
		}
		/// <summary>
		/// The property is named User, but its mapped name is USER1.
		/// </summary>
		[PropertyMapAttribute( "USER1" )]
		public string User
		{ 
			get
			{
				return _sUser ;
			}
			set
			{
				_sUser = value ;
			}
		}
	}

	/// <summary>
	/// LogErrors stores instances of this type and finds them through the inherited LogEntryID.
	/// </summary>
	public class LogError:LogEntry
	{
		public LogError()
		{

		}

	}

	public class LogInformation:LogEntry
	{

		public LogInformation()
		{

		}

	}
}
