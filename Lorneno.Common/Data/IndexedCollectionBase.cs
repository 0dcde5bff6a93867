using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// Entities of one type stored under a key (normally the value of the primary-key property),
    /// with optional indexers: one Hashtable per indexed property, mapping the property value
    /// (lowercased when a string) to the key. Enumeration yields the entities. Derived classes
    /// follow the changes through the On...Complete hooks, which run after each change is made.
    /// </summary>
    [Serializable]
    public class IndexedCollectionBase : IEnumerable
    {
        protected Type _EntityType;
        protected string _sPrimaryKey;
        protected NameObjectPair Indexers;
        private Hashtable _htInner;

        public IndexedCollectionBase(string sPrimaryKey, Type entityType)
        {
            ArgumentValidation.CheckForEmptyString(sPrimaryKey, "PrimaryKey");
            ArgumentValidation.CheckForNullReference(entityType, "EntityType");
            _sPrimaryKey = sPrimaryKey;
            _EntityType = entityType;
            _htInner = new Hashtable();
            Indexers = new NameObjectPair();
        }

        /// <summary>
        /// Deserialization constructor: starts empty; the derived class restores its state.
        /// </summary>
        protected IndexedCollectionBase(SerializationInfo info, StreamingContext context)
        {
            _htInner = new Hashtable();
            Indexers = new NameObjectPair();
        }

        protected Hashtable InnerHashtable
        {
            get { return _htInner; }
            set { _htInner = value; }
        }

        public int Count
        {
            get { return _htInner.Count; }
        }

        public object SyncRoot
        {
            get { return _htInner.SyncRoot; }
        }

        /// <summary>
        /// Adds value under key; a key already present throws ArgumentException.
        /// </summary>
        public void Add(object key, object value)
        {
            _htInner.Add(key, value);
            AddToIndexers(key, value);
            OnInsertComplete(value);
        }

        /// <summary>
        /// Adds every entry of values under its key there, then raises one bulk insert.
        /// </summary>
        public void Add(IndexedCollectionBase values)
        {
            foreach (DictionaryEntry objEntry in values.InnerHashtable)
            {
                _htInner.Add(objEntry.Key, objEntry.Value);
                AddToIndexers(objEntry.Key, objEntry.Value);
            }
            OnBulkInsertComplete(values);
        }

        /// <summary>
        /// Removes the entity stored under key; an absent key changes nothing.
        /// </summary>
        public void Remove(object key)
        {
            if (!_htInner.ContainsKey(key))
            {
                return;
            }
            object value = _htInner[key];
            _htInner.Remove(key);
            RemoveFromIndexers(key, value);
            OnRemoveComplete(value);
        }

        /// <summary>
        /// Removes the entities stored under the keys of values, then raises one bulk remove.
        /// </summary>
        public void Remove(IndexedCollectionBase values)
        {
            foreach (object key in values.InnerHashtable.Keys)
            {
                if (_htInner.ContainsKey(key))
                {
                    object value = _htInner[key];
                    _htInner.Remove(key);
                    RemoveFromIndexers(key, value);
                }
            }
            OnBulkRemoveComplete(values);
        }

        /// <summary>
        /// Replaces the entities stored under the keys of newValues; the replaced ones are added
        /// to oldValues. Every key must be present, else ArgumentException and nothing changes.
        /// </summary>
        public void Update(IndexedCollectionBase oldValues, IndexedCollectionBase newValues)
        {
            foreach (object key in newValues.InnerHashtable.Keys)
            {
                if (!_htInner.ContainsKey(key))
                {
                    throw new ArgumentException("No entity with key " + key + " to update");
                }
            }
            foreach (DictionaryEntry objEntry in newValues.InnerHashtable)
            {
                object oldValue = _htInner[objEntry.Key];
                oldValues.Add(objEntry.Key, oldValue);
                RemoveFromIndexers(objEntry.Key, oldValue);
                _htInner[objEntry.Key] = objEntry.Value;
                AddToIndexers(objEntry.Key, objEntry.Value);
            }
            OnBulkUpdateComplete(oldValues, newValues);
        }

        /// <summary>
        /// The entity whose property has propertyValue, through that property's indexer; without
        /// an indexer (as for the primary key) propertyValue is the key. Null when there is none.
        /// Setting replaces the entity found, or adds the new one under propertyValue.
        /// </summary>
        public object this[string property, object propertyValue]
        {
            get
            {
                object key = GetKey(property, propertyValue);
                return key == null ? null : _htInner[key];
            }
            set
            {
                object key = GetKey(property, propertyValue);
                if (key == null || !_htInner.ContainsKey(key))
                {
                    Add(propertyValue, value);
                    return;
                }
                object oldValue = _htInner[key];
                RemoveFromIndexers(key, oldValue);
                _htInner[key] = value;
                AddToIndexers(key, value);
                OnSetComplete(oldValue, value);
            }
        }

        public virtual void Clear()
        {
            _htInner.Clear();
            foreach (string sName in Indexers.Keys)
            {
                ((Hashtable)Indexers[sName]).Clear();
            }
            OnClearComplete();
        }

        /// <summary>
        /// Indexes the entities by a property of the entity type, those present and those added
        /// later. A second indexer on the same property throws IndexerAlreadyPresentException.
        /// </summary>
        public void AddIndexer(string sPropertyName)
        {
            ArgumentValidation.CheckForInvalidNullNameReference(sPropertyName, "Unique property for indexer cannot be null or empty string");
            if (_EntityType.GetProperty(sPropertyName) == null)
            {
                throw new ArgumentException(_EntityType.ToString() + " entity type does not contain property " + sPropertyName);
            }
            if (Indexers[sPropertyName] != null)
            {
                throw new IndexerAlreadyPresentException("Indexer with name " + sPropertyName + " is already present");
            }
            Hashtable htIndex = new Hashtable();
            Indexers[sPropertyName] = htIndex;
            foreach (DictionaryEntry objEntry in _htInner)
            {
                object indexValue = GetIndexValue(sPropertyName, objEntry.Value);
                if (indexValue != null)
                {
                    htIndex[indexValue] = objEntry.Key;
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _htInner.Values.GetEnumerator();
        }

        protected virtual void OnInsertComplete(object value)
        {
        }

        protected virtual void OnRemoveComplete(object value)
        {
        }

        protected virtual void OnSetComplete(object oldValue, object newValue)
        {
        }

        protected virtual void OnClearComplete()
        {
        }

        protected virtual void OnBulkInsertComplete(object values)
        {
        }

        protected virtual void OnBulkRemoveComplete(object values)
        {
        }

        protected virtual void OnBulkUpdateComplete(object oldValues, object newValues)
        {
        }

        private object GetKey(string property, object value)
        {
            Hashtable htIndex = Indexers[property] as Hashtable;
            if (htIndex == null)
            {
                return value;
            }
            return htIndex[value is string ? ((string)value).ToLower() : value];
        }

        private static object GetIndexValue(string property, object entity)
        {
            PropertyInfo objProperty = entity == null ? null : entity.GetType().GetProperty(property);
            object value = objProperty == null ? null : objProperty.GetValue(entity, null);
            return value is string ? ((string)value).ToLower() : value;
        }

        private void AddToIndexers(object key, object entity)
        {
            foreach (string sName in Indexers.Keys)
            {
                object indexValue = GetIndexValue(sName, entity);
                if (indexValue != null)
                {
                    ((Hashtable)Indexers[sName])[indexValue] = key;
                }
            }
        }

        private void RemoveFromIndexers(object key, object entity)
        {
            foreach (string sName in Indexers.Keys)
            {
                Hashtable htIndex = (Hashtable)Indexers[sName];
                object indexValue = GetIndexValue(sName, entity);
                if (indexValue != null && Equals(htIndex[indexValue], key))
                {
                    htIndex.Remove(indexValue);
                }
            }
        }
    }
}
