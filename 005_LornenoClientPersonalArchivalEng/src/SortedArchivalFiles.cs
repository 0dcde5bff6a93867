/*
 * Keeps archival files in two stores that Add and Remove update together: a Hashtable keyed by
 * primary-key value for lookup, and an ArrayList that sets the enumeration order and is reordered
 * only by Sort. Optional secondary indexes, made with AddIndexer, map a lowercased property value
 * to the primary key, so the two-argument indexer finds a file in two hashtable steps. Running
 * byte totals for archived and unarchived files are kept alongside. Indexes should exist before
 * files are added, because only Add fills them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorneno.Common;
using System.Reflection;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// This (sorted) list has all the methods of <see cref="Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles"/> but it implements a sorting methodology
    /// to sort the files with last modified time and file size.
    /// </summary>
    [Serializable]
    public class SortedArchivalFiles : IEnumerable
    {
        #region Private Variables

        /// <summary>
        /// Entity type checked by AddIndexer, so an index can only be made on a public property
        /// this type declares.
        /// </summary>
        private Type _EntityType;

        /// <summary>
        /// Name of the property whose value Remove and the index entries use as the key; the public
        /// constructor sets it to ArchivalFileID, the same property Add keys the hashtable by.
        /// </summary>
        private string _sPrimaryKey;

        /// <summary>
        /// Maps each indexed property name to a Hashtable from that property's value, lowercased
        /// when it is a string, to the file's primary-key value.
        /// </summary>
        protected NameObjectPair Indexers = new NameObjectPair();

        private Hashtable InnerHashtable;

        private ArrayList _SortedList;

        /// <summary>
        /// Sum of FileSize over files that were Archived when added; files in any state other than
        /// Archived or UnArchived count in neither total.
        /// </summary>
        private long _ArchivedData;

        private long _UnArchivedData;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Lorneno.Client.PersonalArchivalEngine.Base.SortedArchivalFiles"/>
        /// </summary>
        public SortedArchivalFiles()
           : this("ArchivalFileID", typeof(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFile))
        { }

        #region Deserialization Constructor

        // ********************************* CONSTRUCTOR (Called during deserialization) *************************
        /// <summary>
        /// Constructor to initialize the deserialized version of the ArchivalFiles Class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public SortedArchivalFiles(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

        #endregion

        #region PROPERTIES

        public int Count
        {
            // Counts the list, not the hashtable; adding the same ArchivalFileID again replaces
            // the earlier entry in both.
            get { return this._SortedList.Count; }
        }


        #endregion

        /// <summary>
        /// Parameterized constructor of the sorted archival files. This constructor described which property will be unique and what is the datatype of object it stores
        /// </summary>
        /// <param name="sPrimaryKey">Primary key for the Archival Files. This unique key will be stored in the <see cref="System.Collections.Hashtable"/></param>
        /// <param name="entityType">Type of element data stored in the archived files. If this type is other than <see cref="Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFile"/>
        /// the properties of the archival files may vary.
        /// </param>
        private SortedArchivalFiles(string sPrimaryKey, Type entityType)
        {
            ArgumentValidation.CheckForEmptyString(sPrimaryKey, "PrimaryKey");
            ArgumentValidation.CheckForNullReference(entityType, "EntityType");

            // Both stores start empty, and Add and Remove keep them holding the same set of files.
            _EntityType = entityType;
            _sPrimaryKey = sPrimaryKey;
            InnerHashtable = new Hashtable();
            _SortedList = new ArrayList();
        }

        public long ArchivedData
        {
            get { return _ArchivedData; }
        }

        public long UnArchivedData
        {
            get { return _UnArchivedData; }
        }

        /// <summary>
        /// Only the two tracked states are summed, so with an Archived file of 100 bytes and a
        /// Modified file of 50, TotalData is 100.
        /// </summary>
        public long TotalData
        {
            get { return _ArchivedData + _UnArchivedData; }
        }

        public ArchivalFile this[object PropertyValue]
        {
            get
            {
                ArgumentValidation.CheckForNullReference(PropertyValue, "Property Value");

                // A key that is not held yields null from the Hashtable rather than an exception.
                return (ArchivalFile)InnerHashtable[PropertyValue];
            }
        }

        public ArchivalFile this[string PropertyName, object PropertyValue]
        {
            get
            {
                ArgumentValidation.CheckForInvalidNullNameReference(PropertyName, "Property Name cannot be null or empty");
                ArgumentValidation.CheckForNullReference(PropertyValue, "Property Value");

                // When no index exists under PropertyName, the name is ignored and PropertyValue
                // is looked up directly as a primary key.
                if ((object)this.Indexers[PropertyName] != null)
                {
                    Hashtable _Product = this.Indexers[PropertyName] as Hashtable;

                    if (_Product.Count == 0)
                    {
                        return null;
                    }

                    // Indexer values are compared in lowercase
                    object IndexerValue = PropertyValue;

                    // Lowercased to match how Add stores string values, so looking up "Report.DOC"
                    // finds a file indexed as "report.doc".
                    if (IndexerValue is String)
                    {
                        IndexerValue = IndexerValue.ToString().ToLower();
                    }

                    // First step maps the indexed value to a primary key; the second step below
                    // maps that key to the file.
                    object PrimaryKeyValue = _Product[IndexerValue];

                    if (PrimaryKeyValue == null)
                    {
                        return null;
                    }

                    return (ArchivalFile)InnerHashtable[PrimaryKeyValue];
                }
                else
                {
                    return (ArchivalFile)InnerHashtable[PropertyValue];
                }

            }
        }

        public void Add(ArchivalFile objAF)
        {
            // A file whose ArchivalFileID is already held replaces the old entry, whose size first
            // leaves the totals: re-adding ID 7, changed from Archived 100 bytes to UnArchived 40,
            // lowers ArchivedData by 100 and raises UnArchivedData by 40.
            ArchivalFile objOld = (ArchivalFile)InnerHashtable[objAF.ArchivalFileID];
            if (objOld != null)
            {
                Remove(objOld);
            }

            // Appended at the end, so after new adds the list is in insertion order until Sort is
            // called again.
            _SortedList.Add(objAF);

            InnerHashtable[objAF.ArchivalFileID] = objAF;

            object param;

            foreach (string PropertyName in this.Indexers.Keys)
            {
                // Reads the property by reflection on the object's runtime type; when two files
                // share a value, the later Add overwrites the earlier mapping.
                param = objAF.GetType().GetProperty(PropertyName).GetValue(objAF, BindingFlags.GetProperty | BindingFlags.Public, null, null, null);

                object theObj = param;
                //convert to lowercase, if the entity contain string values
                if (theObj is String) theObj = param.ToString().ToLower();

                ((Hashtable)this.Indexers[PropertyName])[theObj] = objAF.GetValue(_sPrimaryKey);
            }

            // Totals use the state and size at the time of adding; later changes to the object are
            // not reflected until it is removed or added again.
            if (objAF.FileState == ArchivalFileState.Archived)
            {
                _ArchivedData += objAF.FileSize;
            }
            else if (objAF.FileState == ArchivalFileState.UnArchived)
            {
                _UnArchivedData += objAF.FileSize;
            }
        }

        public void Remove(ArchivalFile objAF)
        {
            ArgumentValidation.CheckForNullReference(objAF, "Arhicval File object to be removed cann't be null");

            // The key comes from the property named by _sPrimaryKey, read through GetValue.
            object Value = objAF.GetValue(this._sPrimaryKey);

            ArgumentValidation.CheckForNullReference(Value, "Key cannot be null or empty");

            bool bIsPresent = false;
            object OldValue = null;

            if (InnerHashtable.ContainsKey(Value))
            {
                OldValue = InnerHashtable[Value];

                bIsPresent = true;
            }

            if (bIsPresent && (OldValue != null))
            {
                InnerHashtable.Remove(Value);
                int row = _SortedList.IndexOf(objAF);
                _SortedList.RemoveAt(row);
            }

            // Subtracts using objAF's current FileState and FileSize, so the totals stay right
            // only if these still match what they were when the file was added.
            if (objAF.FileState == ArchivalFileState.Archived)
            {
                _ArchivedData -= objAF.FileSize;
            }
            else if (objAF.FileState == ArchivalFileState.UnArchived)
            {
                _UnArchivedData -= objAF.FileSize;
            }
        }

        public void AddIndexer(string UniquePropertyName)
        {
            ArgumentValidation.CheckForInvalidNullNameReference(UniquePropertyName, "Unique property for indexer cannot be null or empty string");

            if (!this.HasProperty(UniquePropertyName))
            {
                throw new ArgumentException(_EntityType.ToString() + " entity type does not contain property " + UniquePropertyName);
            }

            // Creates an empty index; files already in the collection are not put into it. A
            // second call with the same name throws IndexerAlreadyPresentException.
            if ((object)this.Indexers[UniquePropertyName] == null)
            {
                this.Indexers[UniquePropertyName] = new Hashtable();
            }
            else
            {
                throw new IndexerAlreadyPresentException("Indexer with name " + UniquePropertyName + " is already present");
            }
        }

        public void RemoveIndexer(string UniquePropertyName)
        {
            ArgumentValidation.CheckForInvalidNullNameReference(UniquePropertyName, "Unique property for indexer cannot be null or empty string");

            // Removing an index that does not exist does nothing.
            if ((object)this.Indexers[UniquePropertyName] != null)
            {
                this.Indexers.Remove(UniquePropertyName);
            }
        }

        public void Sort(string strSortOrder)
        {
            // Reorders only the list, which sets the enumeration order; hashtable and index
            // lookups do not depend on it.
            _SortedList.Sort(new SizeComparer(strSortOrder));
        }

        public void Sort()
        {
            _SortedList.Sort(new SizeComparer());
        }

        private bool HasProperty(string PropertyName)
        {
            // True only when _EntityType has a public property of this name.
            PropertyInfo _PropertyInfo = _EntityType.GetProperty(PropertyName);

            if (_PropertyInfo == null)
            {
                return false;
            }
            return true;
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates in list order; under ArrayList rules, adding or removing files during
            // enumeration makes the enumerator throw.
            return _SortedList.GetEnumerator();
        }

        #endregion
    }
}
