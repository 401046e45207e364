/*
 * Exercises small helpers in isolation. TicksConverter fills the protected values list, which the
 * base converter offers as standard values. GetOppositeSide is checked pair by pair, including the
 * exception it throws for Buy. The row-height checks use a 400 px panel over a 2-point range, so a
 * 0.25 tick is 400×0.25/2=50 px.
 */
using System.Collections;
using System.Linq;
using IxreBex;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using TradeLib;
using Xunit;

/// <summary>
/// Helper functions, IntegerCollectionConverter and PlatformOrderBookEventArgs.
/// </summary>
public class SmallPiecesTests
{
    /// <summary>
    /// A subclass is needed because values is set only from inside the converter type.
    /// </summary>
    class TicksConverter : IntegerCollectionConverter
    {
        public TicksConverter() { values = new ArrayList { 1, 5, 10 }; }
    }

    [Fact]
    public void IntegerCollectionConverter_OffersItsValues()
    {
        Assert.Equal(new object[] { 1, 5, 10 }, new TicksConverter().GetStandardValues(null).Cast<object>());
    }

    [Fact]
    public void GetOppositeSide_SwapsEachPair()
    {
        Assert.Equal(TradeSide.Bid, Helper.GetOppositeSide(TradeSide.Ask));
        Assert.Equal(TradeSide.AskBid, Helper.GetOppositeSide(TradeSide.BidAsk));
        Assert.Equal(TradeSide.Unknown, Helper.GetOppositeSide(TradeSide.Unknown));
        // Buy has no pair in GetOppositeSide and raises a plain Exception.
        Assert.Throws<System.Exception>(() => Helper.GetOppositeSide(TradeSide.Buy));
    }

    [Fact]
    public void RowHeights_AreOneTickInPixels_AndTheCachedYsAreReused()
    {
        var scale = new ChartScale { ChartPanel = new ChartPanel { Y = 10, H = 400 }, MaxValue = 101, MinValue = 99 };
        Assert.Equal(50, Helper.GetRowHeight(scale, 0.25));

        float y0 = -1, y1 = -1;
        // The y0 of -1 marks it as not yet computed. Price 100 sits mid-range, 200 px below the
        // top, and with panel Y 10 that gives 210.
        Assert.Equal(50, Helper.GetRowYsHeight(scale, 0.25, 100, ref y0, ref y1));
        Assert.Equal(210, y0);
        // y0 already holds 210, so it is reused for 99.5 instead of being recomputed.
        Assert.Equal(50, Helper.GetRowYsHeight(scale, 0.25, 99.5, ref y0, ref y1));
        Assert.Equal(210, y0);
    }

    [Fact]
    public void PlatformOrderBookEventArgs_TakesTheBookSideAndOperation_AndReadsAsText()
    {
        var book = new AdvancedOrderBook(new IxreBex.IxreBex { Instrument = new Instrument { TickSize = 0.25 } }, 10, true);
        // Ask maps to Sell, and Remove to OrderBookOperation.Remove. ToString lists Side,
        // Operation, Position and Price first, and Volume and MarketMaker later.
        var e = new PlatformOrderBookEventArgs(new MarketDepthEventArgs { MarketDataType = MarketDataType.Ask, Operation = Operation.Remove, Position = 2, Price = 100.5, Volume = 3, MarketMaker = "MM" }, book);

        Assert.Equal((TradeSide.Sell, OrderBookOperation.Remove, 2), (e.Side, e.Operation, e.Position));
        Assert.StartsWith("Side=Sell Operation=Remove Position=2 Price=100", e.ToString());
        Assert.Contains("Volume=3 MarketMaker=MM", e.ToString());
    }
}
