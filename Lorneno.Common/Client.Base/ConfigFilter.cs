using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file type (such as "doc") the backup selects, as Config.xml keeps it.
    /// </summary>
    [Serializable]
    public class ConfigFilter
    {
        private string _sFiltersName;

        public string FiltersName
        {
            get { return _sFiltersName; }
            set { _sFiltersName = value; }
        }
    }
}
