using System;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// The Lorneno server refused the SOAP header of a call (the client's credentials for the web service).
    /// </summary>
    [Serializable]
    public class InvalidSoapHeaderException : Exception
    {
        public InvalidSoapHeaderException(string message) : base(message)
        {
        }

        public InvalidSoapHeaderException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidSoapHeaderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
