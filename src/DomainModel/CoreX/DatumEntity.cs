/*
 * Describes a datum as one SQLite row. It holds integer columns named for EPSG codes of local and
 * global coordinate systems and the transformation between them, seven numeric translation,
 * rotation and scale columns, and text names of grid files. Only Name, SystemID and ReadOnly are
 * indexed, and the inherited CreateTime and UpdateTime columns come with every row.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.CoreX;

namespace Brimeto.Ems.DomainModel.CoreX
{
    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Crs_Datum")]
    internal class DatumEntity : TimestampedEntity, IReadOnlyEntity
    {
        /// <summary>
        /// Name is indexed but is neither primary nor unique, and no column of this class is a
        /// primary key, so the table accepts several rows with the same name.
        /// </summary>
        [Indexed, NotNull, Column("Name")]
        public string Name { get; set; }

        [Indexed(), Column("SystemID"), DefaultID]
        public int SystemID { get; set; }

        [Column("Type"), DefaultDatumType]
        public DatumType Type { get; set; }

        [Column("LocalGeogCSEPSG"), DefaultID]
        public int LocalGeogCSEPSG { get; set; }

        [Column("LocalGeocCSEPSG"), DefaultID]
        public int LocalGeocCSEPSG { get; set; }

        [Column("LocalDatumEPSG"), DefaultID]
        public int LocalDatumEPSG { get; set; }

        [Column("DatumTransfoEPSG"), DefaultID]
        public int DatumTransfoEPSG { get; set; }

        [Column("GlobalGeogCSEPSG"), DefaultID]
        public int GlobalGeogCSEPSG { get; set; }

        [Column("GlobalGeocCSEPSG"), DefaultID]
        public int GlobalGeocCSEPSG { get; set; }

        [Column("GlobalDatumEPSG"), DefaultID]
        public int GlobalDatumEPSG { get; set; }

        [Column("Default"), DefaultBool]
        public bool Default { get; set; }

        /// <summary>
        /// Ellipsoid is kept as free text with no foreign key to another table; because it is
        /// NotNull, inserting a row whose Ellipsoid is null fails in SQLite.
        /// </summary>
        [Column("Ellipsoid"), NotNull]
        public string Ellipsoid { get; set; }

        [Column("Direction"), DefaultDatumDirectionType]
        public DatumDirectionType Direction { get; set; }

        [Column("TranslationX"), DefaultDouble]
        public double TranslationX { get; set; }

        [Column("TranslationY"), DefaultDouble]
        public double TranslationY { get; set; }

        [Column("TranslationZ"), DefaultDouble]
        public double TranslationZ { get; set; }

        [Column("RotationX"), DefaultDouble]
        public double RotationX { get; set; }

        [Column("RotationY"), DefaultDouble]
        public double RotationY { get; set; }

        [Column("RotationZ"), DefaultDouble]
        public double RotationZ { get; set; }

        [Column("Scaleppm"), DefaultDouble]
        public double Scaleppm { get; set; }

        /// <summary>
        /// The four file-name columns are plain text without NotNull, so any of them may be stored
        /// as null.
        /// </summary>
        [Column("FileName"), DefaultString]
        public string FileName { get; set; }

        [Column("LatitudeShiftGridFileName"), DefaultString]
        public string LatitudeShiftGridFileName { get; set; }

        [Column("LongitudeShiftGridFileName"), DefaultString]
        public string LongitudeShiftGridFileName { get; set; }

        [Column("HeightShiftGridFileName"), DefaultString]
        public string HeightShiftGridFileName { get; set; }

        [Indexed(), Column("ReadOnly"), DefaultBool]
        public bool ReadOnly { get; set; }
    }
}
