using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents the compression level used in a compression type.
	/// </summary>
	[Serializable]
	[EntityMap("COMPRESSIONLEVEL")]
	public class CompressionLevel : DataObject
	{
        #region private members
        /// <summary>
        /// The ID is a string despite the field's i prefix.
        /// </summary>
        private string _iCompressionLevelID;
        /// <summary>
        /// Ties this level to one compression type, so a level is only meaningful with the type it
        /// names.
        /// </summary>
        private string _sCompressionTypeID;
        /// <summary>
        /// Kept as a string; it is stored through the VALUE column.
        /// </summary>
        private string _sCompressionLevelValue;
        #endregion private members

        #region Constructor and Properties

        /// <summary>
        /// This constructor initializes the CompressionLevel object.
        /// </summary>
        public CompressionLevel():base()
        {
        }
        

        /// <summary>
        /// This property gets and sets CompressionTypeID.
        /// </summary>
        [PropertyMap("COMPRESSIONTYPEID")]
        public string CompressionTypeID
        {
            get
            {
                return _sCompressionTypeID;
            }
            set
            {
                _sCompressionTypeID = value;
            }

        }//Prperty CompressionTypeID
        
        /// <summary>
        /// This property gets and sets CompressionLevelID.
        /// </summary>
        [PropertyMap("COMPRESSIONLEVELID")]
        public string CompressionLevelID
        {
            get
            {
                return _iCompressionLevelID;
            }
            set
            {
                _iCompressionLevelID=value;
            }
        }//Prperty CompressionLevelID
        
        /// <summary>
        /// This property gets and sets CompressionLevelValue.
        /// </summary>
        [PropertyMap("VALUE")]
        public string CompressionLevelValue
        {
            get
            {
                return _sCompressionLevelValue;
            }
            set
            {
                _sCompressionLevelValue=value;
            }
        }//Prperty CompressionLevelValue
    #endregion Constructor and Properties
    }
}
