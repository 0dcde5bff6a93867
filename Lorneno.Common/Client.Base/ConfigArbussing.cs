using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The backup section of Config.xml: the chunk size, in bytes, files are uploaded in, and the
    /// comma-separated file types backed up by default.
    /// </summary>
    [Serializable]
    public class ConfigArbussing
    {
        private int _iArbussingChunkSize;
        private string _sDefaultArbussingFilters;

        public int ArbussingChunkSize
        {
            get { return _iArbussingChunkSize; }
            set { _iArbussingChunkSize = value; }
        }

        public string DefaultArbussingFilters
        {
            get { return _sDefaultArbussingFilters; }
            set { _sDefaultArbussingFilters = value; }
        }
    }
}
