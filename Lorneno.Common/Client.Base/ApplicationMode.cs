namespace Lorneno.Client.Base
{
    /// <summary>
    /// The mode the client runs in: the product edition (Enterprise, World, Deluxe, Individual,
    /// OpenModel), the backup/archive mix (OnLine, OffLine, Hybrid, NormalBackup and its
    /// variants, WindowsClient...), the scope of a search (ONLINE_ONLY, OFFLINE_ONLY, BOTH) and
    /// the machine mode read from the registry (Normal, Demo, Remote). Unknown is the value of a
    /// mode not yet set. The agent's versions name the one edition this client is, the online
    /// backup together with the archival engine, differently: those names share Hybrid's value.
    /// </summary>
    public enum ApplicationMode
    {
        Unknown = 0,
        OnLine,
        OffLine,
        Hybrid,
        NormalBackup,
        Normalbackup_Archive,
        WindowsClientPCE,
        Backup,
        World,
        Deluxe,
        OpenModel,
        PCE,
        PCEPAE,
        ONLINE_ONLY,
        OFFLINE_ONLY,
        BOTH,
        Normal,
        Demo,
        Remote,
        Normalbackup_AllBackup = Hybrid,
        WindowsClient = Hybrid,
        RestoreAndBackup = Hybrid,
        Enterprise = Hybrid,
        Individual = Hybrid
    }
}
