/*
 * Bundles an ArchivalMedia and a MediaWatcherOperationType into one event payload. Both can be
 * given through the constructors or changed later through the properties.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class MediaWatcherEventArgs
    {
        private MediaWatcherOperationType _Type;
        private ArchivalMedia _Media;

        public MediaWatcherOperationType Type
        { 
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        public ArchivalMedia Media
        { 
            get
            {
                return _Media;
            }
            set
            {
                _Media = value;
            }
        }

        /// <summary>
        /// Type starts as None, and Media stays null until assigned.
        /// </summary>
        public MediaWatcherEventArgs()
        { 
            _Type = MediaWatcherOperationType.None;
        }

        /// <summary>
        /// Copies both references from e, so the new instance shares the same ArchivalMedia object.
        /// A null e throws NullReferenceException.
        /// </summary>
        public MediaWatcherEventArgs(MediaWatcherEventArgs e)
        {
            _Media = e.Media;
            _Type = e.Type;
        }

        public MediaWatcherEventArgs(MediaWatcherOperationType Type,ArchivalMedia Media)
        { 
            _Media = Media;
            _Type = Type;
        }
    }
}
