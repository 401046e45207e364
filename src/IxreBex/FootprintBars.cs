using System.Collections.Generic;
using TradeLib;

namespace IxreBex {
    /// <summary>
    /// One bar's footprint volumes: what traded at the bid and what traded at the ask.
    /// </summary>
    public class FootprintBar {
        /// <summary>
        /// The bar's index on the chart.
        /// </summary>
        public int BarIndex;

        /// <summary>
        /// The volume traded at the bid (sellers hitting the bid).
        /// </summary>
        public long BidAskVol;

        /// <summary>
        /// The volume traded at the ask (buyers lifting the ask).
        /// </summary>
        public long AskBidVol;

        public FootprintBar(int barIdx) {
            BarIndex = barIdx;
        }
    }

    /// <summary>
    /// The footprint bars of the chart, keyed by bar index.
    /// </summary>
    public class FootprintBars {
        /// <summary>
        /// The entire data, one footprint bar per bar index.
        /// </summary>
        public Dictionary<int, FootprintBar> DataDictionary = new Dictionary<int, FootprintBar>();

        /// <summary>
        /// Adds a trade's volume to its bar, on the side it traded at; a trade of no side (neither
        /// Ask nor Bid) is not counted.
        /// </summary>
        public void AddVolume(int barIdx, TradeSide side, long volume) {
            FootprintBar bar;
            if (!DataDictionary.TryGetValue(barIdx, out bar)) {
                bar = new FootprintBar(barIdx);
                DataDictionary.Add(barIdx, bar);
            }
            if (side == TradeSide.Ask)
                bar.AskBidVol += volume;
            else if (side == TradeSide.Bid)
                bar.BidAskVol += volume;
        }
    }
}
