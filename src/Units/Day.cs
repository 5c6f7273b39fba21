namespace Brimeto.Ems.Units
{
	/// <summary>
	/// A time in days. Factor is the count of days in a second.
	/// </summary>
	public partial struct Day : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Time;
		private static readonly double s_factor = 1 / 86400.0;

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public Day(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
