namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class implements a container for an archival operation
	/// </summary>
	public class ArchivalOperation
	{
        /// <summary>
        /// Holds only the job's ID, so the job itself has to be looked up, for example with
        /// ArchivalJobs[string].
        /// </summary>
        private string _ArchivalJobID;
        private ArchivalType _ArchivalOperationType;
        /// <summary>
        /// Defaults to false, so an operation counts as unscheduled unless this is set.
        /// </summary>
        private bool bisScheduled;

        /// <summary>
        /// This property gets or sets a string value indicating archival job Id.
        /// </summary>
        public string ArchivalJobID
        {
            get
            {
                return _ArchivalJobID;
            }
            set
            {
                _ArchivalJobID = value;
            }
        }

        /// <summary>
        /// This property gets or sets a value indicating archival operation type
        /// </summary>
        public ArchivalType ArchivalType
        {
            get
            {
                return _ArchivalOperationType;
            }
            set
            {
                _ArchivalOperationType = value;
            }
        }

        /// <summary>
        /// Plain flag; setting it starts nothing by itself.
        /// </summary>
        public bool IsScheduled
        {
            get
            {               
                return bisScheduled;
            }
            set
            {
                bisScheduled = value;
            }
        }

        /// <summary>
        /// This constructor initializes the ArchivalOperation object.
        /// </summary>
        public ArchivalOperation()
        {
        }
    }
}
