/*
 * Round-trips RTD files through RtdFile. A file is built from datum parameters and grid residuals,
 * written to a per-test temporary folder, reloaded, and compared field by field and grid cell by
 * cell. Further tests show that report mode detects changed parameters or grids without applying
 * them. Others show that loading rejects a file whose name no longer matches its contents or whose
 * bytes are cut short, and that no file name is made without a complete valid area. xUnit builds a
 * new instance for each test, so each test gets its own folder, and Dispose removes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Brimeto.Ems.Definition;
using Brimeto.Ems.IoImpl.Rtd;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class RtdFileTests : IDisposable
    {
        /// <summary>
        /// The valid area is centred on the origin, so latitude 49 with extent 2 gives N48-N50 and
        /// longitude 9 with extent 4 gives E7-E11.
        /// </summary>
        private const string FileName = "DHDN-5-N48-N50-E7-E11-ABCD-E290.RTD";
        private readonly string folder = Directory.CreateTempSubdirectory("brimeto-rtd-").FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static DatumRtcmParameters MakeParameters()
        {
            return new DatumRtcmParameters
            {
                SourceName = "ETRS89", TargetName = "DHDN", MessageNumber = 1023, SystemIDNumber = 5, InvolvedTransformationMessages = 1,
                PlateNumber = 2, ComputationIndicator = 0, HeightIndicator = 1, ValidAreaLatOrigin = 49, ValidAreaLongOrigin = 9,
                ValidAreaLatExtents = 2, ValidAreaLongExtents = 4, DX = 582, DY = 105, DZ = 414, RX = 1.04, RY = 0.35, RZ = -3.08, SF = 8.3,
                MoloBadekasX = RtdUtils.MISSING_VALUE, MoloBadekasY = RtdUtils.MISSING_VALUE, MoloBadekasZ = RtdUtils.MISSING_VALUE,
                SourceSemiMajorAxis = 6378137, SourceSemiMinorAxis = 6356752.314, TargetSemiMajorAxis = 6377397.155,
                TargetSemiMinorAxis = 6356078.963, Horz7PQualityIndicator = 2, Vert7PQualityIndicator = 3
            };
        }

        private static DatumRtcmGridResiduals MakeResiduals()
        {
            // The 16 offsets fill a 4 by 4 grid. Index 5 is set to the missing value so that the
            // round trip must keep it.
            double[] latOffsets = Enumerable.Range(0, 16).Select(i => i * 0.001).ToArray();
            latOffsets[5] = RtdUtils.MISSING_VALUE;
            return new DatumRtcmGridResiduals
            {
                SystemIDNumber = 5, HorizontalShiftIndicator = 1, VerticalShiftIndicator = 1, GridAreaLatOrigin = 50, GridAreaLongOrigin = 9.3,
                GridAreaLatSpacing = 0.1, GridAreaLongSpacing = 0.2, HorizontalInterpolationMethod = 1, VerticalInterpolationMethod = 2,
                HorizontalGridQualityIndicator = 3, VerticalGridQualityIndicator = 4, ModifiedJulianDate = 58000, LatOffsets = latOffsets,
                LongOffsets = Enumerable.Range(0, 16).Select(i => -i * 0.002).ToArray(),
                HeightOffsets = Enumerable.Range(0, 16).Select(i => i * 0.01).ToArray()
            };
        }

        private string WriteDatumFile()
        {
            var file = new RtdFile();
            Assert.True(file.LoadFromDatum(MakeParameters(), MakeResiduals()));
            Assert.True(file.WriteFile(folder));
            // LoadFromDatum sets fileName, and WriteFile uses that name inside the folder.
            return Path.Combine(folder, file.fileName);
        }

        [Fact]
        public void A_file_written_from_a_datum_loads_with_the_same_header_and_grids()
        {
            var written = new RtdFile();
            written.LoadFromDatum(MakeParameters(), MakeResiduals());
            Assert.Equal(FileName, written.fileName);
            Assert.True(written.WriteFile(folder));

            var loaded = new RtdFile();
            Assert.True(loaded.LoadFile(Path.Combine(folder, FileName)));

            Assert.True(loaded.Loaded);
            // The test expects a 300-byte header. It also expects three grids, each of 32 bytes
            // plus four rows of 32 bytes and four 8-byte values.
            Assert.Equal(300, new FileInfo(Path.Combine(folder, FileName)).Length - 3 * (4 * (32 + 4 * 8) + 32));
            // Residuals is skipped here because its fields are compared one by one in the next
            // loop.
            foreach (FieldInfo field in typeof(RtdHeader).GetFields().Where(f => f.Name != "residuals"))
            {
                Assert.Equal(field.GetValue(written.header), field.GetValue(loaded.header));
            }
            foreach (FieldInfo field in typeof(RTDResiduals).GetFields())
            {
                Assert.Equal(field.GetValue(written.header.residuals), field.GetValue(loaded.header.residuals));
            }
            DatumRtcmGridResiduals residuals = MakeResiduals();
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    // Grid rows run the opposite way to the offset arrays. For example, row 0 and
                    // column 0 of the block at rows 19 to 22 and columns 10 to 13 read index 12.
                    int index = col + (3 - row) * 4;
                    Assert.Equal(residuals.LatOffsets[index], loaded.GetGrid(1).GetValue(19 + row, 10 + col));
                    Assert.Equal(residuals.LongOffsets[index], loaded.GetGrid(2).GetValue(19 + row, 10 + col));
                    Assert.Equal(residuals.HeightOffsets[index], loaded.GetGrid(3).GetValue(19 + row, 10 + col));
                }
            }
            // Cell (21, 11) is row 2 and column 1 of the block, so the index is 1 + (3 − 2)·4 = 5,
            // the offset set to missing.
            Assert.Equal(RtdUtils.MISSING_VALUE, loaded.GetGrid(1).GetValue(21, 11));
        }

        [Fact]
        public void Report_mode_finds_changes_without_making_them()
        {
            var file = new RtdFile();
            Assert.True(file.LoadFile(WriteDatumFile()));
            DatumRtcmParameters parameters = MakeParameters();
            DatumRtcmGridResiduals residuals = MakeResiduals();

            // Passing false selects report mode, so a match returns false and a difference is only
            // reported.
            Assert.False(file.IsDifferentParams(parameters, false));
            Assert.False(file.IsGridChanged(residuals, false));

            parameters.DX = 583;
            residuals.HeightOffsets[0] = 1;
            Assert.True(file.IsDifferentParams(parameters, false));
            Assert.True(file.IsGridChanged(residuals, false));
            // The header still holds DX 582 after the change to 583 was reported.
            Assert.Equal(582, file.header.dX);
            // Cell (22, 10) maps to index 0. It still reads 0, although HeightOffsets[0] was
            // changed to 1.
            Assert.Equal(0, file.GetGrid(3).GetValue(22, 10));

            parameters = MakeParameters();
            parameters.TargetName = "Other";
            residuals = MakeResiduals();
            residuals.GridAreaLatSpacing = 0.2;
            Assert.True(file.IsDifferentParams(parameters, false));
            Assert.True(file.IsGridChanged(residuals, false));
            Assert.Equal(0.1, file.header.residuals.gridAreaLatSpacing);
        }

        [Fact]
        public void LoadFile_refuses_a_renamed_a_short_and_a_cut_file()
        {
            string path = WriteDatumFile();
            byte[] bytes = File.ReadAllBytes(path);
            string renamed = Path.Combine(folder, "renamed.RTD");
            File.Copy(path, renamed);
            var file = new RtdFile();

            Assert.False(file.LoadFile(renamed));
            Assert.False(file.Loaded);

            // With 299 bytes the header is incomplete.
            File.WriteAllBytes(path, bytes.Take(299).ToArray());
            Assert.False(file.LoadFile(path));

            // This cut ends three bytes into the third value of the first grid's first row.
            File.WriteAllBytes(path, bytes.Take(300 + 32 + 2 * 8 + 3).ToArray());
            Assert.False(file.LoadFile(path));

            // Dropping only the last 4 bytes still fails the load.
            File.WriteAllBytes(path, bytes.Take(bytes.Length - 4).ToArray());
            Assert.False(file.LoadFile(path));
        }

        [Fact]
        public void No_file_name_without_the_valid_area()
        {
            var file = new RtdFile();
            DatumRtcmParameters parameters = MakeParameters();
            parameters.ValidAreaLongExtents = RtdUtils.MISSING_VALUE;

            // A missing longitude extent leaves the valid area undefined, so no name is made.
            Assert.Null(file.MakeFileName("DHDN", 5, 49, 9, 2, RtdUtils.MISSING_VALUE, 0, 1, 2, 3, 1, 58000));
            Assert.Null(file.MakeFilenameFromParams(parameters, MakeResiduals()));
            // Without a file name, loading from the datum fails.
            Assert.False(file.LoadFromDatum(parameters, MakeResiduals()));
            // Hemisphere letters follow the sign of each bound. Latitude 0.5 with extent 2 spans
            // −0.5 to 1.5, giving S0.5-N1.5, and longitude −5 with extent 4.5 spans −7.25 to
            // −2.75, giving W7.25-W2.75.
            Assert.Equal("X-1-S0.5-N1.5-W7.25-W2.75-BAAA.RTD", file.MakeFileName("X", 1, 0.5, -5, 2, 4.5, 1, 0, 0, 0, 0, 0));
        }
    }
}
