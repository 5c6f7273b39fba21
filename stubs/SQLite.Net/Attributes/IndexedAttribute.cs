// Replacement for SQLite.Net-PCL, which no package registry serves: the mapping attributes that
// Brimeto.Ems uses, read by the connection in this folder.
using System;

namespace SQLite.Net.Attributes
{
    /// <summary>
    /// The column gets an index of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IndexedAttribute : Attribute
    {
    }
}
