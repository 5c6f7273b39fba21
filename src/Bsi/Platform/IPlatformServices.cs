/*
 * The contract holds no state and fixes no order of calls. Each member is a single request, in one
 * of these groups: serializer factories, dispatch to the main thread, web access, assemblies,
 * timers and memory-mapped files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brimeto.Ems.Bsi.Platform
{
    /// <summary>
    /// What the platform layer provides to the framework: serializers, the main thread, network,
    /// timers and memory-mapped files.
    /// </summary>
    public interface IPlatformServices
    {
        IXmlSerializer CreateRuntimeXmlSerializer();

        IJsonSerializer CreateRuntimeJsonSerializer();

        IJsonSerializer CreateJsonNetSerializer();

        IJsonSerializer CreateFastJsonSerializer();

        void BeginInvokeOnMainThread(Action action, object owner);

        void OpenUriAction(Uri uri);

        Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken);

        Task<string> GetStringAsync(Uri uri, CancellationToken cancellationToken);

        Assembly[] GetAssemblies();

        /// <summary>
        /// Calls back every interval while the callback returns true.
        /// </summary>
        void StartTimer(TimeSpan interval, Func<bool> callback);

        /// <summary>
        /// This overload names only the callback; it gives no state, delay or period.
        /// </summary>
        ITimer CreateTimer(Action<object> callback);

        /// <summary>
        /// These overloads take the same argument sets as the System.Threading.Timer constructors:
        /// a callback, its state object, the delay before the first call and the period between
        /// calls.
        /// </summary>
        ITimer CreateTimer(Action<object> callback, object state, int dueTime, int period);

        ITimer CreateTimer(Action<object> callback, object state, long dueTime, long period);

        ITimer CreateTimer(Action<object> callback, object state, TimeSpan dueTime, TimeSpan period);

        ITimer CreateTimer(Action<object> callback, object state, uint dueTime, uint period);

        IMemoryMappedFile MMFCreateFromFile(string path, string mapName, long capacity, bool readOnly, bool cleanFileAfterUse);

        IMemoryMappedFile MMFCreate(string mapName, long capacity);

        IMemoryMappedFile MMFOpenExisting(string mapName);

        bool IsInvokeRequired { get; }

        CultureInfo SystemCultureInfo { get; }
    }
}
