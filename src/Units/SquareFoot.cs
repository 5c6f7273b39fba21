namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An area in square feet. Factor is the count of square feet in a square metre; a foot is 0.3048 m.
	/// </summary>
	public partial struct SquareFoot : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Length * Dimension.Length;
		private static readonly double s_factor = 1 / (0.3048 * 0.3048);

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public SquareFoot(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
