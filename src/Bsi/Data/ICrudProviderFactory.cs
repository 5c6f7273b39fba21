using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Bsi.Data
{
    public interface ICrudProviderFactory
    {
        /// <summary>
        /// One provider per database path; an empty path is the deployed default database.
        /// </summary>
        ICrudProvider GetOrCreate(CrudProviderType type, string path);
    }
}
