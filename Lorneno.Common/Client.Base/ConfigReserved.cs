using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The reserved section of Config.xml: Reserved0 "true" when a password is required, Reserved1 and
    /// Reserved2 "true"/"false" flags of the first run, Reserved10 and Reserved11 true when the
    /// operation summaries are not to be shown again.
    /// </summary>
    [Serializable]
    public class ConfigReserved
    {
        private string _sReserved0;
        private string _sReserved1;
        private string _sReserved2;
        private bool _bReserved10;
        private bool _bReserved11;

        public string Reserved0
        {
            get { return _sReserved0; }
            set { _sReserved0 = value; }
        }

        public string Reserved1
        {
            get { return _sReserved1; }
            set { _sReserved1 = value; }
        }

        public string Reserved2
        {
            get { return _sReserved2; }
            set { _sReserved2 = value; }
        }

        public bool Reserved10
        {
            get { return _bReserved10; }
            set { _bReserved10 = value; }
        }

        public bool Reserved11
        {
            get { return _bReserved11; }
            set { _bReserved11 = value; }
        }
    }
}
