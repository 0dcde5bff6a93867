using System;
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class represents an archival job template
	/// </summary>
	[EntityMap("ARCHIVALJOBTEMPLATE")]
    public class ArchivalJobTemplate : DataObject	
	{
        /// <summary>
        /// Each field is mapped to a column of ARCHIVALJOBTEMPLATE by the PropertyMap attribute on
        /// its property.
        /// </summary>
        private string _sArchivalJobTemplateID;
        private string _sName;
        private string _sDescription;
        private bool _bIsCompressionRequired;
        private bool _bIsEncryptionRequired;
        /// <summary>
        /// The encryption and compression settings are stored as ID strings that refer to the
        /// matching type, level and options records, not as the objects themselves.
        /// </summary>
        private string _sEncryptionTypeID;
        private string _sEncryptionLevelID;
        private string _sEncryptionOptionsID;
        private string _sCompressionTypeID;
        private string _sCompressionLevelID;
        private string _sCompressionOptionsID;
        /// <summary>
        /// Holds only the ID of a recurrence pattern.
        /// </summary>
        private string _sRecurrencePatternID;

        /// <summary>
        /// This constructor initializes the ArchivalJobTemplate Object
        /// </summary>
        public ArchivalJobTemplate() : base()

        {
        }// constructor ArchivalJobTemplate

       

        /// <summary>
        /// This property gets or sets the ID of the archival job template
        /// </summary>        
        [PropertyMap("ARCHIVALJOBTEMPLATEID")]
        public string ArchivalJobTemplateID
        {
            // Renaming a property changes the XML element name used by serialization. The column
            // comes from the PropertyMap attribute.
            get
            {
                return _sArchivalJobTemplateID;
            }
            set
            {
                _sArchivalJobTemplateID = value;
            }
        }//Property ArchivalJobTemplateID
       
        /// <summary>
        /// This property gets or sets Name of the archival job
        /// </summary>
        [PropertyMap("NAME")]
        public string Name
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }//Property Name
       
        /// <summary>
        /// This property gets or sets Description of the archival job
        /// </summary>
        [PropertyMap("DESCRIPTION")]
        public string Description
        {
            get
            {
                return _sDescription;
            }
            set
            {
                _sDescription = value;
            }
        }//Property Description

        /// <summary>
        /// This property gets or sets flag indicating whether compression is required
        /// </summary>
        [PropertyMap("ISCOMPRESSIONREQUIRED")]
        public bool IsCompressionRequired
        {
            // Only a flag; the compression IDs below can be set whatever its value is.
            get
            {
                return _bIsCompressionRequired;
            }
            set
            {
                _bIsCompressionRequired = value;
            }
        }//Property IsCompressionRequired

        /// <summary>
        /// This property gets or sets flag indicating whether encryption is required
        /// </summary>
        [PropertyMap("ISENCRYPTIONREQUIRED")]
        public bool IsEncryptionRequired
        {
            // Only a flag; the encryption IDs below can be set whatever its value is.
            get
            {
                return _bIsEncryptionRequired;
            }
            set
            {
                _bIsEncryptionRequired = value;
            }
        }//Property IsEncryptionRequired

        /// <summary>
        /// This property gets or sets encryption type of this archival
        /// </summary>
        [PropertyMap("ENCRYPTIONTYPEID")]
        public string EncryptionTypeID
        {
            // Refers to EncryptionType.EncyptionTypeID.
            get
            {
                return _sEncryptionTypeID;
            }
            set
            {
                _sEncryptionTypeID = value;
            }
        }//Property EncryptionType

        /// <summary>
        /// This property gets or sets encryption strength of this archival
        /// </summary>
        [PropertyMap("ENCRYPTIONLEVELID")]
        public string EncryptionLevelID
        {
            // Refers to EncryptionLevel.EncryptionLevelID, which in turn names its own
            // EncryptionTypeID.
            get
            {
                return _sEncryptionLevelID;
            }
            set
            {
                _sEncryptionLevelID = value;
            }
        }//Property EncryptionStrength

        /// <summary>
        /// This property gets or sets encryption options of this archival
        /// </summary>
        [PropertyMap("ENCRYPTIONOPTIONSID")]
        public string EncryptionOptionsID
        {
            get
            {
                return _sEncryptionOptionsID;
            }
            set
            {
                _sEncryptionOptionsID = value;
            }
        }//Property EncryptionOptions

        /// <summary>
        /// This property gets or sets compression type of this archival
        /// </summary>
        [PropertyMap("COMPRESSIONTYPEID")]
        public string CompressionTypeID
        {
            // Refers to CompressionType.CompressionTypeID.
            get
            {
                return _sCompressionTypeID;
            }
            set
            {
                _sCompressionTypeID = value;
            }
        }//Property CompressionType

        /// <summary>
        /// This property gets or sets compression level of this archival
        /// </summary>
        [PropertyMap("COMPRESSIONLEVELID")]
        public string CompressionLevelID
        {
            // Refers to CompressionLevel.CompressionLevelID, which in turn names its own
            // CompressionTypeID.
            get
            {
                return _sCompressionLevelID;
            }
            set
            {
                _sCompressionLevelID = value;
            }
        }//Property CompressionLevel

        /// <summary>
        /// This property gets or sets compression options of this archival
        /// </summary>
        [PropertyMap("COMPRESSIONOPTIONSID")]
        public string CompressionOptionsID
        {
            get
            {
                return _sCompressionOptionsID;
            }
            set
            {
                _sCompressionOptionsID = value;
            }
        }//Property CompressionOptions

        /// <summary>
        /// This property gets or sets recurrence pattern of this archival
        /// </summary>
        [PropertyMap("RECURRENCEPATTERNID")]
        public string RecurrencePatternID
        {
            get
            {
                return _sRecurrencePatternID;
            }
            set
            {
                _sRecurrencePatternID = value;
            }
        }//Property RecurrencePattern
    }
}
