using Brimeto.Ems.Lsi;

namespace Brimeto.Ems.Lsl
{
    /// <summary>
    /// Base of the managers exported by the library.
    /// </summary>
    internal abstract class ManagerBase : IManager
    {
    }
}
