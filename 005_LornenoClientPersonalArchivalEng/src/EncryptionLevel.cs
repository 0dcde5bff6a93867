using System;
using Lorneno.Common;
namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents the encryption level used in an encryption type.
	/// </summary>
    [Serializable]
    [EntityMap("ENCRYPTIONLEVEL")]
    public class EncryptionLevel : DataObject
	{
        #region private members
        /// <summary>
        /// Each field maps to an ENCRYPTIONLEVEL column through its property's attribute.
        /// </summary>
        private string _sEncryptionLevelID;       
        /// <summary>
        /// A level applies to the encryption type named here.
        /// </summary>
        private string _sEncryptionTypeID;
        /// <summary>
        /// Kept as a string; it is stored through the VALUE column.
        /// </summary>
        private string _sValue;
        #endregion private members

        #region Constructor and Properties        

        /// <summary>
        /// This constructor initializes the EncryptionLevel object.
        /// </summary>
        public EncryptionLevel() : base()
        {

        }// constructor EncryptionLevel
        
        /// <summary>
        /// This property gets and sets EncryptionLevelID.
        /// </summary>
        [PropertyMap("ENCRYPTIONLEVELID")]
        public string EncryptionLevelID
        {
            get
            {
                return _sEncryptionLevelID;
            }
            set
            {
                _sEncryptionLevelID=value;
            }
        }//Property EncryptionLevelID
        
        /// <summary>
        /// This property gets and sets EncryptionLevelValue.
        /// </summary>
        [PropertyMap("VALUE")]
        public string Value
        {
            get
            {
                return _sValue;
            }
            set
            {
                _sValue=value;
            }
        }
        /// <summary>
        /// This property gets and sets EncryptionTypeID.
        /// </summary>
        [PropertyMap("ENCRYPTIONTYPEID")]
        public string EncryptionTypeID
        {
            get
            {
                return _sEncryptionTypeID;
            }
            set
            {
                _sEncryptionTypeID=value;
            }
        }
        #endregion Constructor and Properties
	}
}
