namespace Brimeto.Ems.Lsi
{
    /// <summary>
    /// A manager of high-level services, handed out by PlatBase.GetManager.
    /// </summary>
    public interface IManager
    {
    }
}
