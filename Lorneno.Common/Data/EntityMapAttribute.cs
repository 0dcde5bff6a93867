using System;

namespace Lorneno.Common
{
    /// <summary>
    /// Names the database table that holds an entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityMapAttribute : Attribute
    {
        private string _sTableName;

        public EntityMapAttribute(string sTableName)
        {
            _sTableName = sTableName;
        }

        public string TableName
        {
            get { return _sTableName; }
        }
    }
}
