/*
 * Holds one incremental schedule: an ID, an IncrementalRecurrencePatternType, an offset in days
 * and one in hours after the full run, a time zone and five spare strings. The properties are
 * plain get/set wrappers with no checks. Each carries a PropertyMapAttribute name, and the class
 * carries an EntityMapAttribute name.
 */
using System ;
using Lorneno.Common ;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Summary description for IncrementalRecurrencePattern.
	/// </summary>
	[Serializable()]
	[EntityMapAttribute( "INCREMENTALRECURRENCEPATTERN" )]
	public class IncrementalRecurrencePattern : DataObject
	{

		/// <summary>
		/// Backing field for IncrementalRecurrencePatternID, which IncrementalRecurrencePatterns
		/// compares in its string indexer and in Remove.
		/// </summary>
		private string _sIncremenatalRecurrencePatternID ;
		private IncrementalRecurrencePatternType _incRecurrencePatternType ;
		/// <summary>
		/// DaysAfterFull and HoursAfterFull accept any int, including negative values, and nothing
		/// here combines the two.
		/// </summary>
		private int _iDaysAfterFull ;
		private int _hoursAfterFull ;
		private TimeZone _currentTimeZone ;
		private string _sMisc1 ;
		private string _sMisc2 ;
		private string _sMisc3 ;
		private string _sMisc4 ;
		private string _sMisc5 ;

		/// <summary>
		/// All fields start at their defaults: null strings and time zone, zero offsets and the
		/// enum's zero value.
		/// </summary>
		public IncrementalRecurrencePattern()
		{
			
			
		}

		[PropertyMapAttribute( "INCREMENTALRECURRENCEPATTERNID" )]
		public string IncrementalRecurrencePatternID
		{ 
			get
			{
				return _sIncremenatalRecurrencePatternID ;
			}
			set
			{
				_sIncremenatalRecurrencePatternID = value ;
			}
		}
		
		[PropertyMapAttribute( "INCRECURRENCEPATTERNTYPE" )]
		public IncrementalRecurrencePatternType IncrementalRecurrencePatternType
		{
			get
			{
				return _incRecurrencePatternType ;
			}
			set
			{
				_incRecurrencePatternType = value;
			}
		}

		
		[PropertyMapAttribute( "CURRENTTIMEZONE" )]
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
		
		[PropertyMapAttribute( "DAYSAFTERFULL" )]
		public int DaysAfterFull
		{
			get
			{
				return _iDaysAfterFull ;
			}
			set
			{
				_iDaysAfterFull = value ;
			}
		}
		
		[PropertyMapAttribute( "HOURSAFTERFULL" )]
		public int HoursAfterFull
		{
			get
			{
				return _hoursAfterFull ;
			}
			set
			{
				_hoursAfterFull = value ;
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
