using System;
using Brimeto.Ems.Cross.Mathematic;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Geometries;
using Brimeto.Ems.Units;

namespace Brimeto.Ems.Base
{
    /// <summary>
    /// Computes on a sphere of the mean earth radius: lines are great circles, so one degree of
    /// latitude is MeanEarthRadius × π / 180 metres everywhere. Arc sweeps run counterclockwise
    /// from StartAngle to EndAngle, in degrees.
    /// </summary>
    public class GeodeticCalculator
    {
        /// <summary>
        /// The mean earth radius in metres.
        /// </summary>
        public const double MeanEarthRadius = 6371008.8;

        public SquareMeter CalculateArea(Arc arc)
        {
            return new SquareMeter(arc.Radius * arc.Radius * GetSweep(arc) / 2);
        }

        public Meter CalculateLength(Arc arc)
        {
            return new Meter(arc.Radius * GetSweep(arc));
        }

        /// <summary>
        /// The point reached from start (its latitude and longitude) along the azimuth, in degrees
        /// clockwise from north, over the distance in metres.
        /// </summary>
        public OrthodromicLine CalculateOrthodromicLine(Coordinate start, double azimuth, double distance)
        {
            double latitude = Degree.ToRadian(start.Latitude);
            double direction = Degree.ToRadian(azimuth);
            double angle = distance / MeanEarthRadius;

            double endLatitude = Math.Asin(Math.Sin(latitude) * Math.Cos(angle) +
                Math.Cos(latitude) * Math.Sin(angle) * Math.Cos(direction));
            double longitudeChange = Math.Atan2(Math.Sin(direction) * Math.Sin(angle) * Math.Cos(latitude),
                Math.Cos(angle) - Math.Sin(latitude) * Math.Sin(endLatitude));

            double endLatitudeDegree = UnitMethods.RadianToDegree(endLatitude);
            double endLongitudeDegree = start.Longitude + UnitMethods.RadianToDegree(longitudeChange);
            Coordinate end = new Coordinate(endLongitudeDegree, endLatitudeDegree, CoordinateType.Geographic, endLatitudeDegree, endLongitudeDegree);
            return new OrthodromicLine(end);
        }

        private static double GetSweep(Arc arc)
        {
            return Degree.ToRadian(MathTool.ModPositive(arc.EndAngle - arc.StartAngle, 360));
        }
    }
}
