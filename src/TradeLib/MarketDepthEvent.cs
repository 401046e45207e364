#region Using declarations
using System;
using System.Globalization;
using NinjaTrader.Data;
#endregion

namespace TradeLib
{
	/// <summary>
	///  A MarketDepthEvent contains information about a passed market depth event.
	/// </summary>
	public class MarketDepthEvent
	{
		#region Properties

		/// <summary>
		/// Side of the current market depth event.
		/// </summary>
		public TradeSide Side;

		/// <summary>
		/// Specifies the corresponding bar index.
		/// </summary>
		public int StartBarIdx;
		/// <summary>
		/// Obsolete. Use StartBarIdx instead.
		/// </summary>
		public int StopBarIdx;

		/// <summary>
		/// Specifies the corresponding quote or execution price.
		/// </summary>
		public double Price;

		/// <summary>
		/// Specifies the corresponding quote or execution volume.
		/// </summary>
		public long Volume;

		/// <summary>
		/// Specifies the corresponding quote or execution event date / time.
		/// </summary>
		public DateTime StartTime;

		/// <summary>
		/// Obsolete. Use StartTime instead.
		/// </summary>
		public DateTime StopTime;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TradeLib.MarketDepthEvent"/> class.
		/// </summary>
		/// <param name='Side'>
		/// The trade side.
		/// </param>
		/// <param name='StartBarIdx'>
		/// The bar index.
		/// </param>
		/// <param name='Price'>
		/// The given quotre / execution price.
		/// </param>
		/// <param name='Volume'>
		/// The given quotre / execution volume.
		/// </param>
		/// <param name='StartTime'>
		/// The given quotre / execution date / time.
		/// </param>
		public MarketDepthEvent(TradeSide Side, int StartBarIdx, double Price, long Volume, DateTime StartTime)
		{
			// Start and stop fields are both filled from the same arguments, so a single event
			// always has equal start and stop bar index and time.
			this.Side = Side;
			this.StartBarIdx = StartBarIdx;
			this.StopBarIdx = StartBarIdx;
			this.Price = Price;
			this.Volume = Volume;
			this.StartTime = StartTime;
			// StopTime mirrors StartTime, so reading either field gives the same value for events
			// built here.
			this.StopTime = StartTime;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Price and time are formatted with the current culture, so the text differs between
			// machines and is meant for display, not for parsing back.
			return string.Concat(
				"Side=", Side,
				" Price@StartBarIndex=", Price.ToString(CultureInfo.CurrentCulture),
				" VolumeBeforeMatching=", Volume,
				" BarIndex=", StartBarIdx,
				" StartTime=", StartTime.ToString(CultureInfo.CurrentCulture));
		}
		#endregion
	}
}
