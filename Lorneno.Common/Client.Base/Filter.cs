using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file type (such as ".doc") that selects the files of a watch location or an archival job.
    /// Two filters with the same name are equal.
    /// </summary>
    [Serializable]
    [EntityMap("FILTER")]
    public class Filter : DataObject
    {
        private string _sFilterID;
        private string _sFilterName;
        private string _sArchivalJobID;

        public Filter()
        {
        }

        public Filter(string sFilterName)
        {
            _sFilterName = sFilterName;
        }

        [PropertyMap("FILTERID")]
        [PrimaryKey()]
        public string FilterID
        {
            get { return _sFilterID; }
            set { _sFilterID = value; }
        }

        [PropertyMap("FILTERNAME")]
        public string FilterName
        {
            get { return _sFilterName; }
            set { _sFilterName = value; }
        }

        [PropertyMap("ARCHIVALJOBID")]
        public string ArchivalJobID
        {
            get { return _sArchivalJobID; }
            set { _sArchivalJobID = value; }
        }

        /// <summary>
        /// The filter's name, as the settings screens read a filter.
        /// </summary>
        public static explicit operator string(Filter objFilter)
        {
            return objFilter == null ? null : objFilter.FilterName;
        }

        public override bool Equals(object obj)
        {
            Filter objFilter = obj as Filter;
            return objFilter != null && objFilter.FilterName == this.FilterName;
        }

        public override int GetHashCode()
        {
            return _sFilterName == null ? 0 : _sFilterName.GetHashCode();
        }
    }
}
