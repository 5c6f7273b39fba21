/*
 * Builds a coordinate system database with one ellipsoid, datum, geoid, zone group, shift grid and
 * projection grid, writes it with XmlSerializer and reads the text back. The text is checked for
 * the root element name and for which optional values are left out, and the read copy is checked
 * for values of each kind: numbers, strings, enums, Specified flags and a nested datum reference.
 */
using System.IO;
using System.Xml.Serialization;
using Brimeto.Ems.CoreX;
using Brimeto.Ems.Io.CsdXML;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class CsdXmlTests
    {
        [Fact]
        public void A_coordinate_system_database_survives_an_xml_round_trip()
        {
            var database = new TglXmlDB
            {
                version = 1.5,
                databaseVersion = "3",
                lastSystemID = "42",
                Ellipsoids = new[] { new TglEllipsoid { Name = "WGS 1984", SystemID = "1", EllipsoidEPSG = "7030", SemiMajorAxis = 6378137, SemiMinorAxis = 6356752.314245 } },
                Datums = new[]
                {
                    new TglDatum
                    {
                        // TranslationX is written because TranslationXSpecified is set, giving
                        // <TranslationX>582</TranslationX>; RotationY is given 0.35 with no
                        // Specified flag set beside it, and is expected to be left out of the text
                        // and read back as 0.
                        Name = "DHDN", Type = DatumType.NoDatum, SystemID = "2", Default = BooleanType.True, Ellipsoid = "Bessel 1841",
                        TranslationX = 582, TranslationXSpecified = true, Scaleppm = 8.3, ScaleppmSpecified = true, RotationY = 0.35
                    }
                },
                Geoids = new[] { new TglGeoid { Name = "GCG2016", SystemID = "3", VertCSEPSG = "7837", GridFileName = "gcg2016.ggf" } },
                ZoneGroups = new[]
                {
                    new TglZoneGroup
                    {
                        Name = "Germany", SystemID = "4",
                        Zones = new[]
                        {
                            new TglZone
                            {
                                // ScaleFactor is set to 1 yet is expected to be absent from the
                                // text, and Direction, never set, is absent as well; FalseEasting,
                                // with its flag set, is kept.
                                Name = "GK 3", Type = ProjectionType.None, SystemID = "5", DatumRef = new DatumReference { Name = "DHDN" },
                                FalseEasting = 3500000, FalseEastingSpecified = true, ScaleFactor = 1, OriginLongitude = "9", SouthAzimuth = BooleanType.False
                            }
                        }
                    }
                },
                ZoneGrids = new[] { new TglShiftGrid { Name = "BeTA2007", ShiftGridFileName = "beta2007.gsb" } },
                ProjectionGrids = new[] { new TglProjectionGrid { Name = "Grid", ProjectionGridFile = "grid.pjg" } }
            };
            var serializer = new XmlSerializer(typeof(TglXmlDB));
            var writer = new StringWriter();

            serializer.Serialize(writer, database);
            string text = writer.ToString();
            var read = (TglXmlDB)serializer.Deserialize(new StringReader(text));

            // The root element is named BrimetoCoordinateSystemDatabase rather than TglXmlDB, the
            // class name XmlSerializer would use if the type's XML mapping gave no root name.
            Assert.Contains("<BrimetoCoordinateSystemDatabase", text);
            Assert.Contains("<TranslationX>582</TranslationX>", text);
            Assert.DoesNotContain("<RotationY>", text);
            Assert.DoesNotContain("<ScaleFactor>", text);
            Assert.DoesNotContain("<Direction>", text);
            Assert.Equal(1.5, read.version);
            Assert.Equal("42", read.lastSystemID);
            // Compared exactly, so the written text must keep every digit of the double.
            Assert.Equal(6356752.314245, read.Ellipsoids[0].SemiMinorAxis);
            Assert.Equal(BooleanType.True, read.Datums[0].Default);
            Assert.Equal(8.3, read.Datums[0].Scaleppm);
            // The flag is true again after reading because the element was present in the text.
            Assert.True(read.Datums[0].ScaleppmSpecified);
            Assert.Equal(0, read.Datums[0].RotationY);
            Assert.Equal("7837", read.Geoids[0].VertCSEPSG);
            TglZone zone = read.ZoneGroups[0].Zones[0];
            Assert.Equal("DHDN", zone.DatumRef.Name);
            Assert.Equal(3500000, zone.FalseEasting);
            Assert.Equal("9", zone.OriginLongitude);
            Assert.Equal("beta2007.gsb", read.ZoneGrids[0].ShiftGridFileName);
            Assert.Equal("grid.pjg", read.ProjectionGrids[0].ProjectionGridFile);
        }
    }
}
