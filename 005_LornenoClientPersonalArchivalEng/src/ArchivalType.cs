namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region interface Enumerations Class

    /// <summary>
    /// Represents the types of the archivals.
    /// </summary>
    public enum ArchivalType
    {
        /// <summary>
        /// Default Archival type
        /// </summary>
        None = 0,

        /// <summary>
        /// Represents the Normal archival process.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Represents the Incremental archival process.
        /// </summary>
        Incremental=2,
        /// <summary>
        /// The name the reminder screen uses for the normal (full) archival.
        /// </summary>
        Full = Normal
    }

	#endregion
}
