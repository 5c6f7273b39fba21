namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An area in square inches. Factor is the count of square inches in a square metre; an inch is 0.0254 m.
	/// </summary>
	public partial struct SquareInch : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Length * Dimension.Length;
		private static readonly double s_factor = 1 / (0.0254 * 0.0254);

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public SquareInch(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
