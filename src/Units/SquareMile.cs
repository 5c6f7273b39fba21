namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An area in square miles. Factor is the count of square miles in a square metre; a mile is 1609.344 m.
	/// </summary>
	public partial struct SquareMile : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Length * Dimension.Length;
		private static readonly double s_factor = 1 / (1609.344 * 1609.344);

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public SquareMile(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
