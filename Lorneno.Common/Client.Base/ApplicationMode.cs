namespace Lorneno.Client.Base
{
    /// <summary>
    /// The mode the client runs in: the product edition (Enterprise, World, Deluxe, Individual,
    /// OpenModel), the backup/archive mix (OnLine, OffLine, Hybrid, NormalBackup and its
    /// variants, WindowsClient...), the scope of a search (ONLINE_ONLY, OFFLINE_ONLY, BOTH) and
    /// the machine mode read from the registry (Normal, Demo, Remote). Unknown is the value of a
    /// mode not yet set.
    /// </summary>
    public enum ApplicationMode
    {
        Unknown = 0,
        OnLine,
        OffLine,
        Hybrid,
        NormalBackup,
        Normalbackup_AllBackup,
        Normalbackup_Archive,
        WindowsClient,
        WindowsClientPCE,
        Backup,
        RestoreAndBackup,
        Enterprise,
        World,
        Deluxe,
        Individual,
        OpenModel,
        PCE,
        PCEPAE,
        ONLINE_ONLY,
        OFFLINE_ONLY,
        BOTH,
        Normal,
        Demo,
        Remote
    }
}
