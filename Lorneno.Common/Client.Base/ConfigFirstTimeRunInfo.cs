using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// Whether the backup (PCE) and archival (PAE) engines are yet to run for the first time.
    /// </summary>
    [Serializable]
    public class ConfigFirstTimeRunInfo
    {
        private bool _bIsPCEFirstTimeRun = true;
        private bool _bIsPAEFirstTimeRun = true;

        public bool IsPCEFirstTimeRun
        {
            get { return _bIsPCEFirstTimeRun; }
            set { _bIsPCEFirstTimeRun = value; }
        }

        public bool IsPAEFirstTimeRun
        {
            get { return _bIsPAEFirstTimeRun; }
            set { _bIsPAEFirstTimeRun = value; }
        }
    }
}
