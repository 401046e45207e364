namespace TradeLib
{
	/// <summary>
	/// A market depth result contains information about succefull/not succefull
	/// order book operations and the current price, if available.
	/// </summary>
	public class MarketDepthResult
	{
		/// <summary>
		/// The a bool value indicator success or not, respectivly.
		/// </summary>
		public bool Result;
		/// <summary>
		/// Contains the current computed price, if any.
		/// </summary>
		public double Price;
	}
}
