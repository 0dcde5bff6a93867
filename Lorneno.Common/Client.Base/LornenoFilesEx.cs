using System;
using System.Collections;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// LornenoFiles stored by LornenoFileID; other properties (such as ClientLocation) can be
    /// indexed with AddIndexer and read through this[property, value].
    /// </summary>
    [Serializable]
    public class LornenoFilesEx : IndexedCollectionBase, ICloneable
    {
        public LornenoFilesEx() : base("LornenoFileID", typeof(LornenoFile))
        {
        }

        /// <summary>
        /// The file stored under the LornenoFileID key; null when there is none.
        /// </summary>
        public LornenoFile this[object key]
        {
            get { return (LornenoFile)base[_sPrimaryKey, key]; }
            set { base[_sPrimaryKey, key] = value; }
        }

        /// <summary>
        /// The sum of the sizes of the files.
        /// </summary>
        public long TotalData
        {
            get
            {
                long lTotal = 0;
                foreach (LornenoFile objAF in this)
                {
                    lTotal += objAF.Size;
                }
                return lTotal;
            }
        }

        /// <summary>
        /// Adds the file under its LornenoFileID; an ID already present throws ArgumentException.
        /// </summary>
        public void Add(LornenoFile objAF)
        {
            base.Add(objAF.LornenoFileID, objAF);
        }

        public void Remove(LornenoFile objAF)
        {
            base.Remove(objAF.LornenoFileID);
        }

        /// <summary>
        /// Copies the files into array from index on, in enumeration order.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            foreach (LornenoFile objAF in this)
            {
                array.SetValue(objAF, index++);
            }
        }

        /// <summary>
        /// A new collection holding the same files (not copies of them) and the same indexers.
        /// </summary>
        public object Clone()
        {
            LornenoFilesEx objCopy = new LornenoFilesEx();
            objCopy.InnerHashtable = (Hashtable)this.InnerHashtable.Clone();
            foreach (string sName in this.Indexers.Keys)
            {
                objCopy.Indexers[sName] = ((Hashtable)this.Indexers[sName]).Clone();
            }
            return objCopy;
        }
    }
}
