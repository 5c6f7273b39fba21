/*
 * Exercises the static PlatBase framework. Each test gets a fresh working directory from
 * FrameworkFolder, which starts the framework unless asked not to. The tests follow a start
 * through its visible effects: it deploys plateau.db and plateau.db.version, it writes
 * plateau.log, it resolves managers, and it carries data across a version change. Further tests
 * cover resets and restarts, recovery after a failed start, and another thread waiting for a start
 * to finish. Log tracers are added to watch the log while a start runs and are always removed in
 * finally blocks, because Log.Tracers outlives each test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.Ems.Bsi.Data;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Definition;
using Brimeto.Ems.DomainModel;
using Brimeto.Ems.DomainModel.CoreX;
using Brimeto.Ems.Lsi;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class PlatBaseTests
    {
        /// <summary>
        /// These interfaces are not exported by any loaded assembly, so resolving them must throw.
        /// </summary>
        public interface IUnexportedManager : IManager
        {
        }

        public interface IUnexportedService : IService
        {
        }

        [Fact]
        public void First_start_deploys_the_database_and_logs_the_device()
        {
            using (new FrameworkFolder())
            {
                Assert.True(File.Exists("plateau.db"));
                // The version written on deploy matches the db_version resource, which the
                // resources test also reads as "1".
                Assert.Equal("1", File.ReadAllText("plateau.db.version").Trim());
                string log = File.ReadAllText("plateau.log");
                Assert.Contains("[Plateau bootstrapped]", log);
                Assert.Contains("; OS:" + RuntimeInformation.OSDescription + ";", log);
                Assert.Contains("[Device:", log);
                Assert.Contains(Environment.MachineName + "; CPU:" + RuntimeInformation.ProcessArchitecture, log);
            }
        }

        [Fact]
        public void A_start_after_another_version_replaces_antennas_and_keeps_sites()
        {
            using (new FrameworkFolder())
            {
                ICrudProvider crud = PlatBase.GetDenpendency<ICrudProviderFactory>().GetOrCreate(CrudProviderType.SQLite, "");
                crud.Create(new AntennaEntity { Type = 99, Name = "User antenna" });
                crud.Create(new SiteEntity { Name = "A" });
                crud.Create(new SiteEntity { Name = "B", ZoneID = 7 });
                PlatBase.Reset();
                // A provider created before the reset can no longer be used once the framework is
                // reset.
                Assert.ThrowsAny<InvalidOperationException>(() => crud.ReadMany<AntennaEntity>());
                // Writing a different version makes the next start treat the existing database as
                // coming from another version.
                File.WriteAllText("plateau.db.version", "0");

                PlatBase.StartWithAssemblies(new[] { "Brimeto.Ems" });

                crud = PlatBase.GetDenpendency<ICrudProviderFactory>().GetOrCreate(CrudProviderType.SQLite, "");
                // The user antenna is gone while both sites survive. Site A, created without a
                // ZoneID, reads back with ZoneID 1.
                Assert.Empty(crud.ReadMany<AntennaEntity>());
                Assert.Equal(new[] { "A:1", "B:7" }, crud.ReadMany<SiteEntity>().Select(x => x.Name + ":" + x.ZoneID).OrderBy(x => x));
                var next = new SiteEntity { Name = "C" };
                crud.Create(next);
                // A new site created after the upgrade gets SiteEntity.StartID, not the next
                // number after the existing zones.
                Assert.Equal(SiteEntity.StartID, next.ZoneID);
                Assert.Equal("1", File.ReadAllText("plateau.db.version").Trim());
            }
        }

        [Fact]
        public void Managers_are_resolved_from_the_composition_and_a_reset_allows_a_new_start()
        {
            using (new FrameworkFolder())
            {
                Assert.NotNull(PlatBase.GetManager<IDataManager>());
                // Both interfaces resolve to the same instance, so one exported object serves both
                // contracts.
                Assert.Same(PlatBase.GetManager<IDataManager>(), PlatBase.GetManager<IDataManagerWithMonitor>());
                Assert.ThrowsAny<Exception>(() => PlatBase.GetManager<IUnexportedManager>());
                Assert.ThrowsAny<Exception>(() => PlatBase.GetService<IUnexportedService>());

                PlatBase.Reset();
                // A full assembly name starts the framework as well as the short name does.
                PlatBase.StartWithAssemblies(new[] { typeof(PlatBase).Assembly.FullName });

                Assert.NotNull(PlatBase.GetManager<IDataManager>());
            }
        }

        [Fact]
        public void Lines_reach_the_log_before_a_reset_and_a_new_start_writes_its_own_once()
        {
            using (new FrameworkFolder())
            {
                IDataManager manager = PlatBase.GetManager<IDataManager>();
                manager.AddDataSet(manager.CreateDataSet("Roads", 4326));
                // The second data set with the same name makes the database operation fail. The
                // failure is logged by SQLiteCrudProvider rather than thrown here.
                manager.AddDataSet(manager.CreateDataSet("Roads", 4326));
                Log.Logger(this).Info("{\"name\": \"Roads\"}");

                // The line may reach the file later than the call returns, so the test polls the
                // file for up to five seconds.
                Assert.True(SpinWait.SpinUntil(() => File.ReadAllText("plateau.log").Contains("{\"name\": \"Roads\"}"), 5000));
                Assert.Contains("ERROR Brimeto.Ems.Bsl.Data.SQLiteCrudProvider Database operation failed:", File.ReadAllText("plateau.log"));

                PlatBase.Reset();
                PlatBase.StartWithAssemblies(new[] { "Brimeto.Ems" });
                PlatBase.Reset();

                string[] lines = File.ReadAllLines("plateau.log");
                // The start from FrameworkFolder and the start above each write one bootstrapped
                // line, and the two resets each write one disposed line.
                Assert.Equal(2, lines.Count(x => x.EndsWith(" INFO Brimeto.Ems.PlatBase [Plateau bootstrapped]")));
                Assert.Equal(2, lines.Count(x => x.EndsWith(" INFO Brimeto.Ems.PlatBase [Plateau disposed]")));
                // Every line, including the error line, begins with a date in the form yyyy-mm-dd.
                Assert.All(lines, x => Assert.Matches(@"^\d{4}-\d\d-\d\d ", x));
            }
        }

        [Fact]
        public void A_failed_start_is_logged_and_the_next_access_starts_again()
        {
            using (new FrameworkFolder())
            {
                PlatBase.Reset();
                // An empty version file makes the start fail while parsing the version, and the
                // log records a FormatException.
                File.WriteAllText("plateau.db.version", "");

                Assert.ThrowsAny<Exception>(() => PlatBase.StartWithAssemblies(new[] { "Brimeto.Ems" }));
                Assert.Contains("ERROR Brimeto.Ems.PlatBase [Plateau bootstrap failed] System.FormatException", File.ReadAllText("plateau.log"));

                File.WriteAllText("plateau.db.version", "1");
                // After a failed start, the first manager request starts the framework again, this
                // time with a valid version.
                Assert.NotNull(PlatBase.GetManager<IDataManager>());
                Assert.Equal(2, File.ReadAllLines("plateau.log").Count(x => x.EndsWith(" [Plateau bootstrapped]")));
            }
        }

        [Fact]
        public void Another_thread_waits_until_the_start_has_deployed_the_database()
        {
            var watcher = new DeployWatcher();
            var tracer = new DefaultTracer(() => watcher);
            // The folder does not start the framework, so the tracer is attached before this
            // test's own start.
            using (new FrameworkFolder(false))
            {
                Log.Tracers.Add(tracer);
                try
                {
                    PlatBase.StartWithAssemblies(new[] { "Brimeto.Ems" });
                }
                finally
                {
                    Log.Tracers.Remove(tracer);
                }

                // A result of true shows that the other thread's manager request waited until the
                // database and version file had been deployed.
                Assert.True(watcher.Other.Result);
            }
        }

        /// <summary>
        /// At the start's line that the database is copied, asks for a manager from another thread.
        /// </summary>
        private sealed class DeployWatcher : StreamWriter
        {
            /// <summary>
            /// Stream.Null discards everything written, because only WriteLine is watched.
            /// </summary>
            public DeployWatcher() : base(Stream.Null)
            {
            }

            public Task<bool> Other { get; private set; }

            public override void WriteLine(string value)
            {
                // Only the first deploy line starts a thread, so repeated matches do nothing.
                if (Other == null && value.Contains("is copied to"))
                {
                    Other = Task.Run(() => PlatBase.GetManager<IDataManager>() != null && File.Exists("plateau.db.version"));
                    // The wait is bounded. If the other thread blocks on the start as expected, it
                    // can only finish after this method returns and the start continues.
                    Other.Wait(200);
                }
            }
        }

        [Fact]
        public void Resources_images_serializer_and_map_directory()
        {
            using (new FrameworkFolder())
            {
                // The culture is static, so the test saves it first and restores it afterwards.
                CultureInfo culture = PlatBase.CultureInfoOfPlateau;
                PlatBase.CultureInfoOfPlateau = new CultureInfo("fr-FR");
                Assert.Equal("fr-FR", PlatBase.CultureInfoOfPlateau.Name);
                Assert.Equal("1", "db_version".GetResourceString());
                PlatBase.CultureInfoOfPlateau = culture;

                byte[] image = PlatBase.GetResourceImage("plateau.db").Bytes;
                // The embedded database image must begin with the standard SQLite file header.
                Assert.Equal("SQLite format 3", Encoding.ASCII.GetString(image, 0, 15));

                string text = PlatBase.JsonNetSerializer.Serialize(new DataSetEntity { Id = 3, Name = "Roads" });
                var read = (DataSetEntity)PlatBase.JsonNetSerializer.Deserialize(text, typeof(DataSetEntity));
                Assert.Equal("Roads", read.Name);
                Assert.Equal(3, read.Id);

                Assert.Equal("maps", PlatBase.MapDirectory);
            }
        }

        [Fact]
        public void Start_checks_its_names_and_skips_an_assembly_that_cannot_load()
        {
            // The argument checks throw before any start, so no working directory is needed.
            Assert.Throws<ArgumentNullException>(() => PlatBase.StartWithAssemblies(null));
            Assert.Throws<ArgumentException>(() => PlatBase.StartWithAssemblies(new string[0]));
            Assert.Throws<ArgumentException>(() => PlatBase.StartWithAssemblies(new string[] { null }));

            var stream = new MemoryStream();
            // The tracer is added before the folder exists, so it captures every log line of the
            // start that follows.
            var tracer = new DefaultTracer(() => new StreamWriter(stream));
            Log.Tracers.Add(tracer);
            try
            {
                using (new FrameworkFolder(false))
                {
                    // An assembly that cannot load is logged and skipped, and the start still
                    // succeeds.
                    PlatBase.StartWithAssemblies(new[] { "No.Such.Assembly" });

                    Assert.NotNull(PlatBase.GetManager<IDataManager>());
                }
            }
            finally
            {
                Log.Tracers.Remove(tracer);
            }

            // The captured log is read only after the tracer has been removed.
            Assert.Contains("ERROR Brimeto.Ems.PlatBase Fail to load No.Such.Assembly", Encoding.UTF8.GetString(stream.ToArray()));
        }
    }
}
