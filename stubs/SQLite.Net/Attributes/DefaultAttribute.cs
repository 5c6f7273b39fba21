// Replacement for SQLite.Net-PCL, which no package registry serves: the mapping attributes that
// Brimeto.Ems uses, read by the connection in this folder.
using System;

namespace SQLite.Net.Attributes
{
    /// <summary>
    /// The column's default value in the table's DDL.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultAttribute : Attribute
    {
        public DefaultAttribute(bool usePropertyValue, object value)
        {
            UsePropertyValue = usePropertyValue;
            Value = value;
        }

        public bool UsePropertyValue { get; private set; }

        public object Value { get; private set; }
    }
}
