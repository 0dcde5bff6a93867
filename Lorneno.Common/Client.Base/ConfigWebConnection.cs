using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A web service the client calls: its name (the appSettings key of its encrypted address) and its
    /// address.
    /// </summary>
    [Serializable]
    public class ConfigWebConnection
    {
        private string _sName;
        private string _sServiceAddress;

        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public string ServiceAddress
        {
            get { return _sServiceAddress; }
            set { _sServiceAddress = value; }
        }
    }
}
