/*
 * Holds the settings of one recurrence schedule: an ID, a RecurrencPatternType, a day of the
 * month, a days-of-week string, an hour and minute, a time zone and five spare strings. Each
 * property is a plain get/set over its own field with no validation. Each property carries a
 * PropertyMapAttribute name, and the class carries an EntityMapAttribute name.
 */
using System ;
using System.Xml.Serialization ;
using Lorneno.Common ;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Summary description for FullRecurrencePattern.
	/// </summary>
	[Serializable()]
	[EntityMapAttribute( "FULLRECURRENCEPATTERN" )]
	public class FullRecurrencePattern : DataObject
	{

		private string _sFullRecurrencePatternID ;
		private RecurrencPatternType _recurrencePatternType ;
		/// <summary>
		/// No range is checked, so any int is kept, including 0 or values above 31.
		/// </summary>
		private int _iDateOfMonth ;
		/// <summary>
		/// The days are kept as one string whose format is not checked here.
		/// </summary>
		private string _sDaysOfWeek;
		/// <summary>
		/// Hours and minutes are stored as given; nothing in this class limits them to 0-23 or
		/// 0-59.
		/// </summary>
		private int _iHours ;
		private int _iMinutes ;
		private TimeZone _currentTimeZone ;
		private string _sMisc1 ;
		private string _sMisc2 ;
		private string _sMisc3 ;
		private string _sMisc4 ;
		private string _sMisc5 ;

		/// <summary>
		/// Leaves every field at its default: null strings and time zone, zero numbers, and the
		/// enum's zero value.
		/// </summary>
		public FullRecurrencePattern()
		{
			
		}

		[PropertyMapAttribute( "FULLRECURRENCEPATTERNID" )]
		public string FullRecurrencePatternID
		{ 
			get
			{
				return _sFullRecurrencePatternID ;
			}
			set
			{
				_sFullRecurrencePatternID = value ;
			}
		}
		
		[PropertyMapAttribute( "RECURRENCEPATTERNTYPE" )]
		public RecurrencPatternType RecurrencePatternType
		{
			get
			{
				return _recurrencePatternType ;
			}
			set
			{
				_recurrencePatternType = value;
			}
		}

		
		/// <summary>
		/// XmlIgnore keeps the time zone out when XmlSerializer writes or reads this object. After
		/// an XML round trip this property is therefore null, since nothing else sets it.
		/// </summary>
		[PropertyMapAttribute( "CURRENTTIMEZONE" )]
		[XmlIgnore]
		public TimeZone CurrentTimeZone
		{
			get
			{
				return _currentTimeZone ;
			}
			set
			{
				_currentTimeZone = value;
			}
		}
		
		[PropertyMapAttribute( "DATEOFMONTH" )]
		public int DateOfMonth
		{
			get
			{
				return _iDateOfMonth ;
			}
			set
			{
				_iDateOfMonth = value ;
			}
		}
	
		[PropertyMapAttribute( "DAYSOFWEEK" )]
		public string DaysOfWeek
		{
			get
			{
				return _sDaysOfWeek ;
			}
			set
			{
				_sDaysOfWeek = value;
			}
		}

		[PropertyMapAttribute( "HOURS" )]
		public int Hours
		{
			get
			{
				return _iHours ;
			}
			set
			{
				_iHours = value ;
			}
		}
		[PropertyMapAttribute( "MINUTES" )]
		public int Minutes
		{
			get
			{
				return _iMinutes ;
			}
			set
			{
				_iMinutes = value ;
			}
		}
		[PropertyMapAttribute( "MISC1" )]
		public string Misc1
		{
			get
			{
				return _sMisc1 ;
			}
			set
			{
				_sMisc1 = value ;
			}
		}
		[PropertyMapAttribute( "MISC2" )]
		public string Misc2
		{
			get
			{
				return _sMisc2 ;
			}
			set
			{
				_sMisc2 = value ;
			}
		}
		[PropertyMapAttribute( "MISC3" )]
		public string Misc3
		{
			get
			{
				return _sMisc3 ;
			}
			set
			{
				_sMisc3 = value ;
			}
		}
		[PropertyMapAttribute( "MISC4" )]
		public string Misc4
		{
			get
			{
				return _sMisc4 ;
			}
			set
			{
				_sMisc4 = value ;
			}
		}
		[PropertyMapAttribute( "MISC5" )]
		public string Misc5
		{
			get
			{
				return _sMisc5 ;
			}
			set
			{
				_sMisc5 = value ;
			}
		}
	}
}
