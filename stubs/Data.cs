// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
using System;
using NinjaTrader.Cbi;

namespace NinjaTrader.Data
{
	public enum MarketDataType
	{
		Ask,
		Bid,
		Last
	}

	/// <summary>A level I update (best bid, best ask or a trade), filled by the host.</summary>
	public class MarketDataEventArgs : EventArgs
	{
		public MarketDataType MarketDataType { get; set; }
		public double Price { get; set; }
		public long Volume { get; set; }
		public DateTime Time { get; set; }
	}

	/// <summary>A level II (depth) update, filled by the host.</summary>
	public class MarketDepthEventArgs : EventArgs
	{
		public MarketDataType MarketDataType { get; set; }
		public Operation Operation { get; set; }
		public int Position { get; set; }
		public double Price { get; set; }
		public long Volume { get; set; }
		public DateTime Time { get; set; }
		public string MarketMaker { get; set; }
		public bool IsReset { get; set; }
	}

	/// <summary>The host's trading session iterator; the indicator only holds a reference.</summary>
	public class SessionIterator
	{
	}
}
