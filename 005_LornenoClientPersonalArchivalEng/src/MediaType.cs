namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Represents the type of media an archive is stored on.
    /// </summary>
    public enum MediaType
    {
        /// <summary>
        /// Media is not known and kind of match all
        /// </summary>
        None,
        /// <summary>
        /// Media is hard disk
        /// </summary>
        HardDisk,
        /// <summary>
        /// Media is a network share
        /// </summary>
        NetworkShare,
        /// <summary>
        /// Media is compact disk
        /// </summary>
        CD,
        /// <summary>
        /// Media is DVD
        /// </summary>
        DVD,
        /// <summary>
        /// Media is Flash disk
        /// </summary>
        USB
    }
}
