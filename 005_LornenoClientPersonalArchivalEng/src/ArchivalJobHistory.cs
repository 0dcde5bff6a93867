/*
 * Records one archival run as a serializable DataObject tagged ARCHIVALJOBHISTORY. It holds the
 * job ID, when the archival set was written, where it went, its index file path, the operation
 * type, the set name and the media ID. It also carries five untyped spare values. Every property
 * simply stores and returns its field and carries a PropertyMap name.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region Documentation Tags
	/// <summary>
	/// Summary description for ArchivalJobHistory.
	/// </summary>
	#endregion
	[EntityMap("ARCHIVALJOBHISTORY")]
	[Serializable()]
	public class ArchivalJobHistory:DataObject
	{
		#region Members
		string		_ArchivalJobID;
		/// <summary>
		/// DateTime is a value type, so an unset write time reads as DateTime.MinValue rather than
		/// null.
		/// </summary>
		DateTime	_ArchivalSetWriteTime;
		/// <summary>
		/// Backs ArchivalLocation, which is mapped as ARCHIVALLOCATION despite the field's
		/// different name.
		/// </summary>
		string		_ArchivedLocation;
		string		_IndexFilePath;
		ArchivalType _ArchivalOperationType;
		string		_ArchivalSetName;
		string		_ArchivalMediaID;
		/// <summary>
		/// Typed as object, so any value including null can be stored here. Readers must know what
		/// was put in each one to cast it back.
		/// </summary>
		object		_Misc1;
		object		_Misc2;
		object		_Misc3;
		object		_Misc4;
		object		_Misc5;
		#endregion
		#region Public Properties
		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return this._ArchivalJobID;}
			set {this._ArchivalJobID = value;}
		}
		[PropertyMap("ARCHIVALSETWRITETIME")]
		public DateTime ArchivalSetWriteTime
		{
			get {return this._ArchivalSetWriteTime;}
			set {this._ArchivalSetWriteTime = value;}
		}
		[PropertyMap("ARCHIVALLOCATION")]
		public string ArchivalLocation
		{
			get {return this._ArchivedLocation;}
			set {this._ArchivedLocation = value;}
		}
		[PropertyMap("ARCHIVALOPERATIONTYPE")]
		public ArchivalType ArchivalOperationType
		{
			get {return this._ArchivalOperationType;}
			set {this._ArchivalOperationType = value;}
		}
		[PropertyMap("ARCHIVALSETNAME")]
		public string ArchivalSetName
		{
			get {return this._ArchivalSetName;}
			set {this._ArchivalSetName = value;}
		}
		[PropertyMap("ARCHIVALMEDIAID")]
		public string ArchivalMediaID
		{
			get {return this._ArchivalMediaID;}
			set {this._ArchivalMediaID = value;}
		}
		[PropertyMap("INDEXFILEPATH")]
		public string IndexFilePath
		{
			get {return this._IndexFilePath;}
			set {this._IndexFilePath = value;}
		}
		[PropertyMap("MISC1")]
		public object Misc1
		{
			get {return this._Misc1;}
			set {this._Misc1 = value;}
		}
		[PropertyMap("MISC2")]
		public object Misc2
		{
			get {return this._Misc2;}
			set {this._Misc2 = value;}
		}
		[PropertyMap("MISC3")]
		public object Misc3
		{
			get {return this._Misc3;}
			set {this._Misc3 = value;}
		}
		[PropertyMap("MISC4")]
		public object Misc4
		{
			get {return this._Misc4;}
			set {this._Misc4 = value;}
		}
		[PropertyMap("MISC5")]
		public object Misc5
		{
			get {return this._Misc5;}
			set {this._Misc5 = value;}
		}
		#endregion
		#region Constructor
		/// <summary>
		/// ArchivalJobHistory Constructor
		/// </summary>
		public ArchivalJobHistory()
		{
		}
		#endregion
	}
}
