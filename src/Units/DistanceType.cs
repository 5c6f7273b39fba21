namespace Brimeto.Ems.Units
{
	/// <summary>
	/// The unit of a distance: metres, international feet or US survey feet.
	/// </summary>
	public enum DistanceType
	{
		Meter,
		Feet,
		FeetUS
	}
}
