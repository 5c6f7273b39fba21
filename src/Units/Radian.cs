/*
 * Wraps an angle in radians; the explicit cast from Degree converts through Degree.ToRadian.
 */
namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An angle in radians.
	/// </summary>
	public partial struct Radian
	{
		private readonly double m_value;

		public Radian(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static explicit operator Radian(Degree q)
		{
			// For example, a Degree of 180 becomes π.
			return new Radian(Degree.ToRadian(q.Value));
		}
	}
}
