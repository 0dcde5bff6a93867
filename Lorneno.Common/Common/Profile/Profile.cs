using System;

namespace Lorneno.Common.Profile
{
    /// <summary>
    /// Settings kept as named entries in named sections (such as Check.xml). A profile that is
    /// not read-only keeps other writers out of its file while it reads it; a read-only one
    /// lets them write.
    /// </summary>
    public abstract class Profile
    {
        private bool _bReadOnly;

        public bool ReadOnly
        {
            get { return _bReadOnly; }
            set { _bReadOnly = value; }
        }

        public abstract bool HasSection(string sSection);

        /// <summary>
        /// The names of the entries of the section, in order; none when the section is not there.
        /// </summary>
        public abstract string[] GetEntryNames(string sSection);

        /// <summary>
        /// The value of the entry; null when the entry or its section is not there.
        /// </summary>
        public abstract object GetValue(string sSection, string sEntry);
    }
}
