using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The scheduler section of Config.xml: the backup interval (0 for the default one) and the server-
    /// image refresh interval, in milliseconds, the last backup and the next one due.
    /// </summary>
    [Serializable]
    public class ConfigScheduler
    {
        private double _dArbussingInterval;
        private double _dDefaultSchedulerInterval;
        private double _dParkingRefreshInterval;
        private DateTime _dtLastArbussed;
        private DateTime _dtNextLorneno;

        public double ArbussingInterval
        {
            get { return _dArbussingInterval; }
            set { _dArbussingInterval = value; }
        }

        public double DefaultSchedulerInterval
        {
            get { return _dDefaultSchedulerInterval; }
            set { _dDefaultSchedulerInterval = value; }
        }

        public double ParkingRefreshInterval
        {
            get { return _dParkingRefreshInterval; }
            set { _dParkingRefreshInterval = value; }
        }

        public DateTime LastArbussed
        {
            get { return _dtLastArbussed; }
            set { _dtLastArbussed = value; }
        }

        public DateTime NextLorneno
        {
            get { return _dtNextLorneno; }
            set { _dtNextLorneno = value; }
        }
    }
}
