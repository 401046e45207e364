#region Using directives
using System;
using System.Collections.Generic;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
#endregion

namespace TradeLib
{
	/// <summary>
	/// Represents a order book event.
	/// </summary>
	public abstract class OrderBookEventArgs
	{
		/// <summary>
		/// Reset the complete order book to a empty state.
		/// This is used to bring your order book in sync.
		/// </summary>
		public bool IsReset;
		/// <summary>
		/// The trade side.
		/// </summary>
		public TradeSide Side;
		/// <summary>
		/// The given quotre / execution market marker.
		/// </summary>
		public string MarketMaker;
		/// <summary>
		/// The order book position.
		/// </summary>
		public int Position;
		/// <summary>
		/// The order book operation.
		/// </summary>
		public OrderBookOperation Operation;
		/// <summary>
		/// The order book price.
		/// </summary>
		public double Price;
		/// <summary>
		/// The given quotre / execution time.
		/// </summary>
		public DateTime Time;
		/// <summary>
		/// The given order book volume.
		/// </summary>
		public long Volume;
		/// <summary>
		/// Rows are used to bring your order book in sync.
		/// </summary>
		public List<OrderBookPosition> Rows;

		/// <summary>
		/// Fills the event from the host's depth update: an ask update concerns the Sell side of
		/// the book and a bid update the Buy side.
		/// </summary>
		protected OrderBookEventArgs(MarketDepthEventArgs e, OrderBookBase orderBook)
		{
			IsReset = e.IsReset;
			Side = e.MarketDataType == MarketDataType.Ask ? TradeSide.Sell
				: e.MarketDataType == MarketDataType.Bid ? TradeSide.Buy : TradeSide.NA;
			MarketMaker = e.MarketMaker;
			Position = e.Position;
			Operation = e.Operation == NinjaTrader.Cbi.Operation.Add ? OrderBookOperation.Insert
				: e.Operation == NinjaTrader.Cbi.Operation.Update ? OrderBookOperation.Update
				: e.Operation == NinjaTrader.Cbi.Operation.Remove ? OrderBookOperation.Remove : OrderBookOperation.Undefined;
			Price = e.Price;
			Time = e.Time;
			Volume = e.Volume;
		}
	}
}
