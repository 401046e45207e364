/*
 * Wraps a platform market-depth event with its order book in the shared order-book event type,
 * adding only a one-line text form.
 */
using System.Globalization;
using System.Windows;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using TradeLib;

namespace IxreBex
{
    public class PlatformOrderBookEventArgs : OrderBookEventArgs
    {
        public PlatformOrderBookEventArgs(MarketDepthEventArgs e, OrderBookBase orderBook)
            : base(e, orderBook)
        {
        }

        /// <summary>
        /// The event as text, for display: side, operation, position, price, volume and time.
        /// </summary>
        public override string ToString()
        {
            // Fields appear in a fixed order as Name=value pairs split by spaces; Price and Time
            // follow the current culture, so separators and date order change with the machine's
            // locale.
            return string.Concat(
                "Side=", Side,
                " Operation=", Operation,
                " Position=", Position,
                " Price=", Price.ToString(CultureInfo.CurrentCulture),
                " Volume=", Volume,
                " MarketMaker=", MarketMaker,
                " IsReset=", IsReset,
                " Time=", Time.ToString(CultureInfo.CurrentCulture));
        }
    }
}
