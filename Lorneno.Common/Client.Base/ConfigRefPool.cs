using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The reference-pool section of Config.xml: how much of the backed-up data, in percent, the
    /// reference pool on this machine may hold.
    /// </summary>
    [Serializable]
    public class ConfigRefPool
    {
        private int _iSize;

        public int Size
        {
            get { return _iSize; }
            set { _iSize = value; }
        }
    }
}
