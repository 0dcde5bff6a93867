using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A member of a share: the share, the member's ID in it, e-mail address and name, and the
    /// member's rights (SecurityDescriptor).
    /// </summary>
    [Serializable]
    public class LornenoShareMember
    {
        private string _sLornenoShareMemberID;
        private string _sLornenoShareID;
        private string _sEmailID;
        private string _sName;
        private string _sSecurityDescriptor;

        public string LornenoShareMemberID
        {
            get { return _sLornenoShareMemberID; }
            set { _sLornenoShareMemberID = value; }
        }

        public string LornenoShareID
        {
            get { return _sLornenoShareID; }
            set { _sLornenoShareID = value; }
        }

        public string EmailID
        {
            get { return _sEmailID; }
            set { _sEmailID = value; }
        }

        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public string SecurityDescriptor
        {
            get { return _sSecurityDescriptor; }
            set { _sSecurityDescriptor = value; }
        }
    }
}
