using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The application section of Config.xml: the product name and type (LornenoWorld or
    /// LornenoEnterprise), whether the member signs in automatically and the interval, in milliseconds,
    /// at which the connection to the server is checked.
    /// </summary>
    [Serializable]
    public class ConfigApplication
    {
        private string _sApplicationName;
        private string _sApplicatonType;
        private bool _bAutoLogin;
        private double _dPingerInterval;

        public string ApplicationName
        {
            get { return _sApplicationName; }
            set { _sApplicationName = value; }
        }

        public string ApplicatonType
        {
            get { return _sApplicatonType; }
            set { _sApplicatonType = value; }
        }

        public bool AutoLogin
        {
            get { return _bAutoLogin; }
            set { _bAutoLogin = value; }
        }

        public double PingerInterval
        {
            get { return _dPingerInterval; }
            set { _dPingerInterval = value; }
        }
    }
}
