/*
 * Represents one tracked file as a serializable DataObject mapped to the ARCHIVALFILE table, with
 * client and server locations, sizes, timestamps, state, job link and spare columns. Most
 * properties are plain get/set; LastArchived and ArchivalSetWriteTime share one backing field, and
 * the former converts to local time on read. Invalidate compares the stored Created and Modified
 * times with the file on disk at whole-second precision, then moves FileState and refreshes size
 * and times when they differ. GetDateTimeUptoSeconds keeps the stored times at that same
 * precision, so later comparisons stay consistent. Clone copies through the DataObject
 * GetData/SetData pair.
 */
using System;
using System.IO;
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region PersonalArchivalEngine.ArchivalFile

	[Serializable]
	[EntityMap("ARCHIVALFILE")]
	public class ArchivalFile : DataObject
	{
		#region Fields
		private string _sArchiveFileID = null;
		private string _sName = null;
		private ArchivalFileState _sState;
		private string _sClientLocation = null;
		private long _iSize = 0;
		private ArchivalEntityType _sType;
		private string _sServerLocation = null;
		private DateTime _dtCreated;
		private DateTime _dtModified;
		private DateTime _dtAccessed;
		private string _sMemberID = null;
		private string _Tag = null;
		private string _sCompressionVersion = null;
		private object _oReserved0 = null;
		private object _oReserved1 = null;
		private object _oReserved2 = null;
		private object _oReserved3 = null;
		private object _oReserved4 = null;
		private long _lngCompressedSize = 0;
		private string _sArchivalJobID = null;
		private string _LastArchivedLocation = null;
		/// <summary>
		/// MinValue marks that no archival-set write time has been recorded; LastArchived tests for
		/// exactly this value.
		/// </summary>
		private DateTime _ArchivalSetWriteTime=DateTime.MinValue;
		private DateTime _FullArchivalSetWriteTime = DateTime.MinValue;
		#endregion Fields
		
		#region ctor
		public ArchivalFile()
		{
		}
		#endregion ctor
		#region Properties

		[PropertyMap("ARCHIVALFILEID")]
		[PrimaryKey()]
		public string ArchivalFileID
		{
			get{return _sArchiveFileID;}

			set{ _sArchiveFileID = value; }
		}

		[PropertyMap("CONTENTTYPE")]
		public ArchivalEntityType ContentType
		{
			get{return _sType;}
			set{_sType = value;}
		}

		[PropertyMap("NAME")]
		public string Name
		{
			get{return _sName;}
			set{_sName = value;}
		}

		[PropertyMap("FILESIZE")]
		public Int64 FileSize
		{
			get{return _iSize;}
			set{_iSize = value;}
		}

		[PropertyMap("CLIENTLOCATION")]
		public string ClientLocation
		{
			get{return _sClientLocation;}
			set{_sClientLocation = value;}
		}

		[PropertyMap("MEMBERID")]
		public string MemberID
		{
			get{return _sMemberID;}

			set{ _sMemberID = value; }
		}

		[PropertyMap("CREATED")]		
		public DateTime Created	
		{
			get{return _dtCreated;}
			set{_dtCreated = value;}
		}

		[PropertyMap("MODIFIED")]
		public DateTime Modified	
		{
			get{return _dtModified;}
			set{_dtModified = value;}
		}

		[PropertyMap("ACCESSED")]
		public DateTime Accessed	
		{
			get{return _dtAccessed;}
			set{_dtAccessed = value;}
		}

		/// <summary>
		/// Reads and writes the same field as ArchivalSetWriteTime. The getter returns it through
		/// ToLocalTime unless it is MinValue, which is returned as is, while the setter stores the
		/// value unconverted. For example, a Utc value of 08:00 reads back as 10:00 here in a UTC+2
		/// zone, but as 08:00 through ArchivalSetWriteTime.
		/// </summary>
		[PropertyMap("LASTARCHIVED")]
		public DateTime LastArchived
		{
			get
			{
				if(_ArchivalSetWriteTime != DateTime.MinValue)
					return _ArchivalSetWriteTime.ToLocalTime();
				return DateTime.MinValue;
			}
			set{_ArchivalSetWriteTime = value;}
		}

		[PropertyMap("FILESTATE")]
		public ArchivalFileState FileState
		{
			get{return _sState;}
			set{_sState = value;}
		}

		[PropertyMap("SERVERLOCATION")]
		public string ServerLocation
		{
			get{return _sServerLocation;}

			set{ _sServerLocation = value; }
		}

		[PropertyMap("TAG")]
		public string Tag
		{
			get{ return _Tag; }
			set{ _Tag = value; }
		}

		[PropertyMap("COMPRESSIONVERSION")]
		public string CompressionVersion
		{
			get{ return _sCompressionVersion; }
			set{ _sCompressionVersion = value; }
		}

		[PropertyMap("RESERVED0")]
		public object Reserved0
		{
			get{ return _oReserved0; }
			set{ _oReserved0 = value; }
		}

		[PropertyMap("RESERVED1")]
		public object Reserved1
		{
			get{ return _oReserved1; }
			set{ _oReserved1 = value; }
		}

		[PropertyMap("RESERVED2")]
		public object Reserved2
		{
			get{ return _oReserved2; }
			set{ _oReserved2 = value; }
		}

		[PropertyMap("RESERVED3")]
		public object Reserved3
		{
			get{ return _oReserved3; }
			set{ _oReserved3 = value; }
		}

		[PropertyMap("RESERVED4")]
		public object Reserved4
		{
			get{ return _oReserved4; }
			set{ _oReserved4 = value; }
		}

		[PropertyMap("COMPRESSEDSIZE")]
		public Int64 CompressedSize
		{
			get{ return _lngCompressedSize; }
			set{ _lngCompressedSize = value; }
		}

		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get{ return _sArchivalJobID; }
			set{ _sArchivalJobID = value; }
		}

		[PropertyMap("LASTARCHIVEDLOCATION")]
		public string LastArchivedLocation
		{
			get{ return _LastArchivedLocation; }
			set{ _LastArchivedLocation = value; }
		}

		/// <summary>
		/// Gives raw access to the field behind LastArchived, with no time-zone conversion in
		/// either direction.
		/// </summary>
		[PropertyMap("ARCHIVALSETWRITETIME")]
		public DateTime ArchivalSetWriteTime
		{
			get{ return _ArchivalSetWriteTime; }
			set{ _ArchivalSetWriteTime = value; }
		}

		[PropertyMap("FULLARCHIVALSETWRITETIME")]
		public DateTime FullArchivalSetWriteTime
		{
			get{ return _FullArchivalSetWriteTime; }
			set{ _FullArchivalSetWriteTime = value; }
		}

		#endregion Properties

		#region Methods
		
		/// <summary>
		/// Builds a new instance and loads into it, through SetData, whatever GetData returns for
		/// this one; the result is typed as object.
		/// </summary>
		public object Clone()
		{
			ArchivalFile objReturn = new ArchivalFile();
			objReturn.SetData(this.GetData());
			return objReturn;
		}

		// Called to invalidate a file based on dates
		public bool Invalidate()
		{
			// ClientLocation must be non-null, since its Length is read first. A path of 260
			// characters or more is marked IsDirty without touching the disk, and false is
			// returned, so callers see no invalidation even though the state changed.
			if(_sClientLocation.Length >= 260)
			{
				this.FileState = ArchivalFileState.IsDirty;
				return false;
			}
			// FileInfo.CreationTime and LastWriteTime are local times, and the stored Created and
			// Modified values are compared against them with no conversion.
			FileInfo objFileInfo = new FileInfo(this._sClientLocation);
			bool bWasInvalidated = false;
			if(objFileInfo.Exists)
			{
				// All four values drop their milliseconds, so the comparison works in whole
				// seconds. A stored Modified of 10:15:30.000 and a disk write time of 10:15:30.742
				// both become 10:15:30 and count as unchanged, while 10:15:31 on disk counts as a
				// change.
				DateTime dtNormalizedCreated=new DateTime(objFileInfo.CreationTime.Year,
					objFileInfo.CreationTime.Month,objFileInfo.CreationTime.Day,
					objFileInfo.CreationTime.Hour,objFileInfo.CreationTime.Minute,
					objFileInfo.CreationTime.Second,0);
				DateTime dtNormalizedCreatedLocal=new DateTime(this.Created.Year,
					this.Created.Month,this.Created.Day,
					this.Created.Hour,this.Created.Minute,
					this.Created.Second,0);
				DateTime dtNormalizedWrite=new DateTime(objFileInfo.LastWriteTime.Year,
					objFileInfo.LastWriteTime.Month,objFileInfo.LastWriteTime.Day,
					objFileInfo.LastWriteTime.Hour,objFileInfo.LastWriteTime.Minute,
					objFileInfo.LastWriteTime.Second,0);
				DateTime dtNormalizedWriteLocal=new DateTime(this.Modified.Year,
					this.Modified.Month,this.Modified.Day,
					this.Modified.Hour,this.Modified.Minute,
					this.Modified.Second,0);
				// A changed write time or a changed creation time counts as a modification; a
				// replaced file is handled the same way as a modified one.
				if(dtNormalizedWriteLocal!=dtNormalizedWrite
					|| dtNormalizedCreatedLocal!=dtNormalizedCreated)
				{
					// A file that is not already Modified moves to UnArchived, while a Modified
					// file keeps its state. Both paths copy the disk size and the truncated times,
					// and both report true.
					if(this.FileState != ArchivalFileState.Modified)
					{
						this.FileState = ArchivalFileState.UnArchived;
						this.FileSize = objFileInfo.Length;
						this.Created = GetDateTimeUptoSeconds(objFileInfo.CreationTime);
						this.Accessed = GetDateTimeUptoSeconds(objFileInfo.LastAccessTime);
						this.Modified = GetDateTimeUptoSeconds(objFileInfo.LastWriteTime);
						bWasInvalidated = true;
					}
					else
					{
						// If this file is already modified, just update the info
						// and do not change the state to unarchived.
						this.FileSize = objFileInfo.Length;
						this.Created = GetDateTimeUptoSeconds(objFileInfo.CreationTime);
						this.Accessed = GetDateTimeUptoSeconds(objFileInfo.LastAccessTime);
						this.Modified = GetDateTimeUptoSeconds(objFileInfo.LastWriteTime);
						bWasInvalidated = true;
					}
				}
				else
				{
					// The times match, so only an Archiving or IsDirty state is reset to
					// UnArchived and reported as true; any other state is left alone and false is
					// returned.
					if(this.FileState == ArchivalFileState.Archiving || this.FileState == ArchivalFileState.IsDirty)
					{
						this.FileState = ArchivalFileState.UnArchived;
						bWasInvalidated = true;
					}
				}
			}
			else
			{
				// A missing path, including one that names a directory rather than a file, is
				// marked IsDirty and reported as invalidated.
				this.FileState = ArchivalFileState.IsDirty;
				bWasInvalidated = true;
			}
			return bWasInvalidated;
		}

		/// <summary>
		/// Rebuilds the value from its parts down to whole seconds, dropping sub-second ticks; the
		/// result's Kind is Unspecified, whatever the input's Kind was.
		/// </summary>
		private DateTime GetDateTimeUptoSeconds(DateTime dtTime)
		{
			DateTime dtReturn = new DateTime(dtTime.Year,dtTime.Month,dtTime.Day,dtTime.Hour,dtTime.Minute,dtTime.Second);
			return dtReturn;
		}
		#endregion Methods

		/// <summary>
		/// Returns Name, which is null until it is set.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
	#endregion PersonalArchivalEngine.ArchivalFile	
}
