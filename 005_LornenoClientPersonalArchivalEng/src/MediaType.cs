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
        USB,
        /// <summary>
        /// The names the destination, removable-media and confirmation screens use for the same
        /// media: a cancelled choice, a local or connected disk, a network share, a CD or DVD
        /// writer, a removable disk.
        /// </summary>
        UNDEFINED = None,
        LocalMedia = HardDisk,
        Connected = HardDisk,
        NetworkPath = NetworkShare,
        Network = NetworkShare,
        CDRW = CD,
        DVDRW = DVD,
        Removable = USB
    }
}
