/*
 * Stores one ellipsoid per row, keyed by its Name, with an EPSG-named code, both semi-axes as
 * doubles, a ReadOnly flag and the inherited timestamps.
 */
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.CoreX;

namespace Brimeto.Ems.DomainModel.CoreX
{
    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Crs_Ellipsoid")]
    internal class EllipsoidEntity : TimestampedEntity, IReadOnlyEntity
    {
        /// <summary>
        /// Name is the primary key, so inserting a second ellipsoid with the same name fails.
        /// </summary>
        [PrimaryKey, NotNull, Column("Name")]
        public string Name { get; set; }

        [Indexed(), Column("SystemID"), DefaultID]
        public int SystemID { get; set; }

        [Column("EllipsoidEPSG"), DefaultID]
        public int EllipsoidEPSG { get; set; }

        [Column("SemiMajorAxis"), DefaultDouble]
        public double SemiMajorAxis { get; set; }
 
        [Column("SemiMinorAxis"),DefaultDouble]
        public double SemiMinorAxis { get; set; }

        [Indexed(), Column("ReadOnly"), DefaultBool]
        public bool ReadOnly { get; set; }
    }
}
