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
        IsDirty = 6,// This item has become stale, data for this item should be refreshed from db.
        /// <summary>
        /// Asks for the files that can be archived, in queries over the archival list.
        /// </summary>
        Valid = 7,
        /// <summary>
        /// Conflict states of a file being restored: a file at its location has the same content,
        /// a different content, is a system file, or is open and modified.
        /// </summary>
        ExistsSame = 8,
        ExistsDifferent = 9,
        SystemFile = 10,
        OpenFileModified = 11,
        /// <summary>
        /// The upper-case names that the find-files screen uses for the same states.
        /// </summary>
        NONE = None,
        UNARCHIVED = UnArchived,
        ARCHIVING = Archiving,
        ARCHIVED = Archived,
        MODIFIED = Modified,
        DELETED = Deleted,
        ISDIRTY = IsDirty
	}

	#endregion

}
