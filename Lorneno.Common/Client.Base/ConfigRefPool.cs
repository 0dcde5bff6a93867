using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The reference-pool section of Config.xml: how many references are kept on this machine.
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
