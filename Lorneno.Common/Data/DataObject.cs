using System;
using System.Collections;
using System.Reflection;

namespace Lorneno.Common
{
    /// <summary>
    /// Base of the client's entities. An entity's data is the set of its public read/write
    /// properties; GetData and SetData copy that set from one instance to another.
    /// </summary>
    [Serializable]
    public class DataObject
    {
        /// <summary>
        /// Returns the values of the public read/write properties, keyed by property name.
        /// </summary>
        public object GetData()
        {
            Hashtable htData = new Hashtable();
            foreach (PropertyInfo objProperty in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (objProperty.CanRead && objProperty.CanWrite && objProperty.GetIndexParameters().Length == 0)
                {
                    htData[objProperty.Name] = objProperty.GetValue(this, null);
                }
            }
            return htData;
        }

        /// <summary>
        /// Sets each property named in data (as returned by GetData) that this entity can write.
        /// </summary>
        public void SetData(object data)
        {
            ArgumentValidation.CheckForNullReference(data, "data");
            foreach (DictionaryEntry objEntry in (Hashtable)data)
            {
                PropertyInfo objProperty = this.GetType().GetProperty((string)objEntry.Key, BindingFlags.Public | BindingFlags.Instance);
                if (objProperty != null && objProperty.CanWrite)
                {
                    objProperty.SetValue(this, objEntry.Value, null);
                }
            }
        }

        /// <summary>
        /// Returns the value of the named public property.
        /// </summary>
        public object GetValue(string property)
        {
            ArgumentValidation.CheckForEmptyString(property, "property");
            PropertyInfo objProperty = this.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
            if (objProperty == null)
            {
                throw new ArgumentException(this.GetType().ToString() + " entity type does not contain property " + property);
            }
            return objProperty.GetValue(this, null);
        }
    }
}
