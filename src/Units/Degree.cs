/*
 * Wraps an angle in degrees; ToRadian scales any degree count by π/180.
 */
using System;

namespace Brimeto.Ems.Units
{
	/// <summary>
	/// An angle in degrees.
	/// </summary>
	public partial struct Degree
	{
		private readonly double m_value;

		public Degree(double value)
		{
			m_value = value;
		}

		public double Value { get { return m_value; } }

		public static double ToRadian(double degree)
		{
			// For example, 90 gives π/2, about 1.5708.
			return degree * Math.PI / 180.0;
		}
	}
}
