using System;
using System.Collections;

namespace Lorneno.Common
{
    /// <summary>
    /// Objects stored by name; reading a name that is not present gives null.
    /// </summary>
    [Serializable]
    public class NameObjectPair
    {
        private Hashtable _htPairs = new Hashtable();

        public object this[string name]
        {
            get { return _htPairs[name]; }
            set { _htPairs[name] = value; }
        }

        public ICollection Keys
        {
            get { return _htPairs.Keys; }
        }

        public void Remove(string name)
        {
            _htPairs.Remove(name);
        }
    }
}
