namespace Lorneno.Client.Base
{
    /// <summary>
    /// Handles a file or folder created, changed or deleted under a watch location.
    /// </summary>
    public delegate void WatcherEventHandler(object sender, WatchEventArgs e);

    /// <summary>
    /// Handles a file or folder renamed under a watch location.
    /// </summary>
    public delegate void RenameEventHandler(object sender, WatchRenameEventArgs e);
}
