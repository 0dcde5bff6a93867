using System;
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents the encryption type used in an archival job.
	/// </summary>
	[Serializable]
	[EntityMap("ENCRYPTIONTYPE")]
	public class EncryptionType : DataObject
	{
        #region private members
        /// <summary>
        /// The ID is a string despite the field's i prefix.
        /// </summary>
        private string _iEncyptionTypeID;
        private string _sValue;
        #endregion private members

        #region Constructor and Properties

        /// <summary>
        /// This constructor initializes the EncryptionType object.
        /// </summary>
        public EncryptionType() : base()
        {
        }// constructor EncryptionType

        

        /// <summary>
        /// This property gets and sets EncryptionTypeID.
        /// </summary>
        [PropertyMap("ENCRYPTIONTYPEID")]
        public string EncyptionTypeID
        {
            get
            {
                return _iEncyptionTypeID;
            }
            set
            {
                _iEncyptionTypeID = value;
            }

        }//Prperty EncryptionTypeID

        /// <summary>
        /// This property gets and sets EncryptionTypeValue.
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
                _sValue = value;
            }
        }//Prperty EncryptionTypeValue
        #endregion Constructor and Properties
	}
}
