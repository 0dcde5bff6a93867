/*
 * A serializable settings holder in which every property just reads and writes its own private
 * field, with no checks and no derived values. WebCallManager reads MemberID, LoginID and Password
 * from it whenever no member has been kept from a sign-in.
 */
using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The membership section of Config.xml: the member signed in on this machine (the password as its
    /// hash) and the space, in bytes, and validity of the membership.
    /// </summary>
    [Serializable]
    public class ConfigMemberShip
    {
        private string _sMemberID;
        private string _sMemberShipID;
        private string _sLoginID;
        private string _sMemberName;
        /// <summary>
        /// CreateHeader copies this value unchanged into the header's Password.
        /// </summary>
        private string _sPassword;
        /// <summary>
        /// The three space values are stored independently, and nothing here keeps SpaceLeft equal
        /// to SpaceProvided minus SpaceOccupied: 1000 provided and 400 occupied only read back as
        /// 600 left if the writer sets it.
        /// </summary>
        private long _lSpaceProvided;
        private long _lSpaceOccupied;
        private long _lSpaceLeft;
        /// <summary>
        /// Stays DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _dtValidUpto;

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

        public string MemberName
        {
            get { return _sMemberName; }
            set { _sMemberName = value; }
        }

        public string Password
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }

        public long SpaceProvided
        {
            get { return _lSpaceProvided; }
            set { _lSpaceProvided = value; }
        }

        public long SpaceOccupied
        {
            get { return _lSpaceOccupied; }
            set { _lSpaceOccupied = value; }
        }

        public long SpaceLeft
        {
            get { return _lSpaceLeft; }
            set { _lSpaceLeft = value; }
        }

        public DateTime ValidUpto
        {
            get { return _dtValidUpto; }
            set { _dtValidUpto = value; }
        }
    }
}
