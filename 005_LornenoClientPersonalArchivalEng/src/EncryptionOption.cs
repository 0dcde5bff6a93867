using System;
using Lorneno.Common;
namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class represents an encryption option used in an archival job.
	/// </summary>
    [Serializable()]
    [EntityMap("ENCRYPTIONOPTION")]
    public class EncryptionOption : DataObject
	{
        #region private members
        /// <summary>
        /// Each field maps to an ENCRYPTIONOPTION column through its property's attribute.
        /// </summary>
        private string _sEncryptionOptionID;
        private bool _bIsPasswordRequired;
        private string _sPassword;
        /// <summary>
        /// The array is handed out and taken in by reference, so changing it changes the stored
        /// vector.
        /// </summary>
        private byte[] _arrIntializationVector;        
        #endregion private members
       
        #region Constructor and Properties

        /// <summary>
        /// This constructor initializes the EncryptionOption object.
        /// </summary>
        public EncryptionOption() : base()
        {

        }// constructor EncryptionOption
        
        /// <summary>
        /// This property gets and sets EncryptionOptionID.
        /// </summary>
        [PropertyMap("ENCRYPTIONOPTIONID")]
        public string EncryptionOptionID
        {
            get
            {
                return _sEncryptionOptionID;
            }
            set
            {
                _sEncryptionOptionID=value;
            }
        }//Property EncryptionOptionID
       
        /// <summary>
        /// This property gets and sets Initialization Vector.
        /// </summary>
        [PropertyMap("INITIALIZATIONVECTOR")]
        public byte[] IntializationVector
        {
            get
            {
                return _arrIntializationVector;
            }
            set
            {
                _arrIntializationVector=value;
            }
        }//Property IntializationVector

        /// <summary>
        /// This property gets and sets flag indicating whther password is required
        /// </summary>
        [PropertyMap("ISPASSWORDREQUIRED")]
        public bool IsPasswordRequired
        {
            get
            {
                return _bIsPasswordRequired;
            }
            set
            {
                _bIsPasswordRequired=value;
            }
        }//Property IsPasswordRequired
       
        /// <summary>
        /// This property gets and sets password.
        /// </summary>
        [PropertyMap("PASSWORD")]
        public string Password
        {
            get
            {
                return _sPassword;
            }
            set
            {
                _sPassword=value;
            }
        }//Property Password
        #endregion Constructor and Properties
	}
}
