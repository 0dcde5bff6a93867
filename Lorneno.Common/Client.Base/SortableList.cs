using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A list kept in the order of its comparer (the items' own order without one): each item is
    /// inserted at its sorted place.
    /// </summary>
    [Serializable]
    public class SortableList
    {
        private ArrayList _alItems = new ArrayList();
        private IComparer _objComparer;

        public SortableList() : this(null)
        {
        }

        public SortableList(IComparer objComparer)
        {
            _objComparer = objComparer == null ? (IComparer)Comparer.Default : objComparer;
        }

        public void Add(object value)
        {
            int index = _alItems.BinarySearch(value, _objComparer);
            _alItems.Insert(index < 0 ? ~index : index, value);
        }

        public void Remove(object value)
        {
            _alItems.Remove(value);
        }
    }
}
