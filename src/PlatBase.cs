/*
 * Builds and exposes one process-wide host. The first read of Instance, reached through
 * Configuration, PlatformServices, GetDenpendency and most other members, does several steps under
 * hosterLocker: it builds a Hoster from the names in assemblyNames, adds a file log tracer,
 * deploys or upgrades the bundled SQLite database and logs device details. Most remaining members
 * forward to the resolved IPlatformServices or to ResourcesProvider. Reset disposes the host and
 * clears the static host, configuration, platform-service and tracer fields, so the next access
 * bootstraps again. The serializer and image Lazy fields are not rebuilt by Reset.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.Ems.Bsi.Data;
using Brimeto.Ems.Bsi.Device;
using Brimeto.Ems.Bsi.Files;
using Brimeto.Ems.Bsi.Platform;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Internal;
using Brimeto.Ems.Maps.Renderer;
using Brimeto.Ems.DomainModel;
using Brimeto.Ems.DomainModel.CoreX;

#endregion

namespace Brimeto.Ems
{
    /// <summary>
    ///     This is the ONLY point of contact between all the platform access point and consumer of plateau framework.
    /// </summary>
    [Code(Developers.Peter)]
    public static class PlatBase
    {
        /// <summary>
        /// Instance and Reset both take this lock, so a bootstrap and a disposal never run at the
        /// same time.
        /// </summary>
        private static readonly object hosterLocker = new object();
        private static readonly Type type = typeof(PlatBase);
        /// <summary>
        /// Filled once at type initialisation and only ever added to. As a set, a name passed twice
        /// to StartWithAssemblies is loaded once, and added names stay across Reset.
        /// </summary>
        private static readonly HashSet<string> assemblyNames = RuntimeEnvironment.GetAssemblyList();
        private static IPlatformServices _platformServices;
        private static GlobalConfiguration _configuration;
        private static IHost _hoster;
        /// <summary>
        /// Only this tracer is removed by Reset. Tracers added elsewhere to Log.Tracers are left
        /// alone.
        /// </summary>
        private static DefaultTracer logTracer;
        /// <summary>
        /// This is volatile so that, once it is set, threads read true and return _hoster without
        /// taking the lock.
        /// </summary>
        private static volatile bool _bootstrapped;

        #region platform services initializer

        /// <summary>
        /// Each serializer is created on first use through PlatformServices, which bootstraps if
        /// needed. Reset leaves these Lazy objects in place, so a serializer made once is kept
        /// across later resets.
        /// </summary>
        private static Lazy<IXmlSerializer> runtimeXmlLazyObject = new Lazy<IXmlSerializer>(() => PlatformServices.CreateRuntimeXmlSerializer());

        private static Lazy<IJsonSerializer> runtimeJsonLazyObject = new Lazy<IJsonSerializer>(
            () => PlatformServices.CreateRuntimeJsonSerializer());

        private static Lazy<IJsonSerializer> netJsonLazyObject = new Lazy<IJsonSerializer>(() => PlatformServices.CreateJsonNetSerializer());

        private static Lazy<IJsonSerializer> fastJsonLazyObject = new Lazy<IJsonSerializer>(() => PlatformServices.CreateFastJsonSerializer());

        // ReSharper disable once InconsistentNaming
        internal static IPlatformServices PlatformServices
        {
            // The left side is read before Instance runs. On a first call the bootstrap fills the
            // field, and this expression then resolves a second time and assigns that result. If
            // the bootstrap fails, Instance returns null and the Resolve call throws.
            get { return _platformServices ?? (_platformServices = Instance.Resolve<IPlatformServices>()); }
        }

        internal static GlobalConfiguration Configuration
        {
            // This cache works the same way as PlatformServices. It is filled during the bootstrap
            // and cleared by Reset.
            get { return _configuration ?? (_configuration = Instance.Resolve<GlobalConfiguration>()); }
        }

        #endregion

        #region dependency services

        private static IHost Instance
        {
            get
            {
                // _hoster is set at the start of the bootstrap, so until the bootstrap is done other
                // threads wait for the lock; the bootstrapping thread re-enters it and gets its host.
                if (!_bootstrapped)
                {
                    lock (hosterLocker)
                    {
                        if (_hoster == null)
                        {
                            try
                            {
                                // Creating the host loads every listed assembly; any exception in
                                // this block is logged and the partly built host is disposed,
                                // leaving _hoster null so the next access retries the whole
                                // bootstrap.
                                _hoster = new Hoster(LoadAssemblies());
                                // These are cached before the tracer and the database step run.
                                // CreateLogWriter reads _configuration directly, and
                                // DeployOriginalDb reads Configuration, so both need the value
                                // already set.
                                _configuration = _hoster.Resolve<GlobalConfiguration>();
                                _platformServices = _hoster.Resolve<IPlatformServices>();
                                // The factory makes a new Lazy on each call and returns its value.
                                // logWriterLazyObject therefore always points at the writer opened
                                // most recently, which is the one Reset disposes. The value can be
                                // null when CreateLogWriter fails.
                                logTracer = new DefaultTracer(() =>
                                    {
                                        logWriterLazyObject = new Lazy<StreamWriter>(() =>
                                            {
                                                return CreateLogWriter(_configuration.LogFilePath);
                                            });

                                        return logWriterLazyObject.Value;
                                    })
                                {
                                    Queuing = true
                                };

                                // The tracer is added after the host exists, so the database and
                                // device messages below reach the log file.
                                Log.Tracers.Add(logTracer);

                                // These lookups re-enter Instance on the same thread while the
                                // lock is held and _bootstrapped is still false.
                                var crudFactory = GetDenpendency<ICrudProviderFactory>();
                                var fileSystem = GetDenpendency<ICommonIOFile>();
                                DeployOriginalDb(fileSystem, crudFactory);

                                var deviceInfo = GetDenpendency<IDeviceInfo>();
                                Log.Logger(type).Info("[Plateau bootstrapped]");
                                Log.Logger(type).Info("[Device:{0},{1}; CPU:{7}; OS:{2}; APP:{3},{4}; TotalRAM:{5}MB; AppRAM: {6}MB]",
                                    deviceInfo.Manufacturer,
                                    deviceInfo.DeviceModel,
                                    deviceInfo.OSVersion,
                                    deviceInfo.MetaData,
                                    deviceInfo.AppVersion,
                                    deviceInfo.RAMSize,
                                    deviceInfo.AppRAMSize,
                                    RuntimeEnvironment.Architecture);

                                // Queued entries are written before the bootstrap is marked done.
                                Log.Flush();
                                // This is set only after every step has succeeded, so no thread
                                // takes the lock-free path to a half-built host.
                                _bootstrapped = true;
                            }
                            catch (Exception e)
                            {
                                // Only the exception type and message are logged, not the stack
                                // trace.
                                Log.Logger(type).Error("[Plateau bootstrap failed] {0}: {1}", e.GetType().FullName, e.Message);
                                Log.Flush();
                                // Reset disposes the partly built host and clears the cached
                                // configuration and services. If the Hoster constructor itself
                                // threw, _hoster is still null and Reset does nothing.
                                Reset();
                            }
                        }
                    }
                }

                return _hoster;
            }
        }

        /// <summary>
        /// This is an iterator, so each assembly is loaded only as the host enumerates the
        /// sequence. Empty names and names that fail to load are skipped, so the host gets fewer
        /// assemblies rather than an error.
        /// </summary>
        private static IEnumerable<Assembly> LoadAssemblies()
        {
            foreach (string assembly in assemblyNames)
            {
                if (string.IsNullOrEmpty(assembly))
                {
                    continue;
                }

                Assembly asm;

                try
                {
                    asm = Assembly.Load(new AssemblyName(assembly));
                }
                catch
                {
                    Log.Logger(type).Error("Fail to load {0}", assembly);
                    continue;
                }

                yield return asm;
            }
        }

        /// <summary>
        /// Stays null until the tracer first calls its writer factory.
        /// </summary>
        private static Lazy<StreamWriter> logWriterLazyObject;

        /// <summary>
        /// The file is opened in append mode, so earlier log lines are kept. FileShare.Read lets
        /// other readers open the file, and AutoFlush writes each line through. Any failure returns
        /// null instead of throwing.
        /// </summary>
        private static StreamWriter CreateLogWriter(string path)
        {
            StreamWriter logWriter = null;

            try
            {
                // Resolved straight from the host: the tracer may open its file on a pool thread
                // while the bootstrap holds the lock, and Instance would wait for it there.
                logWriter = new StreamWriter(
                    _hoster.Resolve<ICommonIOFile>()
                        .FileOpen(
                            path,
                            FileMode.Append,
                            FileAccess.Write,
                            FileShare.Read),
                    Encoding.UTF8)
                {
                    AutoFlush = true
                };
            }
            catch (Exception)
            {
                logWriter = null;
            }

            return logWriter;
        }

        /// <summary>
        /// There are three cases. With no database file, the bundled copy is deployed and its
        /// version is recorded. With a missing version file, the current version counts as 0. Any
        /// version that differs from the bundled one triggers the upgrade, whether it is lower or
        /// higher: for example, bundled 5 against a stored 4 copies to the temp path, merges the
        /// tables and writes 5. Equal versions do nothing.
        /// </summary>
        private static void DeployOriginalDb(ICommonIOFile fileSystem, ICrudProviderFactory crudFactory)
        {
            // Throws if the db_version resource is not an integer; the exception is logged by the
            // bootstrap catch, which leaves the host null.
            int dbVersion = int.Parse(ResourcesProvider.GetText("db_version", null));

            if (!fileSystem.FileExists(Configuration.DefaultCrudPath))
            {
                CopyDbTo(fileSystem, Configuration.DefaultCrudPath);

                using (var dbVersionWriter = new StreamWriter(
                    fileSystem.FileOpen(Configuration.DatabaseVersionPath, FileMode.Create, FileAccess.ReadWrite, FileShare.None)
                    ))
                {
                    // WriteLine adds a newline. The int.Parse at the read step accepts that,
                    // because trailing white space is allowed by default.
                    dbVersionWriter.WriteLine(dbVersion);
                }
            }
            else
            {
                int currentDbVersion = 0;

                if (fileSystem.FileExists(Configuration.DatabaseVersionPath))
                {
                    currentDbVersion = int.Parse(fileSystem.FileReadAllText(Configuration.DatabaseVersionPath));
                }

                if (dbVersion != currentDbVersion)
                {
                    // encounter databse update, do incremental update
                    CopyDbTo(fileSystem, Configuration.TempDatabasePath);

                    // Rows move from the fresh copy at TempDatabasePath (newCrud) into oldCrud.
                    var oldCrud = crudFactory.GetOrCreate(CrudProviderType.SQLite, "");
                    var newCrud = crudFactory.GetOrCreate(CrudProviderType.SQLite, Configuration.TempDatabasePath);

                    // refresh antenna table
                    oldCrud.DeleteTable<AntennaEntity>();
                    Log.Logger(type).Info("Remove all old antennas");
                    oldCrud.CreateTable<AntennaEntity>();
                    var antennas = newCrud.ReadMany<AntennaEntity>();
                    var antennaRows = oldCrud.Create<AntennaEntity>(antennas);
                    Log.Logger(type).Info("Add {0} new antennas", antennaRows);

                    // incremental upgrade site table
                    var sites = oldCrud.ReadMany<SiteEntity>().ToList();
                    oldCrud.DeleteTable<SiteEntity>();
                    oldCrud.CreateTable<SiteEntity>();
                    // Dropping a table removes its SQLITE_SEQUENCE row. Inserting one row and then
                    // deleting it recreates that row, so the UPDATE below has a row to change.
                    oldCrud.Create<SiteEntity>(new SiteEntity { Name = "kdkdk" });
                    oldCrud.Delete<SiteEntity>(1);
                    // Raises the autoincrement counter to one below SiteEntity.StartID; entities
                    // created with a zero key then get ids from StartID up, and ones that keep
                    // their key are reinserted unchanged.
                    oldCrud.ExecuteScalar<int>("UPDATE SQLITE_SEQUENCE SET seq = ? WHERE name = ?", SiteEntity.StartID - 1, 
                        "Entity_Crs_Site");
                    // The saved sites are reinserted into the recreated table.
                    oldCrud.Create<SiteEntity>(sites);

                    // update db version to the latest
                    using (var dbVersionWriter = new StreamWriter(
                        fileSystem.FileOpen(Configuration.DatabaseVersionPath, FileMode.Create, FileAccess.ReadWrite, FileShare.None)
                        ))
                    {
                        dbVersionWriter.WriteLine(dbVersion);
                    }
                }
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file at toPath. The asset is copied in chunks of
        /// 524288 bytes until Read returns 0. For example, a 1,200,000-byte asset can arrive as
        /// 524288, 524288 and 151424 bytes. A null output stream is logged and nothing is copied,
        /// but the caller still goes on.
        /// </summary>
        private static void CopyDbTo(ICommonIOFile fileSystem, string toPath)
        {
            using (var stream = fileSystem.FileOpen(toPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                if (stream != null)
                {
                    using Stream inputStream = ResourcesProvider.GetAsset("plateau.db", null);
                    const int ChunkSize = 512 * 1024;
                    byte[] buffer = new byte[ChunkSize];
                    int bytesRead;

                    while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        stream.Write(buffer, 0, bytesRead);
                    }

                    stream.Flush();

                    Log.Logger(type).Info("Database {0} is copied to {1}", "plateau.db", toPath);
                }
                else
                {
                    Log.Logger(type).Error("Db deploy output stream is null");
                }
            }
        }

        #endregion

        /// <summary>
        /// Start plateau with self defined assenblies containing various implementaions. Calling this function, plateau will be bootstrapped immediately
        /// </summary>
        public static void StartWithAssemblies(IEnumerable<string> names)
        {
            // Throws when names is null, empty or holds a null element.
            Requires.NotNullEmptyOrNullElements(names, "names");

            names.ForEach(x => assemblyNames.Add(x));
            // The current host is disposed so that the next access builds a host that also loads
            // the added assemblies.
            Reset();
            // Reading Configuration forces the bootstrap now. The value itself is discarded.
            var configuration = Configuration;
        }

        /// <summary>
        /// Get service which provides complex bussniss logic
        /// </summary>
        /// <typeparam name="T">Service interface type</typeparam>
        /// <returns>Service instance</returns>
        public static T GetService<T>()
            where T : Lsi.IService
        {
            // This takes the same resolve path as GetDenpendency, with T limited to service
            // interfaces.
            return GetDenpendency<T>();
        }

        /// <summary>
        /// Get manager,which provides high level services, compared to services
        /// </summary>
        /// <typeparam name="T">Manager type</typeparam>
        /// <returns>Manager instance</returns>
        public static T GetManager<T>()
            where T : Lsi.IManager
        {
            return GetDenpendency<T>();
        }

        /// <summary>
        /// Reset plateau framework to all default status. This method should be called in remote context, or unit testing scenario
        /// </summary>
        public static void Reset()
        {
            // Calling this with no host does nothing, so repeated calls are harmless.
            lock (hosterLocker)
            {
                if (_hoster != null)
                {
                    // dispose resources
                    _hoster.Dispose();
                    _hoster = null;
                    // Clearing this flag sends later accesses back through the locked bootstrap
                    // path.
                    _bootstrapped = false;
                    _configuration = null;
                    _platformServices = null;

                    // force garbage collection to recolaim all resources created by soem global singleton.
                    GC.Collect();
                    // Waits for finalizers queued by the collection, so they finish before the
                    // host is reported disposed.
                    GC.WaitForPendingFinalizers();

                    // This is logged while the file tracer is still attached, so the message
                    // reaches the file.
                    Log.Logger(type).Info("[Plateau disposed]");
                    Log.Flush();

                    // The start's tracer leaves the log and closes its file; tracers that a caller
                    // added stay.
                    if (logTracer != null)
                    {
                        lock (Log.Tracers)
                        {
                            Log.Tracers.Remove(logTracer);
                        }

                        // Flushing after removal writes any queued entries before the writer below
                        // is disposed.
                        logTracer.Flush();
                        logTracer = null;
                        if (logWriterLazyObject.Value != null)
                        {
                            logWriterLazyObject.Value.Dispose();
                        }
                    }
                }
            }
        }

        #region plateau expand function

        public static string GetResourceString(this string name, CultureInfo culture = null)
        {
            Requires.NotNullOrWhiteSpace(name, "name");
            return ResourcesProvider.GetText(name, culture);
        }

        public static string GetResourceString(this PlatResources resource, CultureInfo culture = null)
        {
            // The key is the enum's integer value as text, and the invariant format keeps the
            // digits unlocalised. A member with value 12 looks up "12".
            return ResourcesProvider.GetText(((int)resource).ToString(NumberFormatInfo.InvariantInfo), culture);
        }

        public static INativeImage GetResourceImage(string name, CultureInfo culture = null)
        {
            Requires.NotNullOrWhiteSpace(name, "name");
            // The whole asset is read into a byte array before the image is built.
            return imageFactory.Value.CreateImageFromBytes(ResourcesProvider.GetAsset(name, culture).ToBytes());
        }

        internal static T GetDenpendency<T>(string contractName = null)
        {
            // A null or white-space contract name resolves the default export. Any other name
            // resolves the named one.
            return string.IsNullOrWhiteSpace(contractName) ? Instance.Resolve<T>() : Instance.Resolve<T>(contractName);
        }

        /// <summary>
        /// This member and the forwarding members that follow call PlatformServices, so the first
        /// of them used triggers the bootstrap.
        /// </summary>
        internal static void BeginInvokeOnMainThread(Action action, object owner = null)
        {
            PlatformServices.BeginInvokeOnMainThread(action, owner);
        }

        internal static void OpenUriAction(Uri uri)
        {
            PlatformServices.OpenUriAction(uri);
        }

        internal static Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return PlatformServices.GetStreamAsync(uri, cancellationToken);
        }

        internal static Task<string> GetStringAsync(Uri uri, CancellationToken cancellationToken)
        {
            return PlatformServices.GetStringAsync(uri, cancellationToken);
        }

        internal static Assembly[] GetAssemblies()
        {
            return PlatformServices.GetAssemblies();
        }

        internal static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            PlatformServices.StartTimer(interval, callback);
        }

        internal static ITimer CreateTimer(Action<object> callback)
        {
            return PlatformServices.CreateTimer(callback);
        }

        internal static ITimer CreateTimer(Action<object> callback, object state, int dueTime, int period)
        {
            return PlatformServices.CreateTimer(callback, state, dueTime, period);
        }

        internal static ITimer CreateTimer(Action<object> callback, object state, long dueTime, long period)
        {
            return PlatformServices.CreateTimer(callback, state, dueTime, period);
        }

        internal static ITimer CreateTimer(Action<object> callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            return PlatformServices.CreateTimer(callback, state, dueTime, period);
        }

        internal static ITimer CreateTimer(Action<object> callback, object state, uint dueTime, uint period)
        {
            return PlatformServices.CreateTimer(callback, state, dueTime, period);
        }

        internal static IMemoryMappedFile MMFCreateFromFile(
            string path, string mapName, long capacity, bool readOnly = false, bool cleanFileAfterUse = false)
        {
            return PlatformServices.MMFCreateFromFile(path, mapName, capacity, readOnly, cleanFileAfterUse);
        }

        internal static IMemoryMappedFile MMFCreate(string mapName, long capacity)
        {
            return PlatformServices.MMFCreate(mapName, capacity);
        }

        internal static IMemoryMappedFile MMFOpenExisting(string mapName)
        {
            return PlatformServices.MMFOpenExisting(mapName);
        }

        internal static bool IsInvokeRequired { get { return PlatformServices.IsInvokeRequired; } }

        internal static CultureInfo SystemCultureInfo { get { return PlatformServices.SystemCultureInfo; } }

        /// <summary>
        /// Resolved once on the first image request and kept across Reset.
        /// </summary>
        private static Lazy<INativeImageFactory> imageFactory = new Lazy<INativeImageFactory>(() => Instance.Resolve<INativeImageFactory>());

        public static CultureInfo CultureInfoOfPlateau
        {
            // Reads and writes go straight to ResourcesProvider, without bootstrapping.
            get { return ResourcesProvider.CurrentCulture; }
            set { ResourcesProvider.CurrentCulture = value; }
        }

        internal static IJsonSerializer FastJsonSerializer
        {
            get
            {
                // Lazy caches a null result or a thrown exception. If the factory gave null, every
                // later access throws from Requires.NotNull, not only the first.
                var serializer = fastJsonLazyObject.Value;
                Requires.NotNull(serializer, "FastJsonSerializer");
                return serializer;
            }
        }

        public static IJsonSerializer JsonNetSerializer
        {
            get
            {
                var serializer = netJsonLazyObject.Value;
                Requires.NotNull(serializer, "JsonNetSerializer");
                return serializer;
            }
        }

        internal static IJsonSerializer RuntimeJsonSerializer
        {
            get
            {
                var serializer = runtimeJsonLazyObject.Value;
                Requires.NotNull(serializer, "RuntimeJsonSerializer");
                return serializer;
            }
        }

        internal static IXmlSerializer RuntimeXmlSerializer
        {
            get
            {
                var serializer = runtimeXmlLazyObject.Value;
                Requires.NotNull(serializer, "RuntimeXmlSerializer");
                return serializer;
            }
        }

        public static string MapDirectory
        {
            // Reading this property bootstraps on first access, because it goes through
            // Configuration.
            get { return Configuration.MapDirPath; }
        }

        #endregion

    }
}
