/*
 * Stores one geoid model per row, keyed by Name, with two integer codes for a vertical system and
 * datum and the name of its grid file.
 */
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.CoreX;

namespace Brimeto.Ems.DomainModel.CoreX
{
    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Crs_GeoidModel")]
    internal class GeoidModelEntity : TimestampedEntity, IReadOnlyEntity
    {
        [PrimaryKey, Column("Name"), NotNull]
        public string Name { get; set; }
        
        [Indexed, DefaultID, Column("SystemID")]
        public int SystemID { get; set; }

        [Column("VertCSEPSG"), DefaultID]
        public int VertCSEPSG { get; set; }

        [Column("VertDatumEPSG"), DefaultID]
        public int VertDatumEPSG { get; set; }

        /// <summary>
        /// GridFileName is NotNull, so a row cannot be inserted without a grid file name.
        /// </summary>
        [Column("GridFileName"), NotNull]
        public string GridFileName { get; set; }

        [Column("ReadOnly"), DefaultBool, Indexed]
        public bool ReadOnly { get; set; }
    }
}
