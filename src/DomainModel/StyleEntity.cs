using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.DomainModel
{
    /// <summary>
    /// Styles are stored in a table of their own, apart from the settings in Entity_Config.
    /// </summary>
    [Table("Entity_Style")]
    [Code(Developers.Peter)]
    internal class StyleEntity : TimestampedEntity, IReadOnlyEntity
    {
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("Value")]
        public string Value { get; set; }

        [Column("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Not indexed, unlike the ReadOnly flag on the other read-only entities.
        /// </summary>
        [Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }
}
