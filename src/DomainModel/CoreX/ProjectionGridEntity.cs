/*
 * Maps a named projection grid file to a row keyed by Name; unlike most entities here it does not
 * derive from TimestampedEntity, so its table has no time columns.
 */
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.CoreX;

namespace Brimeto.Ems.DomainModel.CoreX
{
    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Crs_ProjectionGrid")]
    internal class ProjectionGridEntity : IReadOnlyEntity
    {
        [PrimaryKey, NotNull, Column("Name")]
        public string Name { get; set; }

        [Indexed, NotNull, Column("ProjectionGridFile")]
        public string ProjectionGridFile { get; set; }

        [Indexed, DefaultBool, Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }
}
