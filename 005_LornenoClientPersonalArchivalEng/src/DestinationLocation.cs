using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents a destination location of an archival job.
	/// </summary>
    [Serializable]
    [EntityMap("DESTINATIONLOCATION")]
    public class DestinationLocation : Location
	{
        #region Members
        /// <summary>
        /// Tag is an object, so what it holds is up to the caller.
        /// </summary>
        private object _Tag;
        private string _sDestinationLocationID;
        private string _sArchivalJobID;
        #endregion Members

        #region Constructor and Properties
        /// <summary>
        /// The path is handled by the Location base constructor.
        /// </summary>
        public DestinationLocation(string sPath) : base(sPath)
        {
        }
        /// <summary>
        /// A parameterless constructor, needed for building instances without a path.
        /// </summary>
        public DestinationLocation()
        {
        }
        /// <summary>
        /// This property gets or sets a string value indicating the ID of DestinationLocation.
        /// </summary>
        [PropertyMap("DESTINATIONLOCATIONID")]
        public string DestinationLocationID
        {
            get
            {
                return _sDestinationLocationID;
            }
            set
            {
                _sDestinationLocationID = value;
            }
        }
        
        /// <summary>
        /// This property gets or sets an object indicating the Tag.
        /// </summary>
        [PropertyMap("TAG")]
        public object Tag 
        {
            get 
            {
                return _Tag;
            }
            set 
            {
                _Tag = value;
            }
        }
        
        /// <summary>
        /// Links the destination to its owning job.
        /// </summary>
        [PropertyMap("ARCHIVALJOBID")]
        public string ArchivalJobID
        {
            get
            {
                return _sArchivalJobID;
            }
            set
            {
                _sArchivalJobID=value;
            }
        }

        #endregion Constructor and Properties
	}
}
