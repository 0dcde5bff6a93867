using System;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// The Lorneno server could not be reached (network, proxy or HTTP failure).
    /// </summary>
    [Serializable]
    public class WebAccessException : Exception
    {
        public WebAccessException(string message) : base(message)
        {
        }

        public WebAccessException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected WebAccessException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
