using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// An ordered list of watch locations.
    /// </summary>
    [Serializable]
    public class WatchLocations : IEnumerable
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
    }
}
