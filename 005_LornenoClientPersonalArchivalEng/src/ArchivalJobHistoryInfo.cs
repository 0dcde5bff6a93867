/*
 * Carries the details of a job history entry together with the job's compression and encryption
 * choices and its media details: media path, server location, media ID and media type. Unlike
 * ArchivalJobHistory, it has no EntityMap or PropertyMap attributes. Each property only stores and
 * returns its field.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region Documentation Tags
	/// <summary>
	/// Summary description for ArchivalJobHistoryInfo.
	/// </summary>
	#endregion
	[Serializable()]
	public class ArchivalJobHistoryInfo:Lorneno.Common.DataObject
	{
		#region Members
		string				_ArchivalJobID;
		/// <summary>
		/// Reads as DateTime.MinValue until it is set.
		/// </summary>
		DateTime			_ArchivalSetWriteTime;
		string				_ArchivedLocation;
		ArchivalType		_ArchivalOperationType;
		string				_ArchivalSetName;
		bool				_IsCompressionRequired;
		/// <summary>
		/// Backs IsEncryptionRequired, although the field name is spelled differently from the
		/// property.
		/// </summary>
		bool				_IsEcryptionRequired;
		string				_CompressionProviderName;
		string				_EncryptionProviderName;
		/// <summary>
		/// Backs ArchivalMediaType.
		/// </summary>
		MediaType			oMediaType;
		string				_sMediaPath;
		string				_sArchivalMediaID;
		/// <summary>
		/// Strings default to null, and no property here checks or trims what it is given.
		/// </summary>
		string				_sServerLocation;
		#endregion

		#region Public Properties
		/// <summary>
		/// Contains the media path.
		/// </summary>
		public string MediaPath
		{
			get {return this._sMediaPath;}
			set {this._sMediaPath = value;}
		}
		public string ServerLocation
		{
			get {return this._sServerLocation;}
			set {this._sServerLocation = value;}
		}
		public string ArchivalMediaID
		{
			get {return this._sArchivalMediaID;}
			set {this._sArchivalMediaID = value;}
		}
		public string ArchivalJobID
		{
			get {return this._ArchivalJobID;}
			set {this._ArchivalJobID = value;}
		}
		
		public DateTime ArchivalSetWriteTime
		{
			get {return this._ArchivalSetWriteTime;}
			set {this._ArchivalSetWriteTime = value;}
		}

		public string ArchivalLocation
		{
			get {return this._ArchivedLocation;}
			set {this._ArchivedLocation = value;}
		}

		public ArchivalType ArchivalOperationType
		{
			get {return this._ArchivalOperationType;}
			set {this._ArchivalOperationType = value;}
		}

		public string ArchivalSetName
		{
			get {return this._ArchivalSetName;}
			set {this._ArchivalSetName = value;}

		}

		public bool IsCompressionRequired
		{
			get {return this._IsCompressionRequired;}
			set {this._IsCompressionRequired = value;}
		}

		public bool IsEncryptionRequired
		{
			get {return this._IsEcryptionRequired;}
			set {this._IsEcryptionRequired = value;}
		}

		public string CompressionProviderName
		{
			get {return this._CompressionProviderName;}
			set {this._CompressionProviderName = value;}
		}

		public string EncryptionProviderName
		{
			get {return this._EncryptionProviderName;}
			set {this._EncryptionProviderName = value;}
		}
		public MediaType ArchivalMediaType
		{
			get{return this.oMediaType;}
			set{this.oMediaType = value;}
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor for the ArchivalJobHistoryInfo class.
		/// </summary>
		public ArchivalJobHistoryInfo()
		{
		}
		#endregion
	}
}
