using System;
using System.Collections.Generic;
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Bsi.Data
{
    /// <summary>
    /// Create, read, update and delete of mapped entities in one database. The plain calls throw
    /// on failure; the Logic calls return a ReturnCode instead.
    /// </summary>
    public interface ICrudProvider
    {
        void CreateTable<T>();

        void DeleteTable<T>();

        int Create<T>(T entity);

        int Create<T>(IEnumerable<T> entities);

        int Delete<T>(object key);

        IEnumerable<T> ReadMany<T>() where T : class, new();

        IEnumerable<T> ReadMany<T>(Func<T, bool> predicate) where T : class, new();

        IEnumerable<T> ReadMany<T>(string sql, params object[] args) where T : class, new();

        T ExecuteScalar<T>(string sql, params object[] args);

        ReturnCode LogicCreate<T>(T entity);

        ReturnCode LogicCreate<T>(IEnumerable<T> entities);

        ReturnCode LogicUpdate<T>(T entity);

        ReturnCode LogicUpdate<T>(IEnumerable<T> entities);

        ReturnCode LogicTryGet<T>(int id, out T entity) where T : class, new();

        ReturnCode LogicDelete<T>(int id);
    }
}
