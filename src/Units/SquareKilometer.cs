namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An area in square kilometres. Factor is the count of square kilometres in a square metre.
	/// </summary>
	public partial struct SquareKilometer : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Length * Dimension.Length;
		private static readonly double s_factor = 1e-6;

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public SquareKilometer(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
