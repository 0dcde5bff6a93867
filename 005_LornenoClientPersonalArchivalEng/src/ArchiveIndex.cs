using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class implements a container for ArchivedFiles.
	/// </summary>
	public class ArchiveIndex : DataObject
	{
        /// <summary>
        /// This constructor initializes the ArchivalIndex object.
        /// </summary>
        public ArchiveIndex() : base()
        {
        }
	}
}
