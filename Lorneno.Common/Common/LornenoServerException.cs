using System;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// The Lorneno server answered a call with an error; ErrorMessage is the server's text for
    /// the user.
    /// </summary>
    [Serializable]
    public class LornenoServerException : Exception
    {
        public LornenoServerException(string errorMessage) : base(errorMessage)
        {
        }

        public LornenoServerException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }

        protected LornenoServerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string ErrorMessage
        {
            get { return this.Message; }
        }
    }
}
