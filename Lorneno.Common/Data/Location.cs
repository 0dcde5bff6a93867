/*
 * Holds a path and a subdirectory flag; as a DataObject, its two read/write properties are the
 * data that GetData and SetData copy.
 */
using System;

namespace Lorneno.Common
{
    /// <summary>
    /// A file or folder path; a folder location may include its subdirectories.
    /// </summary>
    [Serializable]
    public class Location : DataObject
    {
        private string _sPath;
        /// <summary>
        /// Starts false, so a Location from either constructor excludes subdirectories until
        /// IncludeSubDirectories is set.
        /// </summary>
        private bool _bIncludeSubDirectories;

        public Location()
        {
        }

        public Location(string sPath)
        {
            _sPath = sPath;
        }

        [PropertyMap("PATH")]
        public string Path
        {
            get { return _sPath; }
            set { _sPath = value; }
        }

        [PropertyMap("INCLUDESUBDIRECTORIES")]
        public bool IncludeSubDirectories
        {
            get { return _bIncludeSubDirectories; }
            set { _bIncludeSubDirectories = value; }
        }
    }
}
