// Replacement for SQLite.Net-PCL, which no package registry serves: how one class is stored.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using SQLite.Net.Attributes;

namespace SQLite.Net
{
    /// <summary>
    /// A class and its table: every public property that can be read and written is a column.
    /// </summary>
    internal class TableMapping
    {
        private static readonly ConcurrentDictionary<Type, TableMapping> mappings = new ConcurrentDictionary<Type, TableMapping>();

        private TableMapping(Type type)
        {
            var table = type.GetCustomAttribute<TableAttribute>();
            TableName = table == null ? type.Name : table.Name;
            // Properties marked Ignore are not left out here, unlike SQLite.Net, whose mapping
            // leaves them out of the columns.
            Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .Select(p => new ColumnMapping(p))
                .ToArray();
            PrimaryKey = Columns.FirstOrDefault(c => c.IsPrimaryKey);
        }

        public string TableName { get; private set; }

        public ColumnMapping[] Columns { get; private set; }

        public ColumnMapping PrimaryKey { get; private set; }

        public static TableMapping Get(Type type)
        {
            return mappings.GetOrAdd(type, t => new TableMapping(t));
        }

        public ColumnMapping FindColumn(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public ColumnMapping GetPrimaryKey()
        {
            if (PrimaryKey == null)
            {
                throw new NotSupportedException("Table " + TableName + " has no primary key");
            }
            return PrimaryKey;
        }
    }
}
