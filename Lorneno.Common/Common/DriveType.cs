namespace Lorneno.Common
{
    /// <summary>
    /// The kind of a drive, with the values Windows gives them; DRIVE_FIXED is Fixed by its
    /// Win32 name.
    /// </summary>
    public enum DriveType
    {
        Unknown = 0,
        Removable = 2,
        Fixed = 3,
        DRIVE_FIXED = 3,
        Network = 4,
        CDRom = 5
    }
}
