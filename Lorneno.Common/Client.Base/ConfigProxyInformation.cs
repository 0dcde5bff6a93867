using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The proxy section of Config.xml: whether a proxy is used (ProxyMode) and its server, port and
    /// credentials.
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

        public bool ProxyMode
        {
            get { return _bProxyMode; }
            set { _bProxyMode = value; }
        }

        public string ProxyServerName
        {
            get { return _sProxyServerName; }
            set { _sProxyServerName = value; }
        }

        public string ServerPort
        {
            get { return _sServerPort; }
            set { _sServerPort = value; }
        }

        public string DomainName
        {
            get { return _sDomainName; }
            set { _sDomainName = value; }
        }

        public string ProxyUserName
        {
            get { return _sProxyUserName; }
            set { _sProxyUserName = value; }
        }

        public string ProxyPassword
        {
            get { return _sProxyPassword; }
            set { _sProxyPassword = value; }
        }
    }
}
