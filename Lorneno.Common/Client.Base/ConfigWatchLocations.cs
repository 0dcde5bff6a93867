using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The watch locations of Config.xml, as the ConfigurationManager returns them (an array converts to this list).
    /// </summary>
    [Serializable]
    public class ConfigWatchLocations : IEnumerable
    {
        private ConfigWatchLocation[] _arrWatchLocations;

        public ConfigWatchLocations(ConfigWatchLocation[] arrWatchLocations)
        {
            _arrWatchLocations = arrWatchLocations == null ? new ConfigWatchLocation[0] : arrWatchLocations;
        }

        public static implicit operator ConfigWatchLocations(ConfigWatchLocation[] arrWatchLocations)
        {
            return new ConfigWatchLocations(arrWatchLocations);
        }

        public IEnumerator GetEnumerator()
        {
            return _arrWatchLocations.GetEnumerator();
        }
    }
}
