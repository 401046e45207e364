/*
 * Checks the numeric volume-profile columns that the indicator places in Visuals. Start builds an
 * indicator with a chosen clearing interval and a font, then quotes 100/100.25, so later trades
 * can be sided against the best bid and ask. Columns keeps the visuals' order: index 0 gathers
 * trades at the ask and index 1 trades at the bid. The tests trace row sums, extremes, clearing by
 * age and by click, and the ladder quantity filters.
 */
using System.Linq;
using IxreBex;
using NinjaTrader.Gui.Tools;
using Xunit;

/// <summary>
/// The numeric VP columns as the indicator feeds them, and the ladder filters that apply to them.
/// </summary>
public class NumericVPTests
{
    static IxreBex.IxreBex Start(int intervalMs = 5000)
    {
        var indicator = Host.Start(i =>
        {
            i.ShowAdvancedTapeSnapshotNumericVPInterval = intervalMs;
            i.AdvancedTapeSnapshotFont = new SimpleFont("Arial", 10);
        });
        indicator.Quote(100, 100.25);
        return indicator;
    }

    static NumericColumn[] Columns(IxreBex.IxreBex indicator) => indicator.Visuals.OfType<NumericColumn>().ToArray();

    [Fact]
    public void Trades_ReachTheColumnOfTheirSide_AtTheirPrice()
    {
        var indicator = Start();
        indicator.Trade(100.25, 5, 1);
        indicator.Trade(100.25, 2, 2);
        indicator.Trade(100, 4, 3);

        // The two ask trades at 100.25 add up to 5+2=7 in the buy column. The trade at 100 is at
        // the bid, so it reaches only the sell column.
        NumericColumn buy = Columns(indicator)[0], sell = Columns(indicator)[1];
        Assert.Equal(7, buy.Rows[100.25].Value);
        Assert.Equal(4, sell.Rows[100].Value);
        Assert.Equal((100.25, 100.0), (buy.MaxKey, sell.MinKey));
        Assert.False(buy.Rows.ContainsKey(100));
        Assert.True(sell.IsActive);
        Assert.Equal(100, sell.TradePrice);
    }

    [Fact]
    public void ARowOlderThanTheInterval_IsCleared()
    {
        // The interval is 1000 ms. The quote at second 3 keeps 100.5, last traded at second 2, and
        // drops 100.25, last traded at second 1. A quote alone is enough to trigger the clearing.
        var indicator = Start(1000);
        indicator.Trade(100.25, 5, 1);
        indicator.Trade(100.5, 3, 2);
        indicator.Quote(100, 100.25, 3);

        Assert.Equal(new[] { 100.5 }, Columns(indicator)[0].Rows.Keys);
    }

    [Fact]
    public void ClearByClick_ClearsTheColumnAPointFallsIn_AndNoOther()
    {
        var indicator = Start();
        indicator.Trade(100.25, 5, 1);
        indicator.Trade(100, 4, 2);
        // Arrange lays the columns out in a 600×100 area, which gives each one its X and Width.
        // The sell column ends up right of the buy column.
        indicator.Visuals.Arrange(600, 100);
        NumericColumn buy = Columns(indicator)[0], sell = Columns(indicator)[1];
        Assert.True(sell.X > buy.X + buy.Width);

        // A point one pixel inside the sell column falls outside the buy column. Buy therefore
        // reports false and keeps its rows.
        Assert.False(buy.ClearByClick(new SharpDX.Point((int)sell.X + 1, 10)));
        Assert.NotEmpty(buy.Rows);
        Assert.True(sell.ClearByClick(new SharpDX.Point((int)sell.X + 1, 10)));
        Assert.Empty(sell.Rows);
    }

    [Fact]
    public void QtyFilters_DropTheTradesOutsideTheirBounds()
    {
        var indicator = Start();
        // The bounds are exclusive: with min 2 and max 10, trades of 2 and 10 are dropped and only
        // the 3 is counted. Each bound needs its ToDisplay flag to take effect.
        indicator.LadderFilters.QtyILMinGreaterThan_ = 2;
        indicator.LadderFilters.QtyILMinGreaterThan_ToDisplay = true;
        indicator.LadderFilters.QtyILMaxLessThan_ = 10;
        indicator.LadderFilters.QtyILMaxLessThan_ToDisplay = true;
        indicator.Trade(100.25, 2, 1);
        indicator.Trade(100.25, 10, 2);
        indicator.Trade(100.25, 3, 3);
        Assert.Equal(3, Columns(indicator)[0].Rows[100.25].Value);

        // With the max flag off, the 10 is let through, so the row reaches 3+10=13.
        indicator.LadderFilters.QtyILMaxLessThan_ToDisplay = false;
        indicator.Trade(100.25, 10, 4);
        Assert.Equal(13, Columns(indicator)[0].Rows[100.25].Value);
    }
}
