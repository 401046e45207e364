#region Using declarations
using System;
#endregion

namespace TradeLib
{
	/// <summary>
	/// Represents a quote / execution event.
	/// </summary>
	public class QuoteExecutionEventArgs
	{
		/// <summary>
		/// The current bar.
		/// </summary>
		public int CurrentBar;
		/// <summary>
		/// The trade side.
		/// </summary>
		public TradeSide Side;
		/// <summary>
		/// The event price.
		/// </summary>
		public double Price;
		/// <summary>
		/// The event time.
		/// </summary>
		public DateTime Time;
		/// <summary>
		/// The event volume.
		/// </summary>
		public long Volume;

		/// <summary>
		/// Initializes a new instance of the <see cref="TradeLib.QuoteExecutionEventArgs"/> class.
		/// </summary>
		/// <param name='currentBar'>
		/// The current bar.
		/// </param>
		/// <param name='price'>
		/// The given quotre / execution price.
		/// </param>
		/// <param name='volume'>
		/// The given quotre / execution volume.
		/// </param>
		/// <param name='time'>
		/// The given quotre / execution time.
		/// </param>
		/// <param name='side'>
		/// The given quotre / execution side.
		/// </param>
		public QuoteExecutionEventArgs(int currentBar, double price, long volume, DateTime time, TradeSide side)
		{
			// Fields are assigned as given; price, volume and time are not checked, so a zero or
			// negative volume is stored unchanged.
			this.Side = side;
			this.CurrentBar = currentBar;
			this.Price = price;
			this.Time = time;
			// Volume is a long, so callers summing many of these events do not overflow at int
			// range.
			this.Volume = volume;
		}
	}
}
