/*
 * Each property reads and writes its own field with no checks, so nothing ties the successful
 * figures to the totals. A caller can set SuccessfulFiles above TotalFiles. SummaryData carries
 * the same four figures without the title and description.
 */
using System;

namespace Lorneno.Common
{
    /// <summary>
    /// An operation's summary with its title and description: the files and bytes it had to
    /// process and those it processed.
    /// </summary>
    [Serializable]
    public class SummaryDetails
    {
        private string _sSummaryTitle;
        private string _sDescription;
        /// <summary>
        /// The byte count the operation had to process, paired with the file count in _lTotalFiles.
        /// </summary>
        private long _lTotalData;
        private long _lTotalFiles;
        /// <summary>
        /// The bytes actually processed. The caller sets it on its own, not worked out from
        /// _lTotalData.
        /// </summary>
        private long _lSuccessfulData;
        private long _lSuccessfulFiles;

        public string SummaryTitle
        {
            get { return _sSummaryTitle; }
            set { _sSummaryTitle = value; }
        }

        public string Description
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }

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

        public long SuccessfulData
        {
            get { return _lSuccessfulData; }
            set { _lSuccessfulData = value; }
        }

        public long SuccessfulFiles
        {
            get { return _lSuccessfulFiles; }
            set { _lSuccessfulFiles = value; }
        }
    }
}
