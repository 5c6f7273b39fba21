/*
 * A dataset record with a read-only Id and a settable name, SRID and type.
 */
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Lsi
{
    public interface IDataSetMetadata
    {
        int Id { get; }

        string Name { get; set; }

        int Srid { get; set; }

        DataSetType Type { get; set; }
    }
}
