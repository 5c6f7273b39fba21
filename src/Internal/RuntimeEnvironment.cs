using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Brimeto.Ems.Internal
{
    internal static class RuntimeEnvironment
    {
        /// <summary>
        /// The assemblies composed at start: the library and the platform layer.
        /// </summary>
        public static HashSet<string> GetAssemblyList()
        {
            return new HashSet<string> { "Brimeto.Ems", "Brimeto.Ems.Platform" };
        }

        public static string Architecture
        {
            get { return RuntimeInformation.ProcessArchitecture.ToString(); }
        }
    }
}
