using System;

namespace Brimeto.Ems.Units
{
	/// <summary>
	/// The exponents of the base quantities, length and time, that a unit is made of: a square yard
	/// is length × length.
	/// </summary>
	public struct Dimension : IEquatable<Dimension>
	{
		public static readonly Dimension Length = new Dimension(1, 0);
		public static readonly Dimension Time = new Dimension(0, 1);

		private readonly int m_length;
		private readonly int m_time;

		public Dimension(int length, int time)
		{
			m_length = length;
			m_time = time;
		}

		public static Dimension operator * (Dimension lhs, Dimension rhs)
		{
			return new Dimension(lhs.m_length + rhs.m_length, lhs.m_time + rhs.m_time);
		}

		public static bool operator == (Dimension lhs, Dimension rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator != (Dimension lhs, Dimension rhs)
		{
			return !lhs.Equals(rhs);
		}

		public bool Equals(Dimension other)
		{
			return m_length == other.m_length && m_time == other.m_time;
		}

		public override bool Equals(object obj)
		{
			return obj is Dimension && Equals((Dimension)obj);
		}

		public override int GetHashCode()
		{
			return m_length * 397 ^ m_time;
		}
	}
}
