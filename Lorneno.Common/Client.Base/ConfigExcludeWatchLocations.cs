using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The watch locations Config.xml excludes from the backup, as the ConfigurationManager returns them (an array converts to this list).
    /// </summary>
    [Serializable]
    public class ConfigExcludeWatchLocations : IEnumerable
    {
        private ConfigWatchLocation[] _arrWatchLocations;

        public ConfigExcludeWatchLocations(ConfigWatchLocation[] arrWatchLocations)
        {
            _arrWatchLocations = arrWatchLocations == null ? new ConfigWatchLocation[0] : arrWatchLocations;
        }

        public static implicit operator ConfigExcludeWatchLocations(ConfigWatchLocation[] arrWatchLocations)
        {
            return new ConfigExcludeWatchLocations(arrWatchLocations);
        }

        public IEnumerator GetEnumerator()
        {
            return _arrWatchLocations.GetEnumerator();
        }
    }
}
