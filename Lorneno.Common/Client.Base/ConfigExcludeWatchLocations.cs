using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The watch locations Config.xml excludes from the backup, as the ConfigurationManager
    /// returns them (an array converts to this list).
    /// </summary>
    [Serializable]
    public class ConfigExcludeWatchLocations : ConfigWatchLocations
    {
        public ConfigExcludeWatchLocations(ConfigWatchLocation[] arrWatchLocations) : base(arrWatchLocations)
        {
        }

        public static implicit operator ConfigExcludeWatchLocations(ConfigWatchLocation[] arrWatchLocations)
        {
            return new ConfigExcludeWatchLocations(arrWatchLocations);
        }
    }
}
