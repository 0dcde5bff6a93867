namespace Lorneno.Client.PersonalArchivalEngine.Base
{	
	/// <summary>
    /// This class maintains the log for the archival activity
	/// </summary>
	public class ArchivalLog : Log
	{
        /// <summary>
        /// This constructor initializes the ArchivalLog object
        /// </summary>
        public ArchivalLog() : base() 
        {          

        }// constructor ArchivalLog        
	}
}
