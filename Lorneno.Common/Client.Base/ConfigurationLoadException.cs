using System;
using System.Runtime.Serialization;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// Config.xml could not be read or is not a configuration.
    /// </summary>
    [Serializable]
    public class ConfigurationLoadException : ConfigurationMgrInitException
    {
        public ConfigurationLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ConfigurationLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
