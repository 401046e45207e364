using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using TradeLib;
using Xunit;

public class StartTests
{
    [Fact]
    public void Scratch()
    {
        var ind = new IxreBex.IxreBex();
        var ex = Record.Exception(() => ind.SetState(State.SetDefaults));
        System.Console.WriteLine(ex);
        Assert.Equal(10, ind.LevelIIDepth);
        var i2 = Host.Start();
        i2.Quote(100, 100.25);
        i2.Trade(100.25, 5, 1);
        i2.Depth(MarketDataType.Bid, Operation.Add, 0, 100, 7);
        Assert.Equal(100, i2.OrderBook.GetSpread(TradeSide.Buy));
        i2.SetState(State.Terminated);
    }
}
