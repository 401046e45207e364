// Plays the host's part: creates the indicator, sets what a user would set in the property grid,
// walks the states that can run here, replays market events from a file and prints what the
// indicator computed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using IxreBex;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using TradeLib;

// Exactly one argument, the events file, is accepted; otherwise the usage goes to standard error
// and the exit code is 2.
if (args.Length != 1)
{
    Console.Error.WriteLine("usage: IxreBex.Example <events file>");
    return 2;
}

// The same panel goes to the indicator and to its chart bars, so both see one 800 by 400 area.
var panel = new ChartPanel { W = 800, H = 400 };
var indicator = new IxreBex.IxreBex
{
    Instrument = new Instrument { TickSize = 0.25 },
    ChartPanel = panel,
    ChartBars = new ChartBars { ChartPanel = panel },
    // The property grid's settings for this run (SetDefaults also assigns WPF brushes, which
    // can't run here).
    DeltaBarsWidthPerc = 50,
    DeltaBarsHeight = 20,
    ImbalanceRatio = 3,
    ImbalanceFilter = 1,
    LevelIIDepth = 10,
    ShowAdvancedTapeSnapshotNumericVP = true,
    ShowAdvancedTapeSnapshotNumericVPInterval = 5000,
};
// Each SetState sets State and then calls OnStateChange, in the host's order, so every state's
// setup has run before the first event arrives.
foreach (State state in new[] { State.Configure, State.DataLoaded, State.Historical, State.Realtime })
    indicator.SetState(state);

CultureInfo inv = CultureInfo.InvariantCulture;
string[] lines = File.ReadAllLines(args[0]);
for (int n = 0; n < lines.Length; n++)
{
    // Null separators split on any whitespace; RemoveEmptyEntries makes runs of spaces count once
    // and turns a blank line into zero fields.
    string[] f = lines[n].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
    if (f.Length == 0 || f[0].StartsWith("#"))
        continue;
    try
    {
        // The first field is a time of day, such as 09:30:01.5, added to today's date.
        DateTime time = DateTime.Today + TimeSpan.Parse(f[0], inv);
        // A line with one field fails here with IndexOutOfRangeException; a field count that a
        // case's guard rejects falls to the default and throws FormatException.
        switch (f[1])
        {
            // Later trades land in the new bar, and the end of the range in view follows it for
            // the footprint session below.
            case "bar" when f.Length == 2:
                indicator.CurrentBar++;
                indicator.ChartBars.ToIndex = indicator.CurrentBar;
                break;
            case "bid" when f.Length == 3:
            case "ask" when f.Length == 3:
                indicator.DeliverMarketData(new MarketDataEventArgs { MarketDataType = f[1] == "bid" ? MarketDataType.Bid : MarketDataType.Ask, Price = double.Parse(f[2], inv), Time = time });
                break;
            case "trade" when f.Length == 4:
                indicator.DeliverMarketData(new MarketDataEventArgs { MarketDataType = MarketDataType.Last, Price = double.Parse(f[2], inv), Volume = long.Parse(f[3], inv), Time = time });
                break;
            case "depth" when f.Length == 7:
                // Fields are side, operation, position, price and volume, e.g. "bid add 0 100 5";
                // names match ignoring case, and an unknown name throws ArgumentException.
                indicator.DeliverMarketDepth(new MarketDepthEventArgs
                {
                    MarketDataType = Enum.Parse<MarketDataType>(f[2], true),
                    Operation = Enum.Parse<Operation>(f[3], true),
                    Position = int.Parse(f[4], inv),
                    Price = double.Parse(f[5], inv),
                    Volume = long.Parse(f[6], inv),
                    Time = time,
                });
                break;
            default:
                throw new FormatException("unknown event or wrong number of fields");
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is IndexOutOfRangeException)
    {
        Console.Error.WriteLine($"line {n + 1}: skipped, can't read \"{lines[n]}\": {e.Message}");
    }
}

// Invariant culture keeps a point as the decimal mark whatever the machine's settings.
Console.WriteLine($"Best bid {indicator.BestBid.ToString(inv)}, best ask {indicator.BestAsk.ToString(inv)}");
// The side's enum value picks the row list of the order book.
foreach (TradeSide side in new[] { TradeSide.Sell, TradeSide.Buy })
{
    Console.WriteLine($"Order book, {side} side:");
    foreach (OrderBookPosition row in indicator.OrderBook.Rows[(int)side])
        Console.WriteLine($"  {row.Price.ToString(inv),10} {row.Volume,6}");
}
// Bars print in bar order and rows from the highest price down, as on a chart.
foreach (var bar in indicator.DeltaBars.OrderBy(b => b.Key))
{
    Console.WriteLine($"Delta bar {bar.Key}: delta {bar.Value.Delta}, POC {bar.Value.POC.ToString(inv)}");
    foreach (DeltaRow row in bar.Value.Values.OrderByDescending(r => r.Price))
        Console.WriteLine($"  {row.Price.ToString(inv),10} delta {row.Delta,6}  cumulative delta {row.CumulativeDelta,6}");
}
// The session spans from the first bar in view to the last bar the bar events reached; Refresh
// runs before its maxima are read.
var session = new FootprintBarSession(indicator.FootprintBars, indicator.ChartBars.FromIndex) { EndBarIdx = indicator.ChartBars.ToIndex };
session.Refresh();
Console.WriteLine($"Footprint bars {session.BeginBarIdx}-{session.EndBarIdx}: max bid volume {session.MaxViewBidAskVol}, max total {session.MaxViewBidAskTotalVol}, max |delta| {session.MaxViewAbsDelta}");
// Labels pair with the numeric columns in the order the visuals hold them; Zip stops at the
// shorter, so fewer columns print fewer sections.
foreach (var (name, column) in new[] { "buy", "sell" }.Zip(indicator.Visuals.OfType<NumericColumn>()))
{
    Console.WriteLine($"Numeric VP, {name}:");
    foreach (var row in column.Rows.OrderByDescending(r => r.Key))
        Console.WriteLine($"  {row.Key.ToString(inv),10} {row.Value.Value,6}");
}
// Terminated comes last, after all output, and the exit code is 0.
indicator.SetState(State.Terminated);
return 0;
