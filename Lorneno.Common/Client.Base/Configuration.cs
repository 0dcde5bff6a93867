using System;
using System.Xml.Serialization;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The client's settings, as Config.xml holds them (XML-serialized); the encrypted backup
    /// Config.xml.Bak holds the same XML, under the root element Config. A section missing from
    /// an older file is null.
    /// </summary>
    [Serializable]
    [XmlRoot("Config")]
    public class Configuration
    {
        public ConfigApplication Application;
        public ConfigFirstTimeRunInfo FirstTimeRunInfo;
        public ConfigScheduler Scheduler;
        public ConfigArbussing Arbussing;
        public ConfigMemberShip MemberShip;
        public ConfigReserved Reserved;
        public ConfigProxyInformation ProxyInformation;
        public ConfigRefPool ReferencePool;
        public ConfigDeviceInformation Device;

        [XmlArrayItem("WatchLocation")]
        public ConfigWatchLocation[] WatchLocations;

        [XmlArrayItem("WatchLocation")]
        public ConfigWatchLocation[] ExcludedWatchLocations;

        [XmlArrayItem("Filter")]
        public ConfigFilter[] Filters;

        [XmlArrayItem("WebConnection")]
        public ConfigWebConnection[] WebConnections;
    }
}
