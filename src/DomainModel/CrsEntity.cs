/*
 * Flattens a coordinate reference system into one row of Entity_Crs. It holds identity columns,
 * then ellipsoid, datum shift, projection, plane transform and elevation fitting settings, each as
 * a method or name string with a parameter array, followed by units and a ReadOnly flag.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.DomainModel
{
    [Table("Entity_Crs")]
    [Code(Developers.Peter)]
    internal class CrsEntity : TimestampedEntity, IReadOnlyEntity
    {
        #region generic properties

        /// <summary>
        /// Code is the primary key without AutoIncrement, so the caller sets it and each row needs
        /// a distinct value.
        /// </summary>
        [PrimaryKey, Column("Code")]
        public int Code { get; set; }

        [Indexed,Column("Name")]
        public string Name { get; set; }

        [Column("AreaCode"), Indexed]
        public int AreaCode { get; set; }

        [Indexed(),Column("Type")]
        public string Type { get; set; }

        #endregion

        #region ellipsoid settings

        [Column("Ellipsoid_Name")]
        public string Ellipsoid_Name { get; set; }

        [Column("Ellipsoid_Parameters")]
        public double[] Ellipsoid_Parameters { get; set; }

        #endregion
        
        #region DatumSetting To WGS84

        [Column("ToWgs84_Method")]
        public string ToWgs84_Method { get; set; }

        [Column("ToWgs84_Parameters")]
        public double[] ToWgs84_Parameters { get; set; }


        #endregion 

        #region projection settings

        [Column("Proj_Name")]
        public string Proj_Name { get; set; }

        /// <summary>
        /// Parameter names and values live in two separate arrays, and nothing in this class keeps
        /// their lengths equal.
        /// </summary>
        [Column("Proj_Para_Names")]
        public string[] Proj_Parameter_Names { get; set; }

        [Column("Proj_Para_Values")]
        public double[] Proj_Parameter_Values { get; set; }

        #endregion

        #region plane transform settings

        /// <summary>
        /// Several properties are stored under shorter column names, such as PT_Method,
        /// PT_Parameters, EF_Method, PH and Proj_Para_Names, and queries written as SQL must use
        /// those names.
        /// </summary>
        [Column("PT_Method")]
        public string PlaneTransform_Method { get; set; }

        [Column("PT_Parameters")]
        public double[] PlaneTransform_Parameters { get; set; }

        #endregion

        #region elevation fitting settings

        [Column("EF_Method")]
        public string ElevationFitting_Method { get; set; }

        [Column("EF_Parameters")]
        public double[] ElevationFitting_Parameters { get; set; }

        #endregion

        [Column("PH")]
        public double ProjectionHeight { get; set; }

        [Column("PrimeMeridian")]
        public double PrimeMeridian { get; set; }

        [Column("AngleUnit_Name")]
        public string AngleUnit_Name { get; set; }

        [Column("AngleUnit_PerUnit")]
        public double AngleUnit_PerUnit { get; set; }

        [Column("LinearUnit_Name")]
        public string LinearUnit_Name { get; set; }

        [Column("LinearUnit_PerUnit")]
        public double LinearUnit_PerUnit { get; set; }

        /// <summary>
        /// Of all the columns, only Code, Name, AreaCode, Type and ReadOnly are indexed.
        /// </summary>
        [Indexed(),Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }
}
