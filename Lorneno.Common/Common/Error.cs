using System;

namespace Lorneno.Common
{
    /// <summary>
    /// A failure an operation (backup, retrieval...) reports in its summary: a title, a
    /// description and the exception behind it.
    /// </summary>
    [Serializable]
    public class Error
    {
        private string _sTitle;
        private string _sDescription;
        private Exception _objException;

        public Error(string sTitle, string sDescription, Exception objException)
        {
            _sTitle = sTitle;
            _sDescription = sDescription;
            _objException = objException;
        }

        public string Title
        {
            get { return _sTitle; }
        }

        public string Description
        {
            get { return _sDescription; }
        }

        public Exception Exception
        {
            get { return _objException; }
        }
    }
}
