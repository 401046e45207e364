/*
 * Drives AdvancedOrderBook on its own, without the host's state walk. Each depth event is wrapped
 * in PlatformOrderBookEventArgs and passed to OnMarketDepth. The constructor takes the indicator,
 * a depth and a flag. With false, events are placed by price whatever their position; with true,
 * they act at their position and are checked against the depth. Rows prints a side best-first as
 * price×volume, which lets each test compare the whole side at once.
 */
using System.Linq;
using IxreBex;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using TradeLib;
using Xunit;

/// <summary>
/// The order book's rules: AdvancedOrderBook.OnMarketDepth's branches and OrderBookBase's queries.
/// </summary>
public class OrderBookTests
{
    /// <summary>
    /// Supplies only the 0.25 tick size. It is shared by all tests and never walked through states.
    /// </summary>
    static readonly IxreBex.IxreBex Indicator = new IxreBex.IxreBex { Instrument = new Instrument { TickSize = 0.25 } };

    static MarketDepthResult Depth(AdvancedOrderBook book, MarketDataType side, Operation operation, int position, double price, long volume, bool reset = false)
    {
        var e = new MarketDepthEventArgs { MarketDataType = side, Operation = operation, Position = position, Price = price, Volume = volume, IsReset = reset };
        return book.OnMarketDepth(new PlatformOrderBookEventArgs(e, book));
    }

    /// <summary>
    /// Rows is indexed by (int)TradeSide: Buy holds the bids and Sell the asks, each with its best
    /// price first.
    /// </summary>
    static string Rows(AdvancedOrderBook book, TradeSide side)
    {
        return string.Join(" ", book.Rows[(int)side].ConvertAll(r => r.Price + "x" + r.Volume));
    }

    [Fact]
    public void OnePriceARow_FirstEventIsAppliedAsSent_KnownPriceBecomesUpdate_NewBestGoesOnTop()
    {
        var book = new AdvancedOrderBook(Indicator, 10, false);
        // On an empty book, the first event is applied even though its position is 3, and the
        // result is true.
        Assert.True(Depth(book, MarketDataType.Bid, Operation.Add, 3, 100, 5).Result);
        Assert.Equal("100x5", Rows(book, TradeSide.Buy));

        // An insert at a price already in the book updates that row, whatever its position.
        Depth(book, MarketDataType.Bid, Operation.Add, 2, 100, 9);
        Assert.Equal("100x9", Rows(book, TradeSide.Buy));

        // A higher bid and a lower ask become the new best rows.
        Depth(book, MarketDataType.Bid, Operation.Add, 4, 100.25, 3);
        Depth(book, MarketDataType.Ask, Operation.Add, 0, 101, 4);
        Depth(book, MarketDataType.Ask, Operation.Add, 5, 100.5, 6);
        Assert.Equal("100.25x3 100x9", Rows(book, TradeSide.Buy));
        Assert.Equal("100.5x6 101x4", Rows(book, TradeSide.Sell));

        // A new level behind the best one is stored in price order, whatever its position.
        Depth(book, MarketDataType.Bid, Operation.Add, 0, 99.5, 8);
        Depth(book, MarketDataType.Ask, Operation.Add, 0, 101.25, 2);
        Assert.Equal("100.25x3 100x9 99.5x8", Rows(book, TradeSide.Buy));
        Assert.Equal("100.5x6 101x4 101.25x2", Rows(book, TradeSide.Sell));

        // An update at a better price moves the best row there.
        Depth(book, MarketDataType.Bid, Operation.Update, 0, 100.5, 4);
        Assert.Equal("100.5x4 100x9 99.5x8", Rows(book, TradeSide.Buy));
    }

    [Fact]
    public void PositionBeyondDepth_IsNotApplied_AndAnInsertThereDropsTheLastRow()
    {
        // Depth 2 with position handling, so positions 0 and 1 are the only valid slots.
        var book = new AdvancedOrderBook(Indicator, 2, true);
        Depth(book, MarketDataType.Ask, Operation.Add, 0, 100.5, 1);
        Depth(book, MarketDataType.Ask, Operation.Add, 1, 100.75, 2);

        // An update at position 2 is outside the depth of 2. It is refused with false, and the
        // book is left as it was.
        Assert.False(Depth(book, MarketDataType.Ask, Operation.Update, 2, 101, 3).Result);
        Assert.Equal("100.5x1 100.75x2", Rows(book, TradeSide.Sell));
        // An insert at position 2 is also refused, but the last row, 100.75, is dropped all the
        // same, leaving one ask.
        Assert.False(Depth(book, MarketDataType.Ask, Operation.Add, 2, 101, 3).Result);
        Assert.Equal("100.5x1", Rows(book, TradeSide.Sell));
    }

    [Fact]
    public void Reset_ClearsBothSides_AndTheNextEventIsAppliedAsTheFirst()
    {
        var book = new AdvancedOrderBook(Indicator, 10, false);
        Depth(book, MarketDataType.Bid, Operation.Add, 0, 100, 5);
        Depth(book, MarketDataType.Ask, Operation.Add, 0, 100.25, 5);

        // The reset carries zero price and volume. Only IsReset matters: it empties both sides.
        Depth(book, MarketDataType.Bid, Operation.Add, 0, 0, 0, reset: true);
        Assert.Empty(book.Rows[(int)TradeSide.Buy]);
        Assert.Empty(book.Rows[(int)TradeSide.Sell]);

        Assert.True(Depth(book, MarketDataType.Bid, Operation.Add, 0, 99.75, 2).Result);
        Assert.Equal("99.75x2", Rows(book, TradeSide.Buy));
    }

    [Fact]
    public void ByPosition_InsertUpdateAndRemoveAct_AtTheirPosition()
    {
        var book = new AdvancedOrderBook(Indicator, 10, true);
        Depth(book, MarketDataType.Bid, Operation.Add, 0, 100, 5);
        // Position 5 lies past the single row, so 99.5 lands second. The insert at 1 then pushes
        // it to third, and the update at 0 changes only the volume at 100.
        Depth(book, MarketDataType.Bid, Operation.Add, 5, 99.5, 1);
        Depth(book, MarketDataType.Bid, Operation.Add, 1, 99.75, 2);
        Depth(book, MarketDataType.Bid, Operation.Update, 0, 100, 7);
        Assert.Equal("100x7 99.75x2 99.5x1", Rows(book, TradeSide.Buy));

        // Remove acts at position 1, taking out 99.75 and closing the gap.
        Depth(book, MarketDataType.Bid, Operation.Remove, 1, 99.75, 0);
        Assert.Equal("100x7 99.5x1", Rows(book, TradeSide.Buy));
    }

    [Fact]
    public void Queries_SpreadVolumesAndSides()
    {
        var book = new AdvancedOrderBook(Indicator, 10, true);
        // On an empty book, the spread query returns 0 rather than throwing.
        Assert.Equal(0, book.GetSpread(TradeSide.Buy));
        Depth(book, MarketDataType.Bid, Operation.Add, 0, 100, 5);
        Depth(book, MarketDataType.Bid, Operation.Add, 1, 99.75, 7);
        Depth(book, MarketDataType.Ask, Operation.Add, 0, 100.25, 4);
        Depth(book, MarketDataType.Ask, Operation.Add, 1, 100.5, 6);

        // The buy spread is the best bid, 100, and the sell spread is the best ask, 100.25. Spread
        // volume is the volume at that best level, 4.
        Assert.Equal(100, book.GetSpread(TradeSide.Buy));
        Assert.Equal(100.25, book.GetSpread(TradeSide.Sell));
        Assert.Equal(4, book.GetSpreadVolume(TradeSide.Sell));
        // Without a price, the side's levels are summed (5+7=12). With a price, only that level
        // counts (7).
        Assert.Equal(12, book.GetVolume(TradeSide.Buy));
        Assert.Equal(7, book.GetVolume(99.75, TradeSide.Buy));
        // The range is taken low then high: 100.25 to 100.5 gives 4+6=10, and the reversed order
        // gives 0.
        Assert.Equal(0, book.GetVolume(100.5, 100.25, TradeSide.Sell));
        Assert.Equal(10, book.GetVolume(100.25, 100.5, TradeSide.Sell));
        Assert.Equal(100.25, book.GetHi(100.1));
        Assert.Equal(99.75, book.GetLo(100.1));
        // Asks are Sell and bids are Buy, and the best ask, 100.25, itself counts as Sell.
        Assert.Equal(TradeSide.Sell, book.GetSideByPrice(100.5));
        Assert.Equal(TradeSide.Buy, book.GetSideByPrice(99.75));
        Assert.Equal(TradeSide.Sell, book.GetSideByPrice(100.25));
        // Buy side: from the price up to one tick above the best ask.
        Assert.Equal(12, book.GetVolumeTillPrice(99.75, TradeSide.Buy));
        // The given price is left out: asks strictly above 100.25 and bids strictly below 100.
        Assert.Equal(new[] { 100.5 }, book.GetAskRows(100.25).Keys);
        Assert.Equal(new[] { 99.75 }, book.GetBidRows(100).Keys);

        // Several market makers at one price add up.
        Depth(book, MarketDataType.Ask, Operation.Add, 2, 100.5, 3);
        Depth(book, MarketDataType.Bid, Operation.Add, 2, 99.75, 1);
        // At 100.5 the volumes add to 6+3=9, and at 99.75 to 7+1=8, though they sit at different
        // positions.
        Assert.Equal(9, book.GetAskRows(100.25)[100.5]);
        Assert.Equal(8, book.GetBidRows(100)[99.75]);
    }

    [Fact]
    public void GetVolumes_WalksTheBidsDownFromMaxPrice_ToTheFirstEmptyLevelAtMinPrice()
    {
        var book = new AdvancedOrderBook(Indicator, 10, true);
        Depth(book, MarketDataType.Bid, Operation.Add, 0, 100, 5);
        Depth(book, MarketDataType.Bid, Operation.Add, 1, 99.75, 7);
        Depth(book, MarketDataType.Ask, Operation.Add, 0, 100.25, 4);

        // The walk runs from 100 down to 99.5. The empty level at 99.5 ends it and is not
        // returned, so the pairs are 100→5 and 99.75→7.
        var volumes = book.GetVolumes(TradeSide.Buy, 100, 99.5);
        Assert.Equal(new[] { 100.0, 99.75 }, volumes.Keys);
        Assert.Equal(new long[] { 5, 7 }, volumes.Values);

        // With no upper limit the walk starts above the best ask and still comes down.
        Assert.Equal(4, book.GetVolumes(TradeSide.Sell, 0, 100.25).Single().Value);
    }
}
