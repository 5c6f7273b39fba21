/*
 * Wraps one SQLiteConnection, which it owns and closes on Dispose. The plain calls pass straight
 * through to the connection, so its exceptions reach the caller. The Logic calls run through Try
 * and use the row count the connection returns to tell a missing row from success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ems.Bsi.Data;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Definition;
using SQLite.Net;

namespace Brimeto.Ems.Bsl.Data
{
    /// <summary>
    /// The crud provider over one SQLite database. The Logic calls catch the failure, log it and
    /// return Error_Internal_OperationFailed; so does a call that finds no row to change.
    /// </summary>
    [Code(Developers.Peter)]
    internal class SQLiteCrudProvider : ICrudProvider, IDisposable
    {
        private readonly SQLiteConnection connection;

        public SQLiteCrudProvider(SQLiteConnection connection)
        {
            this.connection = connection;
        }

        public void CreateTable<T>()
        {
            connection.CreateTable<T>();
        }

        public void DeleteTable<T>()
        {
            connection.DropTable<T>();
        }

        public int Create<T>(T entity)
        {
            return connection.Insert(entity);
        }

        public int Create<T>(IEnumerable<T> entities)
        {
            return connection.InsertAll(entities);
        }

        public int Delete<T>(object key)
        {
            return connection.Delete<T>(key);
        }

        public IEnumerable<T> ReadMany<T>() where T : class, new()
        {
            // Returns the connection's table query without running it, so rows are read only when
            // the caller enumerates the result.
            return connection.Table<T>();
        }

        public IEnumerable<T> ReadMany<T>(Func<T, bool> predicate) where T : class, new()
        {
            // The predicate is a delegate, not an expression, so every row is read and then
            // filtered in memory; ToList does this at once.
            return connection.Table<T>().Where(predicate).ToList();
        }

        public IEnumerable<T> ReadMany<T>(string sql, params object[] args) where T : class, new()
        {
            return connection.Query<T>(sql, args);
        }

        public T ExecuteScalar<T>(string sql, params object[] args)
        {
            return connection.ExecuteScalar<T>(sql, args);
        }

        public ReturnCode LogicCreate<T>(T entity)
        {
            return Try(() => connection.Insert(entity) == 1);
        }

        public ReturnCode LogicCreate<T>(IEnumerable<T> entities)
        {
            // A row count is never negative, so only an exception makes this fail, and an empty
            // sequence gives Ok.
            return Try(() => connection.InsertAll(entities) >= 0);
        }

        public ReturnCode LogicUpdate<T>(T entity)
        {
            // Update reports how many rows it changed, so an entity with no row under its primary
            // key gives 0 and therefore an error.
            return Try(() => connection.Update(entity) == 1);
        }

        /// <summary>
        /// All or none: a missing row rolls the other updates back.
        /// </summary>
        public ReturnCode LogicUpdate<T>(IEnumerable<T> entities)
        {
            return Try(() =>
            {
                // The exception leaves RunInTransaction, which rolls the transaction back and
                // rethrows, so Try logs it and returns the error code.
                connection.RunInTransaction(() => entities.ForEach(x =>
                {
                    if (connection.Update(x) != 1)
                    {
                        throw new InvalidOperationException("No row to update");
                    }
                }));
                return true;
            });
        }

        public ReturnCode LogicTryGet<T>(int id, out T entity) where T : class, new()
        {
            T found = null;
            // A lambda cannot capture an out parameter, so the result passes through a local.
            // entity is null when no row is found or the read throws.
            ReturnCode code = Try(() => (found = connection.Find<T>(id)) != null);
            entity = found;
            return code;
        }

        public ReturnCode LogicDelete<T>(int id)
        {
            return Try(() => connection.Delete<T>(id) == 1);
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        private ReturnCode Try(Func<bool> operation)
        {
            try
            {
                // A false result returns the error without logging; only exceptions are logged,
                // and only by their message.
                return operation() ? ReturnCode.Ok : ReturnCode.Error_Internal_OperationFailed;
            }
            catch (Exception ex)
            {
                Log.Logger(this).Error("Database operation failed: {0}", ex.Message);
                return ReturnCode.Error_Internal_OperationFailed;
            }
        }
    }
}
