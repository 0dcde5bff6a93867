using System;
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class represents a media used for archival
	/// </summary>
    [Serializable()]
    [EntityMap("ARCHIVALMEDIA")]
    public class ArchivalMedia : DataObject	
	{
        /// <summary>
        /// Each field maps to an ARCHIVALMEDIA column through its property's PropertyMap.
        /// </summary>
        private string _sArchivalMediaID;
        /// <summary>
        /// MediaType is a value type, so an unset instance holds its default value rather than
        /// null.
        /// </summary>
        private MediaType _ArchivalMediaType;
        /// <summary>
        /// Where this path points depends on ArchivalMediaType.
        /// </summary>
        private string _MediaPath;

        /// <summary>
        /// This constructor initializes the ArchivalMedia Object
        /// </summary>
        public ArchivalMedia() : base()

        {
        }// constructor ArchivalMedia

        /// <summary>
        /// This property gets or sets archival media ID
        /// </summary>
        [PropertyMap("ARCHIVALMEDIAID")]
        public string ArchivalMediaID
        {
            get
            {
                return _sArchivalMediaID;
            }
            set
            {
                _sArchivalMediaID = value;
            }
        }//Property ArchivalMediaID
       

        /// <summary>
        /// This property gets or sets archival media type
        /// </summary>
        [PropertyMap("ARCHIVALMEDIATYPE")]
        public MediaType ArchivalMediaType
        {
            get
            {
                return _ArchivalMediaType;
            }
            set
            {
                _ArchivalMediaType = value;
            }
        }//Property ArchivalMediaType

        /// <summary>
        /// This property gets or sets the path of the media
        /// </summary>
        [PropertyMap("MEDIAPATH")]
        public string MediaPath
        {
            get
            {
                return _MediaPath;
            }
            set
            {
                _MediaPath = value;
            }
        }//Property MediaPath
    }
}
