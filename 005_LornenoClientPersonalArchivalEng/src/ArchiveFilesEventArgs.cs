/*
 * Defines event-data classes for archived files and recycled archived files, each in four shapes:
 * one item, a whole collection, a single update with an old and a new item, and a bulk update with
 * old and new collections. Every class stores its constructor arguments as given, without checks,
 * so null is accepted. The values are exposed through get-only properties, so handlers can read
 * them but not replace them.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Event data carrying a single archived file.
	/// </summary>
	public class ArchiveFileEventArgs : EventArgs
	{
        #region private global variables
        /// <summary>
        /// Set once in the constructor; the update subclass reads it back as the old file through
        /// the ArchivalFile property.
        /// </summary>
        private ArchivalFile _objArchiveFile;
        #endregion private global variables
        
        #region constructor
        public ArchiveFileEventArgs(ArchivalFile objArchiveFile)
        {
            _objArchiveFile=objArchiveFile;
        }
        public ArchivalFile ArchivalFile
        {
            get{return _objArchiveFile;}
        }
        #endregion constructor
	}
    public class ArchiveFilesEventArgs : EventArgs
    {
        #region private global variables
        private ArchivalFiles _objAFs;
        #endregion private global variables

        #region constructor
        public ArchiveFilesEventArgs(ArchivalFiles objAFs)
        {
            _objAFs=objAFs;
        }
        public ArchivalFiles ArchivalFiles
        {
            get{return _objAFs;}
        }
        #endregion constructor
    }
    /// <summary>
    /// Extends the single-file args rather than EventArgs, so the old file lives in the base field
    /// and handlers typed as ArchiveFileEventArgs still see it.
    /// </summary>
    public class ArchiveFilesUpdateEventArgs : ArchiveFileEventArgs
    {
        #region private global variables
        private ArchivalFile _objNewArchiveFile;
        #endregion private global variables

        #region constructor
        
        public ArchivalFile NewArchiveFile
        {
            get{return _objNewArchiveFile;}
        }
        /// <summary>
        /// The old file goes to the base constructor, so new ArchiveFilesUpdateEventArgs(a, b)
        /// yields ArchivalFile a and NewArchiveFile b. Swapping the arguments silently swaps old
        /// and new.
        /// </summary>
        public ArchiveFilesUpdateEventArgs(ArchivalFile objOldArchiveFile,ArchivalFile objNewArchiveFile):base(objOldArchiveFile)
        {
            this._objNewArchiveFile=objNewArchiveFile;
        }
        #endregion constructor
    }
    /// <summary>
    /// Derives from EventArgs directly and keeps both collections in its own fields, unlike the
    /// single-update class.
    /// </summary>
    public class ArchiveFilesBulkUpdateEventArgs : EventArgs
    {
        #region private global variables
        private ArchivalFiles _objNewArchiveFiles;
        private ArchivalFiles _objOldArchiveFiles;
        #endregion private global variables

        #region constructor
        public ArchivalFiles NewArchiveFiles
        {
            get{return _objNewArchiveFiles;}
        }
        public ArchivalFiles OldArchiveFiles
        {
            get{return _objOldArchiveFiles;}
        }
        /// <summary>
        /// Takes the old collection first, matching the update class; the fields are assigned in
        /// the opposite order, which has no effect.
        /// </summary>
        public ArchiveFilesBulkUpdateEventArgs(ArchivalFiles objOldArchiveFiles,ArchivalFiles objNewArchiveFiles):base()
        {
            this._objNewArchiveFiles=objNewArchiveFiles;
            this._objOldArchiveFiles=objOldArchiveFiles;
        }
        #endregion constructor
    }
    /// <summary>
    /// Single recycled-file args, and the base class of RecycleArchiveFilesUpdateEventArgs, whose
    /// old file it stores.
    /// </summary>
    public class RecycleArchiveFileEventArgs : EventArgs
    {
        #region private global variables
        private RecycleArchivalFile _objRecycleArchiveFile;
        #endregion private global variables

        #region constructor
        public RecycleArchiveFileEventArgs(RecycleArchivalFile objRecycleArchiveFile)
        {
            this._objRecycleArchiveFile=objRecycleArchiveFile;
        }
        public RecycleArchivalFile RecycleArchivalFile
        {
            get{return _objRecycleArchiveFile;}
        }
        #endregion constructor
    }
    public class RecycleArchiveFilesEventArgs : EventArgs
    {
        #region private global variables
        private RecycleArchivalFiles _objAFs;
        #endregion private global variables

        #region constructor
        public RecycleArchiveFilesEventArgs(RecycleArchivalFiles objAFs)
        {
            this._objAFs=objAFs;
        }
        public RecycleArchivalFiles RecycleArchivalFiles
        {
            get{return _objAFs;}
        }
        #endregion constructor
    }
    /// <summary>
    /// Mirrors ArchiveFilesUpdateEventArgs: the old recycled file is held by the base class and
    /// read through RecycleArchivalFile.
    /// </summary>
    public class RecycleArchiveFilesUpdateEventArgs : RecycleArchiveFileEventArgs
    {
        #region private global variables
        private RecycleArchivalFile _objNewRecycleArchiveFile;
        #endregion private global variables

        #region constructor
        
        public RecycleArchivalFile NewRecycleArchiveFile
        {
            get{return _objNewRecycleArchiveFile;}
        }
        /// <summary>
        /// For example, new RecycleArchiveFilesUpdateEventArgs(a, b) yields RecycleArchivalFile a
        /// and NewRecycleArchiveFile b.
        /// </summary>
        public RecycleArchiveFilesUpdateEventArgs(RecycleArchivalFile objOldRecycleArchiveFile,RecycleArchivalFile objNewRecycleArchiveFile):base(objOldRecycleArchiveFile)
        {
            this._objNewRecycleArchiveFile=objNewRecycleArchiveFile;
        }
        #endregion constructor
    }
    public class RecycleArchiveFilesBulkUpdateEventArgs : EventArgs
    {
        #region private global variables
        private RecycleArchivalFiles _objNewRecycleArchiveFiles;
        private RecycleArchivalFiles _objOldRecycleArchiveFiles;
        #endregion private global variables

        #region constructor
        public RecycleArchivalFiles NewRecycleArchiveFiles
        {
            get{return _objNewRecycleArchiveFiles;}
        }
        public RecycleArchivalFiles OldRecycleArchiveFiles
        {
            get{return _objOldRecycleArchiveFiles;}
        }
        /// <summary>
        /// Takes the old collection first, then the new one, as in ArchiveFilesBulkUpdateEventArgs;
        /// either argument may be null.
        /// </summary>
        public RecycleArchiveFilesBulkUpdateEventArgs(RecycleArchivalFiles objOldRecycleArchiveFiles,RecycleArchivalFiles objNewRecycleArchiveFiles):base()
        {
            this._objNewRecycleArchiveFiles=objNewRecycleArchiveFiles;
            this._objOldRecycleArchiveFiles=objOldRecycleArchiveFiles;
        }
        #endregion constructor
    }
}
