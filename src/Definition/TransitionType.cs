/*
 * Shapes of transition curve, stored in one byte; CubicParabola is 0.
 */
namespace Brimeto.Ems.Definition
{
    public enum TransitionType : byte
    {
        CubicParabola = 0
    }
}
