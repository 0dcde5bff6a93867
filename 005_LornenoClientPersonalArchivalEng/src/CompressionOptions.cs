using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents the compression option value and id used in archival job.
	/// </summary>
    [Serializable()]
    [EntityMap("COMPRESSIONOPTION")]
	public class CompressionOption : DataObject
	{
        #region Constructor and Properties

        /// <summary>
        /// This constructor initializes the CompressionOptions object.
        /// </summary>
        public CompressionOption():base()
        {
        }
        
        /// <summary>
        /// Part of CompressionOption, which maps to COMPRESSIONOPTION.
        /// </summary>
        private string _sCompressionOptionID;
        /// <summary>
        /// Typed as object, so the stored value can be of any type. Readers have to cast it to the
        /// expected type.
        /// </summary>
        private object _oCompressionValue;

        /// <summary>
        /// This property gets and sets CompressionOptionID.
        /// </summary>
        [PropertyMap("COMPRESSIONOPTIONID")]
        public string CompressionOptionID
        {
            get
            {
                return _sCompressionOptionID;
            }
            set
            {
                _sCompressionOptionID=value;
            }

        }//Prperty CompressionOptionID
        
        /// <summary>
        /// This property gets and sets CompressionValue.
        /// </summary>
        [PropertyMap("VALUE")]
        public object CompressionValue
        {
            get
            {
                return _oCompressionValue;
            }
            set
            {
                _oCompressionValue=value;
            }        
        }//Prperty CompressionValue

    #endregion Constructor and Properties
    }
    
    /// <summary>
    /// This class identifies a set of compression options
    /// </summary>
    public class CompressionOptions:DataObject
    {
        #region private members
        /// <summary>
        /// This class has no EntityMap and this property has no PropertyMap, unlike the other data
        /// objects here.
        /// </summary>
        private string _sCompressionOptionsID;
        #endregion private members

        #region Constructor and Properties

        /// <summary>
        /// This constructor initializes the CompressionOptions object.
        /// </summary>
        public CompressionOptions():base()
        {
        }
        /// <summary>
		/// This property gets and sets CompressionOptionsID
		/// </summary>
		public string CompressionOptionsID
		{
			get
			{
				return this._sCompressionOptionsID;
			}
			set
			{
				this._sCompressionOptionsID = value;
			}
		}//Property CompressionOptionsID
    #endregion Constructor and Properties
    }
}
