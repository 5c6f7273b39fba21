using System;

namespace Brimeto.Ems.Cross
{
    /// <summary>
    /// The developers a class can be attributed to; flags, so one class can name several.
    /// </summary>
    [Flags]
    public enum Developers
    {
        Peter = 1,
        Jianlin = 2,
        Ryan = 4,
        Joshua = 8,
        Seldaren = 16
    }
}
