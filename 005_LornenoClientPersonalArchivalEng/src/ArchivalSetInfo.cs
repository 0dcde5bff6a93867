using System.Collections;

using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// This class encapsulates the info related to a folder in an archival set
    /// </summary>
    public class ArchivalSetInfo
    {
        private string _ParentFolderName;

        /// <summary>
        /// Holds plain path strings, in the order they were added.
        /// </summary>
        private ArrayList _FI;

        /// <summary>
        /// Child folder infos, keyed by each child's ArchivalDirectoryName().
        /// </summary>
        private Hashtable htArchivalSetInfos;
        #region Constructors and Properties

        /// <summary>
        /// Private, so every instance gets a folder name through the public constructor while still
        /// getting both collections created here.
        /// </summary>
        private ArchivalSetInfo()
        {
            htArchivalSetInfos = new Hashtable();
            _FI = new ArrayList();
        }

        public ArchivalSetInfo this[string strDirectoryName]
        {
            get
            {
                // Hashtable returns null for a missing key, so an unknown directory gives null
                // rather than an exception.
                ArchivalSetInfo objArchivalSetInfo = (ArchivalSetInfo)htArchivalSetInfos[strDirectoryName];
                return objArchivalSetInfo;
            }
        }

        /// <summary>
        /// This constructor takes the value of the parameter and creates a new ArchivalSetInfo instance based on it.
        /// </summary>
        /// <param name="sParentFolderPath">the folder from which this object is to be derived</param>
        public ArchivalSetInfo(string sParentFolderPath) : this()
        {
            _ParentFolderName = sParentFolderPath;
        }

        #endregion
        #region Methods

        public string[] GetArchivalFiles()
        {
            // Copies into a new array, so changing the array does not change this set.
            return (string[])_FI.ToArray(typeof(string));
        }
        public string ArchivalDirectoryName()
        {
            return _ParentFolderName;
        }
        public IEnumerator GetArchivalDirectories()
        {
            // Hashtable keys come back in no particular order. Adding a child while enumerating
            // invalidates the enumerator.
            return htArchivalSetInfos.Keys.GetEnumerator();
        }

        /// <summary>
        /// This method would add a file to the archival set info
        /// </summary>
        public void AddFiles(string sFilePath)
        {
            // Duplicates are kept; the same path can be added twice.
            _FI.Add(sFilePath);
        }

        public void AddArchivalSetInfo(ArchivalSetInfo objArchivalSetInfo)
        {
            // Hashtable.Add throws ArgumentException for a folder name that is already present,
            // and ArgumentNullException when the name is null.
            htArchivalSetInfos.Add(objArchivalSetInfo.ArchivalDirectoryName(), objArchivalSetInfo);
        }
        #endregion
    }
}
