using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// This class represents the compression type used in an archival job.
	/// </summary>
	[Serializable]
	[EntityMap("COMPRESSIONTYPE")]
	public class CompressionType: DataObject
	{
		#region private members
        /// <summary>
        /// The ID is a string despite the field's i prefix.
        /// </summary>
        private string _iCompressionTypeID;
        private string _sCompressionTypeValue;
		#endregion private members

		#region Constructor and Properties

		/// <summary>
		/// This constructor initializes the CompressionType object.
		/// </summary>
		public CompressionType():base()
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
                return _iCompressionTypeID;
            }
            set
            {
                _iCompressionTypeID=value;
            }

		}//Prperty CompressionTypeID

		/// <summary>
		/// This property gets and sets CompressionTypeValue.
		/// </summary>
		[PropertyMap("VALUE")]
		public string Value
		{
            // Stored through the VALUE column, the same name used by the level and option classes.
            get
            {
                return _sCompressionTypeValue;
            }
            set
            {
                _sCompressionTypeValue=value;
            }
		}//Prperty CompressionTypeValue
		#endregion Constructor and Properties
	}
}
