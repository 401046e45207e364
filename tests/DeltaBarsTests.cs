/*
 * DeltaBars.AddVolume is driven with Last trades on an indicator fresh from Host.Start, with the
 * trade side passed apart from the event, and the rows, deltas, imbalance, running sums and
 * visible range it leaves are checked against hand-traced numbers.
 */
using IxreBex;
using NinjaTrader.Data;
using TradeLib;
using Xunit;

/// <summary>
/// DeltaBars.AddVolume with DeltaBar: rows by price, deltas, imbalance and the running sums.
/// </summary>
public class DeltaBarsTests
{
    /// <summary>
    /// Seconds only order the trades in time; the side comes from the argument, not from the
    /// event's MarketDataType.
    /// </summary>
    static void Add(DeltaBars bars, int barIdx, TradeSide side, double price, long volume, int second)
    {
        bars.AddVolume(barIdx, side, new MarketDataEventArgs { MarketDataType = MarketDataType.Last, Price = price, Volume = volume, Time = Host.T0.AddSeconds(second) });
    }

    [Fact]
    public void Rows_HoldTheirDelta_AndTheBarsRunningSumsWhenTheyLastTraded()
    {
        DeltaBars bars = Host.Start().DeltaBars;
        Add(bars, 0, TradeSide.Ask, 100.25, 5, 1);
        Add(bars, 0, TradeSide.Bid, 100, 8, 2);
        Add(bars, 0, TradeSide.Ask, 100.5, 10, 3);
        Add(bars, 0, TradeSide.NA, 100.25, 4, 4);

        DeltaBar bar = bars[0];
        Assert.Equal(new[] { 100.25, 100, 100.5 }, bar.Keys);
        Assert.Equal((5L, -8L, 10L), (bar[100.25].Delta, bar[100].Delta, bar[100.5].Delta));
        // A trade of no side counts on neither side.
        Assert.Equal(5, bar[100.25].Volume);
        // Running bar delta: +5 gives 5, -8 gives -3, +10 gives 7; the no-side trade adds 0 but
        // still stamps row 100.25 with the bar's current 7.
        Assert.Equal((7L, -3L, 7L), (bar[100.5].CumulativeDelta, bar[100].CumulativeDelta, bar[100.25].CumulativeDelta));
        Assert.Equal(100.5, bar.High);
        // Row volumes are 5, 8 and 10, so 100.5 holds the most.
        Assert.Equal(100.5, bar.POC);
        // Row 100: all of it sold, -100%, the bar's largest ratio.
        Assert.Equal(100, bar.MaxPerc);
        Assert.Equal(" -100%", bar[100].GetMr(bar.MaxPerc));
        // With 150 as the maximum, no row's ratio of at most 100 can reach it, so the mark is
        // empty.
        Assert.Equal("", bar[100.5].GetMr(150));
    }

    [Fact]
    public void ImbalanceDelta_CountsOnlyWhileTheLargerSideIsRatioTimesTheSmaller()
    {
        DeltaBars bars = Host.Start().DeltaBars;
        Add(bars, 0, TradeSide.Ask, 100, 6, 1);
        Add(bars, 0, TradeSide.Bid, 100, 2, 2);
        // Six at the ask against two at the bid passes the ratio, so the row takes its whole
        // delta, 6 - 2 = 4.
        Assert.Equal(4, bars[0][100].ImbalanceDelta);
        Add(bars, 0, TradeSide.Bid, 100, 1, 3);
        // Six against three no longer passes, so the row drops to 0 and the bar's sum falls by the
        // same 4.
        Assert.Equal(0, bars[0][100].ImbalanceDelta);
        Assert.Equal(0, bars[0].ImbalanceDelta);
        Assert.Equal(0, bars[0][100].CumulativeImbalanceDelta);
    }

    [Fact]
    public void TradesInTheSameTimeTick_AreAllAdded()
    {
        DeltaBars bars = Host.Start().DeltaBars;
        Add(bars, 0, TradeSide.Ask, 100, 6, 1);
        Add(bars, 0, TradeSide.Ask, 100, 6, 1);
        // Trades are not merged or dropped by time, so 6 + 6 = 12.
        Assert.Equal(12, bars[0].Delta);
    }

    [Fact]
    public void CumulativeDelta_SumsTheBarsUpToTheGivenOne_AndRecordsTheLargestRunningSum()
    {
        DeltaBars bars = Host.Start().DeltaBars;
        Add(bars, 0, TradeSide.Bid, 100, 9, 1);
        Add(bars, 1, TradeSide.Ask, 100, 4, 2);
        Add(bars, 2, TradeSide.Ask, 100, 3, 3);

        // Bar sums -9 and +4 give -5; the largest absolute running sum so far is |-9| = 9.
        Assert.Equal(-5, bars.CumulativeDelta(1));
        Assert.Equal(9, bars[1].MaxCumulativeDelta);
        Assert.Equal(-2, bars.CumulativeDelta(2));
        // Row 100 of bar 2 has 3 bought and none sold, an imbalance of 3; against the maximum 9,
        // 100 * 3 / 9 = 33 in whole numbers.
        Assert.Equal(" (33%)", bars[2][100].GetCumulativeImbalanceDeltaText(bars[2].MaxCumulativeDelta));
    }

    [Fact]
    public void AccumulationSinceLastReset_SeedsTheVisibleRangeFromTheFirstRowAtOrBelowTheHighOfAllBars()
    {
        // Bar 1 makes 101 the high of all bars; the expected VisibleLo is 100.5, bar 0's first row
        // at or below it.
        var indicator = Host.Start(i => i.AccumulationSinceLastStopReset = true);
        Add(indicator.DeltaBars, 0, TradeSide.Ask, 100.5, 1, 1);
        Add(indicator.DeltaBars, 0, TradeSide.Ask, 100, 1, 2);
        Add(indicator.DeltaBars, 1, TradeSide.Ask, 101, 1, 3);
        Assert.Equal((0.0, 100.5), (indicator.DeltaBars.VisibleHi, indicator.DeltaBars.VisibleLo));

        var plain = Host.Start();
        Add(plain.DeltaBars, 0, TradeSide.Ask, 100.5, 1, 1);
        // Without the option the range keeps 0 and -1.
        Assert.Equal((0.0, -1.0), (plain.DeltaBars.VisibleHi, plain.DeltaBars.VisibleLo));
    }
}
