using System;
using System.Globalization;

namespace Brimeto.Ems.IoImpl.Rtd
{
    /// <summary>
    /// Markers, tolerances and compare-and-update helpers of the RTD file code.
    /// </summary>
    public static class RtdUtils
    {
        /// <summary>
        /// The in-memory value of a missing cell or parameter; anything below MISSING_LIMIT is
        /// missing.
        /// </summary>
        public const double MISSING_VALUE = -9.99e+27;
        public const double MISSING_LIMIT = -9.9e+27;

        /// <summary>
        /// What a file holds in place of a bad or missing grid value.
        /// </summary>
        public const double RTD_BAD_VALUE = -88888.0;

        public const double ANGLE_TOLERANCE = 1e-9;
        public const double DISTANCE_TOLERANCE = 1e-5;
        public const double SCALE_FACTOR_TOLERANCE = 1e-9;

        /// <summary>
        /// The hemisphere letter of the pair ("NS" or "EW": the first for values of 0 and up) and
        /// the absolute value, with no sign, so that it can stand in a file name: -7.5 with "EW"
        /// gives "W7.5".
        /// </summary>
        public static string CoordAsString(double value, string hemispheres)
        {
            char letter = value < 0 ? hemispheres[1] : hemispheres[0];
            return letter + Math.Abs(value).ToString("0.########", CultureInfo.InvariantCulture);
        }

        public static bool IsZeroAngle(double value)
        {
            return Math.Abs(value) < ANGLE_TOLERANCE;
        }

        public static bool IsZeroDistance(double value)
        {
            return Math.Abs(value) < DISTANCE_TOLERANCE;
        }

        public static void UpdateIfDifferentByte(ref byte field, byte value, ref bool modified, bool update)
        {
            if (field != value)
            {
                Update(ref field, value, ref modified, update);
            }
        }

        public static void UpdateIfDifferentInt(ref int field, int value, ref bool modified, bool update)
        {
            if (field != value)
            {
                Update(ref field, value, ref modified, update);
            }
        }

        public static void UpdateIfDifferentDouble(ref double field, double value, ref bool modified, bool update)
        {
            if (!field.Equals(value))
            {
                Update(ref field, value, ref modified, update);
            }
        }

        public static void UpdateIfDifferentAngle(ref double field, double value, ref bool modified, bool update)
        {
            if (!IsZeroAngle(field - value))
            {
                Update(ref field, value, ref modified, update);
            }
        }

        public static void UpdateIfDifferentDistance(ref double field, double value, ref bool modified, bool update)
        {
            if (!IsZeroDistance(field - value))
            {
                Update(ref field, value, ref modified, update);
            }
        }

        public static void UpdateIfDifferentScaleFactor(ref double field, double value, ref bool modified, bool update)
        {
            if (!(Math.Abs(field - value) < SCALE_FACTOR_TOLERANCE))
            {
                Update(ref field, value, ref modified, update);
            }
        }

        private static void Update<T>(ref T field, T value, ref bool modified, bool update)
        {
            modified = true;
            if (update)
            {
                field = value;
            }
        }
    }
}
