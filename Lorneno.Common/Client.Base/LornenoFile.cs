using System;
using System.IO;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file of the backup list: where it is on this machine, its size and times, its backup
    /// state and what the user wrote about it. Reserved0 holds "watch location length;include
    /// subdirectories", Reserved3 the privacy state string, Tag the special folder it lies in.
    /// </summary>
    [Serializable]
    public class LornenoFile : DataObject, ICloneable
    {
        private string _sLornenoFileID;
        private string _sMemberID;
        private string _sName;
        private string _sClientLocation;
        private string _sKeywords;
        private string _sDescription;
        private long _lSize;
        private long _lRenderedSize;
        private LornenoFileState _enFileState = LornenoFileState.UNARBUSSED;
        private DateTime _dtLastArbussed = DateTime.MinValue;
        private DateTime _dtCreated;
        private DateTime _dtModified;
        private DateTime _dtAccessed;
        private string _sTag;
        private string _sReserved0;
        private string _sReserved3;
        private string _sReserved4;

        public string LornenoFileID
        {
            get { return _sLornenoFileID; }
            set { _sLornenoFileID = value; }
        }

        public string MemberID
        {
            get { return _sMemberID; }
            set { _sMemberID = value; }
        }

        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        /// <summary>
        /// The full path of the file on this machine.
        /// </summary>
        public string ClientLocation
        {
            get { return _sClientLocation; }
            set { _sClientLocation = value; }
        }

        public string Keywords
        {
            get { return _sKeywords; }
            set { _sKeywords = value; }
        }

        public string Description
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }

        public long Size
        {
            get { return _lSize; }
            set { _lSize = value; }
        }

        /// <summary>
        /// The size the file takes on the server.
        /// </summary>
        public long RenderedSize
        {
            get { return _lRenderedSize; }
            set { _lRenderedSize = value; }
        }

        public LornenoFileState FileState
        {
            get { return _enFileState; }
            set { _enFileState = value; }
        }

        /// <summary>
        /// When the file was last backed up; DateTime.MinValue when never.
        /// </summary>
        public DateTime LastArbussed
        {
            get { return _dtLastArbussed; }
            set { _dtLastArbussed = value; }
        }

        public DateTime Created
        {
            get { return _dtCreated; }
            set { _dtCreated = value; }
        }

        public DateTime Modified
        {
            get { return _dtModified; }
            set { _dtModified = value; }
        }

        public DateTime Accessed
        {
            get { return _dtAccessed; }
            set { _dtAccessed = value; }
        }

        public string Tag
        {
            get { return _sTag; }
            set { _sTag = value; }
        }

        public string Reserved0
        {
            get { return _sReserved0; }
            set { _sReserved0 = value; }
        }

        public string Reserved3
        {
            get { return _sReserved3; }
            set { _sReserved3 = value; }
        }

        public string Reserved4
        {
            get { return _sReserved4; }
            set { _sReserved4 = value; }
        }

        /// <summary>
        /// Takes the name, size and times (in UTC) of the file now at ClientLocation; a file that
        /// is not there leaves them as they were. Returns whether the name, size or write time
        /// changed.
        /// </summary>
        public bool Invalidate()
        {
            if (_sClientLocation == null || !File.Exists(_sClientLocation))
            {
                return false;
            }
            FileInfo objFI = new FileInfo(_sClientLocation);
            bool bChanged = _sName != objFI.Name || _lSize != objFI.Length
                || _dtModified != objFI.LastWriteTime.ToUniversalTime();
            _sName = objFI.Name;
            _lSize = objFI.Length;
            _dtCreated = objFI.CreationTime.ToUniversalTime();
            _dtModified = objFI.LastWriteTime.ToUniversalTime();
            _dtAccessed = objFI.LastAccessTime.ToUniversalTime();
            return bChanged;
        }

        /// <summary>
        /// The file's name, as a list showing the file reads it.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
