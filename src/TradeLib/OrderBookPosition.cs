#region Using declarations
using NinjaTrader.Data;
#endregion

namespace TradeLib
{
	/// <summary>
	/// Represents a order book position
	/// </summary>
	public class OrderBookPosition
	{
		/// <summary>
		/// A market maker id.
		/// </summary>
		public string MarketMaker;
		/// <summary>
		/// A order book price.
		/// </summary>
		public double Price;
		/// <summary>
		/// A order book volume.
		/// </summary>
		public long Volume;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TradeLib.OrderBookPosition"/> class.
		/// </summary>
		/// <param name='price'>
		/// A price for this order book.
		/// </param>
		/// <param name='volume'>
		/// A volume for this order book.
		/// </param>
		/// <param name='marketMaker'>
		/// A market maker id for this order book.
		/// </param>
		public OrderBookPosition(double price, long volume, string marketMaker)
		{
			// Stored without checks; volume may be zero or negative and the market maker may be
			// null.
			this.Price = price;
			this.Volume = volume;
			// Only used to tell rows apart when several market makers share a price.
			this.MarketMaker = marketMaker;
		}
	}
}
