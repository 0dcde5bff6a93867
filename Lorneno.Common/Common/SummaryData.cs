using System;

namespace Lorneno.Common
{
    /// <summary>
    /// The figures of an operation's summary: the files and bytes it had to process and those it
    /// processed.
    /// </summary>
    [Serializable]
    public class SummaryData
    {
        private long _lTotalData;
        private long _lTotalFiles;
        private long _lSuccessFulData;
        private long _lSuccessFulWrittenFiles;

        public long TotalData
        {
            get { return _lTotalData; }
            set { _lTotalData = value; }
        }

        public long TotalFiles
        {
            get { return _lTotalFiles; }
            set { _lTotalFiles = value; }
        }

        public long SuccessFulData
        {
            get { return _lSuccessFulData; }
            set { _lSuccessFulData = value; }
        }

        public long SuccessFulWrittenFiles
        {
            get { return _lSuccessFulWrittenFiles; }
            set { _lSuccessFulWrittenFiles = value; }
        }
    }
}
