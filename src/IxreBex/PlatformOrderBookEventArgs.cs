using System.Windows;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using TradeLib;

namespace IxreBex
{
    public class PlatformOrderBookEventArgs : OrderBookEventArgs
    {
        /// <summary>
        /// Passes the depth update and its book straight to the base class.
        /// </summary>
        public PlatformOrderBookEventArgs(MarketDepthEventArgs _e, OrderBookBase orderBook)
            : base(_e, orderBook)
        {
        }

        /// <summary>
        /// Returns null rather than text.
        /// </summary>
        public override string ToString()
        {
            return null;
        }
    }
}
