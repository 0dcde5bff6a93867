/*
 * Pairs a folder path with a subfolder flag; Configuration uses this same type for both its
 * watched and its excluded location arrays.
 */
using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A watch location as Config.xml keeps it.
    /// </summary>
    [Serializable]
    public class ConfigWatchLocation
    {
        private string _sPath;
        /// <summary>
        /// Stays false unless set or read in.
        /// </summary>
        private bool _bIncludeSubDirectories;

        public string Path
        {
            get { return _sPath; }
            set { _sPath = value; }
        }

        public bool IncludeSubDirectories
        {
            get { return _bIncludeSubDirectories; }
            set { _bIncludeSubDirectories = value; }
        }
    }
}
