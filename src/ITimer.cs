using System;

namespace Brimeto.Ems
{
    /// <summary>
    /// A platform timer. It stands in this namespace, not in Bsi.Platform, so that it is not
    /// confused with System.Threading.ITimer in files that import both namespaces.
    /// </summary>
    public interface ITimer : IDisposable
    {
        bool Change(TimeSpan dueTime, TimeSpan period);
    }
}
