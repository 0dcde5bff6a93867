using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents an excluded item.
	/// </summary>
    [Serializable]
    [EntityMap("EXCLUSIONLOCATION")]
    public class ExclusionLocation : Location
	{
        #region Members
        /// <summary>
        /// Tag is an object, so what it holds is up to the caller.
        /// </summary>
        private object _Tag;
        private string _sExclusionLocationID;
        private string _sArchivalJobID;
        #endregion Members

        #region Constructor and Properties
        /// <summary>
        /// The path is handled by the Location base constructor.
        /// </summary>
        public ExclusionLocation(string sPath) : base(sPath)
        {

        }
        public ExclusionLocation()
        {
        }
        /// <summary>
        /// This property gets or sets a string value indicating the ID of this exclusion location.
        /// </summary>
        [PropertyMap("EXCLUSIONLOCATIONID")]
        public string ExclusionLocationID
        {
            get
            {
                return _sExclusionLocationID;
            }
            set
            {
                  _sExclusionLocationID = value;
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
        /// Links the exclusion to its owning job.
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
                _sArchivalJobID = value;
            }
        }

        #endregion Constructor and Properties
	}
}
