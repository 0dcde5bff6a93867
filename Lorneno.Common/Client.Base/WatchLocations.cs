using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// An ordered list of watch locations; an IList too, as the settings screen's list boxes
    /// take it.
    /// </summary>
    [Serializable]
    public class WatchLocations : IList
    {
        private ArrayList _alWatchLocations = new ArrayList();

        public WatchLocation this[int index]
        {
            get { return (WatchLocation)_alWatchLocations[index]; }
        }

        public int Count
        {
            get { return _alWatchLocations.Count; }
        }

        public void Add(WatchLocation objWL)
        {
            _alWatchLocations.Add(objWL);
        }

        /// <summary>
        /// Removes the first watch location with the path of objWL.
        /// </summary>
        public void Delete(WatchLocation objWL)
        {
            _alWatchLocations.Remove(objWL);
        }

        /// <summary>
        /// Whether a watch location with the path of objWL is in the list.
        /// </summary>
        public bool Contains(WatchLocation objWL)
        {
            return _alWatchLocations.Contains(objWL);
        }

        public void CopyTo(Array array, int index)
        {
            _alWatchLocations.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return _alWatchLocations.GetEnumerator();
        }

        #region IList

        object IList.this[int index]
        {
            get { return _alWatchLocations[index]; }
            set { _alWatchLocations[index] = (WatchLocation)value; }
        }

        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return _alWatchLocations.SyncRoot; } }
        int IList.Add(object value) { return _alWatchLocations.Add((WatchLocation)value); }
        void IList.Clear() { _alWatchLocations.Clear(); }
        bool IList.Contains(object value) { return _alWatchLocations.Contains(value); }
        int IList.IndexOf(object value) { return _alWatchLocations.IndexOf(value); }
        void IList.Insert(int index, object value) { _alWatchLocations.Insert(index, (WatchLocation)value); }
        void IList.Remove(object value) { _alWatchLocations.Remove(value); }
        void IList.RemoveAt(int index) { _alWatchLocations.RemoveAt(index); }

        #endregion
    }
}
