using System;

namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// The composition host that hands out the exported parts.
    /// </summary>
    public interface IHost : IDisposable
    {
        T Resolve<T>();

        T Resolve<T>(string contractName);
    }
}
