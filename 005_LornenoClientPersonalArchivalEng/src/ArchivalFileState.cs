#region  NAMESPACES


#endregion

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region interface ArchivalFileState Class

    /// <summary>
	/// Represents the archival state of a file.
	/// </summary>
	public enum ArchivalFileState		
	{
        /// <summary>
        /// Only UnArchived and Archived feed the size totals kept by SortedArchivalFiles.
        /// </summary>
        None = 0,
        UnArchived = 1,
        /// <summary>
        /// Some activity which is currently taking place, but not complete, can be given this state.
        /// </summary>
        /// <remarks>When an item is archived, it should be given this state before opeation is completed.</remarks>
        Archiving = 2,
        Archived = 3,
        Modified = 4,
        Deleted = 5,// When a user deletes an archived file it goes into this state
        IsDirty = 6// This item has become stale, data for this item should be refreshed from db.
	}

	#endregion

}
