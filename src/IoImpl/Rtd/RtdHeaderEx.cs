/*
 * A byte-exact image of the RTD header for marshalling. It holds RtdHeader's fields in the same
 * order, with RTDResiduals' fields inlined after vert7PQualityIndicator. Values are copied in the
 * machine's byte order.
 */
using System.Runtime.InteropServices;

namespace Brimeto.Ems.IoImpl.Rtd
{
    /// <summary>
    /// The RTD header as laid out in the file, packed field for field: its marshalled size, 300
    /// bytes, is the size of the header that RtdFile reads and writes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RtdHeaderEx
    {
        /// <summary>
        /// Pack = 1 inserts no padding, so each offset is the plain sum of the sizes before it.
        /// ByValArray with SizeConst makes each array an inline block of that many bytes.
        /// identifier takes offsets 0–20.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public byte[] identifier;
        public byte version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] _res0;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] sourceEllipsoid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] targetEllipsoid;
        /// <summary>
        /// Offset 96, from 21 + 1 + 10 + 32 + 32.
        /// </summary>
        public int messageNumber;
        public byte systemID;
        public byte invTransformMsgs;
        public byte plateNumber;
        public byte compIndicator;
        public byte heightIndicator;
        /// <summary>
        /// The first double, at offset 105, is unaligned because of Pack = 1. The 18 doubles from
        /// here run to offset 248.
        /// </summary>
        public double validAreaLatOrigin;
        public double validAreaLonOrigin;
        public double validAreaLatExtents;
        public double validAreaLonExtents;
        public double dX;
        public double dY;
        public double dZ;
        public double rX;
        public double rY;
        public double rZ;
        public double SF;
        public double moloBadekasX;
        public double moloBadekasY;
        public double moloBadekasZ;
        public double sourceSemiMajorAxis;
        public double sourceSemiMinorAxis;
        public double targetSemiMajorAxis;
        public double targetSemiMinorAxis;
        public byte horz7PQualityIndicator;
        public byte vert7PQualityIndicator;
        /// <summary>
        /// Offset 251. These fields are the ones that RtdHeader groups in its residuals struct.
        /// </summary>
        public byte horizontalShiftIndicator;
        public byte verticalShiftIndicator;
        public double gridAreaLatSpacing;
        public double gridAreaLonSpacing;
        public byte horzInterpolationMethod;
        public byte vertInterpolationMethod;
        public byte horzGridQualityIndicator;
        public byte vertGridQualityIndicator;
        /// <summary>
        /// Offset 273, after two doubles and four bytes.
        /// </summary>
        public int modifiedJulianDate;
        /// <summary>
        /// The 23 bytes at 277–299 bring the total to 300.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
        public byte[] _res1;
    }
}
