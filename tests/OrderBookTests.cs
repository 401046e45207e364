using IxreBex;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using TradeLib;
using Xunit;

public class OrderBookTests
{
    [Fact]
    public void Smoke()
    {
        var ind = new IxreBex.IxreBex { Instrument = new Instrument { TickSize = 0.25 } };
        var book = new AdvancedOrderBook(ind, 10, false);
        book.OnMarketDepth(new PlatformOrderBookEventArgs(new MarketDepthEventArgs { MarketDataType = MarketDataType.Bid, Operation = Operation.Add, Price = 100, Volume = 5 }, book));
        Assert.Equal(100, book.GetSpread(TradeSide.Buy));
    }
}
