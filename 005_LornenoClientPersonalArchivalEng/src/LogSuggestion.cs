using System.Xml.Serialization;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Summary description for LogSuggestion.
    /// </summary>
    public class LogSuggestion: LogEntry
    {
        /// <summary>
        /// Takes all of its state from LogEntry and adds none of its own.
        /// </summary>
        public LogSuggestion()
            : base()
        {
        }
    }
}
