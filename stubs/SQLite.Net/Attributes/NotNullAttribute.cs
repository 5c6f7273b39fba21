// Replacement for SQLite.Net-PCL, which no package registry serves: the mapping attributes that
// Brimeto.Ems uses, read by the connection in this folder.
using System;

namespace SQLite.Net.Attributes
{
    /// <summary>
    /// The column can't hold NULL.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotNullAttribute : Attribute
    {
    }
}
