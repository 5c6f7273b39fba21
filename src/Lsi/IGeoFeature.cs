using Brimeto.Ems.Base.Interfaces;

namespace Brimeto.Ems.Lsi
{
    /// <summary>
    /// A map feature of a dataset. Setting Geometry also sets the feature's type and bounding box.
    /// </summary>
    public interface IGeoFeature
    {
        int Id { get; }

        int DataSetId { get; }

        IGeometry Geometry { get; set; }
    }
}
