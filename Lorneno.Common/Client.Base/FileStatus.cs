namespace Lorneno.Client.Base
{
    /// <summary>
    /// A privacy status of a backed-up file, kept in the state string of LornenoFile.Reserved3:
    /// each value names one position of that string.
    /// </summary>
    public enum FileStatus
    {
        UNSHARED = 0,
        PUBLISHED = 1
    }
}
