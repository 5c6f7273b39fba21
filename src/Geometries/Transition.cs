using System.Collections.Generic;
using Brimeto.Ems.Base;
using Brimeto.Ems.Base.Interfaces;
using Brimeto.Ems.Cross;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Units;

namespace Brimeto.Ems.Geometries
{
    /// <summary>
    ///     捩拺    Transition.
    /// </summary>
    [Code(Developers.Ryan)]
    public class Transition : Geometry, ISurface
    {
        public Transition()
        {
            TransitionType = TransitionType.CubicParabola;
            Direction = LineDirection.Right;
            StartPoint = null;
            EndPoint = null;
            Azimuth = 0;
            Length = 0;
            StartRadius = 0;
            EndRadius = 0;
        }

        public Transition(TransitionType transitionType, LineDirection direction, Coordinate startPoint, Coordinate endPoint,
            double azimuth, double length, double startRadius, double endRadius, List<Coordinate> coordinates)
        {
            TransitionType = transitionType;
            Direction = direction;
            StartPoint = startPoint;
            EndPoint = endPoint;
            Azimuth = azimuth;
            Length = length;
            StartRadius = startRadius;
            EndRadius = endRadius;
            Coordinates = coordinates;
        }

        public Transition(TransitionType transitionType, LineDirection direction, double xStart, double yStart, double xEnd, double yEnd, CoordinateType coordinateType,
            double azimuth, double length, double startRadius, double endRadius, List<Coordinate> coordinates,
            double latStart = double.NaN, double lonStart = double.NaN, double latEnd = double.NaN, double lonEnd = double.NaN)
        {
            TransitionType = transitionType;
            Direction = direction;
            StartPoint = new Coordinate(xStart, yStart, coordinateType, latStart, lonStart);
            EndPoint = new Coordinate(xEnd, yEnd, coordinateType, latEnd, lonEnd);
            Azimuth = azimuth;
            Length = length;
            StartRadius = startRadius;
            EndRadius = endRadius;
            Coordinates = coordinates;
        }

        public Transition(TransitionType transitionType, LineDirection direction, double xStart, double yStart, double zStart,
            double xEnd, double yEnd, double zEnd, CoordinateType coordinateType, double azimuth, double length, 
            double startRadius, double endRadius, List<Coordinate> coordinates,
            double latStart = double.NaN, double lonStart = double.NaN, double heightStart = double.NaN,
            double latEnd = double.NaN, double lonEnd = double.NaN, double heightEnd = double.NaN)
        {
            TransitionType = transitionType;
            Direction = direction;
            StartPoint = new CoordinateZ(xStart, yStart, zStart, coordinateType, latStart, lonStart, heightStart);
            EndPoint = new CoordinateZ(xEnd, yEnd, zEnd, coordinateType, latEnd, lonEnd, heightEnd);
            Azimuth = azimuth;
            Length = length;
            StartRadius = startRadius;
            EndRadius = endRadius;
            Coordinates = coordinates;
        }

        public Transition(TransitionType transitionType, LineDirection direction, double xStart, double yStart, double zStart,
            double xEnd, double yEnd, double zEnd, CoordinateType coordinateType,
            double measure, double azimuth, double length, double startRadius, double endRadius, List<Coordinate> coordinates,
             double latStart = double.NaN, double lonStart = double.NaN, double heightStart = double.NaN,
            double latEnd = double.NaN, double lonEnd = double.NaN, double heightEnd = double.NaN)
        {
            TransitionType = transitionType;
            Direction = direction;
            StartPoint = new CoordinateZM(xStart, yStart, zStart, measure, coordinateType, latStart, lonStart, heightStart);
            EndPoint = new CoordinateZM(xEnd, yEnd, zEnd, measure, coordinateType, latEnd, lonEnd, heightEnd);
            Azimuth = azimuth;
            Length = length;
            StartRadius = startRadius;
            EndRadius = endRadius;
            Coordinates = coordinates;
        }

        /// <summary>
        /// The transition type.
        /// </summary>
        public TransitionType TransitionType { get; private set; }

        /// <summary>
        /// The direction.
        /// </summary>
        public LineDirection Direction { get; private set; }

        /// <summary>
        ///     Get the start point the transition curve.
        /// </summary>
        public Coordinate StartPoint { get; private set; }

        /// <summary>
        ///     Get the end point of the transition curve.
        /// </summary>
        public Coordinate EndPoint{ get; private set; }

        /// <summary>
        ///     Get the azimuth the transition curve.
        /// </summary>
        public double Azimuth { get; private set; }

        /// <summary>
        ///     Get the length of the transition curve.
        /// </summary>
        public double Length { get; private set; }

        /// <summary>
        ///     Get the radius of start point.
        /// </summary>
        public double StartRadius { get; private set; }

        /// <summary>
        ///     Get the radius of end point.
        /// </summary>
        public double EndRadius { get; private set; }



        /// <summary>
        /// Gets or sets the coordinates.
        /// </summary>
        /// <value>The coordinates.</value>
        public List<Coordinate> Coordinates { get; set; }

        /// <summary>
        ///     Type of the geometry.
        /// </summary>
        public override GeometryType Type
        {
            get { return GeometryType.Transition; }
        }

        /// <summary>
        ///     Gets the envelope.
        /// </summary>
        public override EnvelopeLL GetBoundingBox()
        {
            // An empty transition has no start point, so there is nothing to bound.
            if (IsEmpty)
            {
                return null;
            }

            double minLatitude;
            double maxLatitude;

            // The box spans the two end points and then every point of the curve, so a bend
            // beyond the chord lies inside it too.
            if (StartPoint.Latitude > EndPoint.Latitude)
            {
                minLatitude = EndPoint.Latitude;
                maxLatitude = StartPoint.Latitude;
            }
            else
            {
                minLatitude = StartPoint.Latitude;
                maxLatitude = EndPoint.Latitude;
            }

            double minLongitude;
            double maxLongitude;
            if (StartPoint.Longitude > EndPoint.Longitude)
            {
                minLongitude = EndPoint.Longitude;
                maxLongitude = StartPoint.Longitude;
            }
            else
            {
                minLongitude = StartPoint.Longitude;
                maxLongitude = EndPoint.Longitude;
            }

            foreach (Coordinate coordinate in Coordinates ?? new List<Coordinate>())
            {
                if (coordinate.Latitude < minLatitude) minLatitude = coordinate.Latitude;
                if (coordinate.Latitude > maxLatitude) maxLatitude = coordinate.Latitude;
                if (coordinate.Longitude < minLongitude) minLongitude = coordinate.Longitude;
                if (coordinate.Longitude > maxLongitude) maxLongitude = coordinate.Longitude;
            }

            // IsEmpty was already checked above, so this always builds the envelope.
            return IsEmpty ? null : new EnvelopeLL(minLongitude, minLatitude, maxLongitude, maxLatitude);
        }

        /// <summary>
        ///     The area.
        /// </summary>
        public SquareMeter Area
        {
            // Always returns the default value; a transition is not treated as enclosing an area.
            get { return new SquareMeter(); }
        }

        /// <summary>
        ///     Gets whether the transition is empty. (doesn't have points)
        /// </summary>
        public override bool IsEmpty
        {
            // Emptiness depends only on StartPoint; EndPoint may still be null when this is false.
            get { return StartPoint == null; }
        }

        /// <summary>
        ///     Gets whether this transition has a coordinate in 3 dimensions (over just X and Y).
        /// </summary>
        public override bool Is3D
        {
            get { return StartPoint != null && StartPoint.Is3D; }
        }

        /// <summary>
        ///     Gets whether this point has a measurement dimension as part of its coordinate.
        /// </summary>
        public override bool IsMeasured
        {
            get { return StartPoint != null && StartPoint.IsMeasured; }
        }

        /// <summary>
        ///     Gets a LineString representation of this transition.
        /// </summary>
        public LineString ToLineString()
        {
            // A null Coordinates list gives an empty line string instead of an exception.
            return new LineString(Coordinates ?? new List<Coordinate>());
        }

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        public override bool Equals(object obj, SpatialEqualityOptions options)
        {
            Transition right = obj as Transition;
            if (right != null)
            {
                // Compares the end points with the given options but all scalar fields exactly, so
                // tiny floating differences make two transitions unequal. Coordinates is not
                // compared.
                return Equals(EndPoint, right.EndPoint, options) && Equals(StartPoint, right.StartPoint, options) &&
                    StartRadius.Equals(right.StartRadius) && EndRadius.Equals(right.EndRadius) &&
                    Azimuth.Equals(right.Azimuth) && Length.Equals(right.Length) && Direction.Equals(right.Direction) && TransitionType.Equals(right.TransitionType) ;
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
            // Combines the same fields as Equals except EndPoint, so equal transitions still hash
            // alike. Because * binds tighter than ^, each term is multiplied by 397 before
            // XOR-ing.
            return (StartPoint != null ? StartPoint.GetHashCode(options) : 0) ^ StartRadius.GetHashCode() * 397 ^
                EndRadius.GetHashCode() * 397 ^ Azimuth.GetHashCode() * 397 ^ Length.GetHashCode() * 397 ^ 
                Direction.GetHashCode() * 397  ^ TransitionType.GetHashCode() * 397;
        }

        public static bool operator ==(Transition left, Transition right)
        {
            // A null left side equals only a null right side.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            // right != null calls this operator again with left = right, which returns via the
            // null check.
            return right != null && left.Equals(right);
        }

        public static bool operator !=(Transition left, Transition right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Shared default instance with a null StartPoint, so IsEmpty is true.
        /// </summary>
        public static readonly Transition Empty = new Transition();
    }
}
