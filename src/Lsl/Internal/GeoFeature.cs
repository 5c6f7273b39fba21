/*
 * Wraps a FeatureEntity so that its geometry can be handled as an object. The setter serialises
 * the geometry with PlatBase's Json.NET serializer and copies its type code and envelope into the
 * entity's columns. The getter uses the stored type code to pick the concrete class before
 * deserialising.
 */
using System;
using Brimeto.Ems.Base;
using Brimeto.Ems.Base.Interfaces;
using Brimeto.Ems.Definition;
using Brimeto.Ems.DomainModel;
using Brimeto.Ems.Geometries;
using Brimeto.Ems.Lsi;

namespace Brimeto.Ems.Lsl.Internal
{
    /// <summary>
    /// A feature over its stored entity. The geometry is kept as Json.NET text beside its type
    /// and its bounding box (longitude as X, latitude as Y).
    /// </summary>
    internal class GeoFeature : IGeoFeature
    {
        public GeoFeature(FeatureEntity entity)
        {
            Entity = entity;
        }

        public FeatureEntity Entity { get; private set; }

        public int Id
        {
            get { return Entity.Id; }
        }

        public int DataSetId
        {
            get { return Entity.DataSetId; }
        }

        public IGeometry Geometry
        {
            get
            {
                // Null or empty text means no geometry is stored, so nothing is deserialised.
                if (string.IsNullOrEmpty(Entity.Geometry))
                {
                    return null;
                }

                // Json.NET cannot build an interface, so the stored type code picks the concrete
                // class to deserialise into.
                return (IGeometry)PlatBase.JsonNetSerializer.Deserialize(Entity.Geometry, GetClrType((GeometryType)Entity.Type));
            }
            set
            {
                // A null value throws here, before any column is written.
                EnvelopeLL box = value.GetBoundingBox();
                // Reading back goes through GetClrType. A type with no case there can be written,
                // but reading it then throws NotSupportedException.
                Entity.Type = (byte)value.Type;
                Entity.Geometry = PlatBase.JsonNetSerializer.Serialize(value);
                Entity.MinX = box.MinLongitude;
                Entity.MinY = box.MinLatitude;
                Entity.MaxX = box.MaxLongitude;
                Entity.MaxY = box.MaxLatitude;
            }
        }

        /// <summary>
        /// Maps the two GeometryType members to their classes.
        /// </summary>
        private static Type GetClrType(GeometryType type)
        {
            switch (type)
            {
                case GeometryType.Arc:
                    return typeof(Arc);
                case GeometryType.Transition:
                    return typeof(Transition);
                default:
                    throw new NotSupportedException("No geometry class for " + type);
            }
        }
    }
}
