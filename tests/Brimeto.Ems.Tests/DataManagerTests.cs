/*
 * Exercises the dataset and feature manager that PlatBase.GetManager returns, with each test
 * inside a FrameworkFolder that the using block disposes at its end. Datasets are made with
 * CreateDataSet and AddDataSet, and features with CreateFeature plus a geometry from
 * GeometryTests; they are then read, changed, queried by predicate or by box, and removed.
 * Failures that depend on stored data come back as ReturnCode values, while default ids, reused
 * ids and blank names throw ArgumentException. The monitor variant raises change events only while
 * EnabledInvalidated is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Geometries;
using Brimeto.Ems.Lsi;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class DataManagerTests
    {
        /// <summary>
        /// Adds a dataset with SRID 4326 and asserts Ok; callers read its Id afterwards, so
        /// AddDataSet is expected to set the id on the object it is given.
        /// </summary>
        private static IDataSetMetadata AddDataSet(IDataManager manager, string name)
        {
            IDataSetMetadata dataset = manager.CreateDataSet(name, 4326);
            Assert.Equal(ReturnCode.Ok, manager.AddDataSet(dataset));
            return dataset;
        }

        private static IGeoFeature MakeFeature(IDataManager manager, int datasetId, Base.Interfaces.IGeometry geometry, FeatureFlag flags = FeatureFlag.None)
        {
            IGeoFeature feature = manager.CreateFeature(datasetId, flags);
            feature.Geometry = geometry;
            return feature;
        }

        [Fact]
        public void Datasets_are_added_read_renamed_listed_and_removed()
        {
            using (new FrameworkFolder())
            {
                IDataManager manager = PlatBase.GetManager<IDataManager>();
                IDataSetMetadata roads = AddDataSet(manager, "Roads");
                AddDataSet(manager, "Rivers");

                // A second dataset named Roads is refused with an error code, not an exception;
                // the name is what clashes, since the new object has no stored id yet.
                Assert.Equal(ReturnCode.Error_Internal_OperationFailed, manager.AddDataSet(manager.CreateDataSet("Roads", 4326)));
                IDataSetMetadata read;
                Assert.Equal(ReturnCode.Ok, manager.TryGetDataSet(roads.Id, out read));
                Assert.Equal("Roads", read.Name);
                Assert.Equal(4326, read.Srid);
                Assert.Equal(DataSetType.Vector, read.Type);

                read.Name = "Streets";
                Assert.Equal(ReturnCode.Ok, manager.UpdateDataSet(read));
                // The filter gets each dataset's name and type; only the renamed Streets starts
                // with S, and Rivers does not.
                Assert.Equal(new[] { "Streets" }, manager.GetDataSets((name, type) => name.StartsWith("S")).Select(x => x.Name));

                Assert.Equal(ReturnCode.Ok, manager.RemoveDataSet(roads.Id));
                Assert.Equal(ReturnCode.Error_Internal_OperationFailed, manager.TryGetDataSet(roads.Id, out read));
                Assert.Null(read);
                Assert.Equal(new[] { "Rivers" }, manager.GetDataSets((name, type) => true).Select(x => x.Name));
            }
        }

        [Fact]
        public void Features_keep_their_geometry_through_add_read_update_list_and_remove()
        {
            using (new FrameworkFolder())
            {
                IDataManager manager = PlatBase.GetManager<IDataManager>();
                int datasetId = AddDataSet(manager, "Alignment").Id;
                Arc arc = new Arc(10, 60, 5, CoordinateType.Geographic, 2, 100, 0, 90, new List<Base.Coordinate>(), 60, 10, 50);
                Transition transition = GeometryTests.MakeTransition(60, 10, 60.001, 10.002);
                IGeoFeature arcFeature = MakeFeature(manager, datasetId, arc);

                Assert.Equal(ReturnCode.Ok, manager.AddFeature(arcFeature));
                Assert.Equal(ReturnCode.Ok, manager.AddFeature(new[]
                {
                    MakeFeature(manager, datasetId, transition, (FeatureFlag)1),
                    MakeFeature(manager, datasetId, GeometryTests.MakeArc(61, 11, 50, 0, 180))
                }));

                IGeoFeature read;
                Assert.Equal(ReturnCode.Ok, manager.TryGetFeature(arcFeature.Id, out read));
                Assert.Equal(arc, read.Geometry);
                Assert.True(((Arc)read.Geometry).IsMeasured);
                // The filter gets the dataset id, geometry type and flags; only the transition was
                // added with flag value 1.
                IGeoFeature flagged = manager.GetFeatures((id, type, flags) => id == datasetId && type == GeometryType.Transition && flags == (FeatureFlag)1).Single();
                Assert.Equal(transition, flagged.Geometry);

                Arc moved = GeometryTests.MakeArc(62, 12, 100, 0, 90);
                read.Geometry = moved;
                flagged.Geometry = GeometryTests.MakeTransition(1, 2, 3, 4);
                Assert.Equal(ReturnCode.Ok, manager.UpdateFeature(read));
                Assert.Equal(ReturnCode.Ok, manager.UpdateFeature(new[] { flagged }));
                // Empty batches succeed, with nothing to add or update.
                Assert.Equal(ReturnCode.Ok, manager.AddFeature(new IGeoFeature[0]));
                Assert.Equal(ReturnCode.Ok, manager.UpdateFeature(new IGeoFeature[0]));
                Assert.Equal(ReturnCode.Ok, manager.TryGetFeature(arcFeature.Id, out read));
                Assert.Equal(moved, read.Geometry);
                Assert.Equal(GeometryTests.MakeTransition(1, 2, 3, 4), manager.GetFeatures((id, type, flags) => type == GeometryType.Transition).Single().Geometry);

                Assert.Equal(ReturnCode.Ok, manager.RemoveFeature(arcFeature.Id, datasetId));
                Assert.Equal(ReturnCode.Error_Internal_OperationFailed, manager.TryGetFeature(arcFeature.Id, out read));
                Assert.Equal(2, manager.GetFeatures((id, type, flags) => id == datasetId).Count());
            }
        }

        [Fact]
        public void Bounding_box_and_box_query_of_a_dataset()
        {
            using (new FrameworkFolder())
            {
                IDataManager manager = PlatBase.GetManager<IDataManager>();
                int datasetId = AddDataSet(manager, "Points").Id;
                int emptyId = AddDataSet(manager, "Empty").Id;
                IGeoFeature south = MakeFeature(manager, datasetId, GeometryTests.MakeTransition(1, 2, 5, 6));
                IGeoFeature north = MakeFeature(manager, datasetId, GeometryTests.MakeTransition(3, 0, 9, 4));
                manager.AddFeature(new[] { south, north });

                // Reading each MakeTransition call as (a, b, c, d), the box is {lowest b or d,
                // lowest a or c, highest b or d, highest a or c}: b and d give 2, 6, 0, 4, so 0
                // and 6; a and c give 1, 5, 3, 9, so 1 and 9.
                Assert.Equal(new double[] { 0, 1, 6, 9 }, manager.GetBoundingBox(datasetId));
                Assert.Null(manager.GetBoundingBox(emptyId));
                // Taking the query numbers in the same order, b or d must meet 0 to 1 and a or c
                // must meet 7 to 8: north spans 0 to 4 and 3 to 9 and matches, while south spans 2
                // to 6 and misses. The point query 4, 4, 4, 4 below falls inside both.
                Assert.Equal(new[] { north.Id }, manager.GetFeatures(0, 7, 1, 8, datasetId, null).Select(x => x.Id));
                Assert.Equal(new[] { south.Id, north.Id }, manager.GetFeatures(4, 4, 4, 4, datasetId, null).Select(x => x.Id).OrderBy(x => x));
                // The last argument filters the box hits by id; null keeps them all.
                Assert.Equal(new[] { south.Id }, manager.GetFeatures(4, 4, 4, 4, datasetId, id => id == south.Id).Select(x => x.Id));
                Assert.Empty(manager.GetFeatures(20, 20, 30, 30, datasetId, null));
                Assert.Empty(manager.GetFeatures(4, 4, 4, 4, emptyId, null));
            }
        }

        [Fact]
        public void Removing_a_dataset_with_its_features_leaves_none_behind()
        {
            using (new FrameworkFolder())
            {
                IDataManager manager = PlatBase.GetManager<IDataManager>();
                int first = AddDataSet(manager, "First").Id;
                int second = AddDataSet(manager, "Second").Id;
                manager.AddFeature(MakeFeature(manager, first, GeometryTests.MakeTransition(1, 2, 5, 6)));
                manager.AddFeature(MakeFeature(manager, second, GeometryTests.MakeTransition(1, 2, 5, 6)));
                manager.AddFeature(MakeFeature(manager, second, GeometryTests.MakeTransition(1, 2, 5, 6)));

                // RemoveDataSetAllFeatures empties First but keeps the dataset, while
                // RemoveDataSetWithFeatures drops Second together with its two features.
                Assert.Equal(ReturnCode.Ok, manager.RemoveDataSetAllFeatures(first));
                Assert.Equal(ReturnCode.Ok, manager.RemoveDataSetWithFeatures(second));

                Assert.Empty(manager.GetFeatures((id, type, flags) => true));
                Assert.Equal(new[] { "First" }, manager.GetDataSets((name, type) => true).Select(x => x.Name));
            }
        }

        [Fact]
        public void Changes_raise_their_events_only_while_enabled()
        {
            using (new FrameworkFolder())
            {
                IDataManagerWithMonitor manager = PlatBase.GetManager<IDataManagerWithMonitor>();
                var events = new List<string>();
                manager.DataSetInvalidated += id => events.Add("dataset " + id);
                manager.FeatureInvalidated += (datasetId, id) => events.Add("feature " + datasetId + " " + id);
                // Subscribed ahead of the recording handler: the expected events below show that
                // the later handler still runs and that the exception does not reach the calling
                // test.
                manager.FeaturesInvalidated += (datasetId, ids) => { throw new InvalidOperationException("failing subscriber"); };
                manager.FeaturesInvalidated += (datasetId, ids) => events.Add("features " + datasetId + " " + string.Join(",", ids));

                manager.EnabledInvalidated = false;
                int quietId = AddDataSet(manager, "Quiet").Id;
                manager.AddFeature(MakeFeature(manager, quietId, GeometryTests.MakeTransition(1, 2, 5, 6)));
                Assert.Empty(events);

                manager.EnabledInvalidated = true;
                int datasetId = AddDataSet(manager, "Loud").Id;
                IGeoFeature feature = MakeFeature(manager, datasetId, GeometryTests.MakeTransition(1, 2, 5, 6));
                manager.AddFeature(feature);
                IGeoFeature other = MakeFeature(manager, datasetId, GeometryTests.MakeTransition(1, 2, 5, 6));
                manager.AddFeature(new[] { other });
                manager.RemoveDataSetAllFeatures(datasetId);

                // Adding a dataset raises DataSetInvalidated, a single AddFeature raises
                // FeatureInvalidated, an array add raises FeaturesInvalidated with its ids, and
                // emptying the dataset raises FeaturesInvalidated with both ids in the order they
                // were added, but no dataset event.
                Assert.Equal(new[]
                {
                    "dataset " + datasetId,
                    "feature " + datasetId + " " + feature.Id,
                    "features " + datasetId + " " + other.Id,
                    "features " + datasetId + " " + feature.Id + "," + other.Id
                }, events);
            }
        }

        [Fact]
        public void Default_and_stored_ids_are_refused_where_they_do_not_belong()
        {
            using (new FrameworkFolder())
            {
                IDataManager manager = PlatBase.GetManager<IDataManager>();
                IDataSetMetadata dataset = AddDataSet(manager, "Ids");
                IGeoFeature feature = MakeFeature(manager, dataset.Id, GeometryTests.MakeTransition(1, 2, 5, 6));
                manager.AddFeature(feature);
                IGeoFeature unused;
                IDataSetMetadata unusedDataSet;

                // Adding a feature that already has a stored id throws, singly or in a batch,
                // unlike a clashing name, which gives an error code.
                Assert.Throws<ArgumentException>(() => manager.AddFeature(feature));
                Assert.Throws<ArgumentException>(() => manager.AddFeature(new[] { feature }));
                Assert.Throws<ArgumentException>(() => manager.AddDataSet(dataset));
                Assert.Throws<ArgumentException>(() => manager.UpdateDataSet(manager.CreateDataSet("New", 4326)));
                // Id 0 is refused for lookups and removals of both features and datasets.
                Assert.Throws<ArgumentException>(() => manager.TryGetFeature(0, out unused));
                Assert.Throws<ArgumentException>(() => manager.RemoveFeature(0, dataset.Id));
                Assert.Throws<ArgumentException>(() => manager.TryGetDataSet(0, out unusedDataSet));
                Assert.Throws<ArgumentException>(() => manager.RemoveDataSet(0));
                // A name of only white space is refused when the dataset is made.
                Assert.Throws<ArgumentException>(() => manager.CreateDataSet(" ", 4326));
            }
        }
    }
}
