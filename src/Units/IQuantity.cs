namespace Brimeto.Ems.Units
{
	/// <summary>
	/// A value in a unit: UnitSense is the unit's dimension and UnitFactor the count of the unit
	/// per base amount (metre, square metre, second), so values convert by the ratio of factors.
	/// </summary>
	public interface IQuantity<T>
	{
		T Value { get; }

		Dimension UnitSense { get; }

		double UnitFactor { get; }
	}
}
