namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file or folder under a watch location renamed (or moved) from Path to NewPath.
    /// </summary>
    public class WatchRenameEventArgs : WatchEventArgs
    {
        private string _sNewPath;

        public WatchRenameEventArgs(string sPath, string sNewPath, WatchLocation objWatchLocation) : base(sPath, objWatchLocation)
        {
            _sNewPath = sNewPath;
        }

        public string NewPath
        {
            get { return _sNewPath; }
        }
    }
}
