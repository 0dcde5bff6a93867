using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A share on the collaboration service: its name and description, the member who made it
    /// (ModeratorID), when it was made (UTC) and for how many days it is valid (-1: for ever),
    /// its kind, its password (empty for none) and its settings.
    /// </summary>
    [Serializable]
    public class LornenoShare
    {
        private string _sLornenoShareID;
        private string _sName;
        private string _sDescription;
        private string _sModeratorID;
        private int _iValidityPeriod;
        private DateTime _dtCreationDate;
        private string _sPassword;
        private bool _bIsActive;
        private string _sSecurityDescriptor;
        private bool _bSpy;
        private ShareType _enType;
        private bool _bIsDeliveryNotifiable;

        public string LornenoShareID
        {
            get { return _sLornenoShareID; }
            set { _sLornenoShareID = value; }
        }

        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public string Description
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }

        public string ModeratorID
        {
            get { return _sModeratorID; }
            set { _sModeratorID = value; }
        }

        /// <summary>
        /// Days the share is valid from its creation; -1 is for ever.
        /// </summary>
        public int ValidityPeriod
        {
            get { return _iValidityPeriod; }
            set { _iValidityPeriod = value; }
        }

        public DateTime CreationDate
        {
            get { return _dtCreationDate; }
            set { _dtCreationDate = value; }
        }

        public string Password
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }

        public bool IsActive
        {
            get { return _bIsActive; }
            set { _bIsActive = value; }
        }

        public string SecurityDescriptor
        {
            get { return _sSecurityDescriptor; }
            set { _sSecurityDescriptor = value; }
        }

        /// <summary>
        /// Whether the moderator is told when the members open the share.
        /// </summary>
        public bool Spy
        {
            get { return _bSpy; }
            set { _bSpy = value; }
        }

        public ShareType Type
        {
            get { return _enType; }
            set { _enType = value; }
        }

        /// <summary>
        /// Whether the sender is told when a couriered share is delivered.
        /// </summary>
        public bool IsDeliveryNotifiable
        {
            get { return _bIsDeliveryNotifiable; }
            set { _bIsDeliveryNotifiable = value; }
        }
    }
}
