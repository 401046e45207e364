using System;
using System.Linq;

namespace IxreBex {
    /// <summary>
    /// Contains recalculation data for single footprint bars session.
    /// Region of bars is restricted by NinjaTrader-specific anchors (noisy fixes, errors, lags):
    /// {
    ///   - Timeline break.
    ///   - First fully invisible bar on the left of the screen.
    ///   - First fully invisible bar on the right of the screen.
    /// }
    /// </summary>
    public class FootprintBarSession {
        /// <summary>
        /// Indicates whether data is acquired.
        /// </summary>
        public bool Refreshed;

        /// <summary>
        /// The first fully visible bar. Begin index.
        /// </summary>
        public int BeginBarIdx;

        /// <summary>
        /// The last fully visible bar. End index.
        /// </summary>
        public int EndBarIdx;

        /// <summary>
        /// The volume with max bid-ask volume.
        /// </summary>
        public long MaxViewBidAskVol;

        /// <summary>
        /// The highest total bid-ask volume.
        /// </summary>
        public long MaxViewBidAskTotalVol;

        /// <summary>
        /// The highest delta.
        /// </summary>
        public long MaxViewAbsDelta;

        FootprintBars footprintBars;

        /// <summary>
        /// Creates a recalculation data for single footprint bars session.
        /// </summary>
        /// <param name="bars">The bars</param>
        /// <param name="barIdx">The anchor bar</param>
        public FootprintBarSession(FootprintBars bars, int barIdx) {
            // The session holds the bars object itself, so each Refresh reads whatever
            // DataDictionary holds at that moment.
            this.footprintBars = bars;
            // Begin and end start on the same anchor bar, so the range covers one bar until the
            // indexes are moved.
            BeginBarIdx = barIdx;
            EndBarIdx = barIdx;
            // start as is
            Refreshed = false;
        }

        /// <summary>
        /// Refreshes session's data.
        /// </summary>
        public void Refresh() {
            // Refreshed is set before the early return, so it reads true even when no bar fell in
            // the range.
            Refreshed = true;
            // reset
            MaxViewBidAskVol = 0;
            MaxViewBidAskTotalVol = 0;
            MaxViewAbsDelta = 0;

            // the entire data
            var dict = footprintBars.DataDictionary;
            // exclude non-visible data caused by bugs, anchors and offsets
            var trimKvps = dict.Where((e) => e.Value.BarIndex >= BeginBarIdx && e.Value.BarIndex <= EndBarIdx);

            // Count() runs the filter once and each OrderByDescending below runs it again, so the
            // filter is evaluated over the whole dictionary four times per refresh; with no bars
            // in range the three maxima stay at zero.
            if (trimKvps.Count() == 0)
                return;

            // candidates
            var vol = trimKvps.OrderByDescending((x) => x.Value.BidAskVol).First().Value;
            // The total is taken from one bar as BidAskVol plus AskBidVol, so it is the largest
            // single-bar total in the range, not a sum over all visible bars.
            var total = trimKvps.OrderByDescending((x) => x.Value.BidAskVol + x.Value.AskBidVol).First().Value;
            // Ordering uses the absolute difference, so a bar with AskBidVol 40 and BidAskVol 100
            // ranks as 60, above a bar at +50.
            var delta = trimKvps.OrderByDescending((x) => Math.Abs(x.Value.AskBidVol - x.Value.BidAskVol)).First().Value;

            // update
            MaxViewBidAskVol = vol.BidAskVol;
            MaxViewBidAskTotalVol = total.BidAskVol + total.AskBidVol;
            MaxViewAbsDelta = Math.Abs(delta.AskBidVol - delta.BidAskVol);
        }
    }
}
