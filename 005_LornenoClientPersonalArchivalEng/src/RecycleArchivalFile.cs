/*
 * Describes a file record as a DataObject: its ID, name, client and server locations, plain and
 * compressed sizes, timestamps, state, content type, archival job and five untyped reserved slots.
 * The mapping attributes tie the class to RECYCLEARCHIVALFILE and each property to an upper-case
 * name, with RecycleArchivalFileID marked as the primary key. Every property is a bare get/set
 * over its own field with no checks, so values such as negative sizes or unset dates pass straight
 * through. Clone copies a record by passing GetData() from this instance to SetData() on a new
 * one.
 */
using System;
using System.Data;

using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Binary serialization copies every field, so any object stored in a Reserved slot must itself
    /// be serializable for that to succeed.
    /// </summary>
    [Serializable]
    [EntityMap("RECYCLEARCHIVALFILE")]
    public class RecycleArchivalFile : DataObject
    {

        #region Fields
        /// <summary>
        /// Backs RecycleArchivalFileID, though the field name is spelled differently.
        /// </summary>
        private string _sRecycleArchiveFileID;
        private string _sName;
        /// <summary>
        /// Backs FileState. Despite the s prefix it holds an ArchivalFileState, not a string.
        /// </summary>
        private ArchivalFileState _sState;
        private string _sClientLocation;
        /// <summary>
        /// Backs FileSize as a long, so sizes beyond int range are kept.
        /// </summary>
        private long _iSize;
        /// <summary>
        /// Backs ContentType and holds an ArchivalEntityType.
        /// </summary>
        private ArchivalEntityType _sType;
        private string _sServerLocation;
        /// <summary>
        /// The DateTime fields stay at DateTime.MinValue until set, because nothing here
        /// initialises them.
        /// </summary>
        private System.DateTime _dtCreated;
        private System.DateTime _dtModified;
        private System.DateTime _dtAccessed;
        private System.DateTime _dtLastArchived;
        private string _sMemberID;
        private string _Tag;
        private string _sCompressionVersion;
        /// <summary>
        /// The reserved slots accept any value, including null, with no conversion.
        /// </summary>
        private object _oReserved0;
        private object _oReserved1;
        private object _oReserved2;
        private object _oReserved3;
        private object _oReserved4;
        /// <summary>
        /// Backs CompressedSize and starts at 0, like FileSize.
        /// </summary>
        private long _lngCompressedSize;
        private string _sArchivalJobID;
        private string _LastArchivedLocation;
        /// <summary>
        /// These two times back ArchivalSetWriteTime and FullArchivalSetWriteTime.
        /// </summary>
        private DateTime _ArchivalSetWriteTime;
        private DateTime _FullArchivalSetWriteTime;
        #endregion

        #region Constructor
        public RecycleArchivalFile()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// RecycleArchivalFiles passes this value as the key in its single-item Add and Remove.
        /// </summary>
        [PrimaryKey]
        [PropertyMap("RECYCLEARCHIVALFILEID")]
        public string RecycleArchivalFileID
        {
            get { return _sRecycleArchiveFileID; }
            set { _sRecycleArchiveFileID = value; }
        }

        [PropertyMap("CONTENTTYPE")]
        public ArchivalEntityType ContentType
        {
            get { return _sType; }
            set { _sType = value; }
        }

        [PropertyMap("NAME")]
        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        [PropertyMap("FILESIZE")]
        public long FileSize
        {
            get { return _iSize; }
            set { _iSize = value; }
        }

        [PropertyMap("CLIENTLOCATION")]
        public string ClientLocation
        {
            get { return _sClientLocation; }
            set { _sClientLocation = value; }
        }

        [PropertyMap("MEMBERID")]
        public string MemberID
        {
            get { return _sMemberID; }
            set { _sMemberID = value; }
        }
        [PropertyMap("CREATED")]
        public DateTime Created
        {
            get { return _dtCreated; }
            set { _dtCreated = value; }
        }

        [PropertyMap("MODIFIED")]
        public DateTime Modified
        {
            get { return _dtModified; }
            set { _dtModified = value; }
        }

        [PropertyMap("ACCESSED")]
        public DateTime Accessed
        {
            get { return _dtAccessed; }
            set { _dtAccessed = value; }
        }

        [PropertyMap("LASTARCHIVED")]
        public DateTime LastArchived
        {
            get { return _dtLastArchived; }
            set { _dtLastArchived = value; }
        }

        [PropertyMap("FILESTATE")]
        public ArchivalFileState FileState
        {
            get { return _sState; }
            set { _sState = value; }
        }

        [PropertyMap("SERVERLOCATION")]
        public string ServerLocation
        {
            get { return _sServerLocation; }
            set { _sServerLocation = value; }
        }

        [PropertyMap("TAG")]
        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        [PropertyMap("COMPRESSIONVERSION")]
        public string CompressionVersion
        {
            get
            {
                return _sCompressionVersion;
            }
            set
            {
                _sCompressionVersion = value;
            }
        }

        /// <summary>
        /// Untyped slot. Readers must cast the value back to whatever type was stored.
        /// </summary>
        [PropertyMap("RESERVED0")]
        public object Reserved0
        {
            get
            {
                return _oReserved0;
            }
            set
            {
                _oReserved0 = value;
            }
        }

        [PropertyMap("RESERVED1")]
        public object Reserved1
        {
            get
            {
                return _oReserved1;
            }
            set
            {
                _oReserved1 = value;
            }
        }

        [PropertyMap("RESERVED2")]
        public object Reserved2
        {
            get
            {
                return _oReserved2;
            }
            set
            {
                _oReserved2 = value;
            }
        }

        [PropertyMap("RESERVED3")]
        public object Reserved3
        {
            get
            {
                return _oReserved3;
            }
            set
            {
                _oReserved3 = value;
            }
        }

        [PropertyMap("RESERVED4")]
        public object Reserved4
        {
            get
            {
                return _oReserved4;
            }
            set
            {
                _oReserved4 = value;
            }
        }

        [PropertyMap("COMPRESSEDSIZE")]
        public long CompressedSize
        {
            get
            {
                return _lngCompressedSize;
            }
            set
            {
                _lngCompressedSize = value;
            }
        }

        [PropertyMap("ARCHIVALJOBID")]
        public string ArchivalJobID
        {
            get { return _sArchivalJobID; }
            set { _sArchivalJobID = value; }
        }

        [PropertyMap("LASTARCHIVEDLOCATION")]
        public string LastArchivedLocation
        {
            get { return _LastArchivedLocation; }
            set { _LastArchivedLocation = value; }
        }

        [PropertyMap("ARCHIVALSETWRITETIME")]
        public DateTime ArchivalSetWriteTime
        {
            get { return _ArchivalSetWriteTime; }
            set { _ArchivalSetWriteTime = value; }
        }

        [PropertyMap("FULLARCHIVALSETWRITETIME")]
        public DateTime FullArchivalSetWriteTime
        {
            get { return _FullArchivalSetWriteTime; }
            set { _FullArchivalSetWriteTime = value; }
        }
     
        #endregion

        #region Methods
        /// <summary>
        /// Builds a new instance and fills it from this one's GetData() result through SetData. How
        /// much the two objects then share is decided by those DataObject methods. The return type
        /// is object, so callers cast to RecycleArchivalFile.
        /// </summary>
        public object Clone()
        {
            if (this == null)
            {
                return null;
            }

            RecycleArchivalFile objRecycleAF = new RecycleArchivalFile();
            objRecycleAF.SetData(this.GetData());

            return objRecycleAF;
        }

        /// <summary>
        /// Returns Name, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
