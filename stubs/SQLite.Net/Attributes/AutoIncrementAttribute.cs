// Replacement for SQLite.Net-PCL, which no package registry serves: the mapping attributes that
// Brimeto.Ems uses, read by the connection in this folder.
using System;

namespace SQLite.Net.Attributes
{
    /// <summary>
    /// With PrimaryKey: an INTEGER key that SQLite assigns when the object's key is 0.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute
    {
    }
}
