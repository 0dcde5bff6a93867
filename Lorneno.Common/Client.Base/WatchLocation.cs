using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A watched file or folder: a deep watch location includes its subdirectories, a shallow one
    /// does not. Two watch locations with the same path (in any case) are equal. A watch location
    /// converts to and from its path.
    /// </summary>
    [Serializable]
    public class WatchLocation : Location
    {
        public WatchLocation()
        {
        }

        public WatchLocation(string sPath) : base(sPath)
        {
        }

        public static implicit operator string(WatchLocation objWL)
        {
            return objWL == null ? null : objWL.Path;
        }

        public static implicit operator WatchLocation(string sPath)
        {
            return sPath == null ? null : new WatchLocation(sPath);
        }

        public override bool Equals(object obj)
        {
            WatchLocation objWL = obj as WatchLocation;
            return objWL != null && String.Compare(objWL.Path, this.Path, true) == 0;
        }

        public override int GetHashCode()
        {
            return this.Path == null ? 0 : this.Path.ToLower().GetHashCode();
        }

        public override string ToString()
        {
            return this.Path;
        }
    }
}
