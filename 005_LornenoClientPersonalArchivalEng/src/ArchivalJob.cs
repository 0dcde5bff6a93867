/*
 * Holds the settings of one archival job as a serializable DataObject. These are its ID and name,
 * flags for encryption, compression, verification, overwrite and enabling, the encryption and
 * compression provider names, a recurrence pattern ID, a description and an archival media ID.
 * EntityMap gives the name ARCHIVALJOB, and each property carries a PropertyMap name. The
 * properties only store and return their fields, with no checks.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region Documentation Tags
	/// <summary>
	/// Summary description for ArchivalJob.
	/// </summary>
	#endregion
	[EntityMap("ARCHIVALJOB")]
	[Serializable()]
	public class ArchivalJob:DataObject
	{

		#region Members
		string						_sArchivalJobID;
		string						_sName;
		bool						_bIsEncryptionRequired;
		bool						_bIsCompressionRequired;
		bool						_bIsVerifiable;
		bool						_bIsEnable;
		string						_sEncryptionProviderName;
		string						_sCompressionProvider;
		bool						_bIsOverwrite;
		/// <summary>
		/// Related records are referred to by string IDs, and nothing here checks that they exist.
		/// </summary>
		string						_sRecurrencePatternID;
		string						_sDescription;
		string						_ArchivalMediaID;
		#endregion
		#region Constructor
		/// <summary>
		/// ArchivalJob Constructor
		/// </summary>
		public ArchivalJob()
		{
		}
		#endregion

		#region Public Properties
		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return this._sArchivalJobID;}
			set {this._sArchivalJobID  = value;}
		}

		[PropertyMap("NAME")]
		public string Name
		{
			get {return this._sName;}
			set {this._sName = value;}
		}

		[PropertyMap("ISENCRYPTIONREQUIRED")]
		public bool IsEncryptionRequired
		{
			get {return this._bIsEncryptionRequired;}
			set {this._bIsEncryptionRequired = value;}
		}

		[PropertyMap("ISCOMPRESSIONREQUIRED")]
		public bool IsCompressionRequired
		{
			get {return this._bIsCompressionRequired;}
			set {this._bIsCompressionRequired = value;}
		}

		[PropertyMap("ISVERIFIABLE")]
		public bool IsVerifiable
		{
			get {return this._bIsVerifiable;}
			set {this._bIsVerifiable = value;}
		}

		[PropertyMap("ISENABLE")]
		public bool IsEnable
		{
			get {return this._bIsEnable;}
			set {this._bIsEnable = value;}
		}
		/// <summary>
		/// Mapped as ENCRYPTIONPROVIDER, while the backing field is named _sEncryptionProviderName.
		/// </summary>
		[PropertyMap("ENCRYPTIONPROVIDER")]
		public string EncryptionProvider
		{
			get {return this._sEncryptionProviderName;}
			set {this._sEncryptionProviderName = value;}
		}
		[PropertyMap("COMPRESSIONPROVIDER")]
		public string CompressionProvider
		{
			get {return this._sCompressionProvider;}
			set {this._sCompressionProvider = value;}
		}
	
		[PropertyMap("ISOVERWRITE")]
		public bool IsOverwrite
		{
			get {return this._bIsOverwrite;}
			set {this._bIsOverwrite = value;}
		}
		[PropertyMap("DESCRIPTION")]
		public string Description
		{
			get {return this._sDescription;}
			set {this._sDescription = value;}
		}

		[PropertyMap("RECURRENCEPATTERNID")]
		public string RecurrencePatternID
		{
			get {return this._sRecurrencePatternID;}
			set {this._sRecurrencePatternID = value;}
		}

		[PropertyMap("ARCHIVALMEDIAID")]
		public string ArchivalMediaID
		{
			get {return this._ArchivalMediaID;}
			set {this._ArchivalMediaID = value;}

		}
				
		#endregion
	}
}
