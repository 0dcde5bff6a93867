using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A member of the backup service: the IDs the server gives, the login (e-mail) and the
    /// password hash the member signs in with.
    /// </summary>
    [Serializable]
    public class Member
    {
        private string _sMemberID;
        private string _sMemberShipID;
        private string _sLoginID;
        private string _sPassword;
        private string _sFirstName;

        public string MemberID
        {
            get { return _sMemberID; }
            set { _sMemberID = value; }
        }

        public string MemberShipID
        {
            get { return _sMemberShipID; }
            set { _sMemberShipID = value; }
        }

        public string LoginID
        {
            get { return _sLoginID; }
            set { _sLoginID = value; }
        }

        public string Password
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }

        public string FirstName
        {
            get { return _sFirstName; }
            set { _sFirstName = value; }
        }
    }
}
