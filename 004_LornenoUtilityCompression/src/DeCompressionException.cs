/*
 * Defines an ApplicationException that carries a string error code along with its message and
 * optional inner exception, and each constructor stores that code through ErrorCode.
 */
using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Summary description for DeCompressionException.
	/// </summary>
	public class DeCompressionException:ApplicationException
	{
		private string _strErrCode=null;


		public DeCompressionException(string strMessage,string strErrorCode):base(strMessage)
		{
			ErrorCode = 	strErrorCode;
		}

		/// <summary>
		/// No message reaches the base class, so Message holds the framework's default text.
		/// </summary>
		public DeCompressionException(string strErrorCode)
		{
			ErrorCode = 	strErrorCode;
		}

		/// <summary>
		/// Here the inner exception comes after the error code, unlike CompressionException, so
		/// arguments must be ordered to match.
		/// </summary>
		public DeCompressionException(string strMessage, string strErrorCode,Exception e):base(strMessage,e)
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
				return _strErrCode;
			}
			set
			{
				_strErrCode=value;
			}
		}
	}
}
