using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    #region interface ArchiveFiles Handlers Delegates

    /// <summary>
    /// Delegate for handling Archive File event occurs when an item is Archived.
    /// </summary>
    public delegate void ArchiveFilesHandler(object sender, ArchiveFileEventArgs e);

    /// <summary>
    /// Delegate for handling Archive File update event occurs when an item is Archived.
    /// </summary>
    public delegate void ArchiveFilesUpdateHandler(object sender, ArchiveFilesUpdateEventArgs e);

    /// <summary>
    /// Delegate for handling Bulk Archive Files event occurs when an item is Archived.
    /// This bulk Archive Files is for multiple files
    /// </summary>
    public delegate void BulkArchiveFilesHandler(object sender, ArchiveFilesEventArgs e);

    /// <summary>
    /// Delegate for handling Bulk Archive Files Update event occurs when items are Archived
    /// </summary>
    public delegate void BulkArchiveFilesUpdateHandler(ArchivalFiles objOldAfs, ArchivalFiles objNewAfs);

    /// <summary>
    /// Delegate for handling Bulk Recycle Archive Files event occurs when items are Archived
    /// </summary>
    public delegate void BulkRecycleArchiveFilesHandler(object sender, RecycleArchiveFilesEventArgs e);

    /// <summary>
    /// Delegate for handling Bulk Recycle Archive Files Update event occurs when items are Archived
    /// </summary>
    public delegate void BulkRecycleArchiveFilesUpdateHandler(RecycleArchivalFiles objOldAfs, RecycleArchivalFiles objNewAfs);

    #endregion

    #region interface Recycle Archive Files Handlers Delegates

    /// <summary>
    /// Delegate for handling Archive File event occurs when a single item is Archived to Recyclebin.
    /// </summary>
    public delegate void RecycleArchiveFilesHandler(object sender, RecycleArchiveFileEventArgs e);

    /// <summary>
    /// Delegate for handling Archive File update event occurs when a single item is Archived to Recyclebin.
    /// </summary>
    public delegate void RecycleArchiveFilesUpdateHandler(object sender, RecycleArchiveFilesUpdateEventArgs e);

    #endregion

    #region Hashtable Delegates

    /// <summary>
    /// Delegate for handling OnClear event of the Hastable occurs when the Hastable is cleared.
    /// </summary>
    public delegate void OnClearHandler(object sender);

    /// <summary>
    /// Delegate for handling OnChangeChange event of the Hastable occurs when the Hastable size gets changed.
    /// </summary>
    public delegate void OnSizeChangeHandler(object sender, long TotalSize, long ArchivedSize, long UnArchivedData, long ModifiedData);

    /// <summary>
    /// Delegate for handling OnDataChange event of the Hastable occurs when the Hastable size gets changed.
    /// </summary>
    public delegate void OnDataChangeHandler(object sender, long TotalSize, long ArchivedSize, long UnArchivedData, long ModifiedData, long TotalNumberOfFiles);

    #endregion
}
