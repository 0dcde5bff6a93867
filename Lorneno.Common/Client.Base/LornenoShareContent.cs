using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file in a share: LornenoShareContentID is the backed-up file's LornenoFileID, with the
    /// share, the member who put it there and the level it is shared at.
    /// </summary>
    [Serializable]
    public class LornenoShareContent
    {
        /// <summary>
        /// How a content is shared: the file itself (rich share) or access to it (courier).
        /// </summary>
        public enum Level
        {
            File = 0,
            Access = 1
        }

        private string _sLornenoShareContentID;
        private string _sLornenoShareID;
        private string _sLornenoShareMemberID;
        private string _sSecurityDescriptor;
        private Level _enShareLevel;

        public string LornenoShareContentID
        {
            get { return _sLornenoShareContentID; }
            set { _sLornenoShareContentID = value; }
        }

        public string LornenoShareID
        {
            get { return _sLornenoShareID; }
            set { _sLornenoShareID = value; }
        }

        public string LornenoShareMemberID
        {
            get { return _sLornenoShareMemberID; }
            set { _sLornenoShareMemberID = value; }
        }

        public string SecurityDescriptor
        {
            get { return _sSecurityDescriptor; }
            set { _sSecurityDescriptor = value; }
        }

        public Level ShareLevel
        {
            get { return _enShareLevel; }
            set { _enShareLevel = value; }
        }
    }
}
