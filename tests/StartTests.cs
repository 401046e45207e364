/*
 * Runs the indicator end to end through Host. Depth events reach OrderBook, bounded by
 * LevelIIDepth. Trades are sided against the last quote and added to DeltaBars and FootprintBars
 * at CurrentBar, which the tests set directly. The tests also cover cumulative delta, session
 * maxima, cleanup on Terminated and logged render errors. The last two tests read the settings'
 * attributes: range checks on the defaults, and which settings are saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using IxreBex;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using TradeLib;
using Xunit;

/// <summary>
/// The jobs through the indicator, as the host's state changes and market events reach it.
/// </summary>
public class StartTests
{
    [Fact]
    public void DepthUpdates_ReachTheOrderBook()
    {
        var indicator = Host.Start();
        indicator.Depth(MarketDataType.Bid, Operation.Add, 0, 100, 7);
        indicator.Depth(MarketDataType.Ask, Operation.Add, 0, 100.25, 3);
        indicator.Depth(MarketDataType.Ask, Operation.Update, 0, 100.25, 9);

        Assert.Equal(100, indicator.OrderBook.GetSpread(TradeSide.Buy));
        Assert.Equal(9, indicator.OrderBook.GetSpreadVolume(TradeSide.Sell));
    }

    [Fact]
    public void LevelIIDepth_BoundsTheOrderBook()
    {
        var indicator = Host.Start(i => i.LevelIIDepth = 2);
        indicator.Depth(MarketDataType.Bid, Operation.Add, 0, 100, 7);
        indicator.Depth(MarketDataType.Bid, Operation.Add, 1, 99.75, 5);
        // With a depth of 2, the update at position 2 is refused, so the bid total stays at
        // 7+5=12.
        indicator.Depth(MarketDataType.Bid, Operation.Update, 2, 99.5, 4);

        Assert.Equal(12, indicator.OrderBook.GetVolume(TradeSide.Buy));
    }

    [Fact]
    public void Trades_TakeTheirSideFromTheBestBidAndAsk_AndReachDeltaBarsAndFootprint()
    {
        var indicator = Host.Start();
        indicator.Quote(100, 100.25);
        Assert.Equal(100, indicator.BestBid);
        Assert.Equal(100.25, indicator.BestAsk);

        indicator.Trade(100.25, 5, 1);
        indicator.Trade(100, 2, 2);
        // Setting CurrentBar sends the trades that follow into bar 1.
        indicator.CurrentBar = 1;
        indicator.Trade(100, 4, 3);

        DeltaRow row = indicator.DeltaBars[0][100.25];
        Assert.Equal(5, row.AskVolume);
        // In bar 0, the ask 5 at 100.25 and the bid 2 at 100 give a bar delta of 5−2=3. Bar 1
        // holds only the bid 4, giving −4.
        Assert.Equal(-2, indicator.DeltaBars[0][100].Delta);
        Assert.Equal(3, indicator.DeltaBars[0].Delta);
        Assert.Equal(-4, indicator.DeltaBars[1].Delta);
        FootprintBar bar = indicator.FootprintBars.DataDictionary[0];
        // In the footprint, ask-side volume is 5 and bid-side volume is 2 in bar 0, and bar 1 has
        // bid-side volume 4.
        Assert.Equal((5L, 2L), (bar.AskBidVol, bar.BidAskVol));
        Assert.Equal(4, indicator.FootprintBars.DataDictionary[1].BidAskVol);
    }

    [Fact]
    public void COTDelta_StartsOverAtANewHighOrLow_AndANewDeltaBarStartsFromIt()
    {
        var indicator = Host.Start();
        indicator.Quote(100, 100.25);
        indicator.Trade(100.25, 5, 1);
        indicator.Trade(100, 3, 2);
        // The first trade sets high and low at 100.25. The bid trade at 100 is a new low, so the
        // count starts over at −3. The ask 4 at 100.25 is no new high, giving −3+4=1.
        Assert.Equal((100.25, 100.0), (indicator.vHi, indicator.vLo));
        Assert.Equal(-3, indicator.COTDelta);
        indicator.Trade(100.25, 4, 3);
        Assert.Equal(1, indicator.COTDelta);

        indicator.CurrentBar = 1;
        indicator.Quote(100.25, 100.5);
        // The trade at 100.5 is a new high, so the count restarts at 6. Bar 1 and its 100.5 row
        // both take that value.
        indicator.Trade(100.5, 6, 4);
        Assert.Equal(6, indicator.COTDelta);
        Assert.Equal(6, indicator.DeltaBars[1].COTDelta);
        Assert.Equal(6, indicator.DeltaBars[1][100.5].DeltaCOT);
    }

    [Fact]
    public void FootprintSession_TakesTheMaximaOverTheBarRangeOnly()
    {
        var indicator = Host.Start();
        indicator.Quote(100, 100.25);
        indicator.Trade(100, 50, 1);
        indicator.CurrentBar = 1;
        indicator.Trade(100.25, 7, 2);
        indicator.Trade(100, 3, 3);
        indicator.CurrentBar = 2;
        indicator.Trade(100, 9, 4);

        // The session covers bars 1 to 2, so bar 0's 50 is left out. Bar 2's bid 9 is the top
        // level volume. Bar 1's 7+3=10 is the top total. Bar 2's |−9| beats bar 1's 7−3=4 as the
        // top absolute delta.
        var session = new FootprintBarSession(indicator.FootprintBars, 1) { EndBarIdx = 2 };
        session.Refresh();
        Assert.Equal(9, session.MaxViewBidAskVol);
        Assert.Equal(10, session.MaxViewBidAskTotalVol);
        Assert.Equal(9, session.MaxViewAbsDelta);

        // The range lies past the existing bars, yet Refresh still completes, with zero maxima.
        var empty = new FootprintBarSession(indicator.FootprintBars, 5) { EndBarIdx = 6 };
        empty.Refresh();
        Assert.True(empty.Refreshed);
        Assert.Equal(0, empty.MaxViewBidAskTotalVol);
    }

    [Fact]
    public void Terminated_DisposesAndDetaches()
    {
        var indicator = Host.Start();
        string changed = null;
        // Changes to LadderFilters are re-raised by the indicator under the filter's property
        // name.
        indicator.PropertyChanged += (sender, e) => changed = e.PropertyName;
        indicator.LadderFilters.QtyILMaxLessThan_ = 10;
        Assert.Equal("QtyILMaxLessThan_", changed);
        indicator.Quote(100, 100.25);
        indicator.Trade(100.25, 5, 1);

        // After Terminated, filter changes are no longer re-raised, and the delta and footprint
        // data are emptied.
        indicator.SetState(State.Terminated);
        changed = null;
        indicator.LadderFilters.QtyILMaxLessThan_ = 20;
        Assert.Null(changed);
        Assert.Empty(indicator.DeltaBars);
        Assert.Empty(indicator.FootprintBars.DataDictionary);
    }

    [Fact]
    public void RenderError_IsLogged_NotThrownToTheHost()
    {
        var indicator = Host.Start();
        var output = new StringWriter();
        TextWriter stdout = Console.Out;
        // Console output is redirected so the logged text can be read, and it is restored in
        // finally even if the call throws.
        Console.SetOut(output);
        try
        {
            var scale = new ChartScale { ChartPanel = indicator.ChartPanel, MaxValue = 101, MinValue = 99 };
            // A null render target makes rendering fail inside the indicator. The failure is
            // caught and written to the console.
            indicator.DeliverRender(null, scale);
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Assert.Contains("Exception", output.ToString());
        // Tick reads 50, since 400 px over 99..101 gives 50 px per 0.25 tick.
        Assert.Equal(50, indicator.Tick);
    }

    [Fact]
    public void SetDefaults_PutsEveryRangedSettingInsideItsRange()
    {
        var indicator = new IxreBex.IxreBex();
        // The brush and stroke defaults that close SetDefaults are WPF objects, which can't be made here.
        Assert.IsType<FileNotFoundException>(Record.Exception(() => indicator.SetState(State.SetDefaults)));

        Assert.Equal("IxreBex", indicator.Name);
        foreach (PropertyInfo property in typeof(IxreBex.IxreBex).GetProperties())
        {
            // Each ranged property's current value is validated, with the property name as the
            // failure message.
            var range = property.GetCustomAttribute<RangeAttribute>(false);
            if (range != null)
                Assert.True(range.IsValid(property.GetValue(indicator)), property.Name);
            // A brush property's type can't be loaded here, so fonts are found by name.
            if (property.Name.EndsWith("Font"))
                Assert.NotNull(property.GetValue(indicator));
        }
    }

    [Fact]
    public void EverySettingButABrush_IsSavedWithTheChart()
    {
        // A brush is saved through its string twin; any other setting is saved as itself.
        foreach (PropertyInfo property in typeof(IxreBex.IxreBex).GetProperties())
            if (property.GetCustomAttribute<DisplayAttribute>(false) != null && property.GetCustomAttribute<XmlIgnoreAttribute>(false) != null)
                Assert.Matches("Brush|Color", property.Name);
    }
}
