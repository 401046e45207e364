/*
 * Builds an indicator the way the host would and feeds it market events. Start gives it a
 * 0.25-tick instrument, an 800×400 panel shared with its chart bars, and settings that stand in
 * for the property grid. The caller's overrides run next, and then the states are walked from
 * Configure to Realtime. Quote, Trade and Depth wrap their arguments in event args and hand them
 * to the indicator, timed in whole seconds after T0.
 */
using System;
using IxreBex;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;

/// <summary>
/// Plays the host's part for the tests: fills the chart and instrument, sets what a user would
/// set in the property grid (SetDefaults assigns WPF brushes, which can't run here), walks the
/// states and delivers market events.
/// </summary>
static class Host
{
    /// <summary>
    /// A fixed base time, so event times and the gaps between them, which drive interval-based
    /// clearing, are the same on every run.
    /// </summary>
    public static readonly DateTime T0 = new DateTime(2026, 12, 14, 15, 30, 0);

    public static IxreBex.IxreBex Start(Action<IxreBex.IxreBex> settings = null)
    {
        var panel = new ChartPanel { W = 800, H = 400 };
        var indicator = new IxreBex.IxreBex
        {
            Instrument = new Instrument { TickSize = 0.25 },
            ChartPanel = panel,
            ChartBars = new ChartBars { ChartPanel = panel },
            DeltaBarsWidthPerc = 50,
            DeltaBarsHeight = 20,
            LevelIIDepth = 10,
            ImbalanceRatio = 3,
            ImbalanceFilter = 1,
            ShowAdvancedTapeSnapshotNumericVPInterval = 5000,
        };
        // Overrides run before the state walk, so values such as LevelIIDepth are already set when
        // Configure and DataLoaded act on them.
        settings?.Invoke(indicator);
        foreach (State state in new[] { State.Configure, State.DataLoaded, State.Historical, State.Realtime })
            indicator.SetState(state);
        return indicator;
    }

    /// <summary>
    /// The bid is delivered before the ask, and both carry the same time. With the default second
    /// of 0, both are stamped T0.
    /// </summary>
    public static void Quote(this IxreBex.IxreBex indicator, double bid, double ask, int second = 0)
    {
        indicator.DeliverMarketData(new MarketDataEventArgs { MarketDataType = MarketDataType.Bid, Price = bid, Time = T0.AddSeconds(second) });
        indicator.DeliverMarketData(new MarketDataEventArgs { MarketDataType = MarketDataType.Ask, Price = ask, Time = T0.AddSeconds(second) });
    }

    public static void Trade(this IxreBex.IxreBex indicator, double price, long volume, int second)
    {
        indicator.DeliverMarketData(new MarketDataEventArgs { MarketDataType = MarketDataType.Last, Price = price, Volume = volume, Time = T0.AddSeconds(second) });
    }

    /// <summary>
    /// Every depth event is stamped T0. Setting reset marks it as a book reset rather than a level
    /// change.
    /// </summary>
    public static void Depth(this IxreBex.IxreBex indicator, MarketDataType side, Operation operation, int position, double price, long volume, bool reset = false)
    {
        indicator.DeliverMarketDepth(new MarketDepthEventArgs { MarketDataType = side, Operation = operation, Position = position, Price = price, Volume = volume, Time = T0, IsReset = reset });
    }
}
