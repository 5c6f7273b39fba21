/*
 * Caches one SQLiteCrudProvider per full path behind a lock and closes all of them on Dispose. The
 * first request for a path creates the connection that its provider wraps.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using Brimeto.Ems.Bsi.Data;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Definition;
using SQLite.Net;

namespace Brimeto.Ems.Bsl.Data
{
    /// <summary>
    /// Hands out one SQLite provider per database file; the empty path is
    /// GlobalConfiguration.DefaultCrudPath. The connections close when the container is disposed.
    /// </summary>
    [Export(typeof(ICrudProviderFactory)), Shared]
    [Code(Developers.Peter)]
    internal class SQLiteCrudProviderFactory : ICrudProviderFactory, IDisposable
    {
        private readonly GlobalConfiguration configuration;
        private readonly Dictionary<string, SQLiteCrudProvider> providers = new Dictionary<string, SQLiteCrudProvider>();

        [ImportingConstructor]
        public SQLiteCrudProviderFactory(GlobalConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public ICrudProvider GetOrCreate(CrudProviderType type, string path)
        {
            // Relative paths resolve against the current directory at the time of the call.
            // Normalising to a full path lets different spellings of one file share a provider.
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? configuration.DefaultCrudPath : path);
            // The lock makes concurrent first requests for one path receive the same provider.
            lock (providers)
            {
                SQLiteCrudProvider provider;
                if (!providers.TryGetValue(fullPath, out provider))
                {
                    provider = new SQLiteCrudProvider(new SQLiteConnection(fullPath));
                    providers.Add(fullPath, provider);
                }
                return provider;
            }
        }

        public void Dispose()
        {
            lock (providers)
            {
                // Once the cache is cleared, a later request for a path opens a fresh connection.
                providers.Values.ForEach(x => x.Dispose());
                providers.Clear();
            }
        }
    }
}
