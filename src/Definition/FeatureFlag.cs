using System;

namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// Flags of a map feature, stored in 16 bits.
    /// </summary>
    [Flags]
    public enum FeatureFlag : short
    {
        None = 0
    }
}
