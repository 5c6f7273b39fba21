namespace Brimeto.Ems.Units
{
	/// <summary>
	/// The symbols of a unit; the first is the one used for formatting.
	/// </summary>
	public class SymbolCollection
	{
		private readonly string[] m_symbols;

		public SymbolCollection(string[] symbols)
		{
			m_symbols = symbols;
		}

		public string this[int index]
		{
			get { return m_symbols[index]; }
		}
	}
}
