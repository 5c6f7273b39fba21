// Replacement for SQLite.Net-PCL, which no package registry serves: the connection calls that
// Brimeto.Ems makes, with the database work handed to Microsoft.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SQLite.Net
{
    /// <summary>
    /// One open connection to a database file. Objects are mapped by their Table and Column
    /// attributes; SQL takes its values through ? placeholders.
    /// </summary>
    public class SQLiteConnection : IDisposable
    {
        private readonly SqliteConnection connection;
        private SqliteTransaction transaction;

        public SQLiteConnection(string databasePath)
        {
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = databasePath, Pooling = false }.ToString());
            connection.Open();
        }

        /// <summary>
        /// Creates the table, with its indexes, unless it exists.
        /// </summary>
        public int CreateTable<T>()
        {
            var map = TableMapping.Get(typeof(T));
            int result = Execute("CREATE TABLE IF NOT EXISTS \"" + map.TableName + "\" (" +
                string.Join(", ", map.Columns.Select(c => c.Declaration)) + ")");
            foreach (var column in map.Columns.Where(c => c.IsIndexed))
            {
                Execute("CREATE INDEX IF NOT EXISTS \"" + map.TableName + "_" + column.Name + "\" ON \"" +
                    map.TableName + "\" (\"" + column.Name + "\")");
            }
            return result;
        }

        public int DropTable<T>()
        {
            return Execute("DROP TABLE IF EXISTS \"" + TableMapping.Get(typeof(T)).TableName + "\"");
        }

        /// <summary>
        /// Inserts one row. An auto-increment key left at 0 is assigned by SQLite and set on the
        /// object; any other key is stored as it is.
        /// </summary>
        public int Insert(object obj)
        {
            var map = TableMapping.Get(obj.GetType());
            var columns = map.Columns.Where(c => !c.IsUnassignedKey(obj)).ToArray();
            int rows = Execute("INSERT INTO \"" + map.TableName + "\" (" + string.Join(", ", columns.Select(c => "\"" + c.Name + "\"")) +
                ") VALUES (" + string.Join(", ", columns.Select(c => "?")) + ")", columns.Select(c => c.GetValue(obj)).ToArray());
            if (map.PrimaryKey != null && map.PrimaryKey.IsUnassignedKey(obj))
            {
                map.PrimaryKey.SetValue(obj, ExecuteScalar<long>("SELECT last_insert_rowid()"));
            }
            return rows;
        }

        /// <summary>
        /// Inserts every object in one transaction: all or none.
        /// </summary>
        public int InsertAll(IEnumerable objects)
        {
            int rows = 0;
            RunInTransaction(() =>
            {
                foreach (object obj in objects)
                {
                    rows += Insert(obj);
                }
            });
            return rows;
        }

        public int Update(object obj)
        {
            var map = TableMapping.Get(obj.GetType());
            var key = map.GetPrimaryKey();
            var columns = map.Columns.Where(c => c != key).ToArray();
            var args = columns.Select(c => c.GetValue(obj)).Concat(new[] { key.GetValue(obj) }).ToArray();
            return Execute("UPDATE \"" + map.TableName + "\" SET " + string.Join(", ", columns.Select(c => "\"" + c.Name + "\" = ?")) +
                " WHERE \"" + key.Name + "\" = ?", args);
        }

        public int Delete<T>(object primaryKey)
        {
            var map = TableMapping.Get(typeof(T));
            return Execute("DELETE FROM \"" + map.TableName + "\" WHERE \"" + map.GetPrimaryKey().Name + "\" = ?", primaryKey);
        }

        /// <summary>
        /// The row with the key, or null.
        /// </summary>
        public T Find<T>(object primaryKey) where T : new()
        {
            var map = TableMapping.Get(typeof(T));
            return Query<T>("SELECT * FROM \"" + map.TableName + "\" WHERE \"" + map.GetPrimaryKey().Name + "\" = ?", primaryKey).FirstOrDefault();
        }

        public List<T> Table<T>() where T : new()
        {
            return Query<T>("SELECT * FROM \"" + TableMapping.Get(typeof(T)).TableName + "\"");
        }

        /// <summary>
        /// Maps each row to a new T by column name; columns that T does not map are passed over.
        /// </summary>
        public List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            var map = TableMapping.Get(typeof(T));
            var result = new List<T>();
            using (var command = CreateCommand(sql, args))
            using (var reader = command.ExecuteReader())
            {
                var columns = Enumerable.Range(0, reader.FieldCount).Select(i => map.FindColumn(reader.GetName(i))).ToArray();
                while (reader.Read())
                {
                    T obj = new T();
                    for (int i = 0; i < columns.Length; i++)
                    {
                        if (columns[i] != null)
                        {
                            columns[i].SetValue(obj, reader.GetValue(i));
                        }
                    }
                    result.Add(obj);
                }
            }
            return result;
        }

        /// <summary>
        /// The first column of the first row; no row or NULL gives the default value of T.
        /// </summary>
        public T ExecuteScalar<T>(string sql, params object[] args)
        {
            using (var command = CreateCommand(sql, args))
            {
                return (T)ColumnMapping.FromDb(command.ExecuteScalar(), typeof(T));
            }
        }

        public int Execute(string sql, params object[] args)
        {
            using (var command = CreateCommand(sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the action in a transaction that is rolled back when it throws.
        /// </summary>
        public void RunInTransaction(Action action)
        {
            if (transaction != null)
            {
                action();
                return;
            }

            transaction = connection.BeginTransaction();
            try
            {
                action();
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                transaction.Dispose();
                transaction = null;
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>
        /// Microsoft.Data.Sqlite binds parameters by name, so each ? outside a quoted text becomes
        /// a named parameter, in order.
        /// </summary>
        private SqliteCommand CreateCommand(string sql, object[] args)
        {
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            var text = new StringBuilder();
            char quote = '\0';
            int index = 0;
            foreach (char c in sql)
            {
                if (quote != '\0')
                {
                    quote = c == quote ? '\0' : quote;
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '?')
                {
                    text.Append("@p").Append(index);
                    command.Parameters.AddWithValue("@p" + index, ColumnMapping.ToDb(args[index]));
                    index++;
                    continue;
                }
                text.Append(c);
            }
            command.CommandText = text.ToString();
            return command;
        }
    }
}
