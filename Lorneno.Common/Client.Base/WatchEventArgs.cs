using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file or folder created, changed or deleted under a watch location.
    /// </summary>
    public class WatchEventArgs : EventArgs
    {
        private string _sPath;
        private WatchLocation _objWatchLocation;

        public WatchEventArgs(string sPath, WatchLocation objWatchLocation)
        {
            _sPath = sPath;
            _objWatchLocation = objWatchLocation;
        }

        /// <summary>
        /// The full path of the file or folder.
        /// </summary>
        public string Path
        {
            get { return _sPath; }
        }

        /// <summary>
        /// The watch location it lies under.
        /// </summary>
        public WatchLocation WatchLocation
        {
            get { return _objWatchLocation; }
        }
    }
}
