using System;

namespace Lorneno.Common
{
    /// <summary>
    /// A problem an operation reports in its summary that did not stop it.
    /// </summary>
    [Serializable]
    public class Warning : Error
    {
        public Warning(string sTitle, string sDescription, Exception objException) : base(sTitle, sDescription, objException)
        {
        }
    }
}
