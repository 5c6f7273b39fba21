// Replacement for SQLite.Net-PCL, which no package registry serves: how one property is stored.
using System;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace SQLite.Net
{
    /// <summary>
    /// A property and its column. Enums, bool, uint and DateTime (ticks) are stored as INTEGER,
    /// floating point as REAL, strings as TEXT, byte arrays as BLOB, and arrays and other objects
    /// as JSON text.
    /// </summary>
    internal class ColumnMapping
    {
        public ColumnMapping(PropertyInfo property)
        {
            Property = property;
            var column = property.GetCustomAttribute<ColumnAttribute>();
            Name = column == null ? property.Name : column.Name;
            IsPrimaryKey = property.IsDefined(typeof(PrimaryKeyAttribute));
            IsAutoIncrement = property.IsDefined(typeof(AutoIncrementAttribute));
            IsIndexed = property.IsDefined(typeof(IndexedAttribute));
            IsUnique = property.IsDefined(typeof(UniqueAttribute));
            IsNotNull = property.IsDefined(typeof(NotNullAttribute));
            Default = property.GetCustomAttribute<DefaultAttribute>(true);
        }

        public PropertyInfo Property { get; private set; }

        public string Name { get; private set; }

        public bool IsPrimaryKey { get; private set; }

        public bool IsAutoIncrement { get; private set; }

        public bool IsIndexed { get; private set; }

        public bool IsUnique { get; private set; }

        public bool IsNotNull { get; private set; }

        public DefaultAttribute Default { get; private set; }

        public string Declaration
        {
            get
            {
                string declaration = "\"" + Name + "\" " + GetSqlType(Property.PropertyType);
                if (IsPrimaryKey)
                {
                    declaration += IsAutoIncrement ? " PRIMARY KEY AUTOINCREMENT" : " PRIMARY KEY";
                }
                if (IsNotNull)
                {
                    declaration += " NOT NULL";
                }
                if (IsUnique)
                {
                    declaration += " UNIQUE";
                }
                if (Default != null)
                {
                    object value = Default.UsePropertyValue
                        ? Property.GetValue(Activator.CreateInstance(Property.DeclaringType))
                        : Default.Value;
                    declaration += " DEFAULT " + ToLiteral(ToDb(value));
                }
                return declaration;
            }
        }

        /// <summary>
        /// True for an auto-increment key left at 0, which SQLite is to assign.
        /// </summary>
        public bool IsUnassignedKey(object obj)
        {
            return IsPrimaryKey && IsAutoIncrement && Convert.ToInt64(Property.GetValue(obj)) == 0;
        }

        public object GetValue(object obj)
        {
            return ToDb(Property.GetValue(obj));
        }

        public void SetValue(object obj, object dbValue)
        {
            Property.SetValue(obj, FromDb(dbValue, Property.PropertyType));
        }

        /// <summary>
        /// NaN becomes NULL, as SQLite itself stores it.
        /// </summary>
        public static object ToDb(object value)
        {
            if (value == null || (value is double && double.IsNaN((double)value)))
            {
                return DBNull.Value;
            }
            if (value is Enum || value is bool || value is uint)
            {
                return Convert.ToInt64(value);
            }
            if (value is DateTime)
            {
                return ((DateTime)value).Ticks;
            }
            if (value is DBNull || value is string || value is byte[] || value is double || value is float || value is long ||
                value is int || value is short || value is byte)
            {
                return value;
            }
            // Any other type is kept as JSON text here, whereas SQLite.Net-PCL throws
            // NotSupportedException for a type it can't map unless a blob serializer handles it.
            return JsonConvert.SerializeObject(value);
        }

        public static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool))
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (type == typeof(DateTime))
            {
                return new DateTime(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(string) || type == typeof(byte[]) || type.IsPrimitive)
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            return JsonConvert.DeserializeObject((string)value, type);
        }

        private static string GetSqlType(Type type)
        {
            if (type.IsEnum || type == typeof(bool) || type == typeof(DateTime) || type == typeof(long) ||
                type == typeof(int) || type == typeof(uint) || type == typeof(short) || type == typeof(byte))
            {
                return "INTEGER";
            }
            if (type == typeof(double) || type == typeof(float))
            {
                return "REAL";
            }
            return type == typeof(byte[]) ? "BLOB" : "TEXT";
        }

        private static string ToLiteral(object value)
        {
            if (value is string)
            {
                return "'" + ((string)value).Replace("'", "''") + "'";
            }
            if (value is DBNull)
            {
                return "NULL";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
