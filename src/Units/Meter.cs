namespace Brimeto.Ems.Units
{
	/// <summary>
	/// A length in metres. Factor is the count of metres in a metre.
	/// </summary>
	public partial struct Meter : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Length;
		private static readonly double s_factor = 1;

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public Meter(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
