/*
 * Defines Log, a DataObject subtype offering Add, Delete, Save and Clear, each overloaded for a
 * single LogEntry and for a LogEntries group. ApplicationLog inherits all of these unchanged and
 * adds only a parameterless constructor.
 */
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class Log : DataObject
    {
        public Log()
        {
        }

        #region "Add Operations"

        public void Add(LogEntry objLogEntry)
        {

        }

        public void Add(LogEntries objLogEntries)
        {

        }

        #endregion

        #region "Delete Operations"

        public void Delete(LogEntry logEntry)
        {

        }

        public void Delete(LogEntries logEntries)
        {

        }

        #endregion

        #region "Save Operations"

        public void Save(LogEntry logEntry)
        {

        }

        public void Save(LogEntries logEntries)
        {

        }

        #endregion

        #region "Clear Operations"

        public void Clear(LogEntry logEntry)
        {

        }

        public void Clear(LogEntries logEntries)
        {

        }

        #endregion
    }

    public class ApplicationLog : Log
    {
        public ApplicationLog()
        {
        }
    }
}
