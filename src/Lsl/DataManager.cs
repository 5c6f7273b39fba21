using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Brimeto.Ems.Bsi.Data;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Cross.Handler;
using Brimeto.Ems.Definition;
using Brimeto.Ems.DomainModel;
using Brimeto.Ems.Geometries;
using Brimeto.Ems.Lsi;
using Brimeto.Ems.Lsl.Internal;


namespace Brimeto.Ems.Lsl
{
    /// <summary>
    /// The Data Manager.
    /// </summary>
    [Export(typeof(IDataManager)), Export(typeof(IDataManagerWithMonitor)), Shared]
    [Code(Developers.Peter)]
    internal class DataManager : ManagerBase, IDataManager, IDataManagerWithMonitor
    {
        private readonly ICrudProvider crud;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataManager"/> class.
        /// </summary>
        /// <param name="crudProviderFactory">The crud provider.</param>
        [ImportingConstructor]
        public DataManager(ICrudProviderFactory crudProviderFactory)
        {
            Requires.NotNull(crudProviderFactory, "crudProviderFactory");
            // The provider is resolved once and shared by every call on this Shared export.
            this.crud = crudProviderFactory.GetOrCreate(CrudProviderType.SQLite, "");
            Requires.NotNull(this.crud, "crudProvider");
        }

        #region Feature
        /// <summary>
        /// Add a new feature into dataset.
        /// </summary>
        /// <param name="feature">the new feature.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The type of feature is invalid.</exception>
        /// <exception cref="System.ArgumentException">The id of feature have to be default!</exception>
        public ReturnCode AddFeature(IGeoFeature feature)
        {
            Requires.NotNull(feature, "feature");
            GeoFeature geo = feature as GeoFeature;
            Requires.Argument(geo != null, "feature", "The type of feature is invalid");
            // New features must still carry the default id; a non-default id means the feature is
            // already stored and belongs to UpdateFeature.
            Requires.Argument(Defaults.IsDefaultId(feature.Id), "feature", "The id of feature is invalid");

            geo.Entity.UpdatedUtc = System.DateTime.UtcNow;
            var ret = this.crud.LogicCreate(geo.Entity);
            if (ret.IsSuccess())
            {
                // The id is read after LogicCreate, so listeners receive whatever id the create
                // assigned to the entity.
                this.OnFeatureInvalidated(geo.DataSetId, geo.Id);
            }

            return ret;
        }

        /// <summary>
        /// Add a new feature into dataset.
        /// </summary>
        /// <param name="features">the new feature.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The type of feature is invalid.</exception>
        /// <exception cref="System.ArgumentException">The id of feature have to be default!</exception>
        public ReturnCode AddFeature(IEnumerable<IGeoFeature> features)
        {
            Requires.NotNull(features, "feature");
            // Count() and ElementAt() are called on every pass, so a lazy sequence is enumerated
            // many times. It must yield the same instances each time, because the timestamps set
            // here must land on the entities that are passed to LogicCreate.
            for (int i = 0; i < features.Count(); i++)
            {
                GeoFeature geo = features.ElementAt(i) as GeoFeature;
                Requires.Argument(geo != null, "feature", "The type of feature is invalid");
                Requires.Argument(Defaults.IsDefaultId(features.ElementAt(i).Id), "feature", "The id of feature is invalid");

                geo.Entity.UpdatedUtc = System.DateTime.UtcNow;
            }

            // Every element was type-checked above, so this cast cannot fail unless the sequence
            // changes between enumerations.
            var ret = this.crud.LogicCreate(features.Select(x => ((GeoFeature)x).Entity));
            if (ret.IsSuccess() && features.Any())
            {
                // The batch is reported under the first feature's dataset only, which assumes all
                // the features share one dataset. An empty sequence adds nothing and reports
                // nothing.
                this.OnFeaturesInvalidated(features.ElementAt(0).DataSetId, features.Select(x => x.Id).ToList());
            }

            return ret;
        }

        /// <summary>
        /// Update a existing feature with new information.
        /// </summary>
        /// <param name="feature">The feature to update.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The type of feature is invalid.</exception>
        public ReturnCode UpdateFeature(IGeoFeature feature)
        {
            Requires.NotNull(feature, "feature");
            GeoFeature geo = feature as GeoFeature;
            Requires.Argument(geo != null, "feature", "The type of feature is invalid");

            geo.Entity.UpdatedUtc = System.DateTime.UtcNow;
            var ret = this.crud.LogicUpdate(geo.Entity);
            if (ret.IsSuccess())
            {
                this.OnFeatureInvalidated(geo.DataSetId, geo.Id);
            }

            return ret;
        }

        /// <summary>
        /// Update multiple featurewith new information.
        /// </summary>
        /// <param name="features">The features to update.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The type of feature is invalid.</exception>
        public ReturnCode UpdateFeature(IEnumerable<IGeoFeature> features)
        {
            Requires.NotNull(features, "feature");
            for (int i = 0; i < features.Count(); i++)
            {
                GeoFeature geo = features.ElementAt(i) as GeoFeature;
                Requires.Argument(geo != null, "feature", "The type of feature is invalid");

                geo.Entity.UpdatedUtc = System.DateTime.UtcNow;
            }

            var ret = this.crud.LogicUpdate(features.Select(x => ((GeoFeature)x).Entity));
            if (ret.IsSuccess() && features.Any())
            {
                // The same single-dataset assumption as in the batch add applies here, and an
                // empty sequence reports nothing here as well.
                this.OnFeaturesInvalidated(features.ElementAt(0).DataSetId, features.Select(x => x.Id).ToList());
            }

            return ret;
        }

        /// <summary>
        /// To try get the feature.
        /// </summary>
        /// <param name="id">The id to try get.</param>
        /// <param name="feature">The output result.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id is invalid.</exception>
        public ReturnCode TryGetFeature(int id, out IGeoFeature feature)
        {
            Requires.Argument(!Defaults.IsDefaultId(id), "id", "The id is invalid");

            FeatureEntity f;
            ReturnCode ret = this.crud.LogicTryGet(id, out f);
            // The result is null whenever no entity was returned, whatever the return code is, so
            // callers should check both.
            feature = f == null ? null : new GeoFeature(f);
            return ret;
        }

        /// <summary>
        /// Remove specfic feature from dataset.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="dataSetId">The dataset Id.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id is invalid.</exception>
        public ReturnCode RemoveFeature(int id, int dataSetId)
        {
            Requires.Argument(!Defaults.IsDefaultId(id), "id", "The id is invalid");

            var ret = this.crud.LogicDelete<FeatureEntity>(id);

            if (ret.IsSuccess())
            {
                // dataSetId is only used to route the notice and is not checked against the
                // deleted row, so a wrong value notifies the wrong dataset's listeners.
                this.OnFeatureInvalidated(dataSetId, id);
            }

            return ret;
        }

        /// <summary>
        /// Create a new IGeoFeature with default id. DO NOT modify its content directly,
        /// use UpdateFeature instead. Cannot work on this instance in multi-threads.
        /// </summary>
        /// <param name="datasetId">the id of the dataset.</param>
        /// <param name="flags">The featureflag of the feature.</param>
        /// <returns>The instance.</returns>
        public IGeoFeature CreateFeature(int datasetId, FeatureFlag flags)
        {
            // Flags are stored as a short, so FeatureFlag values must fit in 16 bits.
            var ent = new FeatureEntity { DataSetId = datasetId, Flags = (short)flags, CreatedUtc = System.DateTime.UtcNow };
            return new Internal.GeoFeature(ent);
        }

        /// <summary>
        /// Get a list of features that match the predicate.
        /// </summary>
        /// <param name="predicate">the function that filters</param>
        /// <returns>An enumerable of IGeoFeature features.</returns>
        public IEnumerable<IGeoFeature> GetFeatures(System.Func<int,GeometryType, FeatureFlag, bool> predicate)
        {
            // The stored type and flags are narrowed back to their enum widths (byte and short)
            // before the predicate sees them.
            return this.crud.ReadMany<FeatureEntity>(x => predicate(x.DataSetId, (GeometryType)x.Type, (FeatureFlag)x.Flags)).Select(x=>new GeoFeature(x));
        }
        #endregion

        #region Dataset
        /// <summary>
        /// Add a new dataset and returns the return code. This method updates the identifier of this dataset
        /// </summary>
        /// <param name="dataset">The dataset to be added.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The type of dataset is invalid.</exception>
        /// <exception cref="System.ArgumentException">The id of dataset have to be default!</exception>
        public ReturnCode AddDataSet(IDataSetMetadata dataset)
        {
            Requires.NotNull(dataset, "dataset");
            DataSetMetadata ds = dataset as DataSetMetadata;
            Requires.Argument(ds != null, "dataset", "The type of dataset is invalid");
            Requires.Argument(Defaults.IsDefaultId(ds.Id), "dataset", "The id of dataset is invalid");

            ds.Entity.UpdatedUtc = System.DateTime.UtcNow;
            var ret = this.crud.LogicCreate(ds.Entity);
            if (ret.IsSuccess())
            {
                // The id is read after the create, so it is the assigned id, not the default one
                // checked above.
                this.OnDataSetInvalidated(ds.Id);
            }

            return ret;
        }

        /// <summary>
        /// Updates an existing dataset with new information.
        /// </summary>
        /// <param name="dataset">The dataset to update.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id must not be default!</exception>
        public ReturnCode UpdateDataSet(IDataSetMetadata dataset)
        {
            Requires.NotNull(dataset, "dataset");
            DataSetMetadata ds = dataset as DataSetMetadata;
            Requires.Argument(ds != null, "dataset", "The type of dataset is invalid");
            // An update needs a stored id; a default id would target no row.
            Requires.Argument(!Defaults.IsDefaultId(ds.Id), "dataset", "The id of dataset is invalid");

            ds.Entity.UpdatedUtc = System.DateTime.UtcNow;
            var ret = this.crud.LogicUpdate(ds.Entity);
            if (ret.IsSuccess())
            {
                this.OnDataSetInvalidated(ds.Id);
            }

            return ret;
        }

        /// <summary>
        /// To try get the dataset metadata.
        /// </summary>
        /// <param name="id">The id to try get.</param>
        /// <param name="dataset">The output result.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id is invalid.</exception>
        public ReturnCode TryGetDataSet(int id, out IDataSetMetadata dataset)
        {
            Requires.Argument(!Defaults.IsDefaultId(id), "id", "The id is invalid");

            DataSetEntity d;
            ReturnCode ret = this.crud.LogicTryGet(id, out d);
            dataset = d == null ? null : new DataSetMetadata(d);
            return ret;
        }

        /// <summary>
        /// Remove a dataset from database. This action will only remove the metadata, for deleting the dataset with the features,
        /// use <see cref="RemoveDataSetWithFeatures(int)"/>
        /// </summary>
        /// <param name="id">The id to remove.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id is invalid.</exception>
        public ReturnCode RemoveDataSet(int id)
        {
            Requires.Argument(!Defaults.IsDefaultId(id), "id", "The id is invalid");

            var ret = this.crud.LogicDelete<DataSetEntity>(id);
            if (ret.IsSuccess())
            {
                this.OnDataSetInvalidated(id);
            }

            return ret;
        }

        /// <summary>
        /// Remove a dataset from database with its features.
        /// </summary>
        /// <param name="id">The id to remove.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id is invalid.</exception>
        public ReturnCode RemoveDataSetWithFeatures(int id)
        {
            Requires.Argument(!Defaults.IsDefaultId(id), "id", "The id is invalid");

            // The features are deleted first and their ids are not published. Only the dataset
            // invalidation from RemoveDataSet is raised. If the dataset delete then fails, the
            // features stay deleted.
            this.crud.ExecuteScalar<int>("DELETE FROM Entity_Feature WHERE DataSetId=?", id);

            return this.RemoveDataSet(id);
        }

        /// <summary>
        /// Remove all features from dataset.
        /// </summary>
        /// <param name="id">The id to remove.</param>
        /// <returns>Return code.</returns>
        /// <exception cref="System.ArgumentException">The id is invalid.</exception>
        public ReturnCode RemoveDataSetAllFeatures(int id)
        {
            Requires.Argument(!Defaults.IsDefaultId(id), "id", "The id is invalid");

            // The ids are collected before the delete, because once the rows are gone they can no
            // longer be read for the invalidation notice.
            var ids = this.GetFeatures((int idInner, GeometryType type, FeatureFlag featureflag) => idInner == id).Select(x => x.Id).ToList();
            // Any non-negative scalar counts as success, so a dataset with no features still
            // returns Ok and publishes an empty id list.
            if (this.crud.ExecuteScalar<int>("DELETE FROM Entity_Feature WHERE DataSetId=?", id) >= 0)
            {
                this.OnFeaturesInvalidated(id, ids);
                return ReturnCode.Ok;
            }

            return ReturnCode.Error_Internal_OperationFailed;
        }

        /// <summary>
        /// Create a new IDataSetMetadata with default id. DO NOT modify its content directly,
        /// use UpdateDataSet instead. Cannot work on this instance in multi-threads.
        /// </summary>
        /// <param name="name">the name of the dataset.</param>
        /// <param name="srid">The srid of the dataset.</param>
        /// <param name="type">The type of the dataset.</param>
        /// <returns>The DataSet instance.</returns>
        public IDataSetMetadata CreateDataSet(string name, int srid, DataSetType type=DataSetType.Vector)
        {
            Requires.NotNullOrWhiteSpace(name, "name");
            // The dataset type is stored as a byte, so DataSetType values must fit in 8 bits.
            var ent = new DataSetEntity { Name = name, Srid = srid, Type = (byte)type, CreatedUtc = System.DateTime.UtcNow };
            return new DataSetMetadata(ent);
        }

        /// <summary>
        /// Get all available datasets.
        /// </summary>
        /// <param name="predicate">The rule function.</param>
        /// <returns>Instances of IDataSet</returns>
        public IEnumerable<IDataSetMetadata> GetDataSets(System.Func<string, DataSetType, bool> predicate)
        {
            // The type is stored as a byte, matching the cast in CreateDataSet.
            return this.crud.ReadMany<DataSetEntity>(x=> predicate(x.Name,(DataSetType)x.Type)).Select(x=>new DataSetMetadata(x));
        }

        #endregion

        private void OnFeatureInvalidated(int datasetId,int id)
        {
            // When invalidation is disabled, changes are still written but no listener hears about
            // them. Callers that switch it off must refresh views themselves.
            if (this.EnabledInvalidated)
            {
                this.FeatureInvalidated.Publish(datasetId, id);                
            }
        }

        private void OnFeaturesInvalidated(int datasetId,List<int> ids)
        {
            if (this.EnabledInvalidated)
            {
                this.FeaturesInvalidated.Publish(datasetId, ids);
            }
        }

        private void OnDataSetInvalidated(int id)
        {
            if (this.EnabledInvalidated)
            {
                this.DataSetInvalidated.Publish(id);
            }
        }

        /// <summary>
        /// Gets or sets the enable invalidated.
        /// </summary>
        /// <value>
        /// The enable invalidated.
        /// </value>
        public bool EnabledInvalidated
        {
            get;set;
        }

        /// <summary>
        /// Gets or set the invalidation FeatureInvalidated.
        /// </summary>
        public event ProtectedEventHandler<int, int> FeatureInvalidated;

        /// <summary>
        /// Gets or set the invalidation FeaturesInvalidated.
        /// </summary>
        public event ProtectedEventHandler<int, List<int>> FeaturesInvalidated;

        /// <summary>
        /// Gets or set the invalidation DataSetInvalidated.
        /// </summary>
        public event ProtectedEventHandler<int> DataSetInvalidated;              

        public double[] GetBoundingBox(int datasetId)
        {
            // Concatenates the four aggregates into one comma-joined string so a single scalar
            // query returns them all, in the order MinX, MinY, MaxX, MaxY. For example, features
            // with extents (1,2)-(5,6) and (0,3)-(4,9) give "0,2,5,9".
            string txt = this.crud.ExecuteScalar<string>("SELECT MIN(MinX) || ',' || MIN(MinY) || ',' || MAX(MaxX) || ',' || MAX(MaxY) FROM Entity_Feature WHERE DataSetId=?", datasetId);

            // A dataset with no features makes the aggregates NULL, and the concatenation is then
            // NULL too, so null means "no extent" rather than a zero box.
            if(string.IsNullOrWhiteSpace(txt))
            {
                return null;
            }

            double[] numbers = new double[4];
            string[] num = txt.Split(',');
            for (int i = 0; i < num.Length; i++)
            {
                // Invariant culture is required because SQLite writes the numbers with a dot; a
                // culture that uses a comma as the decimal mark would misread or reject them.
                numbers[i] = double.Parse(num[i], System.Globalization.CultureInfo.InvariantCulture);
            }

            return numbers;
        }

        public IEnumerable<IGeoFeature> GetFeatures(double minx, double miny, double maxx, double maxy, int datasetId, System.Func<int,bool> filter)
        {
            if (filter != null)
            {
                // Two boxes overlap when each one's minimum is no greater than the other's
                // maximum. That is why maxx is bound to "MinX <= ?" and minx to "MaxX >= ?".
                // Features that only touch the query box at an edge are included.
                var ent = this.crud.ReadMany<FeatureEntity>("SELECT * FROM Entity_Feature WHERE DataSetId=? AND MinX <= ? AND MaxX >= ? AND MinY <= ? AND MaxY >= ?", datasetId, maxx, minx, maxy, miny).Where(x => filter(x.Id));
                return ent.Select(f => new GeoFeature(f));
            }

            // Same overlap query as the branch above, but without the id filter. Keep the two SQL
            // strings and their parameter order identical.
            var ent2 = this.crud.ReadMany<FeatureEntity>("SELECT * FROM Entity_Feature WHERE DataSetId=? AND MinX <= ? AND MaxX >= ? AND MinY <= ? AND MaxY >= ?", datasetId, maxx, minx, maxy, miny);
            return ent2.Select(f => new GeoFeature(f));
        }
    }
}
