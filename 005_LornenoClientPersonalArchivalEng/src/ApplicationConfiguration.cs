/*
 * Holds one row of application-wide defaults as a serializable DataObject whose EntityMap and
 * PropertyMap attributes tie the class to the APPLICATIONCONFIGURATION table and each property to
 * a column. The values cover default compression and encryption type, version and password
 * switches, logging switches, a default recurrence pattern, default filter and exclusion strings,
 * five spare text columns, archive timestamps and an account-activation flag. Every property is a
 * plain get/set over its own private field, with no validation or conversion, so whatever is
 * assigned is exactly what is read back.
 */
using System;
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Application Configuration.
	/// </summary>
	
    #region PersonalArchivalEngine.ApplicationConfiguration

    [Serializable]
	[EntityMap("APPLICATIONCONFIGURATION")]
	public class ApplicationConfiguration: DataObject
	{
		#region PersonalArchivalEngine.ApplicationConfiguration.Fields
		
		/// <summary>
		/// Backs the primary-key property; it is null until assigned, so a newly constructed
		/// instance carries no key.
		/// </summary>
		private string _iApplicationConfigurationID=null;
		private string _sDefaultEncryptionTypeID=null;
		private string _sDefaultEncryptionVersion=null;
		private string _sDefaultCompressionTypeID=null;
		private string _sDefaultCompressionVersion=null;
		/// <summary>
		/// The logging and password switches start false until they are assigned or loaded.
		/// </summary>
		private bool   _bIsLogErrors=false;
		private bool   _bIsLogEvents=false;
		/// <summary>
		/// The recurrence pattern and the filter and exclusion strings start null, so readers must
		/// allow for a missing value on a fresh instance.
		/// </summary>
		private string _sDefaultRecurrencePatternID=null;
		private string _sDefaultAllowedFilters=null;
		private string _sDefaultExclusionFilters=null;
		private string _sDefaultExclusionWatchLocations=null;
		private bool   _bIsDefaultCompressionPasswordEnable=false;
		private bool   _bIsDefaultEncryptionPasswordEnable=false;
		private string _sMisc1=null;
		private string _sMisc2=null;
		private string _sMisc3=null;
		private string _sMisc4=null;
		private string _sMisc5=null;
		/// <summary>
		/// The four DateTime fields have no initializer, so they hold default(DateTime), which
		/// equals DateTime.MinValue, until assigned; the account flag below likewise starts false.
		/// </summary>
		private DateTime _dtLastFullArchive;
		private DateTime _dtLastIncrementalArchive;
		private DateTime _dtNextScheduledFullArchive;
		private DateTime _dtNextScheduledIncrementalArchive;
		private bool   _bIsLornenoAccountActivated;
		
		#endregion PersonalArchivalEngine.ApplicationConfiguration.Fields

		#region PersonalArchivalEngine.ApplicationConfiguration.ctor
		
		/// <summary>
		/// Does no work, so every field starts at the value given in its declaration above.
		/// </summary>
		public ApplicationConfiguration()
		{
		}
		
		#endregion PersonalArchivalEngine.ApplicationConfiguration.ctor
	
		#region PersonalArchivalEngine.ApplicationConfiguration.Properties

		/// <summary>
		/// The mapped primary key is a string and can therefore be null, as it is on a new
		/// instance.
		/// </summary>
		[PropertyMap("APPLICATIONCONFIGURATIONID")]
		[PrimaryKey()]
		public string ApplicationConfigurationID
		{
			get{return _iApplicationConfigurationID;}
			set
			{
				_iApplicationConfigurationID = value;
			}
		}
		[PropertyMap("DEFAULTCOMPRESSIONTYPEID")]
		public string DefaultCompressionTypeID
		{
			get{return _sDefaultCompressionTypeID;}
			set
			{
				_sDefaultCompressionTypeID = value;
			}
		}
		[PropertyMap("DEFAULTCOMPRESSIONVERSION")]
		public string DefaultCompressionVersion
		{
			get{return _sDefaultCompressionVersion;}
			set
			{
				_sDefaultCompressionVersion = value;
			}
		}
		[PropertyMap("DEFAULTENCRYPTIONTYPEID")]
		public string DefaultEncryptionTypeID
		{
			get{return _sDefaultEncryptionTypeID;}
			set
			{
				_sDefaultEncryptionTypeID = value;
			}
		}
		[PropertyMap("DEFAULTENCRYPTIONVERSION")]
		public string DefaultEncryptionVersion
		{
			get{return _sDefaultEncryptionVersion;}
			set
			{
				_sDefaultEncryptionVersion = value;
			}
		}
		[PropertyMap("ISLOGERRORS")]
		public bool IsLogErrors
		{
			get{return _bIsLogErrors;}
			set
			{
				_bIsLogErrors = value;
			}
		}
		[PropertyMap("ISLOGEVENTS")]
		public bool IsLogEvents
		{
			get{return _bIsLogEvents;}
			set
			{
				_bIsLogEvents = value;
			}
		}
		[PropertyMap("DEFAULTRECURRENCEPATTERNID")]
		public string DefaultRecurrencePatternID
		{
			get{return _sDefaultRecurrencePatternID;}
			set
			{
				_sDefaultRecurrencePatternID = value;
			}
		}
		[PropertyMap("DEFAULTALLOWEDFILTERS")]
		public string DefaultAllowedFilters
		{
			get{return _sDefaultAllowedFilters;}
			set
			{
				_sDefaultAllowedFilters = value;
			}
		}
		[PropertyMap("DEFAULTEXCLUSIONFILTERS")]
		public string DefaultExclusionFilters
		{
			get{return _sDefaultExclusionFilters;}
			set
			{
				_sDefaultExclusionFilters = value;
			}
		}
		/// <summary>
		/// The mapped column name and the property name differ here, so a search for one name will
		/// not find the other.
		/// </summary>
		[PropertyMap("DEFAULTEXCLUSIONWATCHLOCATIONS")]
		public string DefaultExclusionLocations
		{
			get{return _sDefaultExclusionWatchLocations;}
			set
			{
				_sDefaultExclusionWatchLocations = value;
			}
		}
		/// <summary>
		/// Both password-switch column names shorten PASSWORD to PWD.
		/// </summary>
		[PropertyMap("ISDEFAULTCOMPRESSIONPWDENABLE")]
		public bool IsDefaultCompressionPasswordEnable
		{
			get{return _bIsDefaultCompressionPasswordEnable;}
			set
			{
				_bIsDefaultCompressionPasswordEnable = value;
			}
		}
		[PropertyMap("ISDEFAULTENCRYPTIONPWDENABLE")]
		public bool IsDefaultEncryptionPasswordEnable
		{
			get{return _bIsDefaultEncryptionPasswordEnable;}
			set
			{
				_bIsDefaultEncryptionPasswordEnable = value;
			}
		}
		/// <summary>
		/// Misc1 to Misc5 are spare text columns; nothing in this class reads, parses or constrains
		/// them.
		/// </summary>
		[PropertyMap("MISC1")]
		public string Misc1
		{
			get{return _sMisc1;}
			set
			{
				_sMisc1 = value;
			}
		}
		[PropertyMap("MISC2")]
		public string Misc2
		{
			get{return _sMisc2;}
			set
			{
				_sMisc2 = value;
			}
		}
		[PropertyMap("MISC3")]
		public string Misc3
		{
			get{return _sMisc3;}
			set
			{
				_sMisc3 = value;
			}
		}
		[PropertyMap("MISC4")]
		public string Misc4
		{
			get{return _sMisc4;}
			set
			{
				_sMisc4 = value;
			}
		}
		[PropertyMap("MISC5")]
		public string Misc5
		{
			get{return _sMisc5;}
			set
			{
				_sMisc5 = value;
			}
		}
		/// <summary>
		/// LastFullArchive, LastIncrementalArchive and the two NextScheduled values are stored
		/// exactly as given, with no Kind or time-zone conversion.
		/// </summary>
		[PropertyMap("LASTFULLARCHIVE")]
		public DateTime LastFullArchive
		{
			get{return _dtLastFullArchive;}
			set
			{
				_dtLastFullArchive = value;
			}
		}
		[PropertyMap("LASTINCREMENTALARCHIVE")]
		public DateTime LastIncrementalArchive
		{
			get{return _dtLastIncrementalArchive;}
			set
			{
				_dtLastIncrementalArchive = value;
			}
		}
		[PropertyMap("NEXTSCHEDULEDFULLARCHIVE")]
		public DateTime NextScheduledFullArchive
		{
			get{return _dtNextScheduledFullArchive;}
			set
			{
				_dtNextScheduledFullArchive = value;
			}
		}
		[PropertyMap("NEXTSCHEDULEDINCREMENTALARCHIVE")]
		public DateTime NextScheduledIncrementalArchive
		{
			get{return _dtNextScheduledIncrementalArchive;}
			set
			{
				_dtNextScheduledIncrementalArchive = value;
			}
		}

		[PropertyMap("ISARBUSACCOUNTACTIVATED")]
		public bool IsLornenoAccountActivated
		{
			get{return _bIsLornenoAccountActivated;}
			set{ _bIsLornenoAccountActivated = value; }
		}
		#endregion PersonalArchivalEngine.ApplicationConfiguration.Properties

		#region PersonalArchivalEngine.ApplicationConfiguration.Methods

		#endregion PersonalArchivalEngine.ApplicationConfiguration.Methods	
	}
	
	#endregion

}
