#region  NAMESPACES


#endregion

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region interface ArchivalEntityType Class

    /// <summary>
	/// Represents the kinds of entities that can be archived.
	/// </summary>
	public enum ArchivalEntityType		
	{
		/// <summary>
		/// Explicit values fix each kind's number; keep them stable when adding kinds.
		/// </summary>
		File = 0,
        Folder = 1,
        Mail = 2,
        Contact = 3,
        Favorite = 4,
        Feed = 5,
        Note = 6,
        Appointment = 7,
        Reminder = 8,
        Task=9,
        News=10
	}

	#endregion

}
