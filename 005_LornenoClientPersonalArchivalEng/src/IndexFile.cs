using System;
using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// Data Structure Class that stores the archived location and related archival configuration data.
	/// </summary>
	[Serializable()]
	public class IndexFile:DataObject
	{

		/// <summary>
		/// Unlike the schedule types, no PropertyMapAttribute is applied to these members.
		/// </summary>
		private string _ArchivalSetIndex ;
		private string _ArchivalSetName;
		private ArchivalJob _ArchivalJob ;
		private FullRecurrencePattern _FullRecurrencePattern; 
		private IncrementalRecurrencePattern _IncrementalRecurrencePattern; 
		/// <summary>
		/// Location and filter lists are plain arrays, filled for example from
		/// ExclusionLocations.ToArray.
		/// </summary>
		private SourceLocation[] _SourceLocations ;
		private DestinationLocation[] _DestinationLocations;
		private ExclusionLocation[] _ExclusionLocations;
		/// <summary>
		/// EncryptionProvider and CompressionProvider are held only as names.
		/// </summary>
		private string _EncryptionProvider ;
		private string _sCompressionProvider;
		private ArchivalMedia _ArchivalMedia ;
		private Filter [] _Filters;
		private ExclusionFilter []_ExclusionFilters;
		private ArchivalFiles _objArchivalFiles ;
		/// <summary>
		/// IncrementalLocations and IncrementalNumber are independent fields; nothing here keeps
		/// the count equal to the array length.
		/// </summary>
		private string [] _IncrementalLocations;
		private int _IncrementalNumber ;
		/// <summary>
		/// Defaults to DateTime.MinValue until it is set.
		/// </summary>
		private DateTime dtArchivalSetWriteTime ;
		private string _ArchivedLocation ;
		private ArchivalType _ArchivalType ;

		public string ArchivalSetIndex
		{
			get
			{
				return _ArchivalSetIndex;
			}
			set
			{
				_ArchivalSetIndex = value;
			}
		}

		public string ArchivalSetName
		{
			get
			{
				return _ArchivalSetName;
			}
			set
			{
				_ArchivalSetName = value;
			}
		}

		/// <summary>
		/// Defaults to 0 and is stored unchecked.
		/// </summary>
		public int IncrementalNumber
		{
			get
			{
				return _IncrementalNumber ;
			}
			set
			{
				_IncrementalNumber = value ;
			}
		}

		public ArchivalJob ArchivalJob
		{
			get
			{
				return _ArchivalJob;
			}
			set
			{
				_ArchivalJob = value;
			}
		}

		public FullRecurrencePattern FullRecurrencePattern
		{
			get
			{
				return _FullRecurrencePattern;
			}
			set
			{
				_FullRecurrencePattern = value;

			}
		}

		public IncrementalRecurrencePattern IncrementalRecurrencePattern
		{
			get
			{
				return _IncrementalRecurrencePattern;
			}
			set
			{
				_IncrementalRecurrencePattern = value;

			}
		}

		public SourceLocation[] SourceLocations
		{
			get
			{
				return _SourceLocations;
			}
			set
			{
				_SourceLocations = value;
			}
		}

		public DestinationLocation[] DestinationLocations
		{
			get
			{
				return _DestinationLocations;
			}
			set
			{
				_DestinationLocations = value;
			}
		}

		public ExclusionLocation[] ExclusionLocations
		{
			get
			{
				return _ExclusionLocations;
			}
			set
			{
				_ExclusionLocations = value;
			}
		}

		public string EncryptionProvider
		{
			get
			{
				return _EncryptionProvider;
			}
			set
			{
				_EncryptionProvider = value;
			}
		}

		public ArchivalType ArchivalType
		{
			get
			{
				return _ArchivalType;
			}
			set
			{
				_ArchivalType = value;
			}
		}

		public string CompressionProvider
		{
			get
			{
				return _sCompressionProvider;
			}
			set
			{
				_sCompressionProvider = value;
			}
		}

		public ArchivalMedia ArchivalMedia
		{
			get
			{
				return _ArchivalMedia;
			}
			set
			{
				_ArchivalMedia = value;
			}
		}

		public ArchivalFiles ArchivalFiles
		{
			get
			{
				return _objArchivalFiles;
			}
			set
			{
				_objArchivalFiles = value;
			}
		}

		public Filter [] Filters
		{
			get
			{
				return _Filters;
			}
			set
			{
				 _Filters = value;
			}
		}

		public ExclusionFilter [] ExclusionFilters
		{
			get
			{
				return _ExclusionFilters ;
			}
			set
			{
			    _ExclusionFilters = value ;
			}
		}

		/// <summary>
		/// The DateTime Kind is kept as supplied.
		/// </summary>
		public DateTime ArchivalSetWriteTime
		{
			get
			{
				return dtArchivalSetWriteTime;
			}
			set
			{
				dtArchivalSetWriteTime = value;
			}
		}

		public string ArchivedLocation
		{
			get
			{
				return _ArchivedLocation;
			}
			set
			{
				_ArchivedLocation = value;
			}
		}

		public string[] IncrementalLocations
		{
			get
			{
				return _IncrementalLocations;
			}
			set
			{
				_IncrementalLocations = value ;
			}
		}
	}
}
