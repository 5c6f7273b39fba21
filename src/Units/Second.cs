namespace Brimeto.Ems.Units
{
	/// <summary>
	/// A time in seconds. Factor is the count of seconds in a second.
	/// </summary>
	public partial struct Second : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Time;
		private static readonly double s_factor = 1;

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public Second(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
