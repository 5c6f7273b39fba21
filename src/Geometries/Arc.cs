/*
 * Models a circular arc by its center, a radius in metres and start and end angles in degrees,
 * with 0 east and 90 north as the half-box choice shows, plus an optional list of ready-made
 * points. GetBoundingBox turns the radius into degree offsets and returns a quarter, half or full
 * box from the sweep and the axes it crosses, via IsCrossQuadrant and GetEnvelopeLLByAxis.
 * ToLineString returns the stored points if there are any and otherwise samples the arc through
 * the GeoContext calculator that Area and Length also use. Equality and hashing ignore the stored
 * points.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ems.Base;
using Brimeto.Ems.Base.Interfaces;
using Brimeto.Ems.Cogo;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Cross.Mathematic;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Units;
namespace Brimeto.Ems.Geometries
{
    /// <summary>
    ///     空    Arc.
    /// </summary>
    [Code(Developers.Ryan)]
    public class Arc : Geometry, ISurface
    {
        /// <summary>
        /// Center stays null, which is what IsEmpty tests, and the empty list lets ToLineString
        /// read Count.
        /// </summary>
        public Arc()
        {
            Center = null;
            Radius = 0;
            StartAngle = 0;
            EndAngle = 0;
            Coordinates = new List<Coordinate>();
        }

        /// <summary>
        /// The caller's list is kept by reference, so later edits to it show in ToLineString; a
        /// null list makes ToLineString throw when it reads Count.
        /// </summary>
        public Arc(Coordinate center, double radius, double startAngle, double endAngle, List<Coordinate> coordinates)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            Coordinates = coordinates;
        }

        public Arc(double x, double y, CoordinateType coordinateType,
            double radius, double startAngle, double endAngle, List<Coordinate> coordinates,
            double latitude = double.NaN, double longitude = double.NaN)
        {
            // The Coordinate subtype chosen here, or CoordinateZ and CoordinateZM in the
            // constructors below, is what Is3D and IsMeasured read through Center.
            Center = new Coordinate(x, y, coordinateType, latitude, longitude);
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            Coordinates = coordinates;
        }

        public Arc(double x, double y, double z, CoordinateType coordinateType,
            double radius, double startAngle, double endAngle, List<Coordinate> coordinates,
           double latitude = double.NaN, double longitude = double.NaN, double height = double.NaN)
        {
            Center = new CoordinateZ(x, y, z, coordinateType, latitude, longitude, height);
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            Coordinates = coordinates;
        }

        public Arc(double x, double y, double z, CoordinateType coordinateType, double measure,
            double radius, double startAngle, double endAngle, List<Coordinate> coordinates,
            double latitude = double.NaN, double longitude = double.NaN, double height = double.NaN)
        {
            Center = new CoordinateZM(x, y, z, measure, coordinateType, latitude, longitude, height);
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            Coordinates = coordinates;
        }

        /// <summary>
        ///     圓洛.
        /// </summary>
        public Coordinate Center { get; private set; }

        /// <summary>
        ///     半徑.
        /// </summary>
        public double Radius { get; private set; }

        /// <summary>
        ///     起弧堙.
        /// </summary>
        public double StartAngle { get; private set; }

        /// <summary>
        ///     龄j角.
        /// </summary>
        public double EndAngle { get; private set; }

        /// <summary>
        ///     坐照祟~辏.
        /// </summary>
        public List<Coordinate> Coordinates { get; set; }

        /// <summary>
        ///     Type of the geometry.
        /// </summary>
        public override GeometryType Type
        {
            get { return GeometryType.Arc; }
        }

        //online:http://gis.stackexchange.com/questions/25877/how-to-generate-random-locations-nearby-my-location
        /// <summary>
        ///     Gets the envelope.
        /// </summary>
        public override EnvelopeLL GetBoundingBox()
        {
            // Degrees of latitude at 111120 metres per degree, which is 60 nautical miles of 1852
            // m, so 1111.2 m gives 0.01°. Center must be set here.
            double radiusDegree = Radius/111120d;
            // A degree of longitude shrinks with cos(latitude), so the same distance spans more
            // of them: the east-west extent is the latitude span divided by cos(latitude). At 60°
            // latitude a 0.01° radius gives 0.02°.
            double newRadiusDegree = Radius/111120d/Math.Cos(Degree.ToRadian(Center.Latitude));
            // The full box is the center plus or minus radiusDegree north-south and
            // newRadiusDegree east-west, and each half box keeps one side of the center.
            EnvelopeLL envelopeLL = new EnvelopeLL(Center.Longitude - newRadiusDegree, Center.Latitude - radiusDegree,
                Center.Longitude + newRadiusDegree, Center.Latitude + radiusDegree);

            EnvelopeLL leftHalfSquareEnv = new EnvelopeLL(Center.Longitude - newRadiusDegree, Center.Latitude - radiusDegree,
                Center.Longitude, Center.Latitude + radiusDegree);
            EnvelopeLL bottomHalfSquareEnv = new EnvelopeLL(Center.Longitude - newRadiusDegree, Center.Latitude - radiusDegree,
                Center.Longitude + newRadiusDegree, Center.Latitude);
            EnvelopeLL rightHalfSquareEnv = new EnvelopeLL(Center.Longitude, Center.Latitude - radiusDegree,
                Center.Longitude + newRadiusDegree, Center.Latitude + radiusDegree);
            EnvelopeLL topHalfSquareEnv = new EnvelopeLL(Center.Longitude - newRadiusDegree, Center.Latitude,
                Center.Longitude + newRadiusDegree, Center.Latitude + radiusDegree);


            // Counter-clockwise sweep folded into 0..360: start 350 and end 20 give 30, while
            // start 20 and end 350 give 330.
            double angle = MathTool.ModPositive(EndAngle - StartAngle, 360);

            if (angle <= 180)
            {
                double crossAxis;
                // Up to 90 degrees the arc passes at most one axis between its ends. It gets the
                // half box if it crosses one and the quarter box of StartAngle otherwise, so 60 to
                // 120 gets the top half and 10 to 80 the north-east quarter.
                if (angle <= 90)
                {
                    if (IsCrossQuadrant(StartAngle, EndAngle, out crossAxis))
                    {
                      return  GetEnvelopeLLByAxis(crossAxis, topHalfSquareEnv, leftHalfSquareEnv, bottomHalfSquareEnv,
                            rightHalfSquareEnv, envelopeLL);
                    }
                    // Start angles outside [0, 360) match none of these four tests and fall
                    // through to the full box.
                    if (StartAngle >= 0 && StartAngle < 90)
                        return new EnvelopeLL(Center.Longitude, Center.Latitude, Center.Longitude + newRadiusDegree,
                            Center.Latitude + radiusDegree);
                    if (StartAngle >= 90 && StartAngle < 180)
                        return new EnvelopeLL(Center.Longitude - newRadiusDegree, Center.Latitude, Center.Longitude,
                            Center.Latitude + radiusDegree);
                    if (StartAngle >= 180 && StartAngle < 270)
                        return new EnvelopeLL(Center.Longitude - newRadiusDegree, Center.Latitude - radiusDegree,
                            Center.Longitude, Center.Latitude);
                    if (StartAngle >= 270 && StartAngle < 360)
                        return new EnvelopeLL(Center.Longitude, Center.Latitude - radiusDegree,
                            Center.Longitude + newRadiusDegree, Center.Latitude);
                }
                else
                {
                    // From 90 to 180 degrees the sweep is split at StartAngle + 90. Two crossings
                    // give the full box and one gives the half box of the first. For start 100 and
                    // end 200, the piece 100 to 190 crosses 180 and 190 to 200 crosses nothing, so
                    // the left half is returned. For start 30 and end 200, the pieces cross 90 and
                    // 180, so the full box is returned.
                    double firstCrossAxis = -1;
                    double secondCrossAxis = -1;
                    var mdAngle = MathTool.ModPositive(StartAngle + 90, 360);
                    if (IsCrossQuadrant(StartAngle, mdAngle, out firstCrossAxis) &&
                        IsCrossQuadrant(mdAngle, EndAngle, out secondCrossAxis))
                    {
                        return envelopeLL;
                    }
                    // If the first piece crosses nothing, firstCrossAxis is -1 and the full box
                    // comes back.
                    return GetEnvelopeLLByAxis(firstCrossAxis, topHalfSquareEnv, leftHalfSquareEnv, bottomHalfSquareEnv,
                        rightHalfSquareEnv, envelopeLL);
                }
            }

            // Sweeps above 180 degrees always get the full box.
            return envelopeLL;
        }

        /// <summary>
        /// 判断起始角与终止角是否在相邻两个象限
        /// </summary>
        /// <param name="startAngle"></param>
        /// <param name="endAngle"></param>
        /// <param name="axis"></param>
        /// <returns>true 表示相邻；false 表示不相邻</returns>
        private bool IsCrossQuadrant(double startAngle, double endAngle, out double axis)
        {
            // Works on the raw angles, not reduced modulo 360, with inclusive bounds. An angle on
            // an axis can pass two tests and the first one wins, so 90 to 180 reports 90. The
            // fourth test covers the wrap, such as 350 to 20 crossing 0.
            if (startAngle >= 0 && startAngle <= 90 && endAngle >= 90 && endAngle <= 180)
            {
                axis = 90;
                return true;
            }
            if (startAngle >= 90 && startAngle <= 180 && endAngle >= 180 && endAngle <= 270)
            {
                axis = 180;
                return true;
            }
            if (startAngle >= 180 && startAngle <= 270 && endAngle >= 270 && endAngle <= 360)
            {
                axis = 270;
                return true;
            }
            if (startAngle >= 270 && startAngle <= 360 && endAngle >= 0 && endAngle <= 90)
            {
                axis = 0;
                return true;
            }
            axis = -1;
            return false;
        }

        /// <summary>
        /// 根据轴向选择对应的包围盒
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="topHalfSquareEnv"></param>
        /// <param name="leftHalfSquareEnv"></param>
        /// <param name="bottomHalfSquareEnv"></param>
        /// <param name="rightHalfSquareEnv"></param>
        /// <param name="fullSquareEnv"></param>
        /// <returns></returns>
        private EnvelopeLL GetEnvelopeLLByAxis(double axis, EnvelopeLL topHalfSquareEnv, EnvelopeLL leftHalfSquareEnv, EnvelopeLL bottomHalfSquareEnv, EnvelopeLL rightHalfSquareEnv, EnvelopeLL fullSquareEnv)
        {
            // Exact == is reliable because IsCrossQuadrant only assigns these literal values; -1
            // or any other value gives the full box.
            if (axis == 90)
            {
                return topHalfSquareEnv;
            }
            if (axis == 180)
            {
                return leftHalfSquareEnv;
            }
            if (axis == 270)
            {
                return bottomHalfSquareEnv;
            }
            if (axis == 0)
            {
                return rightHalfSquareEnv;
            }
            return fullSquareEnv;
        }

        /// <summary>
        ///     The area.
        /// </summary>
        public SquareMeter Area
        {
            // Needs GeoContext.Current and its calculator to be set up, and Length needs the same.
            get { return GeoContext.Current.GeodeticCalculator.CalculateArea(this); }
        }

        /// <summary>
        ///     The length.
        /// </summary>
        public Meter Length
        {
            get { return GeoContext.Current.GeodeticCalculator.CalculateLength(this); }
        }

        /// <summary>
        ///     Gets whether the circle is empty. (doesn't have points)
        /// </summary>
        public override bool IsEmpty
        {
            // A zero radius or a zero sweep still counts as non-empty.
            get { return Center == null; }
        }

        /// <summary>
        ///     Gets whether this circle has a coordinate in 3 dimensions (over just X and Y).
        /// </summary>
        public override bool Is3D
        {
            get { return Center != null && Center.Is3D; }
        }

        /// <summary>
        ///     Gets whether this point has a measurement dimension as part of its coordinate.
        /// </summary>
        public override bool IsMeasured
        {
            get { return Center != null && Center.IsMeasured; }
        }

        /// <summary>
        ///     Gets a LineString representation of this circle.
        /// </summary>
        public LineString ToLineString(double splitAngle = 5)
        {
            // Stored points win and splitAngle is then ignored; only an empty list leads to
            // sampling.
            if (Coordinates.Count == 0)
            {
                double angle = MathTool.ModPositive(EndAngle - StartAngle, 360);

                // At least 36 steps are used: a 90-degree sweep at the default 5 gives 18, which
                // is raised to 36 steps of 2.5 degrees.
                int piece = (int)(angle / splitAngle);

                if (piece < 36)
                {
                    piece = 36;
                    splitAngle = angle / piece;
                }

                // This is the sweep left after the whole steps: 200 degrees at a step of 3 gives
                // 66 steps covering 198 degrees, with 2 left over.
                double addAngle = angle - splitAngle * piece;

                List<Coordinate> lineStrCoords = new List<Coordinate>();

                // Produces piece + 1 points from StartAngle through StartAngle + piece *
                // splitAngle. Each angle is folded into 0..360 and converted by
                // CogoManager.TransformCartesianAngleAndGeographicAngle. The point kept is
                // Coordinate2 of the calculator's line from Center over Radius.
                for (int i = 0; i <= piece; i++)
                {
                    Coordinate coordinate = Brimeto.Ems.Base.GeoContext.Current.GeodeticCalculator.CalculateOrthodromicLine(Center, CogoManager.TransformCartesianAngleAndGeographicAngle(MathTool.ModPositive(StartAngle + splitAngle * i, 360)), Radius).Coordinate2;
                    lineStrCoords.Add(coordinate);
                }

                // Adds EndAngle itself when the steps stop short of it, giving 68 points in the
                // 200-degree example.
                if (addAngle > 0)
                {
                    Coordinate coordinate = Brimeto.Ems.Base.GeoContext.Current.GeodeticCalculator.CalculateOrthodromicLine(Center, CogoManager.TransformCartesianAngleAndGeographicAngle(MathTool.ModPositive(EndAngle, 360)), Radius).Coordinate2;
                    lineStrCoords.Add(coordinate);
                }

                return new LineString(lineStrCoords);
            }

            return new LineString(Coordinates);
        }


        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        public override bool Equals(object obj, SpatialEqualityOptions options)
        {
            Arc right = obj as Arc;
            if (right != null)
            {
                // Angles and radius use exact double equality, and stored points are not compared.
                return Radius.Equals(right.Radius) && Equals(Center, right.Center, options) && StartAngle.Equals(right.StartAngle) &&
                    EndAngle.Equals(right.EndAngle);
            }

            return false;
        }

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" /> is equal to this instance using the default equality options.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        ///     Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        ///     Returns a hash code based on the specified equality options.
        /// </summary>
        /// <param name="options"> </param>
        public override int GetHashCode(SpatialEqualityOptions options)
        {
            // The * binds before ^. Start and end are both scaled by 397, so swapping them keeps
            // the same hash, and a null Center adds 0.
            return Radius.GetHashCode() * 397 ^ (Center != null ? Center.GetHashCode(options) : 0) ^ StartAngle.GetHashCode()*397 ^
                EndAngle.GetHashCode()*397;
        }

        public static bool operator ==(Arc left, Arc right)
        {
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            // The test right != null reenters these operators, which end at ReferenceEquals checks
            // within a few nested calls before Equals(object) decides.
            return right != null && left.Equals(right);
        }

        public static bool operator !=(Arc left, Arc right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Shared instance built by the parameterless constructor, so IsEmpty is true for it.
        /// </summary>
        public static readonly Arc Empty = new Arc();

    }
}
