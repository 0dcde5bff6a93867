/*
 * Pairs a byte size with an ArchivalFileState in a DataObject subclass; both are plain get/set
 * values with no checks, starting at zero and None.
 */
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class StateSizeBag : DataObject
    {
        public StateSizeBag()
        {
 
        }
        #region PROPERTIES

        public long Size
        {
            get { return lnSize; }
            set { lnSize = value; }
        }

        public ArchivalFileState FileState
        {
            get { return fileState; }
            set { fileState = value; }
        }

        #endregion
        #region PRIVATE INSTANCE VARIABLES

        long lnSize;
        ArchivalFileState fileState;

        #endregion
    }
}
