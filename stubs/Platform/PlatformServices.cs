// Stand-in for the phone platform layer, which is not part of this repository: the platform services
// on the .NET runtime (System.Threading timers, HttpClient, System.IO.MemoryMappedFiles).
using System;
using System.Composition;
using System.Globalization;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Diagnostics;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.Ems.Bsi.Platform;

namespace Brimeto.Ems.Platform
{
    /// <summary>
    /// The main thread is the synchronization context current when the services were created; with
    /// none, main-thread calls run directly. Map names are passed on only on Windows, the one
    /// system whose memory-mapped files have names.
    /// </summary>
    [Export(typeof(IPlatformServices)), Shared]
    public class PlatformServices : IPlatformServices
    {
        private static readonly HttpClient httpClient = new HttpClient();
        private readonly SynchronizationContext mainContext = SynchronizationContext.Current;

        public IXmlSerializer CreateRuntimeXmlSerializer()
        {
            return new RuntimeXmlSerializer();
        }

        public IJsonSerializer CreateRuntimeJsonSerializer()
        {
            return new RuntimeJsonSerializer();
        }

        public IJsonSerializer CreateJsonNetSerializer()
        {
            return new JsonNetSerializer();
        }

        public IJsonSerializer CreateFastJsonSerializer()
        {
            return new FastJsonSerializer();
        }

        public void BeginInvokeOnMainThread(Action action, object owner)
        {
            if (mainContext != null)
            {
                mainContext.Post(state => action(), owner);
            }
            else
            {
                action();
            }
        }

        public void OpenUriAction(Uri uri)
        {
            Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return httpClient.GetStreamAsync(uri, cancellationToken);
        }

        public Task<string> GetStringAsync(Uri uri, CancellationToken cancellationToken)
        {
            return httpClient.GetStringAsync(uri, cancellationToken);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(state =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            });
            timer.Change(interval, interval);
        }

        public ITimer CreateTimer(Action<object> callback)
        {
            return new PlatformTimer(new Timer(new TimerCallback(callback)));
        }

        public ITimer CreateTimer(Action<object> callback, object state, int dueTime, int period)
        {
            return new PlatformTimer(new Timer(new TimerCallback(callback), state, dueTime, period));
        }

        public ITimer CreateTimer(Action<object> callback, object state, long dueTime, long period)
        {
            return new PlatformTimer(new Timer(new TimerCallback(callback), state, dueTime, period));
        }

        public ITimer CreateTimer(Action<object> callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            return new PlatformTimer(new Timer(new TimerCallback(callback), state, dueTime, period));
        }

        public ITimer CreateTimer(Action<object> callback, object state, uint dueTime, uint period)
        {
            return new PlatformTimer(new Timer(new TimerCallback(callback), state, dueTime, period));
        }

        public IMemoryMappedFile MMFCreateFromFile(string path, string mapName, long capacity, bool readOnly, bool cleanFileAfterUse)
        {
            var access = readOnly ? MemoryMappedFileAccess.Read : MemoryMappedFileAccess.ReadWrite;
            var file = MemoryMappedFile.CreateFromFile(path, readOnly ? FileMode.Open : FileMode.OpenOrCreate, GetMapName(mapName), capacity, access);
            return new PlatformMemoryMappedFile(file, access, cleanFileAfterUse ? path : null);
        }

        public IMemoryMappedFile MMFCreate(string mapName, long capacity)
        {
            return new PlatformMemoryMappedFile(MemoryMappedFile.CreateNew(GetMapName(mapName), capacity), MemoryMappedFileAccess.ReadWrite, null);
        }

        public IMemoryMappedFile MMFOpenExisting(string mapName)
        {
            return new PlatformMemoryMappedFile(MemoryMappedFile.OpenExisting(mapName), MemoryMappedFileAccess.ReadWrite, null);
        }

        public bool IsInvokeRequired
        {
            get { return mainContext != null && SynchronizationContext.Current != mainContext; }
        }

        public CultureInfo SystemCultureInfo
        {
            get { return CultureInfo.InstalledUICulture; }
        }

        private static string GetMapName(string mapName)
        {
            return OperatingSystem.IsWindows() ? mapName : null;
        }
    }
}
