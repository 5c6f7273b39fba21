/*
 * Runs the SQLite CRUD provider against its own temporary database file: xUnit builds a new
 * instance for each test, so each test gets a new path and fresh tables. The tests create tables,
 * store entities with Create or the Logic methods, read them back by key, predicate or SQL, and
 * change or delete them. Create and Delete return row counts, while the Logic methods return a
 * ReturnCode and report duplicates, missing rows or null names as Error_Internal_OperationFailed
 * instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.Ems.Bsi.Data;
using Brimeto.Ems.Bsl.Data;
using Brimeto.Ems.CoreX;
using Brimeto.Ems.Definition;
using Brimeto.Ems.DomainModel;
using Brimeto.Ems.DomainModel.CoreX;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class DataLayerTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly SQLiteCrudProviderFactory factory = new SQLiteCrudProviderFactory(new GlobalConfiguration());
        private readonly ICrudProvider crud;

        public DataLayerTests()
        {
            crud = factory.GetOrCreate(CrudProviderType.SQLite, path);
        }

        public void Dispose()
        {
            factory.Dispose();
            File.Delete(path);
        }

        [Fact]
        public void A_table_is_created_for_every_entity_with_its_column_defaults()
        {
            crud.CreateTable<AntennaEntity>();
            crud.CreateTable<AreaEntity>();
            crud.CreateTable<ConfigEntity>();
            crud.CreateTable<CrsEntity>();
            crud.CreateTable<DataSetEntity>();
            crud.CreateTable<FeatureEntity>();
            crud.CreateTable<StyleEntity>();
            crud.CreateTable<DBVersionEntity>();
            crud.CreateTable<DatumEntity>();
            crud.CreateTable<EllipsoidEntity>();
            crud.CreateTable<GeoidModelEntity>();
            crud.CreateTable<ProjectionGridEntity>();
            crud.CreateTable<ShiftGridEntity>();
            crud.CreateTable<SiteEntity>();
            crud.CreateTable<ZoneEntity>();

            foreach (string table in new[] { "Entity_Antenna", "Entity_Area", "Entity_Config", "Entity_Crs", "Entity_DataSet",
                "Entity_Feature", "Entity_Style", "Entity_Crs_DBVersion", "Entity_Crs_Datum", "Entity_Crs_Ellipsoid", "Entity_Crs_GeoidModel",
                "Entity_Crs_ProjectionGrid", "Entity_Crs_ShiftGrid", "Entity_Crs_Site", "Entity_Crs_Zone" })
            {
                Assert.Equal(1, crud.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", table));
            }

            Assert.Equal(ReturnCode.Ok, crud.LogicCreate(new ConfigEntity { Name = "Units", Value = "m" }));
            Assert.Equal(ReturnCode.Ok, crud.LogicCreate(new StyleEntity { Value = "Red", Type = "Line" }));

            // Only Name and Ellipsoid are given, so the other columns take their declared
            // defaults: FileName "", Direction None and ReadOnly false. ExecuteScalar runs the
            // INSERT, and its result, with no row, is ignored.
            crud.ExecuteScalar<int>("INSERT INTO Entity_Crs_Datum (Name, Ellipsoid) VALUES (?, ?)", "D", "E");
            DatumEntity datum = crud.ReadMany<DatumEntity>().Single();
            Assert.Equal("", datum.FileName);
            Assert.Equal(DatumDirectionType.None, datum.Direction);
            Assert.False(datum.ReadOnly);
            // The index on SystemID is named table, underscore, column, as CreateTable builds it.
            Assert.Equal(1, crud.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = ?", "Entity_Crs_Datum_SystemID"));

            // DatumRef is a nested object that is expected back with its Name; a NaN latitude does
            // not stop the insert, but a zone with no DatumRef does.
            var zone = new ZoneEntity { Name = "Z", DatumRef = new DatumReference { Name = "D" }, MinimumLatitude = double.NaN };
            Assert.Equal(ReturnCode.Ok, crud.LogicCreate(zone));
            Assert.Equal("D", crud.ReadMany<ZoneEntity>().Single().DatumRef.Name);
            Assert.False(crud.LogicCreate(new ZoneEntity { Name = "Z2" }).IsSuccess());
        }

        [Fact]
        public void Antennas_and_sites_are_inserted_read_back_updated_and_deleted()
        {
            crud.CreateTable<AntennaEntity>();
            crud.CreateTable<SiteEntity>();
            var antenna = new AntennaEntity { Type = 7, Name = "Choke ring", MeasureMethods = new[] { "Bottom", "Phase center" }, Offsets = new[] { 0.1, -2.5e-3 }, ReadOnly = true };
            // uint.MaxValue, 4294967295, lies beyond the int range and is still expected back
            // unchanged.
            var site = new SiteEntity { Name = "Site", EllipsoidEPSG = 7030, ProjCSEPSG = uint.MaxValue, DatumType = DatumType.NoDatum, HasGeoid = true };

            Assert.Equal(1, crud.Create(antenna));
            Assert.Equal(ReturnCode.Ok, crud.LogicCreate(site));

            AntennaEntity readAntenna = crud.ReadMany<AntennaEntity>().Single();
            Assert.Equal(antenna.Name, readAntenna.Name);
            Assert.Equal(antenna.MeasureMethods, readAntenna.MeasureMethods);
            Assert.Equal(antenna.Offsets, readAntenna.Offsets);
            Assert.True(readAntenna.ReadOnly);
            SiteEntity readSite;
            // LogicCreate has set ZoneID, the site's key, which this read by key uses.
            Assert.Equal(ReturnCode.Ok, crud.LogicTryGet(site.ZoneID, out readSite));
            Assert.Equal(7030u, readSite.EllipsoidEPSG);
            Assert.Equal(uint.MaxValue, readSite.ProjCSEPSG);
            Assert.True(readSite.HasGeoid);
            // EllipsoidA was never set and comes back as -9.99e+27.
            Assert.Equal(-9.99e+27, readSite.EllipsoidA);
            Assert.Equal(site.CreatedUtc, readSite.CreatedUtc);
            Assert.Equal(DateTimeKind.Utc, site.UpdatedUtc.Kind);

            readAntenna.Offsets = new[] { 1.0 };
            readSite.GroupName = "Group";
            Assert.Equal(ReturnCode.Ok, crud.LogicUpdate(readAntenna));
            Assert.Equal(ReturnCode.Ok, crud.LogicUpdate<SiteEntity>(new[] { readSite }));
            Assert.Equal(new[] { 1.0 }, crud.ReadMany<AntennaEntity>().Single().Offsets);
            Assert.Equal("Group", crud.ReadMany<SiteEntity>().Single().GroupName);

            // The antenna is deleted by 7, its Type value, so Type serves as its key.
            Assert.Equal(ReturnCode.Ok, crud.LogicDelete<AntennaEntity>(7));
            Assert.Equal(1, crud.Delete<SiteEntity>(site.ZoneID));
            Assert.Empty(crud.ReadMany<AntennaEntity>());
            Assert.Empty(crud.ReadMany<SiteEntity>());
        }

        [Fact]
        public void Keys_are_assigned_or_kept_and_rows_are_read_by_predicate_and_sql()
        {
            crud.CreateTable<SiteEntity>();
            var first = new SiteEntity { Name = "A", GroupID = 3 };
            var kept = new SiteEntity { Name = "B", ZoneID = 500, GroupID = 3 };
            var next = new SiteEntity { Name = "C" };

            Assert.Equal(2, crud.Create<SiteEntity>(new[] { first, kept }));
            crud.Create(next);

            // first left ZoneID at 0, so SQLite gave it rowid 1; kept stores its 500 as given;
            // next, again at 0, gets 501, one above the largest rowid.
            Assert.Equal(1, first.ZoneID);
            Assert.Equal(500, kept.ZoneID);
            Assert.Equal(501, next.ZoneID);
            Assert.Equal(new[] { "A", "B" }, crud.ReadMany<SiteEntity>(x => x.GroupID == 3).Select(x => x.Name).OrderBy(x => x));
            // Id is the column behind ZoneID: Id > 1 keeps 500 and 501, and Name <> B drops 500,
            // leaving C.
            Assert.Equal("C", crud.ReadMany<SiteEntity>("SELECT * FROM Entity_Crs_Site WHERE Id > ? AND Name <> ?", 1, "B").Single().Name);
            // The ? inside '%?%' sits in quoted text, so CreateCommand leaves it alone and binds
            // the one argument to the last ?; 1 = 1 holds, so all three rows are counted.
            Assert.Equal(3, crud.ExecuteScalar<long>("SELECT COUNT(*) FROM Entity_Crs_Site WHERE Name LIKE '%?%' OR 1 = ?", 1));
            // No row has Id 2, and no row gives the default for string, null.
            Assert.Null(crud.ExecuteScalar<string>("SELECT Name FROM Entity_Crs_Site WHERE Id = ?", 2));
        }

        [Fact]
        public void Failures_give_an_error_code_instead_of_an_exception()
        {
            crud.CreateTable<DataSetEntity>();
            crud.CreateTable<SiteEntity>();
            Assert.Equal(ReturnCode.Ok, crud.LogicCreate(new DataSetEntity { Name = "Roads" }));

            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicCreate(new DataSetEntity { Name = "Roads" }));
            // The second Rivers clashes with the first, and neither is kept: only Roads remains.
            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicCreate<DataSetEntity>(new[] { new DataSetEntity { Name = "Rivers" }, new DataSetEntity { Name = "Rivers" } }));
            Assert.Single(crud.ReadMany<DataSetEntity>());
            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicCreate(new SiteEntity { Name = null }));
            DataSetEntity missing;
            // A missing key gives the error code and sets the out value to null.
            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicTryGet(42, out missing));
            Assert.Null(missing);
            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicDelete<DataSetEntity>(42));
            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicUpdate(new DataSetEntity { Id = 42, Name = "None" }));
            var existing = crud.ReadMany<DataSetEntity>().Single();
            existing.Name = "Changed";
            // The second row does not exist, so the whole batch fails and the first row's change
            // is not kept either.
            Assert.Equal(ReturnCode.Error_Internal_OperationFailed, crud.LogicUpdate<DataSetEntity>(new[] { existing, new DataSetEntity { Id = 42, Name = "None" } }));
            Assert.Equal("Roads", crud.ReadMany<DataSetEntity>().Single().Name);
        }
    }
}
