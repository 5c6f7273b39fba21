namespace Brimeto.Ems.Base.Interfaces
{
    /// <summary>
    /// A coordinate reference system.
    /// </summary>
    public interface ICrs
    {
    }
}
