/*
 * Runs the framework once, from start to reset, inside a fresh temporary folder. After start-up
 * every step goes through the one IDataManager it fetches: it adds a dataset, stores two arc
 * features in it by its Id, then reads back the box around them and the features inside a query
 * box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Brimeto.Ems.Base;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Geometries;
using Brimeto.Ems.Lsi;

namespace Brimeto.Ems.Example
{
    /// <summary>
    /// Starts the framework in a folder of its own, stores two arcs in a dataset and queries them.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The framework keeps its database and log in the working directory.
            string folder = Directory.CreateTempSubdirectory("brimeto-ems-example-").FullName;
            // This runs before start-up so that relative paths used from here on resolve into the
            // new folder, which gets a unique name on each run.
            Directory.SetCurrentDirectory(folder);
            Console.WriteLine("Working in {0}", folder);

            PlatBase.StartWithAssemblies(new[] { typeof(Program).Assembly.GetName().Name });
            IDataManager manager = PlatBase.GetManager<IDataManager>();

            IDataSetMetadata dataset = manager.CreateDataSet("Curves", 4326);
            Console.WriteLine("Add dataset {0}: {1}", dataset.Name, manager.AddDataSet(dataset));

            foreach (Arc arc in new[] { MakeArc(60, 10, 1111.2), MakeArc(60.1, 10.2, 500) })
            {
                IGeoFeature feature = manager.CreateFeature(dataset.Id, FeatureFlag.None);
                feature.Geometry = arc;
                Console.WriteLine("Add arc of {0:F1} m around {1}, {2}: {3}", arc.Length.Value, arc.Center.Latitude, arc.Center.Longitude, manager.AddFeature(feature));
            }

            double[] box = manager.GetBoundingBox(dataset.Id);
            // The values are printed as minimum longitude, minimum latitude, maximum longitude and
            // maximum latitude, so the format pairs index 0 with 2 and index 1 with 3.
            Console.WriteLine("Bounding box: longitude {0:F4} to {2:F4}, latitude {1:F4} to {3:F4}", box[0], box[1], box[2], box[3]);

            // The first arc's centre, at 60 and 10, lies inside this box. The second centre, at
            // 60.1 and 10.2, lies outside it on both axes.
            foreach (IGeoFeature found in manager.GetFeatures(9.9, 59.9, 10.1, 60.05, dataset.Id, null))
            {
                Console.WriteLine("Found in 9.9..10.1, 59.9..60.05: feature {0}, {1}", found.Id, found.Geometry.Type);
            }

            PlatBase.Reset();
            Console.WriteLine("Reset");
        }

        private static Arc MakeArc(double latitude, double longitude, double radius)
        {
            // Arc takes the longitude as X before the latitude as Y, which is the reverse of this
            // helper's parameters. The sweep from 0 to 270 degrees is three quarters of a turn.
            return new Arc(longitude, latitude, CoordinateType.Geographic, radius, 0, 270, new List<Coordinate>(), latitude, longitude);
        }
    }
}
