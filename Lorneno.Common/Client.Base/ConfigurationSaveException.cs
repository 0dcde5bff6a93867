using System;
using System.Runtime.Serialization;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// Config.xml (or its backup) could not be written.
    /// </summary>
    [Serializable]
    public class ConfigurationSaveException : Exception
    {
        public ConfigurationSaveException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ConfigurationSaveException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
