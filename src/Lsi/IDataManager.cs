/*
 * Contract for dataset and feature storage. The Create methods return the object types that the
 * Add and Update methods take. Most operations report a ReturnCode, and lookups pass the result
 * back through an out parameter.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Lsi
{
    /// <summary>
    /// Datasets and their features in the deployed database.
    /// </summary>
    public interface IDataManager : IManager
    {
        ReturnCode AddFeature(IGeoFeature feature);

        ReturnCode AddFeature(IEnumerable<IGeoFeature> features);

        ReturnCode UpdateFeature(IGeoFeature feature);

        ReturnCode UpdateFeature(IEnumerable<IGeoFeature> features);

        ReturnCode TryGetFeature(int id, out IGeoFeature feature);

        /// <summary>
        /// The dataset id is passed along with the feature id.
        /// </summary>
        ReturnCode RemoveFeature(int id, int dataSetId);

        IGeoFeature CreateFeature(int datasetId, FeatureFlag flags);

        /// <summary>
        /// For each feature, the predicate gets an int, its geometry type and its flags.
        /// </summary>
        IEnumerable<IGeoFeature> GetFeatures(Func<int, GeometryType, FeatureFlag, bool> predicate);

        /// <summary>
        /// The box arguments follow the same order as the array from GetBoundingBox: MinX, MinY,
        /// MaxX, MaxY.
        /// </summary>
        IEnumerable<IGeoFeature> GetFeatures(double minx, double miny, double maxx, double maxy, int datasetId, Func<int, bool> filter);

        ReturnCode AddDataSet(IDataSetMetadata dataset);

        ReturnCode UpdateDataSet(IDataSetMetadata dataset);

        ReturnCode TryGetDataSet(int id, out IDataSetMetadata dataset);

        ReturnCode RemoveDataSet(int id);

        ReturnCode RemoveDataSetWithFeatures(int id);

        ReturnCode RemoveDataSetAllFeatures(int id);

        /// <summary>
        /// Type defaults to Vector, the only DataSetType member.
        /// </summary>
        IDataSetMetadata CreateDataSet(string name, int srid, DataSetType type = DataSetType.Vector);

        /// <summary>
        /// For each dataset, the predicate gets its name and type.
        /// </summary>
        IEnumerable<IDataSetMetadata> GetDataSets(Func<string, DataSetType, bool> predicate);

        /// <summary>
        /// MinX, MinY, MaxX, MaxY of the dataset's features, or null when it has none.
        /// </summary>
        double[] GetBoundingBox(int datasetId);
    }
}
