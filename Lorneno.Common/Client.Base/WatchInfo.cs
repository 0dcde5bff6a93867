using System;
using System.IO;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// What one watcher watches: a watch location, the file types (filters) it reports, the
    /// locations under it that it leaves out, the changes and notify filters it listens to and
    /// the file attributes it accepts.
    /// </summary>
    [Serializable]
    public class WatchInfo
    {
        private WatchLocation _objWatchLocation;
        private Filters _objFilters = new Filters();
        private WatchLocations _objExcludedWatchLocations = new WatchLocations();
        private WatcherChangeTypes _enChangeTypes;
        private NotifyFilters _enNotifyFilters;
        private FileAttributes _enAttributes;
        private bool _bIsReCreated;

        public WatchInfo(WatchLocation objWatchLocation)
        {
            _objWatchLocation = objWatchLocation;
        }

        public WatchLocation WatchLocation
        {
            get { return _objWatchLocation; }
        }

        /// <summary>
        /// True when the watch was made again because its deleted location came back.
        /// </summary>
        public bool IsReCreated
        {
            get { return _bIsReCreated; }
            set { _bIsReCreated = value; }
        }

        public Filters Filters
        {
            get { return _objFilters; }
        }

        public WatchLocations ExcludedWatchLocations
        {
            get { return _objExcludedWatchLocations; }
        }

        public WatcherChangeTypes ChangeTypes
        {
            get { return _enChangeTypes; }
        }

        public NotifyFilters NotifyFilters
        {
            get { return _enNotifyFilters; }
        }

        public FileAttributes Attributes
        {
            get { return _enAttributes; }
        }

        /// <summary>
        /// Adds the filter unless one of that name is there.
        /// </summary>
        public void AddFilter(Filter objFilter)
        {
            if (!_objFilters.Contains(objFilter))
            {
                _objFilters.Add(objFilter);
            }
        }

        public void AddFilter(Filters objFilters)
        {
            foreach (Filter objFilter in objFilters)
            {
                AddFilter(objFilter);
            }
        }

        public void DeleteFilter(Filter objFilter)
        {
            _objFilters.Remove(objFilter);
        }

        /// <summary>
        /// Adds the excluded location unless one with that path is there.
        /// </summary>
        public void AddExcludedWatchLocation(WatchLocation objWatchLocation)
        {
            if (!_objExcludedWatchLocations.Contains(objWatchLocation))
            {
                _objExcludedWatchLocations.Add(objWatchLocation);
            }
        }

        public void AddExcludedWatchLocation(WatchLocations objWatchLocations)
        {
            foreach (WatchLocation objWatchLocation in objWatchLocations)
            {
                AddExcludedWatchLocation(objWatchLocation);
            }
        }

        public void AddChangeType(WatcherChangeTypes enChangeType)
        {
            _enChangeTypes |= enChangeType;
        }

        public void AddNotifyFilter(NotifyFilters enNotifyFilter)
        {
            _enNotifyFilters |= enNotifyFilter;
        }

        public void AddAttribute(FileAttributes enAttribute)
        {
            _enAttributes |= enAttribute;
        }
    }
}
