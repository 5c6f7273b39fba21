namespace Brimeto.Ems.Lsi
{
    /// <summary>
    /// A service of complex business logic, handed out by PlatBase.GetService.
    /// </summary>
    public interface IService
    {
    }
}
