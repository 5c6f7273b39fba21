/*
 * The storage providers to choose from; SQLite is the one member.
 */
namespace Brimeto.Ems.Definition
{
    public enum CrudProviderType
    {
        SQLite
    }
}
