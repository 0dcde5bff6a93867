/*
 * Collects ArchivalFile objects in a private SortableList built with the caller's comparer. It
 * also counts how many of them have Reserved4 set to true. Files added or removed here go into
 * that private list, not into the SortableList this class inherits from.
 */
using System.Collections;

using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class SortableArchivalList:SortableList
    {
        private SortableList _SortableList=null;
        /// <summary>
        /// The public setter lets callers overwrite the count directly.
        /// </summary>
        private int _EnableFileCount = 0;
        public SortableArchivalList(IComparer objIComparer)
        {
            _SortableList = new SortableList(objIComparer);
        }

        public int EnableFileCount
        {
            get
            {
                return _EnableFileCount;
            }
            set
            {
                _EnableFileCount = value;
            }
        }

        public void AddArchivalFile(ArchivalFile objArchivalFile)
        {
            _SortableList.Add(objArchivalFile);
            if (objArchivalFile.Reserved4 != null)
            {
                // Reserved4 holds an object. Unboxing throws InvalidCastException unless it is a
                // boxed bool.
                bool Enable = (bool)objArchivalFile.Reserved4;
                if (Enable)
                {
                    EnableFileCount = EnableFileCount + 1;
                }
            }
        }

        public void RemoveArchivalFile(ArchivalFile objArchivalFile)
        {
            _SortableList.Remove(objArchivalFile);
            if (objArchivalFile.Reserved4 != null)
            {
                bool Enable = (bool)objArchivalFile.Reserved4;
                if (Enable)
                {
                    // The zero check keeps the count from going negative when more enabled files
                    // are removed than were counted.
                    if (EnableFileCount != 0)
                    {
                        EnableFileCount = EnableFileCount - 1;
                    }
                }
            }
        }

        public void UpdateArchivalFile(ArchivalFile objOldArchivalFile,
            ArchivalFile objNewArchivalFile)
        {
            
        }

        public void UpdateArchivalFile(ArchivalFile objArchivalFile)
        {

        }


    }
}
