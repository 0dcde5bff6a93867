using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// This machine as registered with the server (a device of the member).
    /// </summary>
    [Serializable]
    public class ConfigDeviceInformation
    {
        private string _sDeviceID;
        private string _sDeviceName;
        private string _sDescription;

        public string DeviceID
        {
            get { return _sDeviceID; }
            set { _sDeviceID = value; }
        }

        public string DeviceName
        {
            get { return _sDeviceName; }
            set { _sDeviceName = value; }
        }

        public string Description
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }
    }
}
