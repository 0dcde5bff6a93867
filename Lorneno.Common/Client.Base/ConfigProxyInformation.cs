using System;
using System.Xml.Serialization;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The proxy section of Config.xml: whether a proxy is used (ProxyMode) and its server, port and
    /// credentials, as attributes of the ProxyInformation element (the updater set-up reads them so).
    /// </summary>
    [Serializable]
    public class ConfigProxyInformation
    {
        private bool _bProxyMode;
        private string _sProxyServerName;
        private string _sServerPort;
        private string _sDomainName;
        private string _sProxyUserName;
        private string _sProxyPassword;

        [XmlAttribute]
        public bool ProxyMode
        {
            get { return _bProxyMode; }
            set { _bProxyMode = value; }
        }

        [XmlAttribute]
        public string ProxyServerName
        {
            get { return _sProxyServerName; }
            set { _sProxyServerName = value; }
        }

        [XmlAttribute]
        public string ServerPort
        {
            get { return _sServerPort; }
            set { _sServerPort = value; }
        }

        [XmlAttribute]
        public string DomainName
        {
            get { return _sDomainName; }
            set { _sDomainName = value; }
        }

        [XmlAttribute]
        public string ProxyUserName
        {
            get { return _sProxyUserName; }
            set { _sProxyUserName = value; }
        }

        [XmlAttribute]
        public string ProxyPassword
        {
            get { return _sProxyPassword; }
            set { _sProxyPassword = value; }
        }
    }
}
