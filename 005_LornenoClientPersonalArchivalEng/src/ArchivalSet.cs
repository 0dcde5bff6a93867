/*
 * Holds one archival set as three independent values: a size stored as a long, a name, and the
 * ArchivalSetInfo tree of folders and files. The properties only store and return what callers
 * set, with no validation and no link between them.
 */
namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// This class encapsulates an archival set    
    /// </summary>
    public class ArchivalSet
    {
        /// <summary>
        /// Stays null until a caller assigns ArchivalSetinfo, because the constructor builds
        /// nothing.
        /// </summary>
        private ArchivalSetInfo _ArchivalSetInfo;
        private long _Size;
        private string _ArchivalSetName;

        #region Constructor and Properties

        public ArchivalSet()
        {
        }

        public long Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        public ArchivalSetInfo ArchivalSetinfo
        {
            get
            {
                return _ArchivalSetInfo;
            }
            set
            {
                _ArchivalSetInfo = value;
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
        #endregion
    }
}
