/*
 * Checks arc and transition geometry and the geodetic helpers they rely on. The arc and transition
 * builders take a point as latitude then longitude and pass it on in the order the constructors
 * expect. The tests cover three things: an arc's bounding box against its own line string,
 * great-circle lines from a start point, and the angle conversion between Cartesian and geographic
 * angles. They also check the length and area of an arc, the extent of a transition, and value
 * equality and hash codes of both types.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ems.Base;
using Brimeto.Ems.Cogo;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Geometries;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// Absorbs floating-point rounding when points that lie on a box edge are compared with the
        /// box limits.
        /// </summary>
        private const double Tolerance = 1e-9;

        internal static Arc MakeArc(double latitude, double longitude, double radius, double startAngle, double endAngle)
        {
            // The constructor takes longitude before latitude, then takes the same point again as
            // latitude and longitude.
            return new Arc(longitude, latitude, CoordinateType.Geographic, radius, startAngle, endAngle, new List<Coordinate>(), latitude, longitude);
        }

        internal static Transition MakeTransition(double latStart, double lonStart, double latEnd, double lonEnd)
        {
            return new Transition(TransitionType.CubicParabola, LineDirection.Right, lonStart, latStart, lonEnd, latEnd, CoordinateType.Geographic,
                45, 120, 0, 500, new List<Coordinate>(), latStart, lonStart, latEnd, lonEnd);
        }

        [Theory]
        [InlineData(10, 80)]
        [InlineData(45, 135)]
        [InlineData(100, 350)]
        public void Every_point_of_an_arc_lies_in_its_bounding_box(double startAngle, double endAngle)
        {
            // Each case gives the arc a different angular span, so the box must follow the points
            // that lie between the start and end angles.
            Arc arc = MakeArc(60, 10, 1111.2, startAngle, endAngle);

            EnvelopeLL box = arc.GetBoundingBox();

            // Every coordinate of the arc's line string must lie inside the box, within Tolerance.
            foreach (Coordinate point in arc.ToLineString().Coordinates)
            {
                Assert.InRange(point.Latitude, box.MinLatitude - Tolerance, box.MaxLatitude + Tolerance);
                Assert.InRange(point.Longitude, box.MinLongitude - Tolerance, box.MaxLongitude + Tolerance);
            }
        }

        [Fact]
        public void A_line_due_north_over_one_degree_of_latitude_lands_one_degree_further_north()
        {
            Coordinate start = new Coordinate(10, 60, CoordinateType.Geographic, 60, 10);
            // This is the distance along a meridian that spans one degree on a sphere of
            // MeanEarthRadius, so a bearing of 0 from 60° N must reach 61° N with the longitude
            // unchanged.
            double oneDegree = GeodeticCalculator.MeanEarthRadius * Math.PI / 180;

            Coordinate end = GeoContext.Current.GeodeticCalculator.CalculateOrthodromicLine(start, 0, oneDegree).Coordinate2;
            // A great circle that starts due east from 60° N bends toward the equator, so the end
            // point gains longitude and loses a little latitude.
            Coordinate east = GeoContext.Current.GeodeticCalculator.CalculateOrthodromicLine(start, 90, 1000).Coordinate2;

            Assert.Equal(61, end.Latitude, 9);
            Assert.Equal(10, end.Longitude, 9);
            Assert.True(east.Longitude > 10 && east.Latitude < 60);
            // Cartesian angles run counterclockwise from east and geographic angles run clockwise
            // from north, so 0 maps to 90 and 180 maps to 270.
            Assert.Equal(90, CogoManager.TransformCartesianAngleAndGeographicAngle(0));
            Assert.Equal(270, CogoManager.TransformCartesianAngleAndGeographicAngle(180));
        }

        [Fact]
        public void Arc_measures_and_transition_extent()
        {
            // The span from 300 to 30 wraps through 0 and covers 90°. The length is therefore
            // 100·π/2 ≈ 157.08 and the sector area is 100²·π/4 ≈ 7853.98.
            Arc arc = MakeArc(60, 10, 100, 300, 30);
            Assert.Equal(100 * Math.PI / 2, arc.Length.Value, 9);
            Assert.Equal(100 * 100 * Math.PI / 4, arc.Area.Value, 9);

            Transition transition = MakeTransition(60.01, 10.02, 60, 10);
            // The box and line string are built from Coordinates, so both end points are added
            // before either is read.
            transition.Coordinates.Add(transition.StartPoint);
            transition.Coordinates.Add(transition.EndPoint);
            EnvelopeLL box = transition.GetBoundingBox();
            // The start lies north-east of the end, so the minimum values come from the end point
            // and the maximum values from the start point.
            Assert.Equal(new[] { 10, 60, 10.02, 60.01 }, new[] { box.MinLongitude, box.MinLatitude, box.MaxLongitude, box.MaxLatitude });
            Assert.Equal(new[] { transition.StartPoint, transition.EndPoint }, transition.ToLineString().Coordinates);
            Assert.Equal(0, transition.Area.Value);
            // A transition with no coordinates has no bounding box and returns null, not an empty
            // box.
            Assert.Null(Transition.Empty.GetBoundingBox());
        }

        [Fact]
        public void Geometries_built_alike_are_equal_and_differ_by_any_field()
        {
            Assert.True(MakeArc(60, 10, 100, 0, 90) == MakeArc(60, 10, 100, 0, 90));
            Assert.Equal(MakeArc(60, 10, 100, 0, 90).GetHashCode(), MakeArc(60, 10, 100, 0, 90).GetHashCode());
            Assert.True(MakeArc(60, 10, 100, 0, 90) != MakeArc(60, 10, 101, 0, 90));
            Assert.NotEqual(MakeArc(60, 10, 100, 0, 90), MakeArc(60, 10.1, 100, 0, 90));
            Assert.True(MakeTransition(60, 10, 61, 11) == MakeTransition(60, 10, 61, 11));
            Assert.Equal(MakeTransition(60, 10, 61, 11).GetHashCode(), MakeTransition(60, 10, 61, 11).GetHashCode());
            Assert.True(MakeTransition(60, 10, 61, 11) != MakeTransition(60, 10, 61, 12));

            // With four numbers before the coordinate type the arc counts as measured and 3D, and
            // with three numbers it counts as 3D only. The last assertion shows that the two kinds
            // are not equal.
            Arc measured = new Arc(1, 2, 3, CoordinateType.Geographic, 4, 100, 0, 90, new List<Coordinate>());
            Arc arc3D = new Arc(1, 2, 3, CoordinateType.Geographic, 100, 0, 90, new List<Coordinate>());
            Transition measuredTransition = new Transition(TransitionType.CubicParabola, LineDirection.Right, 1, 2, 3, 4, 5, 6,
                CoordinateType.Geographic, 7, 45, 120, 0, 500, null);
            Assert.True(measured.IsMeasured && measured.Is3D);
            Assert.True(arc3D.Is3D && !arc3D.IsMeasured);
            Assert.True(measuredTransition.IsMeasured);
            Assert.NotEqual(measured, arc3D);
            Assert.False(MakeArc(60, 10, 100, 0, 90).Is3D);
        }
    }
}
