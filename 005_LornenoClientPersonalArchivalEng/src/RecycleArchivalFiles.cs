/*
 * Keeps RecycleArchivalFile objects in an IndexedCollectionBase. The base constructor receives the
 * property name RecycleArchivalFileID and the element type. Single files are added and removed
 * under their RecycleArchivalFileID, whole collections go to the base overloads, and the object
 * indexer looks up through the base's _sPrimaryKey. Size totals and a last-archived time are
 * exposed read-only. Clone produces a copy that shares the file objects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class RecycleArchivalFiles : IndexedCollectionBase, ICloneable
    {
        #region Constructor
        /// <summary>
        /// The totals start at zero and the time at DateTime.MinValue.
        /// </summary>
        public RecycleArchivalFiles()
            : base("RecycleArchivalFileID", typeof(RecycleArchivalFile))
        {
            _TotalData = 0;
            _ArchivedData = 0;
            _ModifiedData = 0;
            _UnArchivedData = 0;
            _dtFileArchivedTime = new DateTime();
        }

        #endregion

        #region Fields
        /// <summary>
        /// These have no setters, so only code inside this class can change them.
        /// </summary>
        long _TotalData;
        long _ArchivedData;
        long _ModifiedData;
        long _UnArchivedData;
        DateTime _dtFileArchivedTime;
        #endregion

        #region Properties
        public long TotalData
        {
            get
            {
                return this._TotalData;
            }
        }

        public long ArchivedData
        {
            get
            {
                return this._ArchivedData;
            }
        }

        public long UnArchivedData
        {
            get
            {
                return this._UnArchivedData;
            }
        }

        public long ModifiedData
        {
            get
            {
                return this._ModifiedData;
            }
        }

        public DateTime LastFileArchivedTime
        { 
            get
            {
                return this._dtFileArchivedTime;
            }
        }
        #endregion

        #region Methods

        private void ProcessDelegate(Delegate del, params object[] args)
        {
            Delegate objDelegate = del;

            if (objDelegate == null)
            {
                return;
            }

            Delegate[] arrDelegates = objDelegate.GetInvocationList();

            foreach (Delegate sink in arrDelegates)
            {
                InvokeDelegate(sink, args);
            }
        }

        private void InvokeDelegate(Delegate del, object[] args)
        {
            try
            {
                ISynchronizeInvoke syncObj = del.Target as ISynchronizeInvoke;

                if (syncObj != null)
                {
                    if (!syncObj.InvokeRequired)
                    {
                        del.DynamicInvoke(args);
                    }
                    else
                    {
                        try
                        {
                            syncObj.Invoke(del, args);
                        }
                        catch (Exception excp)
                        {
                            ExceptionPublisher.Publish(excp);
                        }
                    }
                }
                else
                {
                    del.DynamicInvoke(args);
                }
            }
            catch (Exception excp)
            {
                ExceptionPublisher.Publish(excp);
            }
        }

        /// <summary>
        /// Files the entry under its RecycleArchivalFileID. A null objAF throws
        /// NullReferenceException before the base is called.
        /// </summary>
        public void Add(RecycleArchivalFile objAF)
        {
            base.Add(objAF.RecycleArchivalFileID, objAF);
        }

        public void Add(RecycleArchivalFiles objAFS)
        {
            base.Add(objAFS);
        }

        /// <summary>
        /// Only the ID is passed to the base, so the object itself is not compared.
        /// </summary>
        public void Remove(RecycleArchivalFile objAF)
        {
            base.Remove(objAF.RecycleArchivalFileID);
        }

        public void Remove(RecycleArchivalFiles objAFs)
        {
            base.Remove(objAFs);
        }

        public void Update(RecycleArchivalFiles objNewAFs)
        {
            RecycleArchivalFiles objOldAFs = new RecycleArchivalFiles();

            base.Update(objOldAFs, objNewAFs);
        }

        /// <summary>
        /// Both accessors pass the base's _sPrimaryKey together with key, so lookups go through the
        /// primary-key index.
        /// </summary>
        public RecycleArchivalFile this[object key]
        {
            get
            {
                return (RecycleArchivalFile)base[this._sPrimaryKey, key];
            }
            set
            {
                base[this._sPrimaryKey, key] = value;
            }
        }

        /// <summary>
        /// Hashtable.Clone is shallow. The copy gets its own main table and one cloned table per
        /// Indexers entry, but the RecycleArchivalFile objects inside are the same instances, so an
        /// edit through either collection shows in both. The totals are not copied and stay at
        /// their constructor values. Any key in Indexers that is not a string throws
        /// InvalidCastException in the loop.
        /// </summary>
        public object Clone()
        {
            RecycleArchivalFiles objAFs = new RecycleArchivalFiles();

            objAFs.InnerHashtable = (Hashtable)this.InnerHashtable.Clone();

            foreach (string Key in this.Indexers.Keys)
            {
                objAFs.Indexers[Key] = ((Hashtable)this.Indexers[Key]).Clone();
            }

            return objAFs;
        }

        private bool IsValidLastArchivedTime(DateTime dtLastArchived)
        {
            return true;
        }

        #endregion
    }
}
