// Stand-in for Enterprise Library 1.x Microsoft.Practices.EnterpriseLibrary.Common.ArgumentValidation:
// the argument checks that parts 004 and 009 call, written from their callers.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common
{
	/// <summary>
	/// Checks the arguments handed to a public member and throws when one is missing or empty.
	/// </summary>
	public sealed class ArgumentValidation
	{
		private ArgumentValidation()
		{
		}

		/// <summary>
		/// Throws ArgumentNullException when the value is null.
		/// </summary>
		public static void CheckForNullReference(object variable, string variableName)
		{
			if (variable == null)
			{
				throw new ArgumentNullException(variableName);
			}
		}

		/// <summary>
		/// Throws ArgumentException when the string is empty (null is left to CheckForNullReference).
		/// </summary>
		public static void CheckForEmptyString(string variable, string variableName)
		{
			CheckForNullReference(variable, variableName);
			if (variable.Length == 0)
			{
				throw new ArgumentException("The value of " + variableName + " can not be an empty string.", variableName);
			}
		}

		/// <summary>
		/// Throws ArgumentException when the byte array holds no bytes.
		/// </summary>
		public static void CheckForZeroBytes(byte[] bytes, string variableName)
		{
			CheckForNullReference(bytes, variableName);
			if (bytes.Length == 0)
			{
				throw new ArgumentException("The value of " + variableName + " must be 1 byte or larger.", variableName);
			}
		}
	}
}
