using System;

namespace Lorneno.Common
{
    /// <summary>
    /// Names the database column that holds an entity's property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyMapAttribute : Attribute
    {
        private string _sColumnName;

        public PropertyMapAttribute(string sColumnName)
        {
            _sColumnName = sColumnName;
        }

        public string ColumnName
        {
            get { return _sColumnName; }
        }
    }
}
