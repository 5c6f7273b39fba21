/*
 * Maps a named shift grid file to a row keyed by Name, with no timestamp columns.
 */
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.CoreX;

namespace Brimeto.Ems.DomainModel.CoreX
{
    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Crs_ShiftGrid")]
    internal class ShiftGridEntity : IReadOnlyEntity
    {
        [NotNull, Column("Name"), PrimaryKey]
        public string Name { get; set; }

        /// <summary>
        /// The property is stored under the column name ProjectionGridFile, which raw SQL against
        /// this table must use.
        /// </summary>
        [Indexed, NotNull, Column("ProjectionGridFile")]
        public string ShiftGridFileName { get; set; }

        [Indexed, DefaultBool, Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }
}
