using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A member's subscription as the server reports it: the space allocated and occupied and the
    /// balance left, in bytes, and when it expires.
    /// </summary>
    [Serializable]
    public class MemberShip
    {
        private long _lSpaceAllocated;
        private long _lSpaceOccupied;
        private long _lBalance;
        private DateTime _dtExpirationDate;

        public long SpaceAllocated
        {
            get { return _lSpaceAllocated; }
            set { _lSpaceAllocated = value; }
        }

        public long SpaceOccupied
        {
            get { return _lSpaceOccupied; }
            set { _lSpaceOccupied = value; }
        }

        public long Balance
        {
            get { return _lBalance; }
            set { _lBalance = value; }
        }

        public DateTime ExpirationDate
        {
            get { return _dtExpirationDate; }
            set { _dtExpirationDate = value; }
        }
    }
}
