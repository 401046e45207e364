// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
namespace NinjaTrader.Cbi
{
	/// <summary>The traded instrument; the host fills its tick size.</summary>
	public class Instrument
	{
		public double TickSize { get; set; }
	}

	/// <summary>What a depth update does to its row.</summary>
	public enum Operation
	{
		Add,
		Update,
		Remove
	}
}
