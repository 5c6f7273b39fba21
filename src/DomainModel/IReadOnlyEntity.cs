namespace Brimeto.Ems.DomainModel
{
    /// <summary>
    /// An entity whose rows can be marked as built in, so that they are not changed by the user.
    /// </summary>
    public interface IReadOnlyEntity
    {
        bool ReadOnly { get; set; }
    }
}
