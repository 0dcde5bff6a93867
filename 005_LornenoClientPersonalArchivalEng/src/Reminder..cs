/*
 * Models a reminder as a DataObject holding its ID, the archival job it refers to, a time, a
 * ReminderType and a dismissed flag. Mapping attributes link the class to REMINDER and each
 * property to an upper-case name. Every property is an unchecked get/set wrapper.
 */
using System;

using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    [EntityMap("REMINDER")]
    public class Reminder : DataObject
    {
        private string _sReminderID;
        /// <summary>
        /// ReminderTime stays at DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _dtReminderTime;
        private ReminderType _reminderType;
        private string _sArchivalJobID;
        /// <summary>
        /// IsDismissed starts false.
        /// </summary>
        private bool _IsDismissed;

        /// <summary>
        /// Constructor
        /// </summary>
        public Reminder()
        {
        }

        [PropertyMap("REMINDERID")]
        public string ReminderID
        {
            get
            {
                return _sReminderID;
            }
            set
            {
                _sReminderID = value;
            }
        }

        /// <summary>
        /// Holds the job's ID as a plain string. Nothing here checks that it matches an existing
        /// job.
        /// </summary>
        [PropertyMap("ARCHIVALJOBID")]
        public string ArchivalJobID
        {
            get
            {
                return _sArchivalJobID;
            }
            set
            {
                _sArchivalJobID = value;
            }
        }
       
        [PropertyMap("REMINDERTIME")]
        public DateTime ReminderTime
        {
            get
            {
                return _dtReminderTime;
            }
            set
            {
                _dtReminderTime = value;
            }
        }

        [PropertyMap("REMINDERTYPE")]
        public ReminderType ReminderType
        {
            get
            {
                return _reminderType;
            }
            set
            {
                _reminderType = value;
            }
        }

        [PropertyMap("ISDISMISSED")]
        public bool IsDismissed
        {
            get
            {
                return _IsDismissed;
            }
            set
            {
                _IsDismissed = value;
            }
        }
    }
}
