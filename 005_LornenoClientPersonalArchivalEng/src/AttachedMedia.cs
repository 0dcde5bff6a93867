using System;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents an attached archival media.
	/// </summary>
	public class AttachedMedia : ArchivalMedia
	{
        /// <summary>
        /// This constructor initializes the AttachedMedia Object
        /// </summary>
        public AttachedMedia()
        {
        }
    }
}
