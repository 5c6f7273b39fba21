/*
 * Gives derived entities CreateTime and UpdateTime columns; nothing here sets them or checks
 * DateTime.Kind, so writers must.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.DomainModel
{
    [Serializable]
    [Code(Developers.Peter)]
    public abstract class TimestampedEntity
    {
        [Column("CreateTime")]
        public DateTime CreatedUtc { get; set; }

        [Column("UpdateTime")]
        public DateTime UpdatedUtc { get; set; }
    }
}
