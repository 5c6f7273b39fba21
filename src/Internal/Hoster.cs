/*
 * Puts IHost over one CompositionHost. Parts resolve through that container until Dispose releases
 * it.
 */
using System.Collections.Generic;
using System.Composition.Hosting;
using System.Linq;
using System.Reflection;
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Internal
{
    /// <summary>
    /// A System.Composition container over the exports of the given assemblies, each taken once.
    /// </summary>
    internal class Hoster : IHost
    {
        private readonly CompositionHost container;

        public Hoster(IEnumerable<Assembly> assemblies)
        {
            container = new ContainerConfiguration().WithAssemblies(assemblies.Distinct().ToList()).CreateContainer();
        }

        public T Resolve<T>()
        {
            // CompositionHost.GetExport throws when no export matches, rather than returning a
            // default.
            return container.GetExport<T>();
        }

        public T Resolve<T>(string contractName)
        {
            // contractName picks a named export among those of type T.
            return container.GetExport<T>(contractName);
        }

        public void Dispose()
        {
            // Disposing the container also releases the shared parts it created.
            container.Dispose();
        }
    }
}
