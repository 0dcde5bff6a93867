using System;

namespace Lorneno.Common
{
    /// <summary>
    /// Marks the property whose column is the primary key of the entity's table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }
}
