/*
 * Tests for the unit types: casts and From convert within one dimension, operators combine and
 * compare values, ToString adds a symbol, and UnitMethods converts metre distances. Each test
 * asserts on Value, with a digit count where floating error is expected.
 */
using System;
using System.Globalization;
using Brimeto.Ems.Units;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class UnitsTests
    {
        [Fact]
        public void Casts_convert_by_the_exact_unit_definitions()
        {
            Assert.Equal(1, ((SquareYard)new SquareFoot(9)).Value, 12);
            Assert.Equal(1.19599, ((SquareYard)new SquareMeter(1)).Value, 5);
            Assert.Equal(3097600, ((SquareYard)new SquareMile(1)).Value, 6);
            Assert.Equal(1296, ((SquareYard)new SquareInch(1296 * 1296)).Value, 6);
            Assert.Equal(1195990.046, ((SquareYard)new SquareKilometer(1)).Value, 3);
            Assert.Equal(2, ((Week)new Day(14)).Value, 12);
            Assert.Equal(1.0 / 168, ((Week)new Hour(1)).Value, 12);
            Assert.Equal(1, ((Week)new Minute(7 * 24 * 60)).Value, 12);
            Assert.Equal(1, ((Week)new Second(604800)).Value, 12);
        }

        [Fact]
        public void From_takes_only_a_quantity_of_its_own_dimension()
        {
            Assert.Equal(1, SquareYard.From(new SquareFoot(9)).Value, 12);
            Assert.Equal(2, Week.From(new Day(14)).Value, 12);
            // From throws InvalidOperationException for a quantity of another dimension instead of
            // converting it.
            Assert.Throws<InvalidOperationException>(() => Week.From(new SquareYard(1)));
            Assert.Throws<InvalidOperationException>(() => SquareYard.From(new Yard(1)));
        }

        [Fact]
        public void Arithmetic_comparison_and_formatting()
        {
            SquareYard area = new SquareYard(2) + new SquareYard(0.5);
            Assert.Equal(new SquareYard(2.5), area);
            Assert.True(new SquareYard(1) < area && area > new SquareYard(2));
            Assert.Equal(new Yard(1.25), area / new Yard(2));
            Assert.Equal("2.5 yd²", area.ToString(CultureInfo.InvariantCulture));
            Assert.Equal("-1 wk", (-(new Week(3) - new Week(2))).ToString(CultureInfo.InvariantCulture));
            Assert.Equal(1.5, new Week(3) / new Week(2));
        }

        [Fact]
        public void Distance_conversions_truncate_and_trigonometry_takes_degrees()
        {
            // The default is four decimals, cut toward zero: -1.23456 becomes -1.2345, not
            // -1.2346. A negative precision gives an empty string.
            Assert.Equal(3.2808, UnitMethods.ConvertToDoubleFromMeter(DistanceType.Feet, 1));
            Assert.Equal(3.28, UnitMethods.ConvertToDoubleFromMeter(DistanceType.FeetUS, 1, 2));
            Assert.Equal(-1.2345, UnitMethods.ConvertToDoubleFromMeter(DistanceType.Meter, -1.23456));
            Assert.Equal(string.Empty, UnitMethods.ConvertToStringFromMeter(DistanceType.Meter, 1.5, -1));
            // 3937 US survey feet are exactly 1200 m.
            Assert.Equal(1200, UnitMethods.ConvertToMeterDouble(DistanceType.FeetUS, 3937), 9);
            Assert.Equal(0.5, new Degree(30).Sin(), 12);
            Assert.Equal(0.5, new Degree(60).Cos(), 12);
            Assert.Equal(1, new Radian(Math.PI / 4).Tan(), 12);
        }
    }
}
