using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The file types (filters) that select the files of the watch locations.
    /// </summary>
    [Serializable]
    public class Filters : IEnumerable, ICloneable
    {
        private ArrayList _alFilters = new ArrayList();

        public Filters()
        {
        }

        /// <summary>
        /// One filter per name.
        /// </summary>
        public Filters(string[] arrFilterNames)
        {
            foreach (string sName in arrFilterNames)
            {
                _alFilters.Add(new Filter(sName));
            }
        }

        public Filter this[int index]
        {
            get { return (Filter)_alFilters[index]; }
        }

        public int Count
        {
            get { return _alFilters.Count; }
        }

        public void Add(Filter objFilter)
        {
            _alFilters.Add(objFilter);
        }

        /// <summary>
        /// Removes the filter with the name of objFilter.
        /// </summary>
        public void Remove(Filter objFilter)
        {
            _alFilters.Remove(objFilter);
        }

        public bool Contains(Filter objFilter)
        {
            return _alFilters.Contains(objFilter);
        }

        /// <summary>
        /// Whether a filter of that name is in the list.
        /// </summary>
        public bool Contains(string sFilterName)
        {
            return _alFilters.Contains(new Filter(sFilterName));
        }

        /// <summary>
        /// The names of the filters, in order.
        /// </summary>
        public string[] ToArray()
        {
            string[] arrNames = new string[_alFilters.Count];
            for (int i = 0; i < _alFilters.Count; i++)
            {
                arrNames[i] = ((Filter)_alFilters[i]).FilterName;
            }
            return arrNames;
        }

        /// <summary>
        /// A new list holding the same filters.
        /// </summary>
        public object Clone()
        {
            Filters objCopy = new Filters();
            objCopy._alFilters = (ArrayList)_alFilters.Clone();
            return objCopy;
        }

        public IEnumerator GetEnumerator()
        {
            return _alFilters.GetEnumerator();
        }
    }
}
