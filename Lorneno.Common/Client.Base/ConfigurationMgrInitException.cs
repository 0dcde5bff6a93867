using System;
using System.Runtime.Serialization;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The configuration manager could not be made; the screens catch it around
    /// ConfigurationManager.CreateConfiguration.
    /// </summary>
    [Serializable]
    public class ConfigurationMgrInitException : Exception
    {
        public ConfigurationMgrInitException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ConfigurationMgrInitException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
