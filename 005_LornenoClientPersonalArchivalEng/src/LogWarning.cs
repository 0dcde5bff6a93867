using System.Xml.Serialization;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Summary description for LogWarning.
    /// </summary>
    public class LogWarning : LogEntry
    {
        /// <summary>
        /// Takes all of its state from LogEntry and adds none of its own.
        /// </summary>
        public LogWarning()
            : base()
        {
        }
    }
}
