using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// The client's settings (Config.xml) for the whole program: one manager, made by
    /// CreateConfiguration, whose Get methods return the sections held in memory and whose Set
    /// methods replace them (raising the change events); Save writes them to Config.xml, as XML,
    /// and to its encrypted backup Config.xml.Bak, Load reads them back.
    /// </summary>
    public class ConfigurationManager
    {
        private const string BackupExtension = ".Bak";

        private static ConfigurationManager _objInstance;
        private static readonly object _objInstanceSync = new object();

        private readonly string _sFilePath;
        private readonly object _objSync = new object();
        private Configuration _objConfiguration;

        public event OnWatchLocationsChangeHandler OnWatchLocationsChange;
        public event OnWatchLocationsChangeHandler OnExWatchLocationChange;
        public event OnMemberShipChangeHandler OnMemberShipChange;
        public event OnSchedulerChangeHandler OnSchedulerChange;
        public event OnFiltersChangeHandler OnFiltersChange;

        private ConfigurationManager(string sFilePath)
        {
            _sFilePath = sFilePath;
        }

        #region Creation

        /// <summary>
        /// The manager of the Config.xml at sFilePath, loaded from it when first made for that
        /// path. Throws ConfigurationLoadException when the file cannot be read.
        /// </summary>
        public static ConfigurationManager CreateConfiguration(string sFilePath)
        {
            ArgumentValidation.CheckForEmptyString(sFilePath, "sFilePath");
            lock (_objInstanceSync)
            {
                if (_objInstance == null || _objInstance._sFilePath != sFilePath)
                {
                    ConfigurationManager objManager = new ConfigurationManager(sFilePath);
                    objManager.Load();
                    _objInstance = objManager;
                }
                return _objInstance;
            }
        }

        /// <summary>
        /// The manager made last, or that of the user's Config.xml (Helper.GetConfigXMLPath)
        /// when none was made yet.
        /// </summary>
        public static ConfigurationManager CreateConfiguration()
        {
            lock (_objInstanceSync)
            {
                if (_objInstance != null)
                {
                    return _objInstance;
                }
            }
            return CreateConfiguration(Helper.GetConfigXMLPath());
        }

        /// <summary>
        /// Writes the default settings to sFilePath (and its backup).
        /// </summary>
        public static void CreateDefaultConfiguration(string sFilePath)
        {
            CreateDefaultConfiguration(sFilePath, null);
        }

        /// <summary>
        /// Writes objConfiguration (the default settings when it is null) to sFilePath (and its
        /// backup); a manager already made for that path takes them.
        /// </summary>
        public static void CreateDefaultConfiguration(string sFilePath, Configuration objConfiguration)
        {
            ArgumentValidation.CheckForEmptyString(sFilePath, "sFilePath");
            ConfigurationManager objManager = new ConfigurationManager(sFilePath);
            objManager._objConfiguration = objConfiguration == null ? GetDefaultConfiguration() : objConfiguration;
            objManager.Save();
            lock (_objInstanceSync)
            {
                if (_objInstance != null && _objInstance._sFilePath == sFilePath)
                {
                    _objInstance.Load();
                }
            }
        }

        private static Configuration GetDefaultConfiguration()
        {
            Configuration objConfiguration = new Configuration();

            objConfiguration.Application = new ConfigApplication();
            objConfiguration.Application.ApplicationName = "Lorneno";
            objConfiguration.Application.ApplicatonType = "LornenoWorld";
            objConfiguration.Application.PingerInterval = 60000;

            objConfiguration.FirstTimeRunInfo = new ConfigFirstTimeRunInfo();

            // Intervals in milliseconds: a backup every 15 minutes, the server image every 30 minutes
            // (the settings screen's own fallbacks).
            objConfiguration.Scheduler = new ConfigScheduler();
            objConfiguration.Scheduler.DefaultSchedulerInterval = 15 * 60 * 1000;
            objConfiguration.Scheduler.ParkingRefreshInterval = 30 * 60 * 1000;
            objConfiguration.Scheduler.LastArbussed = DateTime.MinValue;
            objConfiguration.Scheduler.NextLorneno = DateTime.MinValue;

            objConfiguration.Arbussing = new ConfigArbussing();
            objConfiguration.Arbussing.ArbussingChunkSize = 64 * 1024;
            objConfiguration.Arbussing.DefaultArbussingFilters = "doc,xls,ppt,pdf,txt,rtf,htm,html,jpg,gif,png,bmp,mp3,wav,zip";

            objConfiguration.MemberShip = new ConfigMemberShip();

            objConfiguration.Reserved = new ConfigReserved();
            objConfiguration.Reserved.Reserved0 = "false";
            objConfiguration.Reserved.Reserved1 = "false";
            objConfiguration.Reserved.Reserved2 = "false";

            objConfiguration.ProxyInformation = new ConfigProxyInformation();

            objConfiguration.ReferencePool = new ConfigRefPool();
            objConfiguration.ReferencePool.Size = 20;

            objConfiguration.Device = new ConfigDeviceInformation();

            objConfiguration.WatchLocations = new ConfigWatchLocation[0];
            objConfiguration.ExcludedWatchLocations = new ConfigWatchLocation[0];
            objConfiguration.Filters = new ConfigFilter[0];

            // Each name is the appSettings key of the service's encrypted address.
            string[] arrServiceNames = new string[] { "BackupServiceAddress", "CollaborationServiceAddress", "MyLornenoServiceAddress", "PublishingServiceAddress" };
            objConfiguration.WebConnections = new ConfigWebConnection[arrServiceNames.Length];
            for (int i = 0; i < arrServiceNames.Length; i++)
            {
                objConfiguration.WebConnections[i] = new ConfigWebConnection();
                objConfiguration.WebConnections[i].Name = arrServiceNames[i];
            }
            return objConfiguration;
        }

        #endregion

        #region Load and Save

        /// <summary>
        /// Reads Config.xml into memory, replacing the sections held. Throws
        /// ConfigurationLoadException when the file is missing, unreadable or not a configuration.
        /// </summary>
        public void Load()
        {
            lock (_objSync)
            {
                try
                {
                    _objConfiguration = (Configuration)XMLSerializationHelper.Deserialize(typeof(Configuration), _sFilePath);
                }
                catch (Exception ex)
                {
                    throw new ConfigurationLoadException("Unable to load the configuration from " + _sFilePath, ex);
                }
            }
        }

        /// <summary>
        /// Writes the sections held to Config.xml (UTF-8 XML) and to Config.xml.Bak: the same XML
        /// encrypted with the configuration crypto settings, as ASCII (Base64) text. Throws
        /// ConfigurationSaveException when either cannot be written.
        /// </summary>
        public void Save()
        {
            lock (_objSync)
            {
                try
                {
                    byte[] arrXml = ToXml(_objConfiguration);
                    File.WriteAllBytes(_sFilePath, arrXml);

                    CryptoSettings objCryptoSettings = new CryptoSettingsGenerator().GetConfigurationCryptoSettings();
                    string sEncrypted = RijndaelCryptoHelper.Encrypt(Encoding.UTF8.GetString(arrXml), objCryptoSettings);
                    File.WriteAllBytes(_sFilePath + BackupExtension, Encoding.ASCII.GetBytes(sEncrypted));
                }
                catch (Exception ex)
                {
                    throw new ConfigurationSaveException("Unable to save the configuration to " + _sFilePath, ex);
                }
            }
        }

        private static byte[] ToXml(Configuration objConfiguration)
        {
            XmlWriterSettings objSettings = new XmlWriterSettings();
            objSettings.Encoding = new UTF8Encoding(false);
            objSettings.Indent = true;
            using (MemoryStream objStream = new MemoryStream())
            {
                using (XmlWriter objWriter = XmlWriter.Create(objStream, objSettings))
                {
                    new XmlSerializer(typeof(Configuration)).Serialize(objWriter, objConfiguration);
                }
                return objStream.ToArray();
            }
        }

        #endregion

        #region Sections

        public ConfigApplication GetApplicationConfiguration()
        {
            return _objConfiguration.Application;
        }

        public void SetApplicationConfiguration(ConfigApplication objConfigApplication)
        {
            _objConfiguration.Application = objConfigApplication;
        }

        /// <summary>
        /// Only flags the file holds as false end a first run: a Config.xml without the section
        /// gets one with both flags true.
        /// </summary>
        public ConfigFirstTimeRunInfo GetApplicationFirstTimeRunInfo()
        {
            if (_objConfiguration.FirstTimeRunInfo == null)
            {
                _objConfiguration.FirstTimeRunInfo = new ConfigFirstTimeRunInfo();
            }
            return _objConfiguration.FirstTimeRunInfo;
        }

        public void SetApplicationFirstTimeRunInfo(ConfigFirstTimeRunInfo objFirstTimeRunInfo)
        {
            _objConfiguration.FirstTimeRunInfo = objFirstTimeRunInfo;
        }

        public ConfigScheduler GetSchedulerConfiguration()
        {
            return _objConfiguration.Scheduler;
        }

        public void SetSchedulerConfiguration(ConfigScheduler objConfigScheduler)
        {
            _objConfiguration.Scheduler = objConfigScheduler;
            if (OnSchedulerChange != null)
            {
                OnSchedulerChange(objConfigScheduler);
            }
        }

        public ConfigArbussing GetArbussingConfiguration()
        {
            return _objConfiguration.Arbussing;
        }

        public void SetArbussingConfiguration(ConfigArbussing objConfigArbussing)
        {
            _objConfiguration.Arbussing = objConfigArbussing;
        }

        public ConfigMemberShip GetMemberShipConfiguration()
        {
            return _objConfiguration.MemberShip;
        }

        public void SetMemberShipConfiguration(ConfigMemberShip objConfigMemberShip)
        {
            _objConfiguration.MemberShip = objConfigMemberShip;
            if (OnMemberShipChange != null)
            {
                OnMemberShipChange(objConfigMemberShip);
            }
        }

        /// <summary>
        /// Null for a Config.xml written before the section was introduced.
        /// </summary>
        public ConfigReserved GetReservedConfiguration()
        {
            return _objConfiguration.Reserved;
        }

        public void SetReservedConfiguration(ConfigReserved objConfigReserved)
        {
            _objConfiguration.Reserved = objConfigReserved;
        }

        public ConfigProxyInformation GetProxyInformation()
        {
            return _objConfiguration.ProxyInformation;
        }

        public void SetProxyInformation(ConfigProxyInformation objProxyInformation)
        {
            _objConfiguration.ProxyInformation = objProxyInformation;
        }

        public ConfigRefPool GetReferencePoolConfiguration()
        {
            return _objConfiguration.ReferencePool;
        }

        public void SetReferencePoolConfiguration(ConfigRefPool objConfigRefPool)
        {
            _objConfiguration.ReferencePool = objConfigRefPool;
        }

        public void SetDeviceConfiguration(ConfigDeviceInformation objDeviceInformation)
        {
            _objConfiguration.Device = objDeviceInformation;
        }

        /// <summary>
        /// The watched locations; none (an empty array) when Config.xml holds none.
        /// </summary>
        public ConfigWatchLocation[] GetWatchLocationsConfiguration()
        {
            return _objConfiguration.WatchLocations == null ? new ConfigWatchLocation[0] : _objConfiguration.WatchLocations;
        }

        public void SetWatchLocationsConfiguration(ConfigWatchLocation[] arrWatchLocations)
        {
            _objConfiguration.WatchLocations = arrWatchLocations;
            if (OnWatchLocationsChange != null)
            {
                OnWatchLocationsChange(arrWatchLocations);
            }
        }

        /// <summary>
        /// The locations left out of the backup; none (an empty array) when Config.xml holds none.
        /// </summary>
        public ConfigWatchLocation[] GetExcludedWatchLocationsConfiguration()
        {
            return _objConfiguration.ExcludedWatchLocations == null ? new ConfigWatchLocation[0] : _objConfiguration.ExcludedWatchLocations;
        }

        public void SetExcludedWatchLocationsConfiguration(ConfigWatchLocation[] arrWatchLocations)
        {
            _objConfiguration.ExcludedWatchLocations = arrWatchLocations;
            if (OnExWatchLocationChange != null)
            {
                OnExWatchLocationChange(arrWatchLocations);
            }
        }

        /// <summary>
        /// The file types backed up; none (an empty array) when Config.xml holds none.
        /// </summary>
        public ConfigFilter[] GetFiltersConfiguration()
        {
            return _objConfiguration.Filters == null ? new ConfigFilter[0] : _objConfiguration.Filters;
        }

        public void SetFiltersConfiguration(ConfigFilter[] arrFilters)
        {
            _objConfiguration.Filters = arrFilters;
            if (OnFiltersChange != null)
            {
                OnFiltersChange(arrFilters);
            }
        }

        /// <summary>
        /// The web services the client calls; none (an empty array) when Config.xml holds none.
        /// </summary>
        public ConfigWebConnection[] GetWebConnectionConfiguration()
        {
            return _objConfiguration.WebConnections == null ? new ConfigWebConnection[0] : _objConfiguration.WebConnections;
        }

        public void SetWebConnectionConfiguration(ConfigWebConnection[] arrWebConnections)
        {
            _objConfiguration.WebConnections = arrWebConnections;
        }

        #endregion
    }
}
