using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Summary description for CompressionException.
	/// </summary>
	public class CompressionException:ApplicationException
	{
		private string _strErrorCode=null;

		/// <summary>
		/// Constructor to Intantiate the Compression Exception with overloaded parameters.
		/// </summary>
		public CompressionException(string strMessage,string strErrorCode):base(strMessage)
		{
			// The code is stored as given; null is allowed.
			ErrorCode = 	strErrorCode;
		}

		/// <summary>
		/// Constructor to Intantiate the Compression Exception with overloaded parameters.
		/// </summary>
		public CompressionException(string strErrorCode)
		{
			ErrorCode = 	strErrorCode;
		}

		/// <summary>
		/// Constructor to Intantiate the Compression Exception with overloaded parameters.
		/// </summary>
		public CompressionException(string strMessage,Exception e,string strErrorCode):base(strMessage,e)
		{
			ErrorCode  = strErrorCode;
		}

		/// <summary>
		/// Property to Hold Error code
		/// </summary>
		public string ErrorCode
		{
			get 
			{
				return _strErrorCode;
			}
			set 
			{
				_strErrorCode=value;
			}
		}
	}
}
