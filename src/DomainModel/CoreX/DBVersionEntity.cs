/*
 * Maps one row of database version data: a double Version, an int DatabaseVersion and an int
 * LastSystemID, plus the inherited timestamps, with no primary key.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.CoreX;

namespace Brimeto.Ems.DomainModel.CoreX
{
    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Crs_DBVersion")]
    internal class DBVersionEntity : TimestampedEntity
    {
        [Column("Version"), DefaultDouble]
        public double Version { get; set; }
        
        [Column("DatabaseVersion"), DefaultID]
        public int DatabaseVersion { get; set; }

        [Column("LastSystemID"), DefaultID]
        public int LastSystemID { get; set; }
    }
}
