namespace Lorneno.Client.Base
{
    /// <summary>
    /// The state of a file of the backup list (LornenoFile.FileState): not yet backed up
    /// (UNARBUSSED), being backed up (ARBUSSING), backed up (ARBUSSED), changed since (MODIFIED,
    /// ISDIRTY), deleted (DELETED), deleted here but kept on the server (ServerDeleted); and the
    /// states the retrieval, sharing and publishing screens give the files they list.
    /// </summary>
    public enum LornenoFileState
    {
        None = 0,
        UNARBUSSED,
        ARBUSSING,
        ARBUSSED,
        MODIFIED,
        ISDIRTY,
        DELETED,
        ServerDeleted,
        LornenoNone,
        PROCESSED,
        SharedFiles,
        Waiting2BeSent,
        New,
        Modified,
        Deleted,
        Unknown
    }
}
