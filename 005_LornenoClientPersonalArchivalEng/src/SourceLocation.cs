using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    #region SourceLocation (Class)

    /// <summary>
    /// Represents the source location for storing archived files.
    /// </summary>
    [Serializable, EntityMap("SOURCELOCATION")]
    public class SourceLocation : Location
    {
        /// <summary>
        /// PropertyMap names below tie these properties to the SOURCELOCATION entity columns.
        /// </summary>
        private Object _Tag;
        private string _sSourceLocationID;
        private string _sArchivalJobID;

        public SourceLocation(string sPath)
            : base(sPath)
        {

        }

        /// <summary>
        /// A parameterless constructor is needed by XmlSerializer when SourceLocations is loaded
        /// from XML.
        /// </summary>
        public SourceLocation()
        { }
        /// <summary>
        /// Gets or Sets the Archival Source ID stored in a user profile.
        /// </summary>
        [PropertyMap("SOURCELOCATIONID")]
        public string SourceLocationID
        {
            get { return _sSourceLocationID; }
            set { _sSourceLocationID = value; }
        }

        /// <summary>
        /// Gets or Sets the Object Tag assigned to this Archival Source.
        /// </summary>
        [PropertyMap("TAG")]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Gets or Sets the Archival Job ID stored in a user profile.
        /// </summary>
        [PropertyMap("ARCHIVALJOBID")]
        public string ArchivalJobID
        {
            get { return _sArchivalJobID; }
            set { _sArchivalJobID = value; }
        }

    }
    #endregion SourceLocation (Class)
}
