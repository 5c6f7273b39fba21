namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An area in square metres. Factor is the count of square metres in a square metre.
	/// </summary>
	public partial struct SquareMeter : IQuantity<double>
	{
		private static readonly Dimension s_sense = Dimension.Length * Dimension.Length;
		private static readonly double s_factor = 1;

		private readonly double m_value;

		public Dimension UnitSense { get { return Sense; } }
		public double UnitFactor { get { return Factor; } }

		public SquareMeter(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static Dimension Sense { get { return s_sense; } }

		public static double Factor { get { return s_factor; } }
	}
}
