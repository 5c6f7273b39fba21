// Replacement for SQLite.Net-PCL, which no package registry serves: the mapping attributes that
// Brimeto.Ems uses, read by the connection in this folder.
using System;

namespace SQLite.Net.Attributes
{
    /// <summary>
    /// The column that a property is stored in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public ColumnAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
