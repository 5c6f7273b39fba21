using System;
using System.Globalization;

namespace Brimeto.Ems.Units
{
	/// <summary><c>SquareYard</c> struct is an <c>Area</c> unit and is a convenient object for dealing with units. 
	/// <para>Symbol(s): yd² or sq yd</para></summary>
	public partial struct SquareYard : IQuantity<double>, IEquatable<SquareYard>, IComparable<SquareYard>
	{
		/// <summary>
		/// Area is length squared, so From accepts any quantity whose sense equals Yard.Sense times
		/// itself.
		/// </summary>
		private static readonly Dimension s_sense = Yard.Sense * Yard.Sense;
		private static readonly int s_family = 28;
		/// <summary>
		/// Not readonly, and it is settable through Factor. Every cast and From reads it at call
		/// time, so a change affects all later conversions into square yards, while stored Values
		/// stay as they are.
		/// </summary>
		private static double s_factor = Yard.Factor * Yard.Factor;
		private static string s_format = "{0} {1}";
		/// <summary>
		/// ToString prints only Symbol[0], "yd²"; "sq yd" is the alternative spelling.
		/// </summary>
		private static readonly SymbolCollection s_symbol = new SymbolCollection(
			new[] { "yd²", "sq yd", });
		private static readonly SquareYard s_one = new SquareYard(1);
		private static readonly SquareYard s_zero = new SquareYard(0);

		/// <summary>
		/// Always held in square yards. Conversion happens only in the casts and From.
		/// </summary>
		private readonly double m_value;


		#region IUnit

		public Dimension UnitSense { get { return Sense; } }
		public int UnitFamily { get { return Family; } }
		public double UnitFactor { get { return Factor; } }
		public string UnitFormat { get { return Format; } }
		public SymbolCollection UnitSymbol { get { return Symbol; } }

		#endregion
		
		public SquareYard(double value)
		{
			m_value = value;
		}


		#region Cast

		/// <summary>
		/// Cast double to SquareYard. Can create square yard from double value, 
		/// </summary>
		/// <value>area value </value>
		/// <returns>SquareYard object</returns>
		public static explicit operator SquareYard(double q)
		{
			return new SquareYard(q);
		}
		/// <summary>
		/// Every cast uses the same rule: this Factor over the source Factor, times the value.
		/// Factor therefore acts as the count of this unit per common base amount.
		/// </summary>
		public static explicit operator SquareYard(SquareFoot q)
		{
			return new SquareYard(Factor / SquareFoot.Factor * q.Value);
		}
		public static explicit operator SquareYard(SquareInch q)
		{
			return new SquareYard(Factor / SquareInch.Factor * q.Value);
		}
		public static explicit operator SquareYard(SquareKilometer q)
		{
			return new SquareYard(Factor / SquareKilometer.Factor * q.Value);
		}
		public static explicit operator SquareYard(SquareMeter q)
		{
			return new SquareYard(Factor / SquareMeter.Factor * q.Value);
		}
		public static explicit operator SquareYard(SquareMile q)
		{
			return new SquareYard(Factor / SquareMile.Factor * q.Value);
		}

		/// <summary>
		/// Only the dimension is checked, not Family, so any area quantity converts. A mismatch
		/// throws InvalidOperationException naming the source type, and a null q throws
		/// NullReferenceException at q.UnitSense.
		/// </summary>
		public static SquareYard From(IQuantity<double> q)
		{
			if (q.UnitSense != Sense)
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, 
					"Cannot convert type \"{0}\" to \"SquareYard\"", q.GetType().Name));

			return new SquareYard(Factor / q.UnitFactor * q.Value);
		}

		#endregion


		#region Value and Sense

		/// <summary>
		/// getter value of SquareYard object represented in square yard
		/// </summary>
		/// <value>area value </value>
		/// <returns>double value represented in square yard</returns>
		public double Value { get { return m_value; } }

		/// <summary>
		/// getter of SquareYard sense
		/// </summary>
		/// <value></value>
		/// <returns>sense</returns>
		public static Dimension Sense { get { return s_sense; } }

		/// <summary>
		/// getter of SquareYard family
		/// </summary>
		/// <value></value>
		/// <returns>The family integer value</returns>
		public static int Family { get { return s_family; } }

		/// <summary>
		/// getter of SquareYard factor
		/// </summary>
		/// <value></value>
		/// <returns>The factor value</returns>
		public static double Factor { get { return s_factor; } set {  s_factor = value; } }

		/// <summary>
		/// getter of SquareYard format
		/// </summary>
		/// <value></value>
		/// <returns>The string of current format</returns>
		public static string Format { get { return s_format; } set { s_format = value; } }

		/// <summary>
		/// getter of SquareYard symbol
		/// </summary>
		/// <value></value>
		/// <returns>The symbol string</returns>
		public static SymbolCollection Symbol { get { return s_symbol; } }

		#endregion


		#region Type constants

		/// <summary>
		/// Get <c>SquareYard</c> object which value is 1
		/// </summary>
		/// <value></value>
		/// <returns>SquareYard object with value as 1</returns>
		public static SquareYard One { get { return s_one; } }

		/// <summary>
		/// Get <c>SquareYard</c> object which value is 0
		/// </summary>
		/// <value></value>
		/// <returns>SquareYard object with value as 0</returns>
		public static SquareYard Zero { get { return s_zero; } }

		#endregion


		#region Equality

		/// <summary>
		/// Hashes the raw value only, matching Equals, which looks at nothing but Value.
		/// </summary>
		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			return (null != obj)
				&& (obj is SquareYard)
				&& Equals((SquareYard)obj);
		}

		/// <summary>
		/// Uses plain double ==, so NaN never equals itself, and 0.0 equals -0.0.
		/// </summary>
		public bool Equals(SquareYard other)
		{
			return this.Value == other.Value;
		}

		/// <summary>
		/// double.CompareTo orders NaN below every number. The &lt; and &gt; operators instead
		/// return false whenever NaN is involved.
		/// </summary>
		public int CompareTo(SquareYard other)
		{
			return this.Value.CompareTo(other.Value);
		}

		public static bool operator == (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value == rhs.Value;
		}

		public static bool operator != (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value != rhs.Value;
		}

		public static bool operator < (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value < rhs.Value;
		}

		public static bool operator > (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value > rhs.Value;
		}

		public static bool operator <= (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value <= rhs.Value;
		}

		public static bool operator >= (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value >= rhs.Value;
		}

		public static SquareYard operator + (SquareYard lhs, SquareYard rhs)
		{
			return new SquareYard(lhs.Value + rhs.Value);
		}

		public static SquareYard operator - (SquareYard lhs, SquareYard rhs)
		{
			return new SquareYard(lhs.Value - rhs.Value);
		}

		/// <summary>
		/// Steps by one square yard, not by one base unit.
		/// </summary>
		public static SquareYard operator ++ (SquareYard q)
		{
			return new SquareYard(q.Value + 1);
		}

		public static SquareYard operator -- (SquareYard q)
		{
			return new SquareYard(q.Value - 1);
		}

		public static SquareYard operator - (SquareYard q)
		{
			return new SquareYard(-q.Value);
		}

		public static SquareYard operator * (double lhs, SquareYard rhs)
		{
			return new SquareYard(lhs * rhs.Value);
		}

		public static SquareYard operator * (SquareYard lhs, double rhs)
		{
			return new SquareYard(lhs.Value * rhs);
		}

		/// <summary>
		/// Division by zero follows double rules and never throws: it gives ±infinity, or NaN for
		/// 0/0.
		/// </summary>
		public static SquareYard operator / (SquareYard lhs, double rhs)
		{
			return new SquareYard(lhs.Value / rhs);
		}

		/// <summary>
		/// A same-unit ratio is a plain number: 9 yd² / 3 yd² = 3.
		/// </summary>
		public static double operator / (SquareYard lhs, SquareYard rhs)
		{
			return lhs.Value / rhs.Value;
		}

		/// <summary>
		/// Both operands are taken as raw yard values, so 12 yd² / 3 yd = 4 yd.
		/// </summary>
		public static Yard operator / (SquareYard lhs, Yard rhs)
		{
			return new Yard(lhs.Value / rhs.Value);
		}

		#endregion


		#region Formatting

		/// <summary>
		/// The default format "{0} {1}" gives e.g. "2.5 yd²". With a null provider, string.Format
		/// uses the current culture, so the decimal separator can vary.
		/// </summary>
		public override string ToString()
		{
			return ToString(null, Format);
		}

		public string ToString(string format)
		{
			return ToString(null, format);
		}

		public string ToString(IFormatProvider fp)
		{
			return ToString(fp, Format);
		}

		/// <summary>
		/// format receives the value as {0} and Symbol[0] as {1}. A null format throws
		/// ArgumentNullException, and a placeholder beyond {1} throws FormatException.
		/// </summary>
		public string ToString(IFormatProvider fp, string format)
		{
			return string.Format(fp,
				format,
				this.Value, Symbol[0]);
		}

		#endregion


	}/// <summary><c>UnitMethods</c> is a class for Util units</summary>
	/// <summary>
	/// Plain double conversions with fixed factors. NaN and infinities pass through as NaN and
	/// infinities.
	/// </summary>
	public class UnitMethods
	{
		#region Angles

		/// <summary>Convert radian value to degree value</summary>
		/// <returns>The result degree value</returns>
		public static double RadianToDegree(double value)
		{
			// π rad gives 180°.
			return value * 180.0 / Math.PI;
		}

		/// <summary>Convert degree value to radian value</summary>
		/// <returns>The result radian value</returns>
		public static double DegreeToRadian(double value)
		{
			return value * Math.PI / 180.0;
		}

		/// <summary>Convert gon value to degree value</summary>
		/// <returns>The result degree value</returns>
		public static double GonToDegree(double value)
		{
			// 400 gon make a full turn of 360°, so 100 gon gives 90°.
			return value * 9.0 / 10.0;
		}

		/// <summary>Convert degree value to gon value</summary>
		/// <returns>The result gon value</returns>
		public static double DegreeToGon(double value)
		{
			return value * 10.0 / 9.0;
		}
		#endregion

		#region Areas

		/// <summary>Convert China Mu value to square meter value</summary>
		/// <returns>The result square meter value</returns>
		public static double MuToSquareMeter(double value)
		{
			// One mu is taken as 666.666667 m², so 3 mu gives about 2000 m².
			return value * 666.666667;
		}

		/// <summary>Convert square meter value to China Mu value</summary>
		/// <returns>The result China Mu value</returns>
		public static double SquareMeterToMu(double value)
		{
			// 1000 m² gives 1.5 mu. This factor and the one above are rounded separately, so a
			// round trip comes back close to, but not exactly at, the input.
			return value * 0.0015;
		}

		/// <summary>Convert hectare value to square meter value</summary>
		/// <returns>The result square meter value</returns>
		public static double HectareToSquareMeter(double value)
		{
			// 2.5 ha gives 25000 m².
			return value * 10000.0;
		}

		/// <summary>Convert square meter value to hectare value</summary>
		/// <returns>The result hectare value</returns>
		public static double SquareMeterToHectare(double value)
		{
			return value / 10000.0;
		}

		/// <summary>Convert square foot value to square meter value</summary>
		/// <returns>The result square meter value</returns>
		public static double SquareFeetToSquareMeter(double value)
		{
			// 0.09290304 is 0.3048 squared, the square of the international foot. The factor in
			// SquareMeterToSquareFeet is its reciprocal.
			return value * 0.09290304;
		}

		/// <summary>Convert square meter value to square foot value</summary>
		/// <returns>The result square foot value</returns>
		public static double SquareMeterToSquareFeet(double value)
		{
			return value * 10.763910416709722;
		}

		/// <summary>Convert square yard value to square meter value</summary>
		/// <returns>The result square meter value</returns>
		public static double SquareYardToSquareMeter(double value)
		{
			// 0.83612736 is 0.9144 squared, one yard in meters, squared.
			return value * 0.83612736;
		}

		/// <summary>Convert square meter value to square yard value</summary>
		/// <returns>The result square yard value</returns>
		public static double SquareMeterToSquareYard(double value)
		{
			return value * 1.1959900463010802;
		}
		#endregion

		#region Lengths

		/// <summary>Convert foot value to meter value</summary>
		/// <returns>The result meter value</returns>
		public static double FeetToMeter(double value)
		{
			// The international foot is exactly 0.3048 m. MeterToFeet uses the reciprocal.
			return value * 0.3048;
		}

		/// <summary>Convert meter value to foot value</summary>
		/// <returns>The result foot value</returns>
		public static double MeterToFeet(double value)
		{
			return value * 3.280839895013123;
		}

		/// <summary>Convert US survey foot value to meter value</summary>
		/// <returns>The result meter value</returns>
		public static double FeetUSToMeter(double value)
		{
			// The US survey foot is 1200/3937 m, so 3937 US ft gives exactly 1200 m. Mixing it up
			// with FeetToMeter shifts a 1000 m distance by about 2 mm.
			return value * 1200.0 / 3937.0;
		}

		/// <summary>Convert meter value to US survey foot value</summary>
		/// <returns>The result US survey foot value</returns>
		public static double MeterToFeetUS(double value)
		{
			return value * 3937.0 / 1200.0;
		}
		#endregion

		#region Temperature

		/// <summary>Convert Fahrenheit value to Celsius value</summary>
		/// <returns>The result Celsius value</returns>
		public static double FahrenheitToCelsius(double value)
		{
			// 212 °F gives 100 °C, and -40 is the same in both scales.
			return (value - 32.0) * 5.0 / 9.0;
		}

		/// <summary>Convert Celsius value to Fahrenheit value</summary>
		/// <returns>The result Fahrenheit value</returns>
		public static double CelsiusToFahrenheit(double value)
		{
			return value * 9.0 / 5.0 + 32.0;
		}

		#endregion

		#region Pressures

		/// <summary>Convert Pascal value to Millibar value</summary>
		/// <returns>The result Millibar value</returns>
		public static double PascalToMillibar(double value)
		{
			// 101325 Pa gives 1013.25 mbar.
			return value * 0.01;
		}

		/// <summary>Convert Pascal value to Inch Mercury value</summary>
		/// <returns>The result Inch of Mercury value</returns>
		public static double PascalToInchMercury(double value)
		{
			// The mercury factors are rounded, so a round trip through InchMercuryToPascal or
			// MillimeterMercuryToPascal is close to, but not exactly, the input.
			return value * 0.0002953006;
		}

		/// <summary>Convert Pascal value to Millimeter Mercury value</summary>
		/// <returns>The result Millimeter of Mercury value</returns>
		public static double PascalToMillimeterMercury(double value)
		{
			return value * 0.0075006376;
		}

		/// <summary>Convert Millibar value to Pascal value</summary>
		/// <returns>The result Pascal value</returns>
		public static double MillibarToPascal(double value)
		{
			return value * 100.0;
		}

		/// <summary>Convert Inch Mercury value to Pascal value</summary>
		/// <returns>The result Pascal value</returns>
		public static double InchMercuryToPascal(double value)
		{
			return value * 3386.388;
		}

		/// <summary>Convert Millimeter Mercury value to Pascal value</summary>
		/// <returns>The result Pascal value</returns>
		public static double MillimeterMercuryToPascal(double value)
		{
			return value * 133.322;
		}
		#endregion

		#region Units functions

		/// <summary>Convert a double value of distance in meter to another type of distance</summary>
		/// <param name="distanceType">The specified distance type</param>
		/// <param name="value">The double value in meter</param>
		/// <param name="digit">The digit number</param>
		/// <returns>The result value in specified distance type</returns>
		public static double ConvertToDoubleFromMeter(DistanceType distanceType, double value, int digit = 4)
		{
			// Unknown distance types fall back to meters. The result is truncated toward zero to
			// digit decimals, not rounded.
			switch(distanceType)
			{
				case DistanceType.Meter:
					return TracateDecimal(value, digit);

				case DistanceType.Feet:
					return TracateDecimal(MeterToFeet(value), digit);

				case DistanceType.FeetUS:
					return TracateDecimal(MeterToFeetUS(value), digit);

				default:
					return TracateDecimal(value, digit);
			}
		}

		/// <summary>
		/// Truncate decimal value to a specified digit
		/// </summary>
		/// <param name="value">The specified double value</param>
		/// <param name="digit">The specified digit</param>
		/// <returns>The truncated value</returns>
		private static double TracateDecimal(double value, int digit = 4)
		{
			// digit must be 0 to 9 for 10^digit to fit in an int. With digit 4, pow is 10000, so
			// 1.23456 gives 1.2345 and -1.23456 gives -1.2345. A negative digit makes pow 0, and a
			// finite value then becomes NaN.
			int pow = (int)Math.Pow(10, digit);
			return Math.Truncate(value * pow) / pow;
		}

		/// <summary>Convert a string value of distance in meter to another type of distance</summary>
		/// <param name="distanceType">The specified distance type</param>
		/// <param name="value">The double value in meter</param>
		/// <param name="digit">The digit number</param>
		/// <returns>The result value in specified distance type</returns>
		public static String ConvertToStringFromMeter(DistanceType distanceType, String value, int digit = 4)
		{
			// double.Parse uses the current culture and throws on null or unparsable text. The
			// result is written with the invariant culture.
			return ConvertToStringFromMeter(distanceType, double.Parse(value), digit);
		}

		/// <summary>Convert a double value of distance in meter to another type of distance</summary>
		/// <param name="distanceType">The specified distance type</param>
		/// <param name="value">The double value in meter</param>
		/// <param name="digit">The digit number</param>
		/// <returns>The result value in specified distance type</returns>
		public static string ConvertToStringFromMeter(DistanceType distanceType, double value, int digit = 4)
		{
			double result = ConvertToDoubleFromMeter(distanceType, value, digit);

			// NaN comes from a NaN input or a negative digit, and becomes an empty string instead
			// of "NaN".
			if(double.IsNaN(result))
				return string.Empty;

			return result.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Convert a double value of distance in a specified type to meter distance type</summary>
		/// <param name="distanceType">The specified distance type</param>
		/// <param name="value">The double value in specified distance type</param>
		/// <returns>The result value in meter</returns>
		public static double ConvertToMeterDouble(DistanceType distanceType, double value)
		{
			// Unknown types are taken as already in meters. Unlike ConvertToDoubleFromMeter,
			// nothing is truncated here.
			switch(distanceType)
			{
				case DistanceType.Meter:
					return value;

				case DistanceType.Feet:
					return FeetToMeter(value);

				case DistanceType.FeetUS:
					return FeetUSToMeter(value);

				default:
					return value;
			}
		}

		/// <summary>Convert a string value of distance in a specified type to meter distance type</summary>
		/// <param name="distanceType">The specified distance type</param>
		/// <param name="value">The double value in specified distance type</param>
		/// <returns>The result value in meter</returns>
		public static double ConvertToMeterDouble(DistanceType distanceType, String value)
		{
			return ConvertToMeterDouble(distanceType, double.Parse(value));
		}

		/// <summary>Convert a String value of distance in a specified type to meter distance type</summary>
		/// <param name="distanceType">The specified distance type</param>
		/// <param name="value">The double value in specified distance type</param>
		/// <returns>The result string in meter</returns>
		public static String ConvertToMeterString(DistanceType distanceType, String value)
		{
			// Parsed with the current culture but printed invariant. Under a culture that uses a
			// comma separator, "1,5" meters comes back as "1.5".
			double result = ConvertToMeterDouble(distanceType, double.Parse(value));

			return result.ToString(CultureInfo.InvariantCulture);
		}
		#endregion
	}//end of UnitMethods class

	/// <summary>/// Extended methods for <c>Unit</c>/// </summary>
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Peter)]
	public static class UnitsExts
	{
		#region Degree(s) Extensions
		/// <summary>Get sine(s) value for the specified <c>Degree</c> object</summary>
		/// <returns>The sine value</returns>
		public static double Sin(this Degree degree)
		{
			// Math trig functions take radians, so the Degree is cast to Radian first.
			return Math.Sin(((Radian)degree).Value);
		}

		/// <summary>Get cosine(s) value for the specified <c>Degree</c> object</summary>
		/// <returns>The cosine value</returns>
		public static double Cos(this Degree degree)
		{
			return Math.Cos(((Radian)degree).Value);
		}

		/// <summary>Get tangent(s) value for the specified <c>Degree</c> object</summary>
		/// <returns>The tangent value</returns>
		public static double Tan(this Degree degree)
		{
			return Math.Tan(((Radian)degree).Value);
		}
		#endregion

		#region Radian(s) Extensions
		/// <summary>Get sine(s) value for the specified <c>Radian</c> object</summary>
		/// <returns>The sine value</returns>
		public static double Sin(this Radian rad)
		{
			return Math.Sin(rad.Value);
		}

		/// <summary>Get cosine(s) value for the specified <c>Radian</c> object</summary>
		/// <returns>The cosine value</returns>
		public static double Cos(this Radian rad)
		{
			return Math.Cos(rad.Value);
		}

		/// <summary>Get tangent(s) value for the specified <c>Radian</c> object</summary>
		/// <returns>The tangent value</returns>
		public static double Tan(this Radian rad)
		{
			return Math.Tan(rad.Value);
		}
		#endregion

	}//end of UnitsExts class

	#region Unit types
	/// <summary><c>Week</c> struct is a <c>Time</c> unit and is a convenient object for dealing with units. 
	/// <para>Symbol(s): wk</para></summary>
	public partial struct Week : IQuantity<double>, IEquatable<Week>, IComparable<Week>
	{
		/// <summary>
		/// Shares Day's time dimension, so From accepts any time quantity.
		/// </summary>
		private static readonly Dimension s_sense = Day.Sense;
		private static readonly int s_family = 8;
		/// <summary>
		/// Weeks per base amount are days per base amount divided by 7. For example, 14 days cast
		/// to Week is (Day.Factor / 7) / Day.Factor × 14 = 2. It is settable through Factor and
		/// read at every conversion.
		/// </summary>
		private static double s_factor = Day.Factor / 7;
		private static string s_format = "{0} {1}";
		private static readonly SymbolCollection s_symbol = new SymbolCollection(
			new[] { "wk", });
		private static readonly Week s_one = new Week(1);
		private static readonly Week s_zero = new Week(0);

		private readonly double m_value;


		#region IUnit

		public Dimension UnitSense { get { return Sense; } }
		public int UnitFamily { get { return Family; } }
		public double UnitFactor { get { return Factor; } }
		public string UnitFormat { get { return Format; } }
		public SymbolCollection UnitSymbol { get { return Symbol; } }

		#endregion
		
		public Week(double value)
		{
			m_value = value;
		}


		#region Cast

		/// <summary>
		/// Cast double to Week. Can create week from double value, 
		/// </summary>
		/// <value>time value </value>
		/// <returns>Week object</returns>
		public static explicit operator Week(double q)
		{
			return new Week(q);
		}
		public static explicit operator Week(Second q)
		{
			return new Week(Factor / Second.Factor * q.Value);
		}
		public static explicit operator Week(Minute q)
		{
			return new Week(Factor / Minute.Factor * q.Value);
		}
		public static explicit operator Week(Hour q)
		{
			return new Week(Factor / Hour.Factor * q.Value);
		}
		public static explicit operator Week(Day q)
		{
			return new Week(Factor / Day.Factor * q.Value);
		}

		/// <summary>
		/// Only the dimension is checked. A mismatch throws InvalidOperationException, and a null q
		/// throws NullReferenceException.
		/// </summary>
		public static Week From(IQuantity<double> q)
		{
			if (q.UnitSense != Sense)
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, 
					"Cannot convert type \"{0}\" to \"Week\"", q.GetType().Name));

			return new Week(Factor / q.UnitFactor * q.Value);
		}

		#endregion


		#region Value and Sense

		/// <summary>
		/// getter value of Week object represented in weeks
		/// </summary>
		/// <value>time value </value>
		/// <returns>double value represented in weeks</returns>
		public double Value { get { return m_value; } }

		/// <summary>
		/// getter of Week sense
		/// </summary>
		/// <value></value>
		/// <returns>sense</returns>
		public static Dimension Sense { get { return s_sense; } }

		/// <summary>
		/// getter of Week family
		/// </summary>
		/// <value></value>
		/// <returns>The family integer value</returns>
		public static int Family { get { return s_family; } }

		/// <summary>
		/// getter of Week factor
		/// </summary>
		/// <value></value>
		/// <returns>The factor value</returns>
		public static double Factor { get { return s_factor; } set {  s_factor = value; } }

		/// <summary>
		/// getter of Week format
		/// </summary>
		/// <value></value>
		/// <returns>The string of current format</returns>
		public static string Format { get { return s_format; } set { s_format = value; } }

		/// <summary>
		/// getter of Week symbol
		/// </summary>
		/// <value></value>
		/// <returns>The symbol string</returns>
		public static SymbolCollection Symbol { get { return s_symbol; } }

		#endregion


		#region Type constants

		/// <summary>
		/// Get <c>Week</c> object which value is 1
		/// </summary>
		/// <value></value>
		/// <returns>Week object with value as 1</returns>
		public static Week One { get { return s_one; } }

		/// <summary>
		/// Get <c>Week</c> object which value is 0
		/// </summary>
		/// <value></value>
		/// <returns>Week object with value as 0</returns>
		public static Week Zero { get { return s_zero; } }

		#endregion


		#region Equality

		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			return (null != obj)
				&& (obj is Week)
				&& Equals((Week)obj);
		}

		/// <summary>
		/// Uses plain double ==, so NaN never equals itself.
		/// </summary>
		public bool Equals(Week other)
		{
			return this.Value == other.Value;
		}

		public int CompareTo(Week other)
		{
			return this.Value.CompareTo(other.Value);
		}

		public static bool operator == (Week lhs, Week rhs)
		{
			return lhs.Value == rhs.Value;
		}

		public static bool operator != (Week lhs, Week rhs)
		{
			return lhs.Value != rhs.Value;
		}

		public static bool operator < (Week lhs, Week rhs)
		{
			return lhs.Value < rhs.Value;
		}

		public static bool operator > (Week lhs, Week rhs)
		{
			return lhs.Value > rhs.Value;
		}

		public static bool operator <= (Week lhs, Week rhs)
		{
			return lhs.Value <= rhs.Value;
		}

		public static bool operator >= (Week lhs, Week rhs)
		{
			return lhs.Value >= rhs.Value;
		}

		public static Week operator + (Week lhs, Week rhs)
		{
			return new Week(lhs.Value + rhs.Value);
		}

		public static Week operator - (Week lhs, Week rhs)
		{
			return new Week(lhs.Value - rhs.Value);
		}

		/// <summary>
		/// Steps by one week.
		/// </summary>
		public static Week operator ++ (Week q)
		{
			return new Week(q.Value + 1);
		}

		public static Week operator -- (Week q)
		{
			return new Week(q.Value - 1);
		}

		public static Week operator - (Week q)
		{
			return new Week(-q.Value);
		}

		public static Week operator * (double lhs, Week rhs)
		{
			return new Week(lhs * rhs.Value);
		}

		public static Week operator * (Week lhs, double rhs)
		{
			return new Week(lhs.Value * rhs);
		}

		public static Week operator / (Week lhs, double rhs)
		{
			return new Week(lhs.Value / rhs);
		}

		/// <summary>
		/// A same-unit ratio is a plain number: 6 wk / 2 wk = 3.
		/// </summary>
		public static double operator / (Week lhs, Week rhs)
		{
			return lhs.Value / rhs.Value;
		}

		#endregion


		#region Formatting

		public override string ToString()
		{
			return ToString(null, Format);
		}

		public string ToString(string format)
		{
			return ToString(null, format);
		}

		public string ToString(IFormatProvider fp)
		{
			return ToString(fp, Format);
		}

		/// <summary>
		/// {0} is the value in weeks and {1} is "wk". A null provider uses the current culture.
		/// </summary>
		public string ToString(IFormatProvider fp, string format)
		{
			return string.Format(fp,
				format,
				this.Value, Symbol[0]);
		}

		#endregion


	}
	#endregion

}
